/*
 * Shared size constants: the minimum measure pane size and the splitter width.
 */
namespace SydeMex.WinForms.Docking
{
    internal static class MeasurePane
    {
        public const int MinSize = 24;
    }

    internal static class Measures
    {
        public const int SplitterSize = 4;
    }
}
