// Stand-in: the panel's texts stay hidden. Every call returns string.Empty.
namespace Plugin_VoltageDivider
{
    /// <summary>
    /// The methods take no arguments and keep no state, so every call, from any thread, gives the
    /// same result.
    /// </summary>
    internal static class Texts
    {
        internal static string ez() { return string.Empty; }
        internal static string w() { return string.Empty; }
        internal static string t() { return string.Empty; }
        internal static string u() { return string.Empty; }
        internal static string v() { return string.Empty; }
        internal static string x() { return string.Empty; }
        internal static string y() { return string.Empty; }
        internal static string z() { return string.Empty; }
        internal static string aa() { return string.Empty; }
        internal static string ab() { return string.Empty; }
        internal static string ac() { return string.Empty; }
        internal static string ad() { return string.Empty; }
        internal static string ae() { return string.Empty; }
        internal static string af() { return string.Empty; }
        internal static string ag() { return string.Empty; }
        internal static string ah() { return string.Empty; }
        internal static string ai() { return string.Empty; }
        internal static string aj() { return string.Empty; }
        internal static string ak() { return string.Empty; }
        internal static string al() { return string.Empty; }
        internal static string am() { return string.Empty; }
        internal static string an() { return string.Empty; }
        internal static string ao() { return string.Empty; }
        internal static string ap() { return string.Empty; }
        internal static string aq() { return string.Empty; }
        internal static string ar() { return string.Empty; }
        internal static string at() { return string.Empty; }
        internal static string au() { return string.Empty; }
        internal static string aw() { return string.Empty; }
    }
}
