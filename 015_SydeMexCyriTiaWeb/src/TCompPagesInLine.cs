using System;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
	internal class TCompOncePage : TCompositor
	{
		public TCompOncePage( TComposition cp )
			: base( cp )
		{   }
		public TPage CreatePage( TCells2Dim ACells2Dim )
		{
			TPage p = new TPage( ExportMain, ACells2Dim );
			p.ResetBounds();

			for ( var ir = 0; ir < ACells2Dim.RowCount; ir++ ) {
				TRow r = new TRow( ExportMain );
				r.ResetBounds();
				for ( var ic = 0; ic < ACells2Dim.ColCount; ic++ ) 
				{
					TCell c = ACells2Dim.Cell( ic, ir );
					c.Top = ACells2Dim.RowCumul[c.Row];
					c.Left = ACells2Dim.ColCumul[c.Col];
					c.Width = c.Width;
					c.Height = c.Height;
					r.Width += c.Width;
					r.Height = Math.Max( r.Height, c.Height );
					r.Add( c );
				}
				p.Width = Math.Max( p.Width, r.Width );
				p.Height = p.Height + r.Height;
				p.Add( r );
			}
			return p;

		}

		public override void Compose()
		{
			base.Compose();
			TPage page = CreatePage( ExportMain.Cells2Dim );
			Composition.Add( page );
		}
	}

	internal class TCompPagesInLine : TCompOncePage
	{
		protected TIntArray ColBreak;
		protected TIntArray RowBreak;

		public TCompPagesInLine( TComposition cp )
			: base( cp )
		{
		}

		override public void Compose()
		{
			base.Compose();
			var opt = ExportMain.Options;
			var optpdf = ExportMain.OLAPExport.OptionsPDF;

			Padding pg = ExportMain.Options.PagePadding; //user size padding in Units
			Size psz = ExportMain.Options.SizePageInPixels; //page size in pixels

			Padding margins = new Padding( Convert.ToInt32( TExportCommon.UnitsToDot( pg.Left, ExportMain.Options.Unit ) ),
				Convert.ToInt32( TExportCommon.UnitsToDot( pg.Top, ExportMain.Options.Unit ) ),
				Convert.ToInt32( TExportCommon.UnitsToDot( pg.Right, ExportMain.Options.Unit ) ),
				Convert.ToInt32( TExportCommon.UnitsToDot( pg.Bottom, ExportMain.Options.Unit ) ) );
			// set width deltas if exporting captions
			int RHTopDelta = ExportMain.Options.PrintRowCaptions ? ExportMain.Cells2Dim.ColCumul[ExportMain.CellSet.FixedColumns] : 0;
			int CTLeftDelta = ExportMain.Options.PrintColCaptions ? ExportMain.Cells2Dim.RowCumul[ExportMain.CellSet.FixedRows] : 0;

			// Calc work area size by remove padding
			Size szpg = new Size( psz.Width - margins.Horizontal, psz.Height - margins.Vertical );
			if ( opt.PrintRowCaptions ) {
				// Clamped at zero so that captions wider than the page yield a zero-width work
				// area instead of a negative one. Every data column then lands on a page of its
				// own.
				szpg.Width = Math.Max( szpg.Width - RHTopDelta, 0 );
			}
			if ( opt.PrintColCaptions ) {
				szpg.Height = Math.Max( szpg.Height - CTLeftDelta, 0 );
			}


			// Clears the partition of pages
			ColBreak = new TIntArray( 0 );
			RowBreak = new TIntArray( 0 );


			// Defines the position of the first column of the fixed if there is any
			// margin for first column if includes captions
			int st = opt.PrintRowCaptions ? ExportMain.CellSet.FixedColumns : 0;
			// Greedy column split: each pass fills one page width starting at column st and
			// records the last column index that fits as a break. A column wider than the page
			// still gets a page of its own, since st always advances by at least one.
			while ( st < ExportMain.Cells2Dim.ColCount ) {
				int val = szpg.Width - ExportMain.Cells2Dim.ColWidths[st];
				while ( val > 0 ) {
					// Stops before taking column st+1 if the remaining width cannot hold it, so a
					// column is never split across pages. The last column ends the loop too,
					// keeping st+1 in range.
					if ( st > ExportMain.Cells2Dim.ColWidths.Count - 1 || val < 0 || st >= ExportMain.Cells2Dim.ColCount - 1 || val < ExportMain.Cells2Dim.ColWidths[st + 1] )
						break; //check if last column in page had same or next to current
					val -= ExportMain.Cells2Dim.ColWidths[++st];
				}
				// The stored break is inclusive (the last column on the page), and the next page
				// starts after it, hence st++.
				ColBreak.Add( st++ );
			}

			st = opt.PrintColCaptions ? ExportMain.CellSet.FixedRows : 0;
			// Same greedy split as for columns, applied to row heights against the page height.
			while ( st < ExportMain.Cells2Dim.RowCount ) {
				int val = szpg.Height - ExportMain.Cells2Dim.RowHeights[st];
				while ( val > 0 ) {
					if ( st > ExportMain.Cells2Dim.RowHeights.Count - 1 || val < 0 || st >= ExportMain.Cells2Dim.RowCount - 1 || val < ExportMain.Cells2Dim.RowHeights[st + 1] )
						break;
					val -= ExportMain.Cells2Dim.RowHeights[++st];
				}
				RowBreak.Add( st++ );
			}
			InitPages();
		}

		virtual protected void InitPages()
		{
			//Create page groups, including the number of at least one page
			Point last = new Point();
			// Pages are rebuilt from the break arrays, so the single page added by the base
			// Compose is dropped.
			Composition.Clear();

			//Work area starts after captions in main data cells
			Point ptStart = new Point( ExportMain.Options.PrintRowCaptions ? ExportMain.CellSet.FixedColumns : 0,
				ExportMain.Options.PrintColCaptions ? ExportMain.CellSet.FixedRows : 0 );

			int pagenumber = 0;
			last.Y = ptStart.Y; //first last page position
			// Across-then-down order: the inner loop walks column breaks, so page indexes run
			// along a row of pages before moving down.
			for ( int iy = 0; iy < RowBreak.Count; iy++ ) {
				int rowto = RowBreak[iy];
				last.X = ptStart.X; //first last page position
				for ( int ix = 0; ix < ColBreak.Count; ix++ ) 
				{
					int colto = ColBreak[ix]; //last page posiiton (to the border)

					//Creates a new page with the specified bounds and adds it to the collection
					TPage page = AddNewPage( ref last, ref ptStart, ref pagenumber, rowto, colto );
					// Break indexes are inclusive, so the next page starts one column after the
					// previous break.
					last.X = colto + 1;
					Composition.Add( page );
				}
				last.Y = rowto + 1;
			}
			MaximazeCellsByPages();
		}


		protected void MaximazeCellsByPages()
		{
			foreach ( TPage page in Composition ) {
				// Sizes are recomputed per page after all pages exist, because each mini grid
				// holds only its own cells and captions.
				ExportMain.MaximazeCellsSize( page.Cells2Dim.LocationMain, page.Cells2Dim, true );
				ExportMain.InitCumulData( page.Cells2Dim );
				page.Cells2Dim.MaximazeCellsSize();
			}
		}
		protected TPage AddNewPage( ref Point last, ref Point start, ref int pagenumber, int rowto, int colto )
		{
			//Creates a new page with the specified bounds and adds it to the collection
			Rectangle rect = new Rectangle( last.X, last.Y, colto - last.X, rowto - last.Y );
			rect.Width = rect.Width + 1;
			rect.Height = rect.Height + 1;

			//below it is important to add captions on each page if exported
			if ( !ExportMain.Options.PrintRowCaptions )
				rect.X = rect.X + ExportMain.CellSet.FixedColumns;
			if ( !ExportMain.Options.PrintColCaptions )
				rect.Y += ExportMain.CellSet.FixedRows;
			//Checks exported user selection
			Rectangle sel = ExportMain.Options.Selection;
			if ( sel != Rectangle.Empty ) {
				// A user selection moves the area into selection coordinates. Subtracting the
				// fixed counts keeps it relative to the selection origin.
				rect.X = rect.X + sel.X - ExportMain.CellSet.FixedColumns;
				rect.Y = rect.Y + sel.Y - ExportMain.CellSet.FixedRows;
			}


			Point pnt = last;
			// pnt is the page offset inside the data area, passed along with start so the mini
			// grid can place its captions.
			pnt.Offset( -start.X, -start.Y );
			//Creates a mini-Grid on a given area and captions
			TCells2Dim cells2Dim = ExportMain.InitMiniGrid( ExportMain.Options, rect, new Point[] { pnt, start } );

			TPage page = CreatePage( cells2Dim );
			page.Index = pagenumber++;
			return page;
		}
	}

	internal sealed class TCompPagesInCols : TCompPagesInLine
	{
		public TCompPagesInCols( TComposition cp )
			: base( cp )
		{   }


		override protected void InitPages()
		{
			//Create page groups, including the number of at least one page
			Point last = new Point();
			Composition.Clear();

			//Work area starts after captions in main data cells
			Point ptStart = new Point( ExportMain.Options.PrintRowCaptions ? ExportMain.CellSet.FixedColumns : 0,
				ExportMain.Options.PrintColCaptions ? ExportMain.CellSet.FixedRows : 0 );

			int pagenumber = 0;
			last.X = ptStart.X; //first last page position
			// Down-then-across order: row breaks are walked inside each column of pages, so
			// numbering runs down first.
			for ( int ix = 0; ix < ColBreak.Count; ix++ ) {
				int colto = ColBreak[ix];
				last.Y = ptStart.Y; //first last page position
				for ( int iy = 0; iy < RowBreak.Count; iy++ ) {
					int rowto = RowBreak[iy]; //last page posiiton (to the border)

					//Creates a new page with the specified bounds and adds it to the collection
					TPage page = AddNewPage( ref last, ref ptStart, ref pagenumber, rowto, colto );
					last.Y = rowto + 1;
					Composition.Add( page );
				}
				last.X = colto + 1;
			}
			MaximazeCellsByPages();
		}
	}
}
