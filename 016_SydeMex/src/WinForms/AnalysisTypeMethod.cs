namespace SydeMex.WinForms
{
    /// <summary>
    /// The type of summarizing method used.
    /// </summary>
    public enum AnalysisTypeMethod
    {
        /// <summary>
        /// The standard OLAP summarize method. Allow summarize the number and date-time values.
        /// </summary>
        Default,

        /// <summary>
        /// The custom summarize methods like a 'min', 'max', etc. Allow summarize any dimension value.
        /// </summary>
        Custom
    }
}
