/*
 * Turns the page's live pivot grid into a PackedGrid control and writes it as XAML into an export
 * request. GetOLAPRequest drives the flow. GetPackedGrid copies the data, column, row, level and
 * (for charts) axis canvases into named Grids, copies the legend areas into named StackPanels, and
 * adds a panel of template cells last. XamlWriter then writes the whole tree into the request's
 * StringAction. While the canvases are packed, the action callback keeps one sample cell per cell
 * type in _CellTemplates, which is why the template panel has to be built after all the other
 * packers. Every name this class assigns to an element is passed to TXamlNames.Registered.
 */
namespace SydeMex.CyriTia.Silverlight
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using SilverlightContrib.Xaml;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using MControls = System.Windows.Controls;

    internal class GridPacker
    {
        OLAPControl _page;

        internal GridPacker(OLAPControl page)
        {
            this._page = page;
        }

        /// <summary>
        /// Builds an ExportData request whose StringAction holds the XAML of the packed grid.
        /// TReplacerData.LoadTypesSL2WEB is called before packing and writing, and
        /// TReplacerData.Clear only after the writer has ended, so both steps run between those two
        /// calls.
        /// </summary>
        internal static OLAPRequest GetOLAPRequest(OLAPControl page)
        {
            OLAPRequest res = new OLAPRequest(page);
            res.Action = OLAPAction.ExportData;
            GridPacker p = new GridPacker(page);
            // WriteDefaultValues = false leaves properties that still hold their default values
            // out of the written XAML.
            var settings = new XamlWriterSettings {WriteDefaultValues = false};
            TReplacerData.LoadTypesSL2WEB();
            var pg = p.GetPackedGrid(page);
            StringBuilder actionString = new StringBuilder();
            settings.IsExceptImageSourceAttribute = true;
            using (var xamlWriter = XamlWriter.CreateWriter(actionString, false, settings, page))
            {
                xamlWriter.WriteElement(pg);
            }
            // The text is read only after the using block has ended the writer.
            string res1 = actionString.ToString();
            res.StringAction = res1;
            TReplacerData.Clear();
            return res;
        }

        /// <summary>
        /// Fills a new PackedGrid's spRoot in a fixed order: data, columns, rows and levels, then
        /// the X and Y axes for charts, then nine legend panels, then the template-cell panel. Both
        /// template collections are recreated here, before any packer runs, because action reads
        /// and fills them.
        /// </summary>
        private PackedGrid GetPackedGrid(OLAPControl page)
        {
            TInternalGrid g = page.iGrid;

            g.Selection = Rect.Empty;
            var res = new PackedGrid();

            TXamlNames.Registered(TXamlNames.StackPanel);

            Grid tmp = null;

            _CellTemplates = new Dictionary<TGridCellType, UIElement>();
            _EmptyCellTemplates = new List<TGridCellType>();

            tmp = GetPackDataCells(g.cData);
            res.spRoot.Children.Add(tmp);

            tmp = GetPackColsCells(g.cCols);
            res.spRoot.Children.Add(tmp);

            tmp = GetPackRowsCells(g.cRows);
            res.spRoot.Children.Add(tmp);

            tmp = GetPackLevelsCells(g.cLevels);
            res.spRoot.Children.Add(tmp);


            if (page.response.IsChart)
            {
                tmp = GetPackXAxisCells(g.cXAxis);
                res.spRoot.Children.Add(tmp);

                tmp = GetPackYAxisCells(g.cYAxis);
                res.spRoot.Children.Add(tmp);
            }

            // This local delegate is separate from the action method handed to the packers. It
            // only appends a panel, and it skips the null that GetPackLegend returns for an empty
            // legend.
            Action<StackPanel> action = (x) =>
            { 
                if (x != null) 
                    res.spRoot.Children.Add(x);
            };

            action(GetPackLegend(page.dgRowArea, TGridZone.LegendRow, Orientation.Vertical));
            action(GetPackLegend(page.dgColumnArea, TGridZone.LegendCol, Orientation.Horizontal));
            action(GetPackLegend(page.dgFilter, TGridZone.LegendFilter, Orientation.Horizontal));
            action(GetPackLegend(page.dgValueArea, TGridZone.LegendVal, Orientation.Horizontal));
            action(GetPackLegend(page.dgColorArea, TGridZone.LegendColor, Orientation.Vertical));
            action(GetPackLegend(page.dgShapeArea, TGridZone.LegendShape, Orientation.Vertical));
            action(GetPackLegend(page.dgSizeArea, TGridZone.LegendSize, Orientation.Vertical));
            action(GetPackLegend(page.dgDetailsArea, TGridZone.LegendDetails, Orientation.Vertical));
            action(GetPackLegend(page.dgLegendsArea, TGridZone.LegendData, Orientation.Vertical));
            // Must follow every packer, because only then does _CellTemplates hold a sample of
            // each cell type that was seen.
            action(GetPackTemplateCells(g));
            // Runs last. By this point action has taken template cells out of the page's canvases
            // with Tools.RemoveSelf, and the page is then loaded again from page.response.
            page.LoadResponse(page.response);
            return res;
        }

        /// <summary>
        /// Gathers the stored template cells into one StackPanel named TXamlNames.Cell. Each cell
        /// is renamed to Cell plus its TGridCellType key, so each type appears once. The cast
        /// assumes every stored template is a FrameworkElement.
        /// </summary>
        private StackPanel GetPackTemplateCells(TInternalGrid grid)
        {
            var res = new StackPanel();
            res.Name = TXamlNames.Cell;
            TXamlNames.Registered(res.Name);
            FrameworkElement el;
            foreach (var kvp in _CellTemplates)
            {
                el = (FrameworkElement)kvp.Value;
                el.Name = TXamlNames.Cell + kvp.Key.ToString();
                TXamlNames.Registered(el.Name);
                res.Children.Add(el);
            }
            return res;
        }

        /// <summary>
        /// Wraps an existing control in a zone panel with the given orientation, then passes that
        /// panel to Tools.RemoveSelf.
        /// </summary>
        private StackPanel GetPackLegendData(UserControl entry, TGridZone AZone, Orientation AOrientation)
        {
            var res = getnewgrid(AZone);
            res.Orientation = AOrientation;
            res.Children.Add(entry);
            Tools.RemoveSelf(res);
            return res;
        }

        /// <summary>
        /// Packs a clone of a legend area, never the live control, into a zone panel. Column, row
        /// and value legends are always kept. Any other zone returns null when the clone's
        /// spContent has no children, and the caller then adds nothing. The panel's Tag is copied
        /// from the clone.
        /// </summary>
        private StackPanel GetPackLegend(ICloneExported source, TGridZone AZone, Orientation AOrientation)
        {
            var res = getnewgrid(AZone);
            var exp = (source.Clone() as ExportPanel);
            switch (AZone)
            {
                case TGridZone.LegendCol:
                case TGridZone.LegendRow:
                case TGridZone.LegendVal:
                    break;
                default:
                    if (exp.spContent.Children.Count == 0)
                        return null;
                    break;
            }
            res.Children.Add(exp);
            res.Tag = exp.Tag;
            return res;
        }

        /// <summary>
        /// This is a field-initialized lambda, so it can use only static members. It names the
        /// panel TXamlNames.Grid followed by the zone name and registers that name.
        /// </summary>
        private Func<TGridZone, StackPanel> getnewgrid = (x) =>
        {
            var res = new StackPanel();
            res.Name = TXamlNames.Grid + x.ToString();
            TXamlNames.Registered(res.Name);
            return res;
        };

        /// <summary>
        /// Maps an AxisGrid to the RCell of its fCell and any other element to null. cellgetter
        /// below does the same for Cell. Tools.PackElementsToGrid receives one of these as its
        /// getter.
        /// </summary>
        private Func<UIElement, RCell> axisgetter = (el) =>
        {
            if (!(el is AxisGrid))
                return null;
            return (el as AxisGrid).fCell.cell;
        };

        private Func<UIElement, RCell> cellgetter = (el) =>
        {
            if (!(el is Cell))
                return null;
            return (el as Cell).cell;
        };

        /// <summary>
        /// Cell types whose stored template has no TextBlock. Such a template is swapped out once a
        /// cell of the same type that has a TextBlock arrives.
        /// </summary>
        List<TGridCellType> _EmptyCellTemplates;
        /// <summary>
        /// Holds one detached sample cell per cell type, keyed by Tools.ConvertTo(CellType,
        /// IsTotal). GetPackedGrid recreates it for each export.
        /// </summary>
        Dictionary<TGridCellType, UIElement> _CellTemplates;

        /// <summary>
        /// Per-element callback that Tools.PackElementsToGrid receives with a source and a target.
        /// For an AxisGrid source that is collapsed or has zero size, it zeroes the target's height
        /// (horizontal) or width (vertical). It turns off grid lines on plain Grid sources and
        /// records template cells for non-chart Cell sources.
        /// </summary>
        private void action(UIElement source, UIElement target)
        {
            if (source is FrameworkElement)
            {
                var asrc = (source as AxisGrid);
                if (asrc != null)
                {
                    switch (asrc.Orientation)
                    {
                        case Orientation.Horizontal:
                            if ((asrc.Height == 0) || (asrc.Visibility == Visibility.Collapsed))
                                ((FrameworkElement)target).Height = 0;
                            break;
                        case Orientation.Vertical:
                            if ((asrc.Width == 0) || (asrc.Visibility == Visibility.Collapsed))
                                ((FrameworkElement)target).Width = 0;
                            break;
                    }
                }
                else
                {
                    var gsrc = (source as MControls.Grid);
                    if (gsrc != null)
                    {
                        gsrc.ShowGridLines = false;
                    }
                }
            }
            var src = (source as Cell);
            if ((src != null) && (src.cell.CellType != TCellType.ctChart))
            {
                var t = Tools.ConvertTo(src.cell.CellType, src.cell.IsTotal);
                TextBlock tb = null;
                // A stored template without a TextBlock is dropped when this cell of the same type
                // has one, so the branch below stores this cell instead.
                if (_CellTemplates.ContainsKey(t) && _EmptyCellTemplates.Contains(t))
                {
                    tb = Tools.FindTextBlock(src);
                    if (tb != null)
                    {
                        _EmptyCellTemplates.Remove(t);
                        _CellTemplates.Remove(t);
                    }
                }

                if (!_CellTemplates.ContainsKey(t))
                {
                    // The first cell of a type becomes its template. It is noted as empty when it
                    // lacks a TextBlock, then detached from its parent so it can be placed in the
                    // template panel later.
                    if ((Tools.FindTextBlock(src) == null) && (!_EmptyCellTemplates.Contains(t)))
                        _EmptyCellTemplates.Add(t);
                    Tools.RemoveSelf(src);
                    _CellTemplates.Add(t, src);
                }
                else
                {
                    var v = (_CellTemplates[t] as Cell);
                    if (src.Height < v.Height)
                    {
                        _CellTemplates[t] = v;
                    }
                }
            }
        }

        /// <summary>
        /// Makes for Column cell. Row total columns. Row member columns
        /// grid rows count 1
        /// </summary>
        private Grid GetPackYAxisCells(Panel canvas)
        {
            // Y axis: a grid of 1 column and FixedRows rows. With FixedCols 2 and FixedRows 3 that
            // is 1 x 3, packed with offsets (2, 3) through axisgetter.
            var res = new Grid();
            res.Name = TXamlNames.Grid + TGridZone.YAxis.ToString();
            TXamlNames.Registered(res.Name);
            SetGridSize(res, 1, CellSet.FixedRows);

            PackElementsToGrid(canvas, res, CellSet.FixedCols, CellSet.FixedRows
                            , axisgetter, action);
            return res;
        }

        private Grid GetPackXAxisCells(Panel canvas)
        {
            // X axis: FixedCols columns by 1 row. The row offset is RowCount - 1, the last row
            // index, e.g. 7 when RowCount is 8.
            var res = new Grid();
            res.Name = TXamlNames.Grid + TGridZone.XAxis.ToString();
            TXamlNames.Registered(res.Name);
            SetGridSize(res, CellSet.FixedCols, 1);

            PackElementsToGrid(canvas, res, CellSet.FixedCols, CellSet.RowCount - 1
                            , axisgetter, action);
            return res;
        }

        void PackCellsToGrid(Panel canvas, Grid res, int offsetX, int offsetY)
        {
            PackElementsToGrid(canvas, res, offsetX, offsetY, cellgetter, action);
        }

        void PackElementsToGrid(Panel canvas, Grid res, int offsetX, int offsetY,Func<UIElement,RCell> getter,Action<UIElement,UIElement> action)
        {
            // Packs from a copy of canvas.Children, so the list being walked stays intact if
            // elements leave the canvas during packing.
            List <UIElement> list = new List<UIElement>();
            list.AddRange(canvas.Children);
            Tools.PackElementsToGrid(list, res, offsetX, offsetY, getter, action);
            list.Clear();
            list = null;
        }

        void PackElementsToStackPanel(Panel canvas, StackPanel res)
        {
            List <UIElement> list = new List<UIElement>();
            list.AddRange(canvas.Children);
            Tools.PackElementsToStackPanel(list, res);
            list.Clear();
            list = null;
        }

        /// <summary>
        /// Read from the page's current grid on each use, so sizes reflect its state at packing
        /// time.
        /// </summary>
        RCellset CellSet { get { return _page.iGrid.rc; } }
        /// <summary>
        /// Makes for Level cell
        /// grid rows count 1
        /// </summary>
        private Grid GetPackLevelsCells(Canvas canvas)
        {
            // Levels: FixedCols by FixedRows cells with zero offsets, e.g. 2 x 3 for FixedCols 2
            // and FixedRows 3.
            var res = new Grid();
            res.Name = TXamlNames.Grid + TGridZone.Levels.ToString();
            TXamlNames.Registered(res.Name);
            SetGridSize(res, CellSet.FixedCols, CellSet.FixedRows);
            PackCellsToGrid(canvas, res, 0, 0);
            return res;
        }

        /// <summary>
        /// Makes for Column cell. Column total columns. Column member columns
        /// grid rows count 1 
        /// </summary>
        private Grid GetPackColsCells(Canvas canvas)
        {
            var res = new Grid();
            res.Name = TXamlNames.Grid + TGridZone.Cols.ToString();
            TXamlNames.Registered(res.Name);
            // RowCount - FixedRows + 1 rows. With RowCount 8, FixedRows 3 and FixedCols 2 that is
            // 6 rows of 2 columns.
            SetGridSize(res, CellSet.FixedCols, CellSet.RowCount - CellSet.FixedRows + 1);
            PackCellsToGrid(canvas, res, 0, CellSet.FixedRows);
            return res;
        }

        /// <summary>
        /// Makes for Rows cell. Col total Rows. Col member Rows
        /// grid rows count 1 
        /// for Pivot Chart
        /// </summary>
        private Grid GetPackRowsCells(Canvas canvas)
        {
            var res = new Grid();
            res.Name = TXamlNames.Grid + TGridZone.Rows.ToString();
            TXamlNames.Registered(res.Name);
            // ColCount - FixedCols + 1 columns by FixedRows rows. ColCount 10, FixedCols 2 and
            // FixedRows 3 give 10 - 2 + 1 = 9 columns and 3 rows.
            SetGridSize(res, CellSet.ColCount - CellSet.FixedCols + 1, CellSet.FixedRows);
            // For charts the column offset is FixedCols - 1, and cells in column FixedCols move
            // one column left and gain one column of span. A cell placed at column 4 with span 1
            // ends at column 3 with span 2.
            if (_page.response.IsChart)
            {
                var cs = CellSet;
                Action<UIElement, UIElement> axn = (source, target) =>
                {
                    action(source, target);
                    if (((source as Cell) != null) && ((source as Cell).cell.Col == cs.FixedCols))
                    {
                        var trg = (FrameworkElement)target;
                        var rw = Grid.GetColumn(trg);
                        var rwspan = Grid.GetColumnSpan(trg);
                        Grid.SetColumn(trg, rw - 1);
                        Grid.SetColumnSpan(trg, rwspan + 1);
                    }
                };
                PackElementsToGrid(canvas, res, CellSet.FixedCols - 1, 0
                                , cellgetter, axn);
            }
            else
            {
                PackCellsToGrid(canvas, res, CellSet.FixedCols, 0);
            }
            return res;
        }

        /// <summary>
        /// Makes for Data cell. Calculated at last step.
        /// </summary>
        private Grid GetPackDataCells(Canvas canvas)
        {
            var res = new Grid();
            res.Name = TXamlNames.Grid + TGridZone.Data.ToString();
            TXamlNames.Registered(res.Name);
            // Data area: ColCount - FixedCols columns by RowCount - FixedRows rows. ColCount 10,
            // FixedCols 2, RowCount 8 and FixedRows 3 give 8 x 5, with offsets (2, 3).
            SetGridSize(res, CellSet.ColCount - CellSet.FixedCols, CellSet.RowCount - CellSet.FixedRows);

            PackCellsToGrid(canvas, res, CellSet.FixedCols, CellSet.FixedRows);
            return res;
        }

        private static void SetGridSize(Grid grid, int cols, int rows)
        {
            Tools.SetGridSize(grid, cols, rows);
        }

        /// <summary>
        /// Puts every child at ZIndex 0 with Left and Top at 0. Left and Top are double properties,
        /// so the values are cast to double, because SetValue would reject a boxed int.
        /// </summary>
        private static void ResetAllCanvasProperties(Canvas canvas)
        {
            foreach (UIElement element in canvas.Children)
            {
                element.SetValue(Canvas.ZIndexProperty, 0);
                element.SetValue(Canvas.LeftProperty, (double)0);
                element.SetValue(Canvas.TopProperty, (double)0);
            }
        }

        /// <summary>
        /// Builds the export request, stores buttonInfo in XpsButtonInfo, and posts the request
        /// back through the page.
        /// </summary>
        internal static void ExportXPS(string buttonInfo, OLAPControl page)
        {
            OLAPRequest req = GridPacker.GetOLAPRequest(page);
            req.XpsButtonInfo = buttonInfo;
            page.Postback(req);
        }
    }
}
