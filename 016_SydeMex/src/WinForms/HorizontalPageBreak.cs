using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.IO.Packaging;
using System.Web.UI.WebControls;
using System.Drawing.Printing;

using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Security;


namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents a horizontal page break record.
    /// </summary>
    internal class HorizontalPageBreak : PageBreak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal HorizontalPageBreak(int row, int firstColumn, int lastColumn)
			: base(row, firstColumn, lastColumn)
		{
		}

		/// <summary>
		/// Adjusts the break row after rows are inserted (positive offset) or removed (negative
		/// offset) starting at rowIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool FixRowIndexes(int rowIndex, int offset)
		{
			// Only breaks at or after the inserted or removed row move; breaks above rowIndex keep
			// their row.
			if (this.breakIndex >= rowIndex) {
				// Shifts the break by offset but never below rowIndex or above 0xFFFF. Example:
				// break 10, rowIndex 5, offset -8 gives 2, clamped up to 5.
				this.breakIndex = Math.Min(Math.Max(this.breakIndex + offset, rowIndex), 0x0000ffff);
				// The clamp above keeps breakIndex at or above rowIndex, so this check never fires
				// and the method always returns true.
				if (this.breakIndex < rowIndex) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Gets or sets the zero-based index of the first column included in this page break.
		/// </summary>
		/// <value>
		/// The zero-based index of the first column included in this page break.
		/// </value>
		public int FirstColumn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return firstLimit; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { firstLimit = value; }
		}

		/// <summary>
		/// Gets or sets the zero-based index of the last column included in this page break.
		/// </summary>
		/// <value>
		/// The zero-based index of the last column included in this page break.
		/// </value>
		public int LastColumn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return lastLimit; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { lastLimit = value; }
		}

		/// <summary>
		/// Gets or sets the zero-based index of a row where a page break should occur.
		/// </summary>
		/// <value>
		/// The zero-based index of a  row where a page break should occur.
		/// </value>
		public int Row
		{
			// Row reads and writes the base class breakIndex, the same field FixRowIndexes shifts.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return breakIndex; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { breakIndex = value; }
		}
	}
}
