using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents the method that will handle the AnalysisTypeChanging event.
    /// </summary>
    public delegate void AnalysisTypeChangingHandler(object sender, AnalysisTypeChangingHandlerArgs e);
}
