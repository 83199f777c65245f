namespace SydeMex.WinForms
{
    /// <summary>
    /// Specifies the Comma Separated Values (CSV) type.
    /// </summary>
    internal enum CsvType
    {
        /// <summary>
        /// CommaDelimited is 0 and is the default.
        /// </summary>
        CommaDelimited = 0,
        SemicolonDelimited = 1,
        TabDelimited = 2
    }
}
