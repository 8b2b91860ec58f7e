/*
 * Returns the panel's texts by name from an embedded resource table, in the culture that the
 * calling thread uses for its interface. Every accessor passes one fixed key to Get, and Get asks
 * the single shared ResourceManager. The manager looks for the key in that culture's resources and
 * falls back to the neutral ones when the culture lacks it.
 */
using System.Globalization;
using System.Resources;

namespace Plugin_SwitchingRegulator
{
    /// <summary>
    /// The panel's texts, read from Plugin_SwitchingRegulatorControl.resx.
    /// </summary>
    internal static class Plugin_SwitchingRegulatorControl
    {
        /// <summary>
        /// The base name must match the embedded .resx name, namespace plus file name. If it does
        /// not, the first lookup throws MissingManifestResourceException instead of returning null.
        /// </summary>
        private static readonly ResourceManager resourceMan =
            new ResourceManager("Plugin_SwitchingRegulator.Plugin_SwitchingRegulatorControl", typeof(Plugin_SwitchingRegulatorControl).Assembly);

        private static string Get(string name)
        {
            // CurrentUICulture is read on each call and belongs to the calling thread, so the
            // culture that Program.Main sets on the UI thread applies to calls made there. A key
            // that is absent in every culture gives null.
            return resourceMan.GetString(name, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Each key string must equal its name in the .resx exactly, including any trailing
        /// underscore. A method can be renamed freely, but changing a key needs the same change in
        /// the resource file.
        /// </summary>
        internal static string PluginName() { return Get("PluginName"); }
        internal static string PluginDescription() { return Get("PluginDescription"); }
        internal static string ToName() { return Get("ToName"); }
        internal static string Linie() { return Get("Linie"); }
        internal static string Abweichung() { return Get("Abweichung"); }
        internal static string Reihe() { return Get("Reihe"); }
        internal static string Toleranz() { return Get("Toleranz"); }
        internal static string Abbrechen() { return Get("Abbrechen"); }
        internal static string Rechnen() { return Get("Rechnen"); }
        internal static string Berechnen() { return Get("Berechnen"); }
        internal static string Fehler() { return Get("Fehler"); }
        internal static string ungueltigeEinstellung_() { return Get("ungueltigeEinstellung_"); }
        internal static string UngueltigeEingangwertVref_() { return Get("UngueltigeEingangwertVref_"); }
        internal static string UngueltigeEingangwertVin_() { return Get("UngueltigeEingangwertVin_"); }
        internal static string UngueltigeEingangwertAbweichung_() { return Get("UngueltigeEingangwertAbweichung_"); }
        internal static string UngueltigeEingangwertR1_() { return Get("UngueltigeEingangwertR1_"); }
        internal static string UngueltigeEingangwertR2_() { return Get("UngueltigeEingangwertR2_"); }
        internal static string UngueltigeEingangwertR3_() { return Get("UngueltigeEingangwertR3_"); }
        internal static string UngueltigeEingangwertR4_() { return Get("UngueltigeEingangwertR4_"); }
        internal static string UngueltigerR12Max_() { return Get("UngueltigerR12Max_"); }
        internal static string KeinLoesungR3R4Max_() { return Get("KeinLoesungR3R4Max_"); }
        internal static string Vrefgroessezero() { return Get("Vrefgroessezero"); }
        internal static string VoutgroesserVrefHinweis() { return Get("VoutgroesserVrefHinweis"); }
        internal static string VoutgroesserZero() { return Get("VoutgroesserZero"); }
        internal static string ToleranceRange0100Hinweis() { return Get("ToleranceRange0100Hinweis"); }
        internal static string R12MaxgroesserMin() { return Get("R12MaxgroesserMin"); }
        internal static string R34MaxgroesserMin() { return Get("R34MaxgroesserMin"); }
        internal static string ErgebnisseGefunden() { return Get("ErgebnisseGefunden"); }
        internal static string ErgebnisseMehrAls() { return Get("ErgebnisseMehrAls"); }
    }
}
