// Stand-in: the panel's strings stay hidden. Every call returns string.Empty.
internal static class StringDecoder
{
    internal static string Decode(int id) { return string.Empty; }
}
