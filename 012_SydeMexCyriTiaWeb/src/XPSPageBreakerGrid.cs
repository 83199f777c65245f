/*
 * Cuts the main grid into printable pages for the non-chart export. AddNewPage sizes a TPage for
 * one block of source cells, marks out four source zones (corner levels, column captions, row
 * captions and data) and calls PackElements for each with its target offset. PackElements clones
 * every non-null cell of a zone into the page, places it by its position inside the zone, and
 * widens page columns and rows to fit single-span cells.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web
{
    internal class XPSPageBreakerGrid : XPSPageBreaker
    {
        protected override bool IsChart
        {
            get { return false; }
        }

        public XPSPageBreakerGrid(MainGridData AMainGrid)
            : base(AMainGrid)
        {
        }

        protected override TPage AddNewPage(TPoint<int, int> last, TPoint<int, int> start, int br, int bc)
        {
            // Example: start (5, 3), last (10, 8) with two fixed columns and rows and both
            // captions on gives 5 + 3 = 8 columns and 5 + 3 = 8 rows.
            int columns = last.X - start.X;
            int rows = last.Y - start.Y;

            columns += (Settings.PrintColCaptions ? (_MainGrid.FixedColumns + 1) : 0);
            rows += (Settings.PrintRowCaptions ? (_MainGrid.FixedRows + 1) : 0);

            var page = new TPage();
            Tools.SetGridSize(page, columns, rows);

            var fzReserver = new TRectangle<int>();
            var gnCols = new TRectangle<int>();
            var gnRows = new TRectangle<int>();
            var gnData = new TRectangle<int>();

            // The corner zone gets a size only when both caption kinds print; otherwise its
            // zero-size rectangle makes PackElements add nothing.
            if (Settings.PrintColCaptions && Settings.PrintRowCaptions)
            {
                fzReserver.Width = _MainGrid.FixedColumns;
                fzReserver.Height = _MainGrid.FixedRows;
            }

            if (Settings.PrintColCaptions)
            {
                gnCols.X = start.X;
                gnCols.Y = 0;
                gnCols.Width = last.X - start.X;
                gnCols.Height = _MainGrid.FixedRows;
            }

            if (Settings.PrintRowCaptions)
            {
                gnRows.X = 0;
                gnRows.Y = start.Y;
                gnRows.Width = _MainGrid.FixedColumns;
                gnRows.Height = last.Y - start.Y;
            }

            gnData.X = start.X;
            gnData.Y = start.Y;
            gnData.Width = last.X - start.X;
            gnData.Height = last.Y - start.Y;

            PackElements(page, fzReserver, TGridZone.Levels, new TPoint<int, int>(0, 0));

            // Data is shifted right by the row-caption width and down by the corner height; each
            // is zero when its zone is empty.
            PackElements(page, gnData, TGridZone.Data, new TPoint<int, int>(gnRows.Width, fzReserver.Height));
            PackElements(page, gnCols, TGridZone.Cols, new TPoint<int, int>(gnRows.Width, 0));
            PackElements(page, gnRows, TGridZone.Rows, new TPoint<int, int>(0, fzReserver.Height));

            return page;
        }


        protected override void PackElements(Grid AGridTarget, TRectangle<int> ASource, TGridZone AZone, TPoint<int, int> ATarget)
        {
            for (var i = ASource.X; i < ASource.X + ASource.Width; i++)
            {
                for (var j = ASource.Y; j < ASource.Y + ASource.Height; j++)
                {
                    var uie = _MainCells[i, j];
                    bool addColsPart;
                    bool addRowsPart;

                    // addColsPart marks cells in the first non-fixed source column within the
                    // fixed rows; addRowsPart stays false, so row spans are never extended.
                    addColsPart = (i == _MainGrid.FixedColumns) && (j < _MainGrid.FixedRows);
                    addRowsPart = false;

                    if (uie != null)
                    {
                        var packed = Tools.GetXamlCloneWEB((FrameworkElement)uie);
                        Prefixed((FrameworkElement)packed);

                        AGridTarget.Children.Add(packed);

                        // Target cell is the zone offset plus the cell's position inside the zone;
                        // SetGridSize must already have created that column and row.
                        var tcol = ATarget.X + (i - ASource.X);
                        var trow = ATarget.Y + (j - ASource.Y);

                        var updateFirstLevelCol = false;
                        // True only in the Cols zone for a cell whose source column lies past
                        // FixedColumns + 1 but whose target column equals FixedColumns; such a
                        // cell is widened by the width of the cell at (FixedColumns, FixedRows).
                        if (Settings.PrintColCaptions && !addColsPart)
                        {
                            updateFirstLevelCol = AZone == TGridZone.Cols && (i > _MainGrid.FixedColumns + 1 && tcol == _MainGrid.FixedColumns);
                        }

                        Grid.SetColumn(packed, tcol);
                        Grid.SetRow(packed, trow);

                        var cspan = Grid.GetColumnSpan(packed);
                        var rspan = Grid.GetRowSpan(packed);

                        var columnNSpan = cspan;

                        Grid.SetColumnSpan(packed, columnNSpan);
                        Grid.SetRowSpan(packed, rspan + (addRowsPart ? 1 : 0));

                        var width = 0d;
                        double nwidth;

                        // Only single-span cells size columns: width becomes the larger of an
                        // absolute column width and the element's Width, e.g. 40 and 55 give 55;
                        // an unset Width is NaN, Math.Max then yields NaN and the column is left
                        // as is.
                        if (cspan == 1)
                        {
                            if (AGridTarget.ColumnDefinitions[tcol].Width.IsAbsolute)
                            {
                                width = AGridTarget.ColumnDefinitions[tcol].Width.Value;
                            }
                            width = Math.Max(width, ((FrameworkElement)uie).Width);

                            if (!Double.IsNaN(width))
                                AGridTarget.ColumnDefinitions[tcol].Width = new GridLength(width);
                        }

                        if (updateFirstLevelCol)
                        {
                            width = ((FrameworkElement)packed).Width;
                            width += ((FrameworkElement)_MainCells[_MainGrid.FixedColumns, _MainGrid.FixedRows]).Width;
                            ((FrameworkElement)packed).Width = width;

                            Grid.SetColumn(packed, _MainGrid.FixedColumns);
                            Grid.SetColumnSpan(packed, columnNSpan);
                        }

                        // Rows follow the same rule using Height; nwidth holds a height here.
                        if (rspan == 1)
                        {
                            nwidth = 0d;

                            if (AGridTarget.RowDefinitions[trow].Height.IsAbsolute)
                            {
                                nwidth = AGridTarget.RowDefinitions[trow].Height.Value;
                            }
                            nwidth = Math.Max(nwidth, ((FrameworkElement)uie).Height);

                            if (!Double.IsNaN(nwidth))
                                AGridTarget.RowDefinitions[trow].Height = new GridLength(nwidth);
                        }

                        PostPrepare((FrameworkElement)packed);
                    }
                }
            }
        }
    }
}
