namespace SydeMex.WinForms
{
    /// <summary>
    /// The source of which the error has appeared.
    /// </summary>
    internal enum IoOperation
    {
        /// <summary>
        /// Error is in Excel source file.
        /// </summary>
        XlsReading,
        /// <summary>
        /// Error is in Csv source file.
        /// </summary>
        CsvReading,
        /// <summary>
        /// Error is in Excel destination file.
        /// </summary>
        XlsWriting,
        /// <summary>
        /// Error is in Csv destination file.
        /// </summary>
        CsvWriting
    }
}
