/*
 * Base exporter that turns an OLAP grid's cell set into a measured two-dimensional cell grid, lays
 * it out through a composition and runs a fixed series of overridable hooks that derived exporters
 * fill in. Export() turns off grid paging for the run, then ExportBegin builds and sizes the cell
 * grid and composes pages. It is followed by ExportPrefix, ExportProcessing, ExportEnd and
 * ExportSuffix, and paging is turned back on at the end. A second entry, ExportTo(TCells2Dim,
 * TComposition), skips the building step and runs the same hooks on data prepared elsewhere. Text
 * measurement goes through one lazily created Graphics object that all sizing steps share.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SydeMex.CyriTia.Common;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
  /// <summary>
  /// Holds the state shared by every export step: the source grid and cell set, the measured cell
  /// grid, the composition and the output stream or stream list.
  /// </summary>
  class TExportBase : System.ComponentModel.Component, IDisposable
  {
    TCustomOLAPGrid _Grid;
    TOLAPGrid _OLAPGrid;
    TCellSet _CellSet;
    TCells2Dim _Cells2Dim;
    /// <summary>
    /// Source of the options, encoding and indent settings used throughout; Options and most other
    /// steps dereference it without a null check.
    /// </summary>
    private TOLAPExport _OLAPExport;
    /// <summary>
    /// Created on the first measurement and reused by every later call.
    /// </summary>
    Graphics _Graphics;
    
    /// <summary>
    /// Set by ExportTo(Stream) just before Export runs.
    /// </summary>
    protected Stream _stream;

    private TComposition _composition;
    /// <summary>
    /// Set to true only by ExportOnReadyData and never reset in this class.
    /// </summary>
    private bool _ItsMultiPageExport;
    /// <summary>
    /// Replaced by a new empty list on each ExportTo(TCells2Dim, TComposition) call; this class
    /// adds nothing to it.
    /// </summary>
    protected List<Stream> _ListStreams;

    #region Miscellanoud

        /// <summary>
        /// Only level and data cells are indented. An arg of 0 takes the PDF indent step, so a cell
        /// at indent level 2 with a step of 10 gives 20 before the conversion to dots.
        /// </summary>
        protected virtual int GetIndentFor(TCell ACell, int arg = 0)
        {
          if (ACell.Cell.CellType == TCellType.ctLevel || ACell.Cell.CellType == TCellType.ctData)
          {
              if(arg == 0)
                  arg = OLAPExport.OptionsPDF.Indent;
              int Ind = ACell.Cell.IndentOfCell() * arg;
              Ind = Convert.ToInt32(TExportCommon.UnitsToDot(Ind, TMeasureUnits.muDot));
              return Ind;
          }
          return 0;
        }
    #endregion

    #region Properties
    	public TMeasureUnits Units = TMeasureUnits.muDot;
        /// <summary>
        /// Applied to the shared Graphics before every measurement, so changing it affects all
        /// later sizes.
        /// </summary>
        internal GraphicsUnit _GraphicsUnit = GraphicsUnit.Display;

        internal TCustomOLAPGrid Grid
        {
            get 
            {
                return _Grid;
            }
        }

        internal TOLAPGrid OLAPGrid
        {
            get
            {
                return _OLAPGrid;
            }
        }

        internal TCellSet CellSet
        {
            get 
            {
                return _CellSet;
            }
        }

        internal TCells2Dim Cells2Dim
        {
            get
            {
                return _Cells2Dim;
            }
        }

        /// <summary>
        /// Falls back to UTF-8 when no export object is attached.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                if (_OLAPExport != null)
                    return _OLAPExport.Encoding;
                return System.Text.Encoding.UTF8;
            }
        }

        internal TExportOptions Options 
        {
            get 
            {
                return _OLAPExport.Options;
            }
        }

        public TOLAPExport OLAPExport
        {
            get 
            {
                return _OLAPExport;
            }
        }

    #endregion

    #region Constructores

        /// <summary>
        /// Creates a first composition through Init; ExportBegin replaces it with a new one on
        /// every full export.
        /// </summary>
        private TExportBase()
      : base()
    {
            Init();
    }

        /// <summary>
        /// _OLAPGrid stays null when the grid is not a TOLAPGrid. The cell set is read once here,
        /// and a null grid fails on this line.
        /// </summary>
        public TExportBase(TCustomOLAPGrid AGrid, TOLAPExport AOLAPExport): this()
    {
      _Grid = AGrid;
      _OLAPGrid = AGrid as TOLAPGrid;
      _CellSet = AGrid.CellSet;
      _OLAPExport = AOLAPExport;
    }
    #endregion

    #region Init methods

        internal void Init()
    {
      _composition = new TComposition(this);
    }
    #endregion

    #region MeasureString
    
        internal virtual Size MeasureString(TCell ACell, int AWidth)
    {       
      return MeasureString(ACell.Text, ACell.View.Font, AWidth);
    }

        /// <summary>
        /// AWidth is the layout width for wrapping. SizeF.ToSize truncates the fractional parts.
        /// </summary>
        internal virtual Size MeasureString(string AText, Font AFont, int AWidth)
    {
      if (_Graphics == null)
      {
        _Graphics = TCommon.CreateGraphics();
      }
      _Graphics.PageUnit = _GraphicsUnit;
      return _Graphics.MeasureString(AText, AFont, AWidth).ToSize();
    }
    #endregion

    #region  ExportTo

        public virtual void ExportTo(string AFileName)
    {}

        /// <summary>
        /// Stores the stream first, because the export hooks run inside Export and the stream has
        /// to be set before they start.
        /// </summary>
        public virtual void ExportTo(Stream AStream)
    {
      this._stream = AStream;
      this.Export();
    }
    #endregion

    #region Composition
        internal TComposition Composition
    {
      get 
      {
        return _composition;
      }

      set
      {
        _composition = value;
      }
    }
    #endregion

    #region Export Progress

        /// <summary>
        /// Builds the cell grid from the selection with the main location at (0,0) and composes
        /// pages. BeginUpdate here pairs with EndUpdate in ExportEnd. Only a PDF export honours the
        /// page break mode: pbColumns uses TCompPagesInLine, pbRows uses TCompPagesInCols and
        /// anything else uses a single page, as do all other export types.
        /// </summary>
        internal virtual void ExportBegin()
    {
      _Cells2Dim = InitMiniGrid(Options, Options.Selection, Point.Empty);
      _composition = new TComposition(this);
      Composition.OnChanged += new TEventGlyphChanged(composition_OnChanged);
      Composition.BeginUpdate();
      if (this is TExportToPDF)
      {
          switch (Options.PageBreakeMode)
          {
              case TPageBreakMode.pbColumns:
                  Composition.Compositor = new TCompPagesInLine(Composition);
                  break;
              case TPageBreakMode.pbRows:
                  Composition.Compositor = new TCompPagesInCols(Composition);
                  break;
              default:
                  Composition.Compositor = new TCompOncePage(Composition);
                  break;
          }
      }
      else
          Composition.Compositor = new TCompOncePage(Composition);
      // Compose runs only after the compositor is assigned, since that choice decides how the
      // pages are split.
      Composition.Compose();
    }

        /// <summary>
        /// The composition is handed to Export(TComposition) while still in update mode and closed
        /// afterwards.
        /// </summary>
        internal void ExportEnd()
    {
      Export(Composition);
      Composition.EndUpdate();
    }

        internal virtual void ExportProcessing()
    {}
    #endregion

    #region Export

        /// <summary>
        /// Paging is turned off so the whole cell set is exported, not just the current page. It is
        /// restored only when this method turned it off, and each change of AllowPaging needs a
        /// Rebuild to take effect in the cells.
        /// </summary>
        internal virtual void Export()
    {
      bool IsWasPaging = false;
      if (OLAPExport.IgnoreGridPaging && Grid.AllowPaging)
      {
        Grid.AllowPaging = false;
        Grid.CellSet.Rebuild();
        IsWasPaging = true;
      }
      ExportBegin();
      ExportPrefix();
      ExportProcessing();
      ExportEnd();
      ExportSuffix();
      if (IsWasPaging)
      {
        Grid.AllowPaging = true;
        Grid.CellSet.Rebuild();
      }
    }

		public bool ItsMultiPageExport
    {
        get { return _ItsMultiPageExport; }
        protected set { _ItsMultiPageExport = value; }
    }

        /// <summary>
        /// Runs the hooks on a grid and composition prepared elsewhere and returns the list created
        /// for this call.
        /// </summary>
        public virtual List<Stream> ExportTo(TCells2Dim ACells2Dim, TComposition AComposition)
    		{
          _ListStreams = new List<Stream>();
          ExportOnReadyData(ACells2Dim, AComposition);
          return _ListStreams;    			
    		}

        /// <summary>
        /// Same hook order as Export but without ExportBegin and the paging toggle; EndUpdate in
        /// ExportEnd is called on the supplied composition.
        /// </summary>
        protected void ExportOnReadyData(TCells2Dim ACells2Dim, TComposition AComposition)
    		{
          _ItsMultiPageExport = true;
    		  _Cells2Dim = ACells2Dim;
    		  _composition = AComposition;
    		  ExportPrefix();
		      ExportProcessing();
		      ExportEnd();
		      ExportSuffix();
    		}

        /// <summary>
        /// Empty hooks that derived exporters override; in this class only Prefix, Processing, End
        /// and Suffix are reached through Export and ExportOnReadyData.
        /// </summary>
        internal virtual void ExportPrefix()
    {}

        internal virtual void ExportSuffix()
    {}

        internal virtual void Export(TComposition AComposition)
    {}

        internal virtual void ExportPage(TPage APage)
    {}

        internal virtual void ExportRow(TRow ARow)
    {}

        internal virtual void ExportCell(TCell ACell)
    {}

    #endregion

    #region Cells2Dim

        /// <summary>
        /// ALocation must hold at least one point, used as LocationMain, and a second one sets
        /// MainFixed. A non-empty ARect is clamped into the paged data area. An empty ARect takes
        /// the whole area: with 10 paged columns and 2 fixed ones it gives X=2, Width=8 and 10
        /// columns, or 8 when row captions are left out.
        /// </summary>
        internal TCells2Dim InitMiniGrid(TExportOptions eo, Rectangle ARect, params Point[] ALocation)
    {
      TCells2Dim result = new TCells2Dim();
      OLAPExport.ICells.setCellSet(Grid.CellSet);
      result.LocationMain = ALocation[0];
      if (ALocation.Length > 1)
        result.MainFixed = ALocation[1];
      Rectangle rect;
      int Cols = CellSet.PagedColumnCount,
        Rows = CellSet.PagedRowCount;
      if (ARect != Rectangle.Empty)
      {
        rect = ARect;
        int iValue;
        iValue = rect.X;
        TCommon.RestrictInteger(ref iValue, CellSet.FixedColumns, CellSet.PagedColumnCount);
        rect.X = iValue;
        iValue = rect.Y;
        TCommon.RestrictInteger(ref iValue, CellSet.FixedRows, CellSet.PagedRowCount);
        rect.Y = iValue;
        iValue = rect.Width;
        TCommon.RestrictInteger(ref iValue, 0, CellSet.PagedColumnCount - CellSet.FixedColumns);
        rect.Width = iValue;
        iValue = rect.Height;
        TCommon.RestrictInteger(ref iValue, 0, CellSet.PagedRowCount - CellSet.FixedRows);
        rect.Height = iValue;   
        Cols = rect.Width + CellSet.FixedColumns;
        Rows = rect.Height + CellSet.FixedRows;
      }
      else
      {
        rect = new Rectangle(CellSet.FixedColumns, CellSet.FixedRows,
          CellSet.PagedColumnCount, CellSet.PagedRowCount);
        rect.Width = rect.Width - CellSet.FixedColumns;
        rect.Height = rect.Height - CellSet.FixedRows;
      }

      if (eo.PrintRowCaptions == false)
      {
        Cols -= CellSet.FixedColumns;
      }
      if (eo.PrintColCaptions == false)
      {
        Rows -= CellSet.FixedRows;
      }
      // Every column starts at 32 and every row at 10; InitCellsSize only widens these.
      result.ColWidths = new TIntArray(Cols);
      result.RowHeights = new TIntArray(Rows);

      for (int i = 0; i < Cols; i++)
      {
        result.ColWidths.Add(32);
      }

      for (int i = 0; i < Rows; i++)
      {
        result.RowHeights.Add(10);
      }
      
      TCells1Dim cells;
      // cp is the selection origin less the caption counts that will actually be emitted. With
      // rect.X=5 and 2 fixed columns, cp.X is 3 when row captions are printed and 5 when they are
      // not.
      Point cp = new Point(rect.X - CellSet.FixedColumns, rect.Y - CellSet.FixedRows);
      if (!eo.PrintRowCaptions)
      {
        cp.X += CellSet.FixedColumns;
      }

      if (!eo.PrintColCaptions)
      {
        cp.Y += CellSet.FixedRows;
      }

      Rectangle r;
      // Each caption column becomes one list, with the corner cells first when column captions are
      // printed and then the selected rows, limited by r to the fixed columns.
      if (eo.PrintRowCaptions)
      {
        r = new Rectangle(0, rect.Top, CellSet.FixedColumns, rect.Height);
        r.Y = rect.Top;
        for (Int32 iCol = 0; iCol < CellSet.FixedColumns; iCol++)
        {
          cells = new TCells1Dim();
          if (eo.PrintColCaptions)
          {
            for (Int32 iRow = 0; iRow < CellSet.FixedRows; iRow++)
            {
              TCell cell = new TCell(result, this, CellSet.PagedCells(iCol, iRow), iCol, iRow, 0, 0);
              cells.Add(cell);
            }
          }
          for (Int32 iRow = rect.Top; iRow < rect.Bottom; iRow++)
          {
            ICell icell = CellSet.PagedCells(iCol, iRow);
            TCell cell = new TCell(result, this, icell, iCol, iRow, 0, cp.Y, r);
            cells.Add(cell);
          }
          result.Add(cells);
        }
      }

      // Column caption cells are limited to the selected columns over the fixed rows. Each data
      // column is added as its own list, so the grid is stored column by column after any caption
      // columns.
      Rectangle restrict = new Rectangle(rect.Left, 0, rect.Width, CellSet.FixedRows);
      for (Int32 iCol = rect.Left; iCol < rect.Right; iCol++)
      {
        cells = new TCells1Dim();
        if (eo.PrintColCaptions)
        {
          for (Int32 iRow = 0; iRow < CellSet.FixedRows; iRow++)
          {
            ICell icell = CellSet.PagedCells(iCol, iRow);
            TCell cell = new TCell(result, this, icell, iCol, iRow, cp.X, 0, restrict);
            cells.Add(cell);
          }
        }
        for (Int32 iRow = rect.Top; iRow < rect.Bottom; iRow++)
        {
          ICell icell = CellSet.PagedCells(iCol, iRow);
          TCell cell = new TCell(result, this, icell, iCol, iRow, cp.X, cp.Y);
          cells.Add(cell);
        }
        result.Add(cells);
      }

      // The order matters: measure first, then merge sizes with Cells2Dim, and compute the running
      // offsets last from the final sizes.
      InitCellsSize(result);
      MaximazeCellsSize(ALocation[0], result, false);
      InitCumulData(result);
      return result;
    }

        /// <summary>
        /// Merges sizes cell by cell, taking the larger value. BigToSmall copies sizes from
        /// Cells2Dim into ACells; otherwise ACells sizes are pushed into Cells2Dim. Indices above
        /// MainFixed are shifted by ALoc and the others are not: with MainFixed.X=1 and ALoc.X=4,
        /// columns 0 and 1 map to 0 and 1 and column 2 maps to 6. Nothing happens when ACells is
        /// Cells2Dim or Cells2Dim is null.
        /// </summary>
        internal void MaximazeCellsSize(Point ALoc, TCells2Dim ACells, bool BigToSmall)
    {
      if (!object.ReferenceEquals(ACells, Cells2Dim) && Cells2Dim != null)
      {
        int iIndex;
        for (Int32 iCol = 0; iCol < ACells.ColCount; iCol++)
          for (Int32 iRow = 0; iRow < ACells.RowCount; iRow++)
            if (BigToSmall)
            {
              iIndex = iCol > ACells.MainFixed.X ? ALoc.X : 0;
              ACells.ColWidths[iCol] = Math.Max(ACells.ColWidths[iCol], Cells2Dim.ColWidths[iCol + iIndex]);
              iIndex = iRow > ACells.MainFixed.Y ? ALoc.Y : 0;
              ACells.RowHeights[iRow] = Math.Max(ACells.RowHeights[iRow], Cells2Dim.RowHeights[iRow + iIndex]);
              TCell tCell = ACells.Cell(iCol, iRow);
              tCell.Height = tCell.Height;
            }
            else
            {
              TCell tCell = ACells.Cell(iCol, iRow);
              ACells.LocationMain = ALoc;
              if (iCol > ACells.MainFixed.X)
                Cells2Dim.ColWidths[iCol + ALoc.X] = Math.Max(Cells2Dim.ColWidths[iCol + ALoc.X], ACells.ColWidths[iCol]);
              else
                Cells2Dim.ColWidths[iCol] = Math.Max(Cells2Dim.ColWidths[iCol], ACells.ColWidths[iCol]);
              if (iRow > ACells.MainFixed.Y)
                Cells2Dim.RowHeights[iRow + ALoc.Y] = Math.Max(Cells2Dim.RowHeights[iRow + ALoc.Y], ACells.RowHeights[iRow]);
              else
                Cells2Dim.RowHeights[iRow] = Math.Max(Cells2Dim.RowHeights[iRow], ACells.RowHeights[iRow]);
            }
      }
    }

    /// <summary>
    /// Two passes with the image indent step. Widths come from cells spanning one column: best text
    /// width plus indent plus 6 padding. Heights are then measured against each cell's width less 4
    /// and its indent, but never below 8.
    /// </summary>
    void InitCellsSize(TCells2Dim ACells2Dim)
    {
      int Ind = OLAPExport.OptionsImage.Indent;
      for (int iCol = 0; iCol < ACells2Dim.ColCount; iCol++)
      {
          Int32 iMaxWidth = 0;
          for (Int32 iRow = 0; iRow < ACells2Dim.RowCount; iRow++)
          {
              TCell cell = ACells2Dim.Cell(iCol, iRow);

              if (cell.ColSpan == 1)
              {
                  ACells2Dim.ColWidths[iCol] = Math.Max(ACells2Dim.ColWidths[iCol], cell.BestWidthText + cell.IndentVal * Ind + 6);
              }
              if (cell.ColSpan == 1)
                  iMaxWidth = Math.Max(iMaxWidth, cell.IndentVal*Ind + cell.BestWidthText + 6);
          }
          ACells2Dim.ColWidths[iCol] = Math.Max(ACells2Dim.ColWidths[iCol], iMaxWidth);
      }

      for (int iCol = 0; iCol < ACells2Dim.ColCount; iCol++)
        for (int iRow = 0; iRow < ACells2Dim.RowCount; iRow++)
        {
          TCell cell = ACells2Dim.Cell(iCol, iRow);
          if (!cell.Empty)
          {
            int AWidth = cell.Width;
            AWidth -= 4;
            AWidth -= cell.IndentVal*Ind;
            AWidth = Math.Max(AWidth, 8);
            Size size = MeasureString(cell, AWidth);
            if (cell.RowSpan == 1)
            {
              ACells2Dim.RowHeights[iRow] = Math.Max(ACells2Dim.RowHeights[iRow], size.Height + 6);
            }
            else
            {
              // A tall cell spreads its height evenly: 30 over a RowSpan of 3 makes each row at
              // least 13.
              int height = size.Height / cell.RowSpan;
              for (int i = iRow; i < iRow + cell.RowSpan; i++)
              {
                ACells2Dim.RowHeights[i] = Math.Max(ACells2Dim.RowHeights[i], height + 3);
              }
            }
          }
        }
    }

        /// <summary>
        /// Builds running offsets with one extra trailing total, so each array has one entry more
        /// than its sizes: widths 32 and 50 give 0, 32 and 82.
        /// </summary>
        internal void InitCumulData(TCells2Dim ACells2Dim)
    {
      ACells2Dim.ColCumul = new TIntArray(ACells2Dim.ColWidths.Count);
      ACells2Dim.RowCumul = new TIntArray(ACells2Dim.RowHeights.Count);

      ACells2Dim.ColCumul.Clear();
      ACells2Dim.ColCumul.Capacity = ACells2Dim.ColWidths.Count;
      int i = 0;
      for (int iCol = 0; iCol < ACells2Dim.ColWidths.Count; iCol++)
      {
        ACells2Dim.ColCumul.Add(i);
        i += ACells2Dim.ColWidths[iCol];
      }
      ACells2Dim.ColCumul.Add(i);

      ACells2Dim.RowCumul.Clear();
      ACells2Dim.RowCumul.Capacity = ACells2Dim.RowHeights.Count;
      i = 0;
      for (int iRow = 0; iRow < ACells2Dim.RowHeights.Count; iRow++)
      {
        ACells2Dim.RowCumul.Add(i);
        i += ACells2Dim.RowHeights[iRow];
      }
      ACells2Dim.RowCumul.Add(i);
    }
    #endregion

    #region  Composition events

        /// <summary>
        /// Subscribed to the composition in ExportBegin; its body is empty here.
        /// </summary>
        protected virtual void composition_OnChanged(object sender, TEventGlyphChangedArgs e)
    {
    }
    #endregion

    /// <summary>
    /// This hides Component.Dispose rather than overriding it, so it runs only when called through
    /// this type.
    /// </summary>
    public new void Dispose()
    {
      // Only the grid and cell set references are dropped before the component's own disposal.
      _Grid = null;
      _CellSet = null;
      base.Dispose();
    }

    /// <summary>
    /// Without word wrap this is the single-line text width, truncated to an integer. With word
    /// wrap the text is split on spaces and the widest word is measured on its own, so the result
    /// is never narrower than any single word.
    /// </summary>
    internal int MeasureReqWidth(TCell ACell, bool AWordWrap)
    {   
        String s = ACell.Text;

        SizeF sizef = MeasureString(ACell);

        if (!AWordWrap)
        {
            return (int)sizef.Width;
        }

        float sz = 5;


        String[] scan = s.Split(' ');
        
        int MaxWidth = 0;
        // A single word cannot wrap, so its full measured width is used.
        if (scan.Length == 1)
        {
            MaxWidth = Math.Max(MaxWidth, (int)sizef.Width);
        }
        else
        {

            for (int i = 0; i < scan.Length; i++)
            {
                var size = MeasureString(scan[i], ACell.View.Font, int.MaxValue);

                MaxWidth = Math.Max(MaxWidth, size.Width);
            }
        }

        // Word wrap aims at a box about five times wider than tall. For example, text 400 wide and
        // 16 high has a ratio of 25, so w = sqrt(5 * 400 * 16) ≈ 179, which is then kept no
        // narrower than the widest word.
        var ratio = (sizef.Width / sizef.Height);
        
        int w = MaxWidth;
        if ((ratio > sz) &&( scan.Length > 1 ))
        {
            w = Convert.ToInt32(Math.Sqrt(sz * sizef.Width * sizef.Height));
        }
        w = Math.Max(MaxWidth, w);
        return w;
    }

    internal virtual Size MeasureString(TCell tCell)
    {
        return this.MeasureString(tCell, Int32.MaxValue);
    }

    /// <summary>
    /// Возвращает строку такую как, 2 из 3, где 2 - номер страницы, 3 - всего страниц.
    /// </summary>
    /// <param name="APage"></param>
    /// <returns></returns>
    protected string TextPageNumber(TPage APage)
    {
        // The PageNumber text from the PDF options is the format string: {0} gets the page's index
        // plus one and {1} gets ItemsCount.
        return String.Format(OLAPExport.OptionsPDF.PageNumber.Text, Composition.IndexOf(APage) + 1, Composition.ItemsCount);
    }

    protected string TextPageTitle()
    {
        // Returns the PDF header text as it is, with no formatting.
        return OLAPExport.OptionsPDF.Header.Text;
    }
  }
}
