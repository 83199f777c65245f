/*
 * Lays pages out column by column: for each column band from ColBreak it steps down every row band
 * from RowBreak, so page numbers run down one vertical strip before moving right.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
	internal sealed class TCompPagesInCols : TCompPagesInLine
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCompPagesInCols(TComposition cp) : base(cp)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InitPages()
		{
			Point pagebeg = new Point();
			Composition.Clear();
			Point startpt = new Point(ExportMain.Options.PrintRowCaptions ? ExportMain.CellSet.FixedColumns : 0, ExportMain.Options.PrintColCaptions ? ExportMain.CellSet.FixedRows : 0);
			int pagenumber = 0;
			pagebeg.X = startpt.X;
			for (int coli = 0; coli < ColBreak.Count; coli++)
			{
				int colto = ColBreak[coli];
				// Each column strip restarts at the first row after any printed captions, while X
				// moves past colto only once all its row bands are done.
				pagebeg.Y = startpt.Y;
				for (int rowi = 0; rowi < RowBreak.Count; rowi++)
				{
					int rowto = RowBreak[rowi];
					TPage page = AddNewPage(ref pagebeg, ref startpt, ref pagenumber, rowto, colto);
					pagebeg.Y = rowto + 1;
					Composition.Add(page);
				}
				pagebeg.X = colto + 1;
			}
			MaximazeCellsByPages();
		}
	}
}
