using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents the method that will handle the AnalysisTypeChanged event.
    /// </summary>
    public delegate void AnalysisTypeChangedHandler(object sender, AnalysisTypeChangedHandlerArgs e);
}
