using System.Drawing;

namespace Plugin_VoltageDivider
{
    /// <summary>
    /// The panel's schematic. The art is missing: a blank placeholder.
    /// </summary>
    internal static class Images
    {
        internal static Image fb() { return new Bitmap(100, 50); }
    }
}
