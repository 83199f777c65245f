#region

using System;

#endregion

namespace ClosedXML.Excel
{
    /// <summary>
    /// Alignment of a cell style. Each Set method returns the owning style, so calls can be
    /// chained.
    /// </summary>
    public interface IXLAlignment : IEquatable<IXLAlignment>
    {
        XLAlignmentHorizontalValues Horizontal { get; set; }

        XLAlignmentVerticalValues Vertical { get; set; }

        Int32 Indent { get; set; }

        Boolean JustifyLastLine { get; set; }

        XLAlignmentReadingOrderValues ReadingOrder { get; set; }

        Int32 RelativeIndent { get; set; }

        Boolean ShrinkToFit { get; set; }

        Int32 TextRotation { get; set; }

        Boolean WrapText { get; set; }

        Boolean TopToBottom { get; set; }

        IXLStyle SetHorizontal(XLAlignmentHorizontalValues value);

        IXLStyle SetVertical(XLAlignmentVerticalValues value);

        IXLStyle SetIndent(Int32 value);

        /// <summary>
        /// The overloads without an argument turn the flag on. The Boolean overloads set it
        /// explicitly.
        /// </summary>
        IXLStyle SetJustifyLastLine();

        IXLStyle SetJustifyLastLine(Boolean value);

        IXLStyle SetReadingOrder(XLAlignmentReadingOrderValues value);

        IXLStyle SetRelativeIndent(Int32 value);

        IXLStyle SetShrinkToFit();

        IXLStyle SetShrinkToFit(Boolean value);

        IXLStyle SetTextRotation(Int32 value);

        IXLStyle SetWrapText();

        IXLStyle SetWrapText(Boolean value);

        IXLStyle SetTopToBottom();

        IXLStyle SetTopToBottom(Boolean value);
    }

    /// <summary>
    /// Auto-filter of a table. Columns are addressed by header name or by 1-based number.
    /// </summary>
    public interface IXLAutoFilter : IDisposable
    {
      /// <summary>
        /// Get a single <see cref="IXLFilterColumn"/> for a specified column name.
        /// </summary>
        IXLFilterColumn Column(String column);

        /// <summary>
        /// Get a single <see cref="IXLFilterColumn"/> for a specified column number (1-based).
        /// </summary>
        IXLFilterColumn Column(Int32 column);

        /// <summary>
        /// Sorts the table range by the specified column.
        /// </summary>
        /// <param name="columnToSortBy">The 1-based column number to sort by.</param>
        /// <param name="sortOrder">The <see cref="XLSortOrder"/> to sort by.</param>
        /// <param name="matchCase">Ignore or consider the case when sorting.</param>
        /// <param name="ignoreBlanks">if set to <c>true</c> [ignore blanks].</param>
        IXLAutoFilter Sort(Int32 columnToSortBy = 1, XLSortOrder sortOrder = XLSortOrder.Ascending, Boolean matchCase = false, Boolean ignoreBlanks = true);

        /// <summary>
        /// These three properties hold the current sort state that Sort applies.
        /// </summary>
        Boolean Sorted { get; set; }

        XLSortOrder SortOrder { get; set; }

        Int32 SortColumn { get; set; }
    }

    /// <summary>
    /// Unlike IXLAutoFilter, this filter is not IDisposable and adds Enabled, Range, Set and Clear.
    /// Its Sort has no default column, so a column number must always be passed.
    /// </summary>
    public interface IXLBaseAutoFilter
    {
        /// <summary>
        /// Determines whether this auto-filter is on or off.
        /// </summary>
        Boolean Enabled { get; set; }

        /// <summary>
        /// Gets the range to which auto-filtering and sorting are applied.
        /// </summary>
        IXLRange Range { get; set; }

        /// <summary>
        /// Sets the specified range.
        /// </summary>
        /// <param name="range">The range.</param>
        IXLBaseAutoFilter Set(IXLRangeBase range);

        /// <summary>
        /// Removes the filters and turns the auto-filter off.
        /// </summary>
        IXLBaseAutoFilter Clear();

        /// <summary>
        /// Get a single <see cref="IXLFilterColumn"/> for a specified column name.
        /// </summary>
        IXLFilterColumn Column(String column);

        /// <summary>
        /// Get a single <see cref="IXLFilterColumn"/> for a specified column number (1-based).
        /// </summary>
        IXLFilterColumn Column(Int32 column);

        /// <summary>
        /// Sorts the table range by the specified column.
        /// </summary>
        /// <param name="columnToSortBy">The 1-based column number to sort by.</param>
        /// <param name="sortOrder">The <see cref="XLSortOrder"/> to sort by.</param>
        /// <param name="matchCase">Ignore or consider the case when sorting.</param>
        /// <param name="ignoreBlanks">if set to <c>true</c> [ignore blanks].</param>
        IXLBaseAutoFilter Sort(Int32 columnToSortBy, XLSortOrder sortOrder = XLSortOrder.Ascending, Boolean matchCase = false, Boolean ignoreBlanks = true);

        /// <summary>
        /// These three properties hold the current sort state, the same as on IXLAutoFilter.
        /// </summary>
        Boolean Sorted { get; set; }

        XLSortOrder SortOrder { get; set; }

        Int32 SortColumn { get; set; }
    }
    }
