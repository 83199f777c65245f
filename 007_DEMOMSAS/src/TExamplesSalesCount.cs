using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.MSAS;
using SydeMex.CommonChart;
using SydeMex.WinForms.MSAS.Design;
using SydeMex.WinForms.GridChart;


namespace DEMO.MSAS
{
    /// <summary>
    /// Cylinder chart of sales count by customer city over time.
    /// </summary>
    class TExamplesSalesCount : TExample<TOLAPChart>
    {
        public TExamplesSalesCount(TfmMain AGrid) : base(AGrid) { }

        public override string DisplayName
        {
            get { return "Sales Count by cities"; }
        }

        public override string FileShortDescription
        {
            get { return @"html\descrSalesCount.htm"; }
        }

        public override string FileDescription
        {
            get { return @"html\SalesCount.htm"; }
        }

        public override void Init()
        {
            TMeasure measure;
            THierarchy h;
            TChartSettingLayer s;

            // start init to reduce redraws 
            // most examples could be written wo Init, but it would cause much redraws and low performance in some events of grid
            base.Init();
            Grid.BeginUpdate();

            // Arrange hierarchies and measure
            measure = Grid.Measures.Find("[Measures].[Sales Count]");
            // The measure goes to columns first and is later moved to Series.
            Grid.Pivoting(measure, TLayoutArea.laColumn, null);
            h = Grid.Dimensions.FindHierarchy("[Time]");
            Grid.PivotingFirst(h, TLayoutArea.laColumn);
            h = Grid.Dimensions.FindHierarchy("[Customers]");
            // Customers on rows; the levels below decide how deep the rows go.
            Grid.PivotingFirst(h, TLayoutArea.laRow);
            // Lets add second hierarchy to see sales rosult for all members of the sceond level (not only non-consumable and others)
            // Without this line the second level will be empty
            h.DetailsHierarchyTo(h.Levels[1]); // "City"
            // Levels[2] is labelled "Country" but comes after "City" at index 1, so index order
            // alone says nothing of level depth.
            h.Levels[2].Visible = true; // "Country"

            // Show measures as Series and make it as Cilinder chart
            Grid.Pivoting(measure, TLayoutArea.laColor, null);
            // Time to chart it!
            s = Grid.GetChartSettingLayer(measure);
            s.ChartView = TChartView.pvBar;

            Grid.EndUpdate();
        }
    }
}
