/*
 * Five chart examples, each a TExampleDESKTOP<TOLAPChart>, lay out a pivot chart when Init runs.
 * Each Init calls base.Init, then between Grid.BeginUpdate and Grid.EndUpdate looks up measures
 * and hierarchies by display name and pivots each one found into a layout area (row, column, page
 * or shape). Most of them then change chart layer, series or member settings. EndUpdate sits in a
 * finally block, so the update is closed even when a step throws. The three string properties of
 * each class only return a caption and two description file paths.
 */
using SydeMex.WinForms;
using System.Windows.Forms;
using SydeMex.WinForms.Grid;
using SydeMex.Common;
using SydeMex.WinForms.GridChart;
using System.Drawing;
using SydeMex.CommonChart;

namespace DEMO.DESKTOP
{
    /// <summary>
    /// Puts Date on rows and Sales with Shippers on columns, then draws Sales as bubbles joined by
    /// lines and gives the Federal Shipping member a green background.
    /// </summary>
    class TExampleSimpleSalesChart : TExampleDESKTOP<TOLAPChart>
    {
        public TExampleSimpleSalesChart(TfmMain AGrid)
            :base(AGrid)
        {
        }

        /// <summary>
        /// Order matters here: Sales is pivoted before its layer and series are fetched, and cur is
        /// reassigned to Shippers before the member lookup, so each setting lands on an item placed
        /// just above it.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Grid.BeginUpdate();
            try
            {
                // drop hierarchy
                THierarchy cur = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                // Hierarchies go in with PivotingLast and measures with Pivoting. Each call runs
                // only when the lookup found the item, so a missing name just leaves that area
                // without it.
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laRow);
                // Makes the third level (index 2) of the Date hierarchy visible. This line is
                // outside the null check, so it needs the Date hierarchy to be found.
                cur.Levels[2].Visible = true;

                // drop measure
                TMeasure item = Grid.Measures.FindByDisplayName("Sales");
                if (item != null)
                    Grid.Pivoting(item, TLayoutArea.laColumn);

                // drop hierarchy
                cur = Grid.Dimensions.FindHierarchyByDisplayName("Shippers");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laColumn);

