namespace SydeMex.WinForms
{
    /// <summary>
    /// The method that will handle the AnalysisTypeChanged event.
    /// </summary>
    /// <param name="sender">The source of the event, an Rs.Grid.GridControl object</param>
    /// <param name="e">An AnalysisTypeChangedHandlerArgs that contains the event data.</param>
    public delegate void AnalysisTypeChangedHandler(object sender, AnalysisTypeChangedHandlerArgs e);

    /// <summary>
    /// Provides data for the AnalysisTypeChangedHandler event.
    /// </summary>
    public class AnalysisTypeChangedHandlerArgs
    {
        /// <summary>
        /// Carries no data; the internal constructor keeps creation inside this assembly.
        /// </summary>
        internal AnalysisTypeChangedHandlerArgs()
            : base()
        {
        }
    }
}
