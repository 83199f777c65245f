/*
 * Builds chart pages. AddNewPage sizes a page grid for the block plus caption and axis room, then
 * splits the source into six rectangles: corner, column captions, row captions, Y axis, chart body
 * and X axis. It hands each rectangle to PackElements with a target corner. PackElements clones
 * each cell onto the page and shifts caption cells past the axis column. It stretches the first
 * caption cell of a later page over that column and grows the page's definitions to fit the
 * clones. Each clone passes through the base class's Prefixed and PostPrepare.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web
{
  internal class XPSPageBreakerChart : XPSPageBreaker
  {
    #region IsChart

    protected override bool IsChart
    {
      get { return true; }
    }

    #endregion IsChart

    #region XPSPageBreaker

    public XPSPageBreakerChart(MainGridData AMainGrid)
      : base(AMainGrid)
    {
    }

    #endregion XPSPageBreaker

    #region override AddNewPage

    protected override TPage AddNewPage(TPoint<int, int> last, 
                                        TPoint<int, int> start, 
                                        int br, 
                                        int bc)
    {
      // Example: block (5,10)→(9,30) with 2 fixed columns, 1 fixed row and both captions printed
      // gives 4 + 2 + 2 = 8 columns and 20 + 1 + 1 = 22 rows.
      int c = last.X - start.X;
      int r = last.Y - start.Y;

      c += Settings.PrintColCaptions ? _MainGrid.FixedColumns + 2 : 0;
      r += Settings.PrintRowCaptions ? _MainGrid.FixedRows + 1 : 0;

      TPage page = new TPage();

      Tools.SetGridSize(page, c, r);

      TRectangle dm = new TRectangle();
      TRectangle left_ = new TRectangle();
      TRectangle top = new TRectangle();
      TRectangle axis = new TRectangle();
      TRectangle chart = new TRectangle();
      TRectangle bottom = new TRectangle();

      // The corner is sized only when both kinds of caption print; its Width and Height are also
      // used as target offsets below.
      if (Settings.PrintColCaptions && Settings.PrintRowCaptions)
      {
        dm.Width = _MainGrid.FixedColumns;
        dm.Height = _MainGrid.FixedRows;
      }

      #region TopRectangle

      if (Settings.PrintColCaptions)
      {
        top.X = start.X;
        top.Y = 0;
        top.Width = last.X - start.X;
        top.Height = _MainGrid.FixedRows;
      }

      #endregion TopRectangle
      #region LeftRectangle

      if (Settings.PrintRowCaptions)
      {
        left_.X = 0;
        left_.Y = start.Y;
        left_.Width = _MainGrid.FixedColumns;
        left_.Height = last.Y - start.Y;
      }

      #endregion LeftRectangle


      // The Y axis is the single column at FixedColumns, over the same rows as the chart body.
      axis.X = _MainGrid.FixedColumns;
      axis.Y = start.Y;
      axis.Width = 1;
      axis.Height = last.Y - start.Y;

      chart.X = start.X;
      chart.Y = start.Y;
      chart.Width = last.X - start.X;
      chart.Height = last.Y - start.Y;

      // The X axis is the row at Rows - 2, over the page's columns.
      bottom.X = start.X;
      bottom.Y = _MainGrid.Rows - 2;
      bottom.Width = last.X - start.X;
      bottom.Height = 1;


      // Targets leave one column between the row captions and the chart body for the Y axis, and
      // put the X axis in the page's last row, r - 1. A rectangle with zero width or height packs
      // nothing.
      PackElements(page, dm     , TGridZone.Levels, new TPoint<int, int>(0, 0));
      PackElements(page, chart  , TGridZone.Data , new TPoint<int, int>(left_.Width + 1, dm.Height));
      PackElements(page, axis   , TGridZone.YAxis, new TPoint<int, int>(left_.Width, dm.Height));
      PackElements(page, bottom , TGridZone.XAxis, new TPoint<int, int>(left_.Width + 1, r - 1));
      PackElements(page, top    , TGridZone.Cols , new TPoint<int, int>(dm.Width, 0));
      PackElements(page, left_  , TGridZone.Rows , new TPoint<int, int>(0, dm.Height));

      return page;
    }

    #endregion override AddNewPage

    #region override PackElements

    protected override void PackElements(
      Grid AGridTarget, 
      TRectangle ASource, 
      TGridZone AZone,
      TPoint<int, int> ATarget)
    {
      for (int c = ASource.X; c < ASource.X + ASource.Width; c++)
      {
        for (int r = ASource.Y; r < ASource.Y + ASource.Height; r++)
        {
          // Only the top-left slot of a spanned element holds it, so each element is copied once.
          UIElement fe = _MainCells[c, r];
          // In header rows, column FixedColumns + 1 takes the cell to its left instead. AxisXCross
          // marks a fixed-column cell whose bottom edge meets row Rows - 2; it gets one more row
          // of span and loses that axis cell's height.
          bool cross = IsChart && c == _MainGrid.FixedColumns + 1 && r < _MainGrid.FixedRows;
          bool AxisXCross = IsChart && fe != null && 
            r + Grid.GetRowSpan(fe) == _MainGrid.Rows - 2 && c < 
              _MainGrid.FixedColumns;
          if (cross)
          {
            fe = _MainCells[c - 1, r];
          }

          if (fe != null)
          {
            UIElement clone = (UIElement)Tools.GetXamlCloneWEB((FrameworkElement)fe);
            Prefixed((FrameworkElement)clone);
            AGridTarget.Children.Add(clone);
            // Maps source to page coordinates by the cell's offset inside ASource.
            int col = ATarget.X + (c - ASource.X);
            int row = ATarget.Y + (r - ASource.Y);
            bool captionFix = false;
            if (Settings.PrintColCaptions && !cross)
            {
              // Example: FixedColumns 2, a page starting at column 5, top packed at X 2; column 5
              // maps to col 2, so that first caption keeps column 2, spans one extra column and
              // adds the axis cell's width.
              captionFix = IsChart && AZone == TGridZone.Cols
                          && c > _MainGrid.FixedColumns + 1 && col == _MainGrid.FixedColumns;
            }
            // Caption cells move one column right to leave room for the Y axis column.
            if (IsChart && !cross && AZone == TGridZone.Cols)
            {
              col++;
            }

            Grid.SetColumn(clone, col);
            Grid.SetRow(clone, row);
            int colspan = Grid.GetColumnSpan(clone);
            int rowspan = Grid.GetRowSpan(clone);
            int colspanX = colspan;
            if (captionFix)
            {
              colspanX++;
            }

            Grid.SetColumnSpan(clone, colspanX);
            Grid.SetRowSpan(clone, rowspan + (AxisXCross ? 1 : 0));
            double width = 0;
            // For single-column clones the page column grows to the larger of its absolute width
            // and the cell width; Math.Max returns NaN when the cell width is NaN, which leaves
            // the definition alone except in the Y axis zone, where it becomes 0.
            if (colspan == 1)
            {
              double width_ = 0;
              if (AGridTarget.ColumnDefinitions[col].Width.IsAbsolute)
              {
                width = AGridTarget.ColumnDefinitions[col].Width.Value;
              }

              width_ = Math.Max(width, ((FrameworkElement)fe).Width);
              if (cross && (!double.IsNaN(width_)))
              {
                width_ = width_ - ((FrameworkElement)_MainCells[_MainGrid.FixedColumns, _MainGrid.FixedRows]).Width;
              }

              if (!double.IsNaN(width_))
              {
                AGridTarget.ColumnDefinitions[col].Width = new GridLength(width_);
              }

              if (AZone == TGridZone.YAxis)
              {
                if (double.IsNaN(width_))
                {
                  AGridTarget.ColumnDefinitions[col].Width = new GridLength(0);
                }
              }
            }

            if (captionFix)
            {
              width = ((FrameworkElement)clone).Width;
              // The first-data-column cell's width is added so the caption also covers the Y axis
              // column.
              width = width + ((FrameworkElement)_MainCells[_MainGrid.FixedColumns, _MainGrid.FixedRows]).Width;
              ((FrameworkElement)clone).Width = width;
              Grid.SetColumn(clone, _MainGrid.FixedColumns);
              Grid.SetColumnSpan(clone, colspanX);
            }

            // Heights follow the same rule, with the X axis zone set to 0 for NaN and AxisXCross
            // cells reduced by the X axis cell's height.
            if (rowspan == 1)
            {
              double height = 0;
              height = 0;
              if (AGridTarget.RowDefinitions[row].Height.IsAbsolute)
              {
                height = AGridTarget.RowDefinitions[row].Height.Value;
              }

              height = Math.Max(height, ((FrameworkElement)fe).Height);
              if (AxisXCross && (!double.IsNaN(height)))
              {
                height -= ((FrameworkElement)_MainCells[_MainGrid.FixedColumns + 1, _MainGrid.Rows - 2]).Height;
              }

              if (!double.IsNaN(height))
              {
                AGridTarget.RowDefinitions[row].Height = new GridLength(height);
              }

              if (AZone == TGridZone.XAxis)
              {
                if (double.IsNaN(height))
                {
                  AGridTarget.RowDefinitions[row].Height = new GridLength(0);
                }
              }
            }

            // Spanned clones get explicit sizes summed from the source layout's definitions.
            PostPrepare((FrameworkElement)clone);
          }
        }
      }
    }

    #endregion override PackElements
  }
}
