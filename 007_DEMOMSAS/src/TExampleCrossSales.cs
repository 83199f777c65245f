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
    /// Chart plotting Sales Count on rows against Warehouse Sales on columns, with Product as
    /// series.
    /// </summary>
    class TExampleCrossSales : TExample<TOLAPChart>
    {
        public TExampleCrossSales(TfmMain AGrid) : base(AGrid) { }

        public override string DisplayName
        {
            get { return "Cross Sales Count vs Warehouse Sales"; }
        }

        public override string FileShortDescription
        {
            get { return @"html\descrCrossSales.htm"; }
        }

        public override string FileDescription
        {
            get { return @"html\CrossSales.htm"; }
        }

        public override void Init()
        {
            TMeasure measure;
            THierarchy h;

            // start init to reduce redraws 
            // most examples could be written wo Init, but it would cause much redraws and low performance in some events of grid
            base.Init();
            Grid.BeginUpdate();

            measure = Grid.Measures.Find("[Measures].[Sales Count]");
            Grid.Pivoting(measure, TLayoutArea.laRow, null);
            measure = Grid.Measures.Find("[Measures].[Warehouse Sales]");
            // Putting a second measure on columns gives a measure against measure layout, each
            // with its own axis.
            Grid.Pivoting(measure, TLayoutArea.laColumn, null);

            h = Grid.Dimensions.FindHierarchy("[Time]");
            // PivotingFirst puts Time in front of the Warehouse Sales measure on the column axis.
            Grid.PivotingFirst(h, TLayoutArea.laColumn);
            h = Grid.Dimensions.FindHierarchy("[Product]");
            Grid.PivotingFirst(h, TLayoutArea.laColor);

            // Lets add second hierarchy to see sales rosult for all members of the sceond level (not only non-consumable and others)
            // Without this line the second level will be empty
            h.DetailsHierarchyTo(h.Levels[4]); // "Product Subcategory"

            // Ends the update started above; every layout step before it gets a single redraw.
            Grid.EndUpdate();
        }
    }
}
