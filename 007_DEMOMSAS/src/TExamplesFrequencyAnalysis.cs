/*
 * Sets up the Frequency Analysis example, with Store Sales on rows, columns split by Education
 * Level then Gender, Product as detail down to Levels[3], and Store Sales drawn as blue bubbles.
 */
using System.Drawing;


using SydeMex.WinForms;
using SydeMex.WinForms.GridChart;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace DEMO.MSAS
{
    internal class TExamplesFrequencyAnalysis : TExample<TOLAPChart>
    {
            public TExamplesFrequencyAnalysis(TfmMain AGrid): base(AGrid) { }

            public override string DisplayName { get { return "Frequency Analysis"; } }  
                     

            public override string FileShortDescription {  get {    return @"html\descrFrequencyAnalysis.htm";  } }

            public override string FileDescription {    get  {   return @"html\FrequencyAnalysis.htm";  }  }
       
            public override void Init()
            {
                base.Init();
                Grid.BeginUpdate();
                       
                    // meas keeps Store Sales to the end, because the chart layer and series below
                    // are looked up by it.
                    TMeasure meas = Grid.Measures.Find("[Measures].[Store Sales]");
                    Grid.Pivoting(meas, TLayoutArea.laRow);
                    

                    THierarchy hier = Grid.Dimensions.FindHierarchy("[Education Level]");
                    // The hierarchy is initialised before pivoting, and once pivoted one of its
                    // members is hidden.
                    hier.InitHierarchy(1);       
                    Grid.PivotingFirst(hier, TLayoutArea.laColumn);
                    hier.FindMemberByName("").Visible = false;
                    

                    hier = Grid.Dimensions.FindHierarchy("[Gender]");
                    // PivotingLast puts Gender after Education Level, which PivotingFirst placed
                    // at the front of the column area.
                    Grid.PivotingLast(hier, TLayoutArea.laColumn);

                    hier = Grid.Dimensions.FindHierarchy("[Product]");
                    Grid.PivotingFirst(hier, TLayoutArea.laDetails);
                    hier.DetailsHierarchyTo(hier.Levels[3]);
                   
                    TChartSettingLayer settingLayer;
                    // The layer switches this measure to point view, and the series then gives
                    // those points a blue background and bubble markers.
                    settingLayer = Grid.GetChartSettingLayer(meas);
                    settingLayer.ChartView = TChartView.pvPoint;

                    TChartSettingSeries series;
                    series = Grid.GetChartSettingSeries(meas);
                    series.Background = Color.Blue;
                    series.Points.View = TMarkerType.Bubble;
                    Grid.EndUpdate();
        }

           
    }
}
