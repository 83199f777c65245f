namespace SydeMex.WinForms
{
    /// <summary>
    /// The method that will handle the AnalysisTypeChanging event.
    /// </summary>
    /// <param name="sender">The source of the event, an Rs.Grid.GridControl object</param>
    /// <param name="e">An AnalysisTypeChangingHandlerArgs that contains the event data.</param>
    public delegate void AnalysisTypeChangingHandler(object sender, AnalysisTypeChangingHandlerArgs e);

    /// <summary>
    /// Provides data for the AnalysisTypeChangingHandler event.
    /// </summary>
    public class AnalysisTypeChangingHandlerArgs
    {
        internal AnalysisTypeChangingHandlerArgs()
            : base()
        {
            // Starts at Default, so a handler that leaves it alone keeps the Default method.
            AnalysisTypeMethod = SydeMex.WinForms.AnalysisTypeMethod.Default;
        }

        AnalysisTypeMethod FAnalysisTypeMethod;
        /// <summary>
        /// Returns or sets a value that determines what method OLAP engine will use to analyse the data
        /// </summary>
        public AnalysisTypeMethod AnalysisTypeMethod
        {
            get{ return FAnalysisTypeMethod; }
            // A handler may assign another method here during the Changing event.
            set{ FAnalysisTypeMethod = value; }
        }
    }
}
