/*
 * Names the two analysis views, grid and chart, each with a localized description key.
 */
using SydeMex.Common;

namespace SydeMex.WinForms.Analysis
{
    public enum AnalysisType
    {
        [LocalizedDescription("enum_AnalysisTypeGrid")]
        Grid = 0,
        [LocalizedDescription("enum_AnalysisTypeChart")]
        Chart = 1
    }
}
