// Stand-in: the panel's strings stay hidden. Every call returns string.Empty.
namespace Plugin_VoltageDivider
{
    internal static class StringTable
    {
        internal static string bh(int id) { return string.Empty; }
    }
}
