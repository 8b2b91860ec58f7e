[System.Diagnostics.DebuggerNonUserCode]
[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed partial class MessageResources
{
    private static System.Resources.ResourceManager resourceMan;
    private static System.Globalization.CultureInfo resourceCulture;

    internal MessageResources()
    {
    }

    internal static System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (ReferenceEquals(resourceMan, null))
            {
                resourceMan = new System.Resources.ResourceManager("MessageResources", typeof(MessageResources).Assembly);
            }
            return resourceMan;
        }
    }

    internal static string UAC_Title
    {
        get { return ResourceManager.GetString("UAC_Title", resourceCulture); }
    }

    internal static string UAC_Question
    {
        get { return ResourceManager.GetString("UAC_Question", resourceCulture); }
    }

    internal static string UAC_InstallButton
    {
        get { return ResourceManager.GetString("UAC_InstallButton", resourceCulture); }
    }

    internal static string UAC_InstallInfo
    {
        get { return ResourceManager.GetString("UAC_InstallInfo", resourceCulture); }
    }

    internal static string Update_Ignore
    {
        get { return ResourceManager.GetString("Update_Ignore", resourceCulture); }
    }

    internal static string Update_DownloadUpdateFaild
    {
        get { return ResourceManager.GetString("Update_DownloadUpdateFaild", resourceCulture); }
    }

    internal static string ChangeLogLanguage
    {
        get { return ResourceManager.GetString("ChangeLogLanguage", resourceCulture); }
    }

    internal static string UpdateForm_VersionHistory_ChangedAt
    {
        get { return ResourceManager.GetString("UpdateForm_VersionHistory_ChangedAt", resourceCulture); }
    }

    internal static string UpdateForm_VersionHistory_ChangedBy
    {
        get { return ResourceManager.GetString("UpdateForm_VersionHistory_ChangedBy", resourceCulture); }
    }

    internal static string UpdateForm_VersionHistory_Changes
    {
        get { return ResourceManager.GetString("UpdateForm_VersionHistory_Changes", resourceCulture); }
    }

    internal static string UpdateForm_VersionHistory_Bug
    {
        get { return ResourceManager.GetString("UpdateForm_VersionHistory_Bug", resourceCulture); }
    }

    internal static string UpdateForm_VersionHistory_KnownBug
    {
        get { return ResourceManager.GetString("UpdateForm_VersionHistory_KnownBug", resourceCulture); }
    }

    internal static string UpdateForm_VersionHistory_Feature
    {
        get { return ResourceManager.GetString("UpdateForm_VersionHistory_Feature", resourceCulture); }
    }
}
