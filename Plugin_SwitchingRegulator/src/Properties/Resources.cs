/*
 * Provides the FB wiring schematics as bitmaps. Each property fetches its image by name from the
 * assembly's embedded resources for the current UI culture.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Plugin_SwitchingRegulator.Properties
{
    /// <summary>
    /// The schematics of the FB wiring. The art is missing: each image is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceMan =
            new ResourceManager("Plugin_SwitchingRegulator.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// A name that is missing in every culture gives null, which the cast passes on as null. An
        /// entry that is not a Bitmap throws InvalidCastException.
        /// </summary>
        private static Bitmap Get(string name)
        {
            return (Bitmap)resourceMan.GetObject(name, CultureInfo.CurrentUICulture);
        }

        internal static Bitmap Schaltregler_Baustein_FB_GND { get { return Get("Schaltregler_Baustein_FB_GND"); } }
        internal static Bitmap Schaltregler_Baustein_FB_Vout { get { return Get("Schaltregler_Baustein_FB_Vout"); } }
        internal static Bitmap Regulator_BaseShape_FB_GND { get { return Get("Regulator_BaseShape_FB_GND"); } }
        internal static Bitmap Regulator_BaseShape_FB_Vout { get { return Get("Regulator_BaseShape_FB_Vout"); } }
    }
}
