/*
 * Lays out a report grid from named parts of a PackedGrid in one flat Grid, LayoutRoot.
 * LoadAllData finds each zone grid and legend panel by name and keeps them in a wrapper. It also
 * collects cell templates and sizes LayoutRoot from the level, row and column zones. It then calls
 * PlaceGridTo for each zone, which moves the zone's children into LayoutRoot at shifted positions.
 * Along the way, TextBlockToUIElement swaps text blocks for copies of matching templates. Last, it
 * measures the fixed header and footer bands into FixedArea.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace SydeMex.CyriTia.Web
{
    public partial class MainGridData : UserControl
    {
        private PackedGrid _Grid;
        /// <summary>
        /// Built by LoadAllData; stays null until that has run.
        /// </summary>
        private TXAMLInternalGridWrapper wgrid;
        /// <summary>
        /// Maps each cell type to its template element, holding only types whose named template
        /// exists. Stays null when the template panel is missing.
        /// </summary>
        private Dictionary<TGridCellType, UIElement> _CellTemplates;

        /// <summary>
        /// Cols and Rows are the full LayoutRoot size. FixedColumns and FixedRows are the size of
        /// the level zone in the top-left corner.
        /// </summary>
        internal int Cols;
        internal int Rows;
        internal int FixedColumns;
        internal int FixedRows;

        internal TXAMLLegendContainer Wgrid
        {
            get
            {
                return wgrid;
            }
        }

        /// <summary>
        /// Widths of the fixed bands at each edge, set at the end of LoadAllData. Right is always
        /// zero.
        /// </summary>
        internal Padding FixedArea;

        public MainGridData()
        {
            InitializeComponent();
            FixedArea = new Padding();
        }

        /// <summary>
        /// Returns true when the X axis zone has children. In that case the data zone starts one
        /// column further right.
        /// </summary>
        internal bool LoadAllData(PackedGrid AGrid)
        {
            bool result;

            _Grid = AGrid;

            StackPanel mainPanel = (StackPanel)_Grid.FindName(TXamlNames.StackPanel);

            wgrid = new TXAMLInternalGridWrapper();
            // Both lookups use the same name prefix plus the zone's enum name. A zone that is
            // absent, or of the other element type, gives null.
            Func<TGridZone, Grid> grGrids = (x) => { return mainPanel.FindName(TXamlNames.Grid + x.ToString()) as Grid; };
            Func<TGridZone, StackPanel> grSP = (x) => { return mainPanel.FindName(TXamlNames.Grid + x.ToString()) as StackPanel; };
            wgrid.cData = grGrids(TGridZone.Data);
            wgrid.cCols = grGrids(TGridZone.Cols);
            wgrid.cRows = grGrids(TGridZone.Rows);
            wgrid.cXAxis = grGrids(TGridZone.XAxis);
            wgrid.cYAxis = grGrids(TGridZone.YAxis);
            wgrid.cLevels = grGrids(TGridZone.Levels);
            wgrid.spCol = grSP(TGridZone.LegendCol);
            wgrid.spRow = grSP(TGridZone.LegendRow);
            wgrid.spVal = grSP(TGridZone.LegendVal);
            wgrid.spFilter = grSP(TGridZone.LegendFilter);
            wgrid.spColor = grSP(TGridZone.LegendColor);
            wgrid.spShape = grSP(TGridZone.LegendShape);
            wgrid.spSize = grSP(TGridZone.LegendSize);
            wgrid.spDetails = grSP(TGridZone.LegendDetails);
            wgrid.spDataColor = grSP(TGridZone.LegendData);

            wgrid.spCellTemplates = mainPanel.FindName(TXamlNames.Cell) as StackPanel;
            if (wgrid.spCellTemplates != null)
            {
                _CellTemplates = new Dictionary<TGridCellType, UIElement>();
                IList<TGridCellType> vals = Tools.GetEnumValues<TGridCellType>();
                foreach (TGridCellType item in vals)
                {
                    // Templates are named by the cell prefix plus the enum member name. Members
                    // with no such element are left out of the dictionary.
                    UIElement element = wgrid.spCellTemplates.FindName(TXamlNames.Cell + item.ToString()) as UIElement;
                    if (element != null)
                    {
                        _CellTemplates.Add(item, element);
                    }
                }
            }

            // Worked example: a level zone of 2 columns and 1 row, a row zone of 3 columns and a
            // column zone of 4 rows give Cols = 2+3+1 = 6, Rows = 1+4+1 = 6, FixedColumns = 2,
            // FixedRows = 1.
            Cols = Tools.CountColumns(wgrid.cLevels) + Tools.CountColumns(wgrid.cRows) + 1;
            Rows = Tools.CountRows(wgrid.cLevels) + Tools.CountRows(wgrid.cCols) + 1;
            FixedColumns = Tools.CountColumns(wgrid.cLevels);
            FixedRows = Tools.CountRows(wgrid.cLevels);
            // This must run before any PlaceGridTo, because PlaceGridTo indexes LayoutRoot's row
            // and column definitions.
            Tools.SetGridSize(LayoutRoot, Cols, Rows);

            result = (wgrid.cXAxis != null) && (wgrid.cXAxis.Children.Count > 0);

            if (result)
            {
                PlaceGridTo(wgrid.cData,
                    Tools.CountColumns(wgrid.cLevels) + 1,
                    Tools.CountRows(wgrid.cLevels));
            }
            else
            {
                PlaceGridTo(wgrid.cData,
                    Tools.CountColumns(wgrid.cLevels),
                    Tools.CountRows(wgrid.cLevels));
            }

            // The zones are placed one after another. A later element with a fixed width or height
            // overrides the size that an earlier one set for the same column or row.
            PlaceGridTo(wgrid.cLevels, 0, 0);
            PlaceGridTo(wgrid.cRows, Tools.CountColumns(wgrid.cLevels), 0);
            PlaceGridTo(wgrid.cCols, 0, Tools.CountRows(wgrid.cLevels));

            // The X axis goes in the second-to-last row, one column right of the level zone.
            PlaceGridTo(wgrid.cXAxis,
                Tools.CountColumns(wgrid.cLevels) + 1,
                Rows - 2);

            PlaceGridTo(wgrid.cYAxis,
                Tools.CountColumns(wgrid.cLevels),
                Tools.CountRows(wgrid.cLevels));

            FixedArea = new Padding();

            // Rows 0 to FixedRows-1 form the top band and the last two rows form the bottom band.
            // The final argument is true only for the column span that gives Left.
            FixedArea.Top = XPSPageBreaker.PartialSummST(LayoutRoot, 0, FixedRows - 1, false);
            FixedArea.Bottom = XPSPageBreaker.PartialSummST(LayoutRoot, Rows - 2, Rows - 1, false);
            FixedArea.Left = XPSPageBreaker.PartialSummST(LayoutRoot, 0, FixedColumns - 1, true);
            FixedArea.Right = 0;

            return result;
        }

        private void PlaceGridTo(Grid grid, int offsetX, int offsetY)
        {
            if (grid == null)
            {
                return;
            }

            int cr, cc, spr, spc;

            // The children are copied to a list first, because RemoveSelf takes each one out of
            // grid.Children while the loop runs.
            List<UIElement> lst = new List<UIElement>(grid.Children.Cast<UIElement>());
            foreach (UIElement item in lst)
            {
                FrameworkElement curr = (FrameworkElement)item;
                // The position and spans are read before the element is detached, then written
                // back with the offset added.
                cr = (int)item.GetValue(Grid.RowProperty);
                cc = (int)item.GetValue(Grid.ColumnProperty);
                spr = (int)item.GetValue(Grid.RowSpanProperty);
                spc = (int)item.GetValue(Grid.ColumnSpanProperty);

                Tools.RemoveSelf(curr);

                TextBlock t = curr as TextBlock;
                if (t != null)
                {
                    // When no template matches, the original TextBlock is kept.
                    curr = TextBlockToUIElement(t);
                    if (curr == null)
                    {
                        curr = (FrameworkElement)item;
                    }
                }

                LayoutRoot.Children.Add(curr);

                cc += offsetX;
                cr += offsetY;

                curr.SetValue(Grid.RowProperty, cr);
                curr.SetValue(Grid.ColumnProperty, cc);
                curr.SetValue(Grid.RowSpanProperty, spr);
                curr.SetValue(Grid.ColumnSpanProperty, spc);

                if (curr != null)
                {
                    // Only elements that span a single column or row pin that column or row to
                    // their explicit pixel size.
                    if ((!double.IsNaN(curr.Width)) && (spc == 1))
                    {
                        LayoutRoot.ColumnDefinitions[cc].Width =
                            new GridLength(curr.Width, GridUnitType.Pixel);
                    }
                    if ((!double.IsNaN(curr.Height)) && (spr == 1))
                    {
                        LayoutRoot.RowDefinitions[cr].Height =
                            new GridLength(curr.Height, GridUnitType.Pixel);
                    }
                }
            }
        }

        private FrameworkElement TextBlockToUIElement(TextBlock tbArg)
        {
            FrameworkElement result = null;
            // Tag must be a string naming a TGridCellType member, or Enum.Parse throws. A type
            // with no template gives null.
            TGridCellType gct = (TGridCellType)Enum.Parse(typeof(TGridCellType), (string)tbArg.Tag);
            UIElement template;
            if (_CellTemplates != null && _CellTemplates.TryGetValue(gct, out template))
            {
                result = (FrameworkElement)template;
                // The template is cloned so it stays in its panel and can be reused for every cell
                // of that type.
                result = (FrameworkElement)Tools.GetXamlCloneWEB(result);
                TextBlock tb = Tools.FindTextBlock(result);
                if (tb != null)
                {
                    // The clip is cleared on the clone, which then takes the source block's text
                    // and size.
                    tb.Clip = null;
                    tb.Text = tbArg.Text;
                }
                result.Width = tbArg.Width;
                result.Height = tbArg.Height;
            }
            return result;
        }
    }
}
