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
    /// Shows the cumulative QTD Sales Count from Time intelligence in place of the plain measure;
    /// Close undoes this.
    /// </summary>
    class TExampleTimeIntelligence : TExample<TOLAPChart>
    {
        public TExampleTimeIntelligence(TfmMain AGrid) : base(AGrid) { }

        public override string DisplayName
        {
            get { return "Time intelligence"; }
        }

        public override string FileShortDescription
        {
            get { return @"html\descrTimeIntelligence.htm"; }
        }

        public override string FileDescription
        {
            get { return @"html\TimeIntelligence.htm"; }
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
            Grid.BeginUpdate();

            measure = Grid.Measures.Find("[Measures].[Sales Count]");
            Grid.Pivoting(measure, TLayoutArea.laRow, null);

            h = Grid.Dimensions.FindHierarchy("[Time]");
            Grid.PivotingFirst(h, TLayoutArea.laColumn);
            h.Levels[1].Visible = true;
            h = Grid.Dimensions.FindHierarchy("[Product]");
            // Product is placed in Series and right away moved to Row; only the second call
            // decides where it ends up.
            Grid.PivotingFirst(h, TLayoutArea.laColor);
            h = Grid.Dimensions.FindHierarchy("[Product]");
            Grid.PivotingFirst(h, TLayoutArea.laRow);

            h = Grid.Dimensions.FindHierarchy("[Customers]");
            // We can use various init's to load full or partial hierarchy
            // In case of load the 'Country' hierarchy in a large Unit Sales cube we read all cube (10 seconds delay)
            h.InitHierarchy(1);
            Grid.PivotingFirst(h, TLayoutArea.laColor);
            // Lets add second hierarchy to see sales rosult for all members of the sceond level (not only non-consumable and others)
            // Without this line the second level will be empty
            h.DetailsHierarchyTo(h.Levels[1]); // "City"
            // Hides the empty-named Customers member, so it gets no row or series.
            h.FindMemberByName("").Visible = false;

            // We want to see special highlighting for members of the 'WA' state
            member = h.FindMemberByName("WA");
            // FindMemberByName can find no WA member in the loaded part of the hierarchy, so the
            // null check is kept.
            if (member != null)
                Grid.MemberModificator(member).Background = Color.Cyan;

            // This time for Time hierarchy to see total qumulative value (QTD Sales Count)
            h = Grid.Dimensions.FindHierarchy("[Time]");
            // Index 3 of Time intelligence is the one shown as QTD here; adding the measure gives
            // it a new show mode at the end of ShowModes.
            h.Intelligence[3].AddMeasure(measure);
            // We need to make visible second show mode (QTD Sales Count)
            measure.ShowModes[measure.ShowModes.Count - 1].Visible = true;
            // Make first (Sales Count) show mode non-visible to avoid dublicates in grid
            measure.ShowModes[0].Visible = false;

            // Time to chart it!
            s = Grid.GetChartSettingLayer(measure);
            s.ChartView = TChartView.pvLine;
            // 3D bubble style
            ser = Grid.GetChartSettingSeries(measure);
            ser.Points.View = TMarkerType.Bubble;
            // Lines connect only bubbles with the same name of 'Product' (by default property 'Pseudo 3d connected positions' is set to product in the 'Chart Settings' dialog)
            ser.Lines.View = TLinesView.Line;

            Grid.EndUpdate();
        }

        /// <summary>
        /// Undoes the measure changes from Init before base.Close, so the shared measure doesn't
        /// keep QTD and a hidden base mode.
        /// </summary>
        public override void Close()
        {
            TMeasure measure;
            THierarchy h;

            measure = Grid.Measures.Find("[Measures].[Sales Count]");
            h = Grid.Dimensions.FindHierarchy("[Time]");
            // Shows the plain mode again first, so the measure still has a visible mode once the
            // QTD mode is removed.
            measure.ShowModes[0].Visible = true;
            h.Intelligence[3].RemoveMeasure(measure);

            base.Close();
        }
    }
}