                // set bubbles chart
                TChartSettingLayer layer = Grid.GetChartSettingLayer(item);
                layer.ChartView = TChartView.pvPoint;
                TChartSettingSeries series = Grid.GetChartSettingSeries(item);
                series.Points.View = TMarkerType.Bubble;
                series.Lines.View = TLinesView.Line;
                // cur now holds the Shippers hierarchy, so the member is searched there. The green
                // background is set through the member modificator only when the name is found.
                TMember mem = cur.FindMemberByName("Federal Shipping");
                if (mem != null)
                    Grid.MemberModificator(mem).Background = Color.Green;
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Simple Sales";
            }
        }

        /// <summary>
        /// FileShortDescription returns a path under the html folder, while FileDescription returns
        /// a bare file name; the same split recurs in all five classes here.
        /// </summary>
        public override string FileShortDescription
        {
            get
            {
                return @"html\descrSimpleSalesChart.htm";
            }
        }

        public override string FileDescription
        {
            get
            {
                return @"SimpleSalesChart.htm";
            }
        }
    }

    /// <summary>
    /// Lays out Sales on columns against Quantity on rows, filters by Shippers in the page area and
    /// splits columns by Customers. It then draws the Sales series with square markers; no chart
    /// view is set here.
    /// </summary>
    class TExampleCrossSalesChart : TExampleDESKTOP<TOLAPChart>
    {
        public TExampleCrossSalesChart(TfmMain AGrid)
            :base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();
            Grid.BeginUpdate();
            try
            {
                // drop measure
                TMeasure item = Grid.Measures.FindByDisplayName("Sales");
                if (item != null)
                    Grid.Pivoting(item, TLayoutArea.laColumn);

                // drop measure
                TMeasure item2 = Grid.Measures.FindByDisplayName("Quantity");
                if (item2 != null)
                    Grid.Pivoting(item2, TLayoutArea.laRow);

                // drop hierarchy
                THierarchy cur = Grid.Dimensions.FindHierarchyByDisplayName("Shippers");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laPage);

                // drop hierarchy
                cur = Grid.Dimensions.FindHierarchyByDisplayName("Customers");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laColumn);

                // The series is fetched by the Sales measure, which sits on columns; the Quantity
                // series is not changed here.
                TChartSettingSeries series = Grid.GetChartSettingSeries(item);
                series.Points.View = TMarkerType.Square;
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        public override string FileShortDescription
        {
            get
            {
                return @"html\descrCrossSalesChart.htm";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Cross Sales vs Quantity";
            }
        }

        public override string FileDescription
        {
            get
            {
                return @"CrossSalesChart.htm";
            }
        }
    }

    /// <summary>
    /// Sales is pivoted into both the row and the column area, Shippers is added to rows and
    /// Categories to columns, and the Sales layer is switched to bars.
    /// </summary>
    class TExampleSalesByCategories : TExampleDESKTOP<TOLAPChart>
    {
        public TExampleSalesByCategories(TfmMain AGrid)
            :base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();
            Grid.BeginUpdate();
            try
            {
                // drop measure
                TMeasure item = Grid.Measures.FindByDisplayName("Sales");
                if (item != null)
                {
                    Grid.Pivoting(item, TLayoutArea.laRow);
                    Grid.Pivoting(item, TLayoutArea.laColumn);
                }
                // drop hierarchy
                THierarchy cur = Grid.Dimensions.FindHierarchyByDisplayName("Shippers");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laRow);

                // drop hierarchy
                cur = Grid.Dimensions.FindHierarchyByDisplayName("Categories");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laColumn);

                TChartSettingLayer layer = Grid.GetChartSettingLayer(item);
                layer.ChartView = TChartView.pvBar;
            }
            finally
            {
                Grid.EndUpdate();
            }

        }

        public override string DisplayName
        {
            get
            {
                return "Sales by Categories";
            }
        }

        public override string FileShortDescription
        {
            get
            {
                return @"html\descrSalesByCategoriesChart.htm";
            }
        }

        public override string FileDescription
        {
            get
            {
                return @"SalesByCategoriesChart.htm";
            }
        }
    }

    /// <summary>
    /// Puts Shippers and Date on columns and Sales and Quantity on rows. Sales is drawn as bubbles
    /// joined by lines and Quantity as bars, each in its own layer, and the Federal Shipping member
    /// is painted cyan.
    /// </summary>
    class TExampleCompareSalesQuantity : TExampleDESKTOP<TOLAPChart>
    {
        public TExampleCompareSalesQuantity(TfmMain AGrid)
            :base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();
            Grid.BeginUpdate();
            try
            {
                // drop hierarchy
                THierarchy cur = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laColumn);
                // As in the simple sales example, the third Date level is made visible outside the
                // null check, so Date must be found.
                cur.Levels[2].Visible = true;

                // drop measure
                TMeasure item = Grid.Measures.FindByDisplayName("Sales");
                if (item != null)
                    Grid.Pivoting(item, TLayoutArea.laRow);

                // drop hierarchy
                cur = Grid.Dimensions.FindHierarchyByDisplayName("Shippers");
                // before Date, so the months stay the date axis
                if (cur != null)
                    Grid.PivotingFirst(cur, TLayoutArea.laColumn);
                // cur was reassigned to Shippers above, so Federal Shipping is searched among the
                // shipper members.
                TMember mem = cur.FindMemberByName("Federal Shipping");
                if (mem != null)
                    Grid.MemberModificator(mem).Background = Color.Cyan;

                TChartSettingLayer layer = Grid.GetChartSettingLayer(item);
                layer.ChartView = TChartView.pvPoint;
                TChartSettingSeries series = Grid.GetChartSettingSeries(item);
                series.Points.View = TMarkerType.Bubble;
                series.Lines.View = TLinesView.Line;

                // drop measure
                TMeasure item2 = Grid.Measures.FindByDisplayName("Quantity");
                // A second measure on Y adds a separate layer, and that layer can carry a
                // different ChartView from Sales.
                if (item2 != null)
                    Grid.Pivoting(item2, TLayoutArea.laRow);
                // This layer lookup takes Quantity, so the bar view applies to the second layer
                // only, while the point view set above stays on the Sales layer.
                layer = Grid.GetChartSettingLayer(item2);
                layer.ChartView = TChartView.pvBar;
            }
            finally
            {
                Grid.EndUpdate();
            }

        }

        public override string DisplayName
        {
            get
            {
                return "Compare Sales & Quantity";
            }
        }

        public override string FileShortDescription
        {
            get
            {
                return @"html\descrCompareSalesQuantityChart.htm";
            }
        }

        public override string FileDescription
        {
            get
            {
                return @"CompareSalesQuantityChart.htm";
            }
        }
    }

    /// <summary>
    /// Puts Date and Quantity on rows, Sales and Categories on columns and Quarter in the shape
    /// area. No chart settings are changed, so layers and series keep whatever they already had.
    /// </summary>
    class TExampleShapes : TExampleDESKTOP<TOLAPChart>
    {
        public TExampleShapes(TfmMain AGrid)
            :base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();
            Grid.BeginUpdate();
            try
            {
                // drop hierarchy
                THierarchy cur = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laRow);

                // drop measure
                TMeasure item = Grid.Measures.FindByDisplayName("Sales");
                if (item != null)
                    Grid.Pivoting(item, TLayoutArea.laColumn);

                // drop measure
                TMeasure item2 = Grid.Measures.FindByDisplayName("Quantity");
                if (item2 != null)
                    Grid.Pivoting(item2, TLayoutArea.laRow);

                // drop hierarchy
                cur = Grid.Dimensions.FindHierarchyByDisplayName("Categories");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laColumn);

                // Quarter is looked up as a hierarchy of its own by display name and, when found,
                // is the only item sent to laShape.
                cur = Grid.Dimensions.FindHierarchyByDisplayName("Quarter");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laShape);
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Shapes";
            }
        }

        public override string FileShortDescription
        {
            get
            {
                return @"html\descrShapes.htm";
            }
        }

        public override string FileDescription
        {
            get
            {
                return @"ShapesChart.htm";
            }
        }
    }
}
