/*
 * Keeps user-chosen sizes for a chart grid so they can be reapplied or cleared later. The stored
 * sizes are column widths keyed by the level in a fixed column's header cell, a Y-axis width, and
 * zoom values. Set methods only record values. Remember methods later write a stored value back
 * onto the internal grid or, when forget is true, drop it and restore a default. A value of -1
 * marks nothing stored for the axis width and zoom fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms.GridChart
{
    internal class TWidthPool
    {
        private TOLAPAnalysis FGrid;
        /// <summary>
        /// Keyed by level rather than by column index, so a width is reapplied to whichever fixed
        /// column shows that level when Remember runs.
        /// </summary>
        private Dictionary<TLevel, int> FWidths;
        private int FAxisYWidth;
        private double ZoomYPattern, ZoomXPattern;
        private int fStartWidth;

        public TWidthPool(TOLAPAnalysis AGrid)
        {
            FGrid = AGrid;
            FWidths = new Dictionary<TLevel, int>();
            FAxisYWidth = -1;
            ZoomXPattern = -1;
            ZoomYPattern = -1;
        }

        public void SetColumnWidth(int AColumn, int ANewWidth)
        {
            TCellSet cellset = FGrid.CellSet;
            if (cellset.RowCount == 0 || cellset.ColumnCount == 0)
                return;
            if (AColumn < cellset.FixedColumns)
            {
                // The header cell is read from the last fixed row, clamped to row 0 when there are
                // no fixed rows; only level cells get a stored width.
                ICell cell = cellset.Cells(AColumn, Math.Max(0, cellset.FixedRows - 1));
                if (!(cell is ILevelCell))
                    return;
                TLevel level = (cell as ILevelCell).Level;
                if (FWidths.ContainsKey(level))
                    FWidths[level] = ANewWidth;
                else
                    FWidths.Add(level, ANewWidth);
            }
        }

        public void Remember(int AColumn)
        {
            Remember(AColumn, false);
        }

        /// <summary>
        /// Finds the level the same way SetColumnWidth does. With forget, it drops the stored width
        /// and resets the column; otherwise it reapplies the stored width. Columns with no stored
        /// width are left unchanged.
        /// </summary>
        public void Remember(int AColumn, bool forget)
        {
            TCellSet cellset = FGrid.CellSet;
            if (cellset.RowCount == 0 || cellset.ColumnCount == 0)
                return;
            if (AColumn < cellset.FixedColumns)
            {
                ICell cell = cellset.Cells(AColumn, Math.Max(0, cellset.FixedRows - 1));
                if (!(cell is ILevelCell))
                    return;
                TLevel level = (cell as ILevelCell).Level;
                if (FWidths.ContainsKey(level))
                {
                    int w = FWidths[level];
                    if (forget)
                    {
                        FWidths.Remove(level);
                        FGrid.ChartsInternalGrid.PTColumns[AColumn].WidthReset();
                    }
                    else
                        FGrid.ChartsInternalGrid.PTColumns[AColumn].Width = w;
                }
            }
        }

        public void SetAxisYWidth(int ANewWidth)
        {
            FAxisYWidth = ANewWidth;
        }

        public int StartWidth {get {return fStartWidth;} set {fStartWidth = value;} } 

        /// <summary>
        /// With forget, it restores StartWidth unless that is -1 and clears the stored width.
        /// Otherwise it applies a stored width that is not -1. Both branches take the height from
        /// ListX's axis size.
        /// </summary>
        public void RememberAxisYWidth(bool forget)
        {
            int cw = FGrid.ChartsInternalGrid.ListX.AxisSize.Width;
            if (forget && (fStartWidth != -1))
            {
                FGrid.ChartsInternalGrid.ListY.AxisSize = new Size(fStartWidth,
                  FGrid.ChartsInternalGrid.ListX.AxisSize.Height);
                FAxisYWidth = -1;
                return;
            }
            else if (FAxisYWidth != -1)
            {
              FGrid.ChartsInternalGrid.ListY.AxisSize = new Size(FAxisYWidth,
                FGrid.ChartsInternalGrid.ListX.AxisSize.Height);
            }
        }

        public void SetZoomX(double AZoom)
        {
            ZoomXPattern = AZoom;
        }

        public void SetZoomY(double AZoom)
        {
            ZoomYPattern = AZoom;
        }

        /// <summary>
        /// Rescales the chart, refreshes scroll bars before repainting, then clears the stored Y
        /// zoom to -1.
        /// </summary>
        public void RememberZoomY(bool forget)
        {
            FGrid.ChartsInternalGrid.DoScaleToValues(SydeMex.CommonChart.TChartsGAction.ZoomChange, Double.NaN, 1);

            FGrid.ChartsInternalGrid.RefreshScrollBars();
            FGrid.Refresh();
            ZoomYPattern = -1;
        }

        /// <summary>
        /// Mirrors RememberZoomY with the two scale arguments swapped and no scroll-bar refresh.
        /// </summary>
        internal void RememberZoomX(bool forget)
        {
            FGrid.ChartsInternalGrid.DoScaleToValues(SydeMex.CommonChart.TChartsGAction.ZoomChange, 1, Double.NaN);
            FGrid.Refresh();
            ZoomXPattern = -1;
        }
    }
}
