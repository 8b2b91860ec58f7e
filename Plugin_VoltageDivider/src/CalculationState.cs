namespace Plugin_VoltageDivider
{
    /// <summary>
    /// How the last search ended.
    /// </summary>
    internal enum CalculationState
    {
        none,
        canceled
    }
}
