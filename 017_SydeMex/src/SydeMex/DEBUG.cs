namespace SydeMex
{
    /// <summary>
    /// Switches that turn off the index trees' self-checks (TIndexPage, built with RADAR_RS only).
    /// Both are off by default, so the checks run.
    /// </summary>
    internal static class DEBUG
    {
        internal static bool DisableCheckedTree;
        internal static bool DisableCheackPageTree;
    }
}
