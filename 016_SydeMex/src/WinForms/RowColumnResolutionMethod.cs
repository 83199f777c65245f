namespace SydeMex.WinForms
{
    /// <summary>
    /// Describes how to resolve the resized row or column height\weight conflict.
    /// The difference is: if cell A1 contains string 'blablabla' with Arial Bold 14
    /// and cell A2 contains the same string with default font, and we do some autosize;
    /// then if we use <see cref="RowOverColumn"/>, we'll get two equal rows and two
    /// different columns. If we choose <see cref="ColumnOverRow"/>, we'll get two equal columns
    /// and two different rows.
    /// </summary>
    internal enum RowColumnResolutionMethod
    {
        /// <summary>
        /// The resulting row (or column) will have the maximal height (resp., weight)
        /// </summary>
        RowOverColumn = 0,
        /// <summary>
        /// The resulting column (or row) will have the maximal weight (resp., height)
        /// </summary>
        ColumnOverRow
    }
}
