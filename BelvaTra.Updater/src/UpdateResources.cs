[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal sealed partial class UpdateResources
{
    private static System.Resources.ResourceManager resourceMan;
    private static System.Globalization.CultureInfo resourceCulture;

    internal UpdateResources()
    {
    }

    internal static System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (ReferenceEquals(resourceMan, null))
            {
                resourceMan = new System.Resources.ResourceManager("UpdateResources", typeof(UpdateResources).Assembly);
            }
            return resourceMan;
        }
    }

    /// <summary>The art is missing: a blank placeholder.</summary>
    internal static System.Drawing.Bitmap Bug
    {
        get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Bug", resourceCulture); }
    }

    /// <summary>The art is missing: a blank placeholder.</summary>
    internal static System.Drawing.Bitmap KnownBug
    {
        get { return (System.Drawing.Bitmap)ResourceManager.GetObject("KnownBug", resourceCulture); }
    }

    /// <summary>The art is missing: a blank placeholder.</summary>
    internal static System.Drawing.Bitmap Feature
    {
        get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Feature", resourceCulture); }
    }
}
