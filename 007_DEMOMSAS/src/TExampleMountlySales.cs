using System.Drawing;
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
    /// Chart of monthly sales count, with the Time hierarchy on columns and Product as series.
    /// </summary>
    class TExampleMountlySales : TExample<TOLAPChart>
    {
        public TExampleMountlySales(TfmMain AGrid) : base(AGrid) { }

        public override string DisplayName
        {
            get { return "Mountly Sales"; }
        }

        public override string FileShortDescription
        {
            get { return @"html\descrMountlySales.htm"; }
        }

        public override string FileDescription
        {
            get { return @"html\MountlySales.htm"; }
        }

        public override void Init()
        {
            TMeasure measure;
            THierarchy h;
            TChartSettingLayer s;
            TChartSettingSeries ser;
            TMember member;

            // start init to reduce redraws 
            // most examples could be written wo Init, but it would cause much redraws and low performance in some events of grid
            base.Init(); 
            // Every layout change from here to EndUpdate is batched, so the chart redraws only
            // once.
            Grid.BeginUpdate();

            // Arrange 1st mesaure and 2nd and 3rd hierarchies
            measure = Grid.Measures.Find("[Measures].[Sales Count]");
            Grid.Pivoting(measure, TLayoutArea.laRow, null);
            h = Grid.Dimensions.FindHierarchy("[Time]");
            Grid.PivotingFirst(h, TLayoutArea.laColumn);
            // Shows the third level of Time, so the columns break down to a finer level than the
            // top.
            h.Levels[2].Visible = true;
            h = Grid.Dimensions.FindHierarchy("[Product]");
            Grid.PivotingFirst(h, TLayoutArea.laColor);
            // Rebuilds the cell set before chart settings are applied, so the settings act on the
            // new layout.
            Grid.CellSet.Rebuild();

            // Now set the chart
            // Time to chart it!
            s = Grid.GetChartSettingLayer(measure);
            s.ChartView = TChartView.pvLine;
            // 3D bubble style
            ser = Grid.GetChartSettingSeries(measure);
            ser.Points.View = TMarkerType.Bubble;
            // Lines connect only bubbles with the same name of 'Product' (by default property 'Pseudo 3d connected positions' is set to product in the 'Chart Settings' dialog)
            ser.Lines.View = TLinesView.Line;

            // formatting special member of 'Product' hierarchy
            member = h.FindMemberByName("Non-Consumable");
            Grid.MemberModificator(member).Background = Color.Green;

            // Must pair with BeginUpdate; skipping it would leave the grid without a redraw.
            Grid.EndUpdate();
        }
    }
}
