/*
 * Sets up a chart that compares store sales, net store sales and store cost across education level
 * and gender. Init pivots the three measures onto rows, grouping the first two together. It then
 * places the two hierarchies on columns.
 */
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
    class TExampleSalesCountNet : TExample<TOLAPChart>
    {
        public TExampleSalesCountNet(TfmMain AGrid) : base(AGrid) { }

        public override string DisplayName
        {
            get { return "Sales Count vs Sales Count Net"; }
        }

        public override string FileShortDescription
        {
            get { return @"html\descrSalesCountNet.htm"; }
        }

        public override string FileDescription
        {
            get { return @"html\SalesCountNet.htm"; }
        }

        public override void Init()
        {
            TMeasure measure;
            THierarchy h;
            TMeasureGroup group;

            // start init to reduce redraws 
            // most examples could be written wo Init, but it would cause much redraws and low performance in some events of grid
            base.Init();
            Grid.BeginUpdate();

            measure = Grid.Measures.Find("[Measures].[Store Sales]");
            // Pivoting returns the measure group it made. Passing that group below puts Store
            // Sales Net in the same group as Store Sales.
            group = Grid.Pivoting(measure, TLayoutArea.laRow, null);
            measure = Grid.Measures.Find("[Measures].[Store Sales Net]");
            Grid.Pivoting(measure, TLayoutArea.laRow, group);
            measure = Grid.Measures.Find("[Measures].[Store Cost]");
            // Passing null again gives Store Cost its own group, apart from the other two
            // measures.
            Grid.Pivoting(measure, TLayoutArea.laRow, null);

            h = Grid.Dimensions.FindHierarchy("[Education Level]");
            // InitHierarchy(1) is called before the hierarchy is pivoted into columns.
            h.InitHierarchy(1);
            Grid.PivotingFirst(h, TLayoutArea.laColumn);
            // Hides the member that FindMemberByName returns for an empty name, so it does not
            // show on the column axis.
            h.FindMemberByName("").Visible = false;

            h = Grid.Dimensions.FindHierarchy("[Gender]");
            // PivotingLast adds Gender after Education Level, which was placed first.
            Grid.PivotingLast(h, TLayoutArea.laColumn);

            Grid.EndUpdate();
        }
    }
}
