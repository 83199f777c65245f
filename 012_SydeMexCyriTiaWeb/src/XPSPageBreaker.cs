/*
 * Splits the grid in MainGridData.LayoutRoot into printable pages. The constructor indexes each
 * child by its start column and row. GetPages picks the chart or table breaker and runs
 * BreakToPages. BreakToPages shrinks rows and columns that are too large, scans widths and heights
 * to find break indexes, and cuts caption cells that cross a break. It then asks the subclass's
 * AddNewPage for one page per band, in the order set by Settings.PageBreakMode. The helpers that
 * subclasses call while packing (ClonedTo, Prefixed, PostPrepare) read _MainCells and
 * _AvaliableSize, so they depend on BreakToPages having run first.
 */
using SydeMex.CyriTia.Web.Modules.Dubles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web
{
  internal abstract class XPSPageBreaker
  {
    #region Fields

    protected MainGridData _MainGrid;

    /// <summary>
    /// Indexed [column, row] by each element's Grid.Column and Grid.Row, so a spanned element sits
    /// only at its top-left slot and a later child at the same slot replaces an earlier one;
    /// ClonedTo also writes split pieces here.
    /// </summary>
    protected UIElement[,] _MainCells;

    #endregion Fields

    #region Consts

    /// <summary>
    /// Marker that Prefixed puts before and/or after the text of a cell cut at a page break.
    /// </summary>
    const string __Prefix = "...";
    #endregion Consts

    /// <summary>
    /// Builds the page for the block from start up to last in source grid coordinates; the caller
    /// passes the current row break as br and column break as bc.
    /// </summary>
    protected abstract TPage AddNewPage(TPoint<int, int> last, TPoint<int, int> start, int br, int bc);

    /// <summary>
    /// Copies the source cells inside ASource into AGridTarget with the rectangle's top-left placed
    /// at ATarget; AZone names the part of the page being filled.
    /// </summary>
    protected abstract void PackElements(Grid AGridTarget, TRectangle ASource, TGridZone AZone, TPoint<int, int> ATarget);

    #region Properties

    /// <summary>
    /// When true, BreakToPages reserves the column at FixedColumns and the last row out of the
    /// available space, scans one column further and starts pages one column further right.
    /// </summary>
    protected abstract bool IsChart
    {
      get;
    }

    #endregion Properties

    #region XPSPageBreaker()

    protected XPSPageBreaker(MainGridData AMainGrid)
    {
      _MainGrid = AMainGrid;

      // CellCaches
      _MainCells = new UIElement[
        Tools.CountColumns(_MainGrid.LayoutRoot),
        Tools.CountRows(_MainGrid.LayoutRoot)];
      // Only the start cell is recorded; spans are read later through Grid.GetColumnSpan and
      // Grid.GetRowSpan.
      foreach (UIElement el in _MainGrid.LayoutRoot.Children)
      {
        _MainCells[Grid.GetColumn(el), Grid.GetRow(el)] = el;
      }
      Settings = new ExportSettings();
    }

    #endregion XPSPageBreaker()

    #region Settings

    public ExportSettings Settings { get; set; }

    #endregion Settings

    #region GetPages(Grid Source)

    /// <summary>
    /// Типа фабричный метод :)
    /// </summary>
    internal static IEnumerable<TPage> GetPages(
      MainGridData AMainGrid, Size AvaliableSize,
      bool AForChart)
    {
      XPSPageBreaker xpsBreaker = null;

      // если график, то берем один алгоритм разбиения
      if (AForChart)
      {
        xpsBreaker = new XPSPageBreakerChart(AMainGrid);
      }
      // если таблица --> другой алгоритм разбиения
      else
      {
        xpsBreaker = new XPSPageBreakerGrid(AMainGrid);
      }
      // Both kinds share the break scan below and differ only in AddNewPage and PackElements.
      return xpsBreaker.BreakToPages(AvaliableSize);
    }

    #endregion GetPages(TDataGrid Source)

    #region BreakToPages(ANour : TXPSNour; mapBreakCols : TList<Integer>; mapBreakRows : TList<Integer>) : TXPSPages;

    private IEnumerable<TPage> BreakToPages(Size AvaliableSize)
    {
      #region Vars

      List<TPage> result = new List<TPage>();
      double fselFilterFieldCaptionCture = 0.0;
      double innerCellWidthFinish = 0.0;
      List<int> mapBreakRows = new List<int>();
      List<int> mapBreakCols = new List<int>();
      double kWidth;
      int FCol;

      #endregion Vars

      Func<int, double> GetWidth =
        (x) => _MainGrid.LayoutRoot.ColumnDefinitions[x].Width.Value;

      Func<int, double> GetHeight =
        (x) => _MainGrid.LayoutRoot.RowDefinitions[x].Height.Value;

      // True unless value is already the last break, so an index is not added twice in a row; this
      // is also what moves the scan past a single column or row larger than a page, because its
      // break is then skipped and FCol or FRow stays one step ahead.
      Func<List<int>, int, bool> ANew =
        (list, value) =>
          list.Count == 0 || (list.Count > 0 && (list[list.Count - 1] != value));


      // With captions printed, the fixed area's width and height come off the page size, since the
      // fixed area is repeated on every page.
      fselFilterFieldCaptionCture =
        Settings.PrintRowCaptions ? Tools.GetHorizontal(_MainGrid.FixedArea) : 0;

      innerCellWidthFinish =
        Settings.PrintRowCaptions ? Tools.GetVertical(_MainGrid.FixedArea) : 0;


      // Clamped to at least 1 so the scans always have a positive target.
      AvaliableSize = new Size(
        Math.Max(1, AvaliableSize.Width - fselFilterFieldCaptionCture),
        Math.Max(1, AvaliableSize.Height - innerCellWidthFinish));

      // Kept for Prefixed, which caps every cloned cell to this size.
      _AvaliableSize = AvaliableSize;

      #region WideCorrect

      ColumnDefinitionCollection LColumns = _MainGrid.LayoutRoot.ColumnDefinitions;

      double MaxWidth = _AvaliableSize.Width;

      // For a chart the column right after the fixed ones (the Y axis) goes on every page, so its
      // width plus one is kept out of MaxWidth.
      if (IsChart)
        MaxWidth -= LColumns[_MainGrid.FixedColumns].Width.Value + 1;

      MaxWidth = Math.Max(MaxWidth, 0);

      // A column wider than MaxWidth is set to MaxWidth - 1 so it can fit a page by itself;
      // single-span cells in it are shrunk too, while spanned cells keep their width.
      for (int i = _MainGrid.FixedColumns; i < LColumns.Count; i++)
      {
        if (!double.IsNaN(LColumns[i].Width.Value))
        {
          if (LColumns[i].Width.Value > MaxWidth)
          {
            LColumns[i].Width = new GridLength(MaxWidth - 1);
            for (int j = 0; j < _MainGrid.Rows; j++)
            {
              System.Windows.FrameworkElement Cell =
                _MainCells[i, j] as FrameworkElement;

              if (Cell != null && Grid.GetColumnSpan(Cell) == 1
                && !double.IsNaN(Cell.Width) && Cell.Width > MaxWidth)
                Cell.Width = MaxWidth - 1;
            }
          }
        }
      }

      #endregion WideCorrect
      #region HeightCorrect

      RowDefinitionCollection rows = _MainGrid.LayoutRoot.RowDefinitions;

      // MaxWidth now holds a height limit; for a chart the last row's height plus one is reserved.
      MaxWidth = _AvaliableSize.Height;

      if (IsChart)
        MaxWidth -= rows[_MainGrid.Rows - 1].Height.Value + 1;

      MaxWidth = Math.Max(MaxWidth, 0);

      for (int i = _MainGrid.FixedRows; i < rows.Count; i++)
      {
        if (!double.IsNaN(rows[i].Height.Value))
        {
          if (rows[i].Height.Value > MaxWidth)
          {
            rows[i].Height = new GridLength(MaxWidth - 1);
            for (int j = 0; j < _MainGrid.Cols; j++)
            {
              System.Windows.FrameworkElement Cell =
                _MainCells[j, i] as FrameworkElement;

              if (Cell != null && Grid.GetRowSpan(Cell) == 1
                && !double.IsNaN(Cell.Height) && Cell.Height > MaxWidth)
                Cell.Height = MaxWidth;
            }
          }
        }
      }

      #endregion HeightCorrect

      #region Vars

      // For a chart y is 0, so the column scan runs to Cols - 1, and x1 is 1, so pages start one
      // column right of the axis; for a table the last column stays out of the scan and pages
      // start right after the fixed columns.
      int y = IsChart ? 0 : 1;
      int x1 = IsChart ? 1 : 0;
      #endregion Vars

      #region x-axix
      FCol = _MainGrid.FixedColumns;

      // Breaks are exclusive end indexes that also start the next page. Example, page width 100,
      // data columns 3, 4, 5 each 40 wide: 40 + 40 = 80 < 100, adding column 5 gives 120, so 5 is
      // recorded, FCol goes back to 5, and the next band starts there. A band that ends at the
      // limit without filling a page adds no break.
      while (FCol < _MainGrid.Cols - 1 - y)
      {
        kWidth = 0.0;

        while (kWidth < _AvaliableSize.Width && FCol < _MainGrid.Cols - 1 - y)
        {
          kWidth += GetWidth(FCol++);
        }

        if (kWidth >= _AvaliableSize.Width && (ANew(mapBreakCols, FCol - 1)))
        {
          mapBreakCols.Add(FCol = FCol - 1);
        }
      }

      #endregion x-axix

      #region y-axis

      int FRow;
      // From here FCol is the column each page row begins at, not a scan position.
      FCol = _MainGrid.FixedColumns + x1;
      FRow = _MainGrid.FixedRows;

      // The last two rows stay out of the scan. The inner loop runs until Height + 1 while the
      // test uses Height, so a band that exactly fills the page still takes one more row, and that
      // row starts the next page.
      while (FRow < _MainGrid.Rows - 2)
      {
        kWidth = 0.0;

        while (kWidth < _AvaliableSize.Height + 1 && FRow < _MainGrid.Rows - 2)
        {
          kWidth += GetHeight(FRow++);
        }

        if (kWidth >= _AvaliableSize.Height && (ANew(mapBreakRows, FRow - 1)))
        {
          mapBreakRows.Add(FRow = FRow - 1);
        }
      }

      #endregion y-axis

      TPoint<int, int> start;

      start = new TPoint<int, int>(FCol, FRow = _MainGrid.FixedRows);
      TPoint<int, int> last = new TPoint<int, int>();


      // если полосы разрыва пустые, значит вмещаемся в одну страницу,
      // но для корректнйо обработки кода добавляем горизонатльные разрывы

      if (mapBreakRows.Count == 0)
        mapBreakRows.Add(_MainGrid.Rows - 2);
      // The last entry must be the scan limit so the final band reaches the end of the data; when
      // no break was found, that limit is the only band.
      if (mapBreakRows[mapBreakRows.Count - 1] < _MainGrid.Rows
        && mapBreakRows[mapBreakRows.Count - 1] != _MainGrid.Rows - 2)
        mapBreakRows.Add(_MainGrid.Rows - 2);

      if (mapBreakCols.Count == 0)
        mapBreakCols.Add(_MainGrid.Cols - 1 - y);
      if (mapBreakCols[mapBreakCols.Count - 1] < _MainGrid.Cols
        && mapBreakCols[mapBreakCols.Count - 1] != _MainGrid.Cols - 1 - y)
        mapBreakCols.Add(_MainGrid.Cols - 1 - y);


      // добавляем разрывы в объекты, которые по перекрывают страницы
      BreakLongCells(mapBreakCols, mapBreakRows);

      // path adding to result storage 
      switch (Settings.PageBreakMode)
      {
        // Goes down each column band first. With column breaks [5, 9] and row breaks [20, 30],
        // pages run (FCol,FixedRows)→(5,20), (FCol,20)→(5,30), (5,FixedRows)→(9,20),
        // (5,20)→(9,30).
        case PageBreakMode.Columns:
          {
            // пакуем столбцы
            foreach (int i in mapBreakCols)
            {
              // пакуем страницы
              foreach (int j in mapBreakRows)
              {
                last = new TPoint<int, int>(i, j);

                TPage _page = AddNewPage(last, start, j, i);
                // Rounded sum of the fixed columns' widths; 0 when there are none, since the range
                // 0..-1 is empty.
                _page.FixedWidth = PartialSummW(0, _MainGrid.FixedColumns - 1);
                result.Add(_page);
                start = new TPoint<int, int>(start.X, last.Y);
              }

              start = new TPoint<int, int>(last.X, FRow);
            }
          }
          break;
        // Goes across each row band first; after a band, start returns to FCol at the last break
        // row.
        case PageBreakMode.Rows:
          {
            // пакуем страницы
            foreach (int j in mapBreakRows)
            {
              // пакуем столбцы
              foreach (int i in mapBreakCols)
              {
                last = new TPoint<int, int>(i, j);

                TPage _page = AddNewPage(last, start, j, i);
                _page.FixedWidth = PartialSummW(0, _MainGrid.FixedColumns - 1);
                result.Add(_page);

                start = new TPoint<int, int>(last.X, start.Y);
              }
              start = new TPoint<int, int>(FCol, last.Y);
            }
          }
          break;
      }
      return result;
    }

    #endregion BreakToPages(ANour : TXPSNour; mapBreakCols : TList<Integer>; mapBreakRows : TList<Integer>) : TXPSPages;

    #region BreakLongCells

    /// <summary>
    /// Добавляет разрыв в ячейки данных, если мы не можем их вместить
    /// </summary>
    private void BreakLongCells(List<int> BreakCols, List<int> BreakRows)
    {
      // запихиваем гдавные колонки в полосы разрыва
      BreakCols.Insert(0, _MainGrid.FixedColumns);

      // для главных колонок разбиваем ячейки по горизонтали
      for (int r = 0; r < _MainGrid.FixedRows; r++)
        for (int bc = 0; bc < BreakCols.Count - 1; bc++)
        {
          // With FixedColumns inserted as the first break, each band runs from bcs up to the next
          // break. A caption cell that starts in a band and reaches past its end is cut there. The
          // clone is stored at the break column, so the next band's pass reaches it and cuts it
          // again if it still crosses.
          int bcs = BreakCols[bc];
          for (int i = bcs; i < BreakCols[bc + 1]; i++)
          {
            System.Windows.FrameworkElement fe = _MainCells[i, r] as FrameworkElement;
            if (fe != null)
            {
              int c = Grid.GetColumn(fe), row = Grid.GetRow(fe),
                CS = Grid.GetColumnSpan(fe), RS = Grid.GetRowSpan(fe);

              var LeftSpare = new TRectangle();
              var LostSpare = new TRectangle(c, row, CS, RS);
              var RPrefSpare = new TRectangle();

              if (LostSpare.X > c)
              {
                LeftSpare.X = c;
                LeftSpare.Width = LostSpare.X - c;
                LeftSpare.Y = row;
                LeftSpare.Height = RS;
                LostSpare.X = bcs;
              }
              // The part from the break to LostSpare.Right moves to RPrefSpare, and the kept part
              // loses that many columns; e.g. with Right 6 and the break at 4, the clone gets
              // width 2.
              if (LostSpare.Right > BreakCols[bc + 1])
              {
                RPrefSpare.X = BreakCols[bc + 1];
                RPrefSpare.Width = LostSpare.Right - RPrefSpare.X;
                RPrefSpare.Y = row;
                RPrefSpare.Height = RS;
                LostSpare.Width -= RPrefSpare.Width;
              }

              Grid.SetColumn(fe, LostSpare.X);
              // Only a cell that was actually cut gets a new explicit width, summed from the
              // columns it still spans.
              if (Grid.GetColumnSpan(fe) != LostSpare.Width)
              {
                fe.Width = PartialSummW(LostSpare.X, LostSpare.Right - 1);
                Grid.SetColumnSpan(fe, LostSpare.Width);
              }

              ClonedTo(fe, LeftSpare);
              // ClonedTo returns null for an empty rectangle, so only a real cut marks the pair:
              // the kept part gets Postfix and the clone Prefix, OR-ed into any mark already
              // present.
              FrameworkElement clone = ClonedTo(fe, RPrefSpare);

              if (clone != null)
              {
                var ty = GetBreakedMode(fe);
                ty |= TBreakedMode.Postfix;
                SetBreakedMode(fe, ty);

                ty = GetBreakedMode(clone);
                ty |= TBreakedMode.Prefix;
                SetBreakedMode(clone, ty);
              }
            }
          }
        }

      // удаляем временные полосы разрыва
      BreakCols.RemoveAt(0);

      // запихиваем гдавные строки в полосы разрыва
      BreakRows.Insert(0, _MainGrid.FixedRows);

      // для главных строк разбиваем ячейки по вертикали
      for (int c = 0; c < _MainGrid.FixedColumns; c++)
        for (int br = 0; br < BreakRows.Count - 1; br++)
        {
          // Same cut for cells in the fixed columns along the row bands, with the part below the
          // next row break moved to a clone.
          int brs = BreakRows[br];
          for (int i = brs; i < BreakRows[br + 1]; i++)
          {
            System.Windows.FrameworkElement fe = _MainCells[c, i] as FrameworkElement;
            if (fe != null)
            {
              int co = Grid.GetColumn(fe), row = Grid.GetRow(fe),
                CS = Grid.GetColumnSpan(fe), RS = Grid.GetRowSpan(fe);

              var UpSpare = new TRectangle();
              var LostSpare = new TRectangle(co, row, CS, RS);
              var DPrefSpare = new TRectangle();

              if (LostSpare.Y > row)
              {
                UpSpare.X = co;
                UpSpare.Width = CS;
                UpSpare.Y = row;
                UpSpare.Height = LostSpare.Y - row;
                LostSpare.Y = brs;
              }
              if (LostSpare.Bottom > BreakRows[br + 1])
              {
                DPrefSpare.X = co;
                DPrefSpare.Width = CS;
                DPrefSpare.Y = BreakRows[br + 1];
                DPrefSpare.Height = LostSpare.Bottom - DPrefSpare.Y;
                LostSpare.Height -= DPrefSpare.Height;
              }

              Grid.SetRow(fe, LostSpare.Y);
              if (Grid.GetRowSpan(fe) != LostSpare.Height)
              {
                fe.Height = PartialSummH(LostSpare.Y, LostSpare.Bottom - 1);
                Grid.SetRowSpan(fe, LostSpare.Height);
              }

              ClonedTo(fe, UpSpare);
              FrameworkElement clone = ClonedTo(fe, DPrefSpare);

              if (clone != null)
              {
                var ty = GetBreakedMode(fe);
                ty |= TBreakedMode.Postfix;
                SetBreakedMode(fe, ty);

                ty = GetBreakedMode(clone);
                ty |= TBreakedMode.Prefix;
                SetBreakedMode(clone, ty);
              }
            }
          }
        }

      // удаляем временные полосы разрыва
      BreakRows.RemoveAt(0);
    }

    #endregion BreakLongCells

    #region PostPrepare

    /// <summary>
    /// Gives a clone that spans more than one column or row an explicit size, summed from the
    /// LayoutRoot definitions at its own Grid indexes; this only runs once the element sits in a
    /// Grid.
    /// </summary>
    protected void PostPrepare(FrameworkElement fe)
    {
      if (fe.Parent is Grid)
      // растягиваем ячейки, если есть их объединение
      {
        if (Grid.GetColumnSpan(fe) > 1)
        {
          int col = Grid.GetColumn(fe);
          fe.Width = PartialSummW(col, col + Grid.GetColumnSpan(fe) - 1);
        }
        if (Grid.GetRowSpan(fe) > 1)
        {
          int row = Grid.GetRow(fe);
          fe.Height = PartialSummH(row, row + Grid.GetRowSpan(fe) - 1);
        }
      }
    }

    #endregion PostPrepare

    #region Prefixed

    /// <summary>
    /// Non-Cell elements and cells marked None keep their text. Every element then has any explicit
    /// width or height above the page size saved by BreakToPages capped to it, while NaN (auto)
    /// sizes are left alone.
    /// </summary>
    protected void Prefixed(FrameworkElement fe)
    {
      if (fe is Cell)
        switch (((Cell)fe).BreakedMode)
        {
          case TBreakedMode.Prefix:
            TextBlock _cell = Tools.FindTextBlock(fe);
            _cell.Text = String.Format("{0} {1}", __Prefix, _cell.Text);
            break;

          case TBreakedMode.Postfix:
            _cell = Tools.FindTextBlock(fe);
            _cell.Text = String.Format("{0} {1}", _cell.Text, __Prefix);
            break;

          case TBreakedMode.Both:
            _cell = Tools.FindTextBlock(fe);
            _cell.Text = String.Format("{0} {1} {2}", __Prefix, _cell.Text, __Prefix);
            break;
        }

      if (!Double.IsNaN(fe.Width) && fe.Width > _AvaliableSize.Width)
        fe.Width = Math.Max(0, _AvaliableSize.Width);

      if (!Double.IsNaN(fe.Height) && fe.Height > _AvaliableSize.Height)
        fe.Height = Math.Max(0, _AvaliableSize.Height);
    }

    #endregion Prefixed

    #region SetBreakedMode

    private void SetBreakedMode(FrameworkElement fe, TBreakedMode bm)
    {
      if (fe is Cell)
        ((Cell)fe).BreakedMode = bm;
    }

    #endregion SetBreakedMode

    #region GetBreakedMode

    /// <summary>
    /// Non-Cell elements always report None, and SetBreakedMode ignores them, so only Cell pieces
    /// can carry markers.
    /// </summary>
    private TBreakedMode GetBreakedMode(FrameworkElement fe)
    {
      if (fe is Cell)
        return ((Cell)fe).BreakedMode;

      return TBreakedMode.None;
    }

    #endregion GetBreakedMode

    #region SetPreFix

    private void SetPreFix(FrameworkElement fe)
    {
      TextBlock _cell = Tools.FindTextBlock(fe);
      _cell.Text = String.Format("{0} {1}", __Prefix, _cell.Text);
    }

    #endregion SetPreFix

    #region SetPostFix

    private void SetPostFix(FrameworkElement fe)
    {
      TextBlock _cell = Tools.FindTextBlock(fe);
      _cell.Text = String.Format("{0} {1}", _cell.Text, __Prefix);
    }

    #endregion SetPostFix

    #region ClonedTo(fe : TFrameworkElement; rect : TRectangle) : TFrameworkElement

    /// <summary>
    /// Does nothing and returns null for an empty rectangle. Otherwise the clone is added to
    /// LayoutRoot and registered in _MainCells at the rectangle's top-left. It gets the rectangle's
    /// spans and explicit sizes summed over the columns and rows it covers; e.g. X 4 with width 2
    /// sums columns 4 and 5.
    /// </summary>
    protected FrameworkElement ClonedTo(FrameworkElement fe, TRectangle rect)
    {
      if (rect.IsEmpty)
        return null;

      FrameworkElement clone = Tools.GetXamlCloneWEB(fe) as FrameworkElement;
      _MainCells[rect.X, rect.Y] = clone;
      _MainGrid.LayoutRoot.Children.Add(clone);
      Grid.SetRow(clone, rect.Y);
      Grid.SetRowSpan(clone, rect.Height);
      clone.Height = PartialSummH(rect.Y, rect.Bottom - 1);
      Grid.SetColumn(clone, rect.X);
      Grid.SetColumnSpan(clone, rect.Width);
      clone.Width = PartialSummW(rect.X, rect.Right - 1);

      return clone;
    }

    #endregion ClonedTo(fe : TFrameworkElement; rect : TRectangle) : TFrameworkElement

    #region CorrectGridSizes(ASize : TFrameworkElementSize)

    private void CorrectGridSizes(Size ASize)
    {
    }

    #endregion CorrectGridSizes(ASize : TFrameworkElementSize)

    #region PartialSummH(p, p_2 : String) : Double

    private double PartialSummH(int p, int p_2)
    {
      return PartialSumm(p, p_2, false);
    }

    #endregion PartialSummH(p, p_2 : String) : Double

    #region PartialSummW(p, p_2 : String) : Double

    private double PartialSummW(int p, int p_2)
    {
      return PartialSumm(p, p_2, true);
    }

    #endregion PartialSummW(p, p_2 : String) : Double

    #region PartialSumm(p, p_2 : String; AByWidth : Boolean) : Double

    private double PartialSumm(int p, int p_2, bool AByWidth)
    {
      return PartialSummST(_MainGrid.LayoutRoot, p, p_2, AByWidth);
    }

    #endregion PartialSumm(p, p_2 : String; AByWidth : Boolean) : Double

    #region PartialSummST(AGrid : TDataGrid; p, p_2 : Integer; AByWidth : Boolean) : Double

    /// <summary>
    /// Sums definitions p through p_2 inclusive, rounding each one before adding, so 10.4 + 10.4
    /// gives 20. Math.Round rounds halves to even, so 10.5 counts as 10 and 11.5 as 12. When p_2
    /// &lt; p the result is 0.
    /// </summary>
    internal static int PartialSummST(Grid AGrid, int p, int p_2, bool AByWidth)
    {
      int result = 0;
      Func<int, int> summator = (arg) =>
        { 
          return Convert.ToInt32(Math.Round(AByWidth ? AGrid.ColumnDefinitions[arg].Width.Value : AGrid.RowDefinitions[arg].Height.Value));
        };

      for (int i = p; i <= p_2; i++)
      {
        result += summator(i);
      }
      return result;
    }

    #endregion PartialSummST(AGrid : TDataGrid; p, p_2 : Integer; AByWidth : Boolean) : Double

    #region Vars

    /// <summary>
    /// Page size left after caption space; set by BreakToPages and read by Prefixed.
    /// </summary>
    private Size _AvaliableSize;

    #endregion Vars
  }
}
