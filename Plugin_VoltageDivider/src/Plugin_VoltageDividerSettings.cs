/*
 * Keeps the voltage-divider panel's inputs as per-user settings through ApplicationSettingsBase:
 * the text of each number box and the state of each check box and radio button. Default gives the
 * single shared instance. Each property stores its value under its own name through the base
 * indexer, and its attribute supplies the value while the user has nothing stored. The set matches
 * the switching-regulator panel's except for the two voltage boxes and the absent feedback flag.
 */
using System.Configuration;

namespace Plugin_VoltageDivider
{
    /// <summary>
    /// The panel's inputs, kept per user between runs. The defaults give a first search results.
    /// </summary>
    internal sealed class Plugin_VoltageDividerSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns the same object it is given, flagged so that value access takes a
        /// lock; the cast relies on that.
        /// </summary>
        private static readonly Plugin_VoltageDividerSettings defaultInstance =
            (Plugin_VoltageDividerSettings)Synchronized(new Plugin_VoltageDividerSettings());

        public static Plugin_VoltageDividerSettings Default { get { return defaultInstance; } }

        /// <summary>
        /// Voltages are stored as text. The defaults 3.3 and 12 are written with a dot as the
        /// decimal mark, whatever the current culture uses.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("3.3")]
        public string txtbUa { get { return (string)this["txtbUa"]; } set { this["txtbUa"] = value; } }
        [UserScopedSetting, DefaultSettingValue("12")]
        public string txtbUe { get { return (string)this["txtbUe"]; } set { this["txtbUe"] = value; } }
        /// <summary>
        /// Like every number box here, this is kept as the typed text, so a value that does not
        /// parse shows up only where it is read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public string txtbDiff { get { return (string)this["txtbDiff"]; } set { this["txtbDiff"] = value; } }
        /// <summary>
        /// The range bounds for the two resistor pairs keep their suffix as typed, for example 1k
        /// and 1M.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1k")]
        public string txtbR12gesMin { get { return (string)this["txtbR12gesMin"]; } set { this["txtbR12gesMin"] = value; } }
        [UserScopedSetting, DefaultSettingValue("1M")]
        public string txtbR12gesMax { get { return (string)this["txtbR12gesMax"]; } set { this["txtbR12gesMax"] = value; } }
        [UserScopedSetting, DefaultSettingValue("1k")]
        public string txtbR34gesMin { get { return (string)this["txtbR34gesMin"]; } set { this["txtbR34gesMin"] = value; } }
        [UserScopedSetting, DefaultSettingValue("1M")]
        public string txtbR34gesMax { get { return (string)this["txtbR34gesMax"]; } set { this["txtbR34gesMax"] = value; } }
        /// <summary>
        /// Bool defaults are given as the text True or False and are converted by the settings
        /// system.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool chkbExtFile { get { return (bool)this["chkbExtFile"]; } set { this["chkbExtFile"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool chkbE6 { get { return (bool)this["chkbE6"]; } set { this["chkbE6"] = value; } }
        /// <summary>
        /// E12 is the only series switched on by default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool chkbE12 { get { return (bool)this["chkbE12"]; } set { this["chkbE12"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool chkbE24 { get { return (bool)this["chkbE24"]; } set { this["chkbE24"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool chkbE48 { get { return (bool)this["chkbE48"]; } set { this["chkbE48"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool chkbE96 { get { return (bool)this["chkbE96"]; } set { this["chkbE96"] = value; } }
        /// <summary>
        /// For each resistor, one radio flag in its group defaults to True. The flags are stored
        /// separately, so there is one True per group only while the code writing them keeps it
        /// that way.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool rbtnR1Search { get { return (bool)this["rbtnR1Search"]; } set { this["rbtnR1Search"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool rbtnR1Constant { get { return (bool)this["rbtnR1Constant"]; } set { this["rbtnR1Constant"] = value; } }
        [UserScopedSetting, DefaultSettingValue("10k")]
        public string txtbR1Constant { get { return (string)this["txtbR1Constant"]; } set { this["txtbR1Constant"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool rbtnR2Search { get { return (bool)this["rbtnR2Search"]; } set { this["rbtnR2Search"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool rbtnR2NotUse { get { return (bool)this["rbtnR2NotUse"]; } set { this["rbtnR2NotUse"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool rbtnR2Constant { get { return (bool)this["rbtnR2Constant"]; } set { this["rbtnR2Constant"] = value; } }
        [UserScopedSetting, DefaultSettingValue("10k")]
        public string txtbR2Constant { get { return (string)this["txtbR2Constant"]; } set { this["txtbR2Constant"] = value; } }
        /// <summary>
        /// R3's group lacks the NotUse choice that R2 and R4 have.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool rbtnR3Search { get { return (bool)this["rbtnR3Search"]; } set { this["rbtnR3Search"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool rbtnR3Constant { get { return (bool)this["rbtnR3Constant"]; } set { this["rbtnR3Constant"] = value; } }
        /// <summary>
        /// Constant resistor values default to 10k in all four groups.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("10k")]
        public string txtbR3Constant { get { return (string)this["txtbR3Constant"]; } set { this["txtbR3Constant"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool rbtnR4Search { get { return (bool)this["rbtnR4Search"]; } set { this["rbtnR4Search"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool rbtnR4NotUse { get { return (bool)this["rbtnR4NotUse"]; } set { this["rbtnR4NotUse"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool rbtnR4Constant { get { return (bool)this["rbtnR4Constant"]; } set { this["rbtnR4Constant"] = value; } }
        /// <summary>
        /// The key text must equal the property name; a mismatch throws
        /// SettingsPropertyNotFoundException on first use.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("10k")]
        public string txtbR4Constant { get { return (string)this["txtbR4Constant"]; } set { this["txtbR4Constant"] = value; } }
    }
}
