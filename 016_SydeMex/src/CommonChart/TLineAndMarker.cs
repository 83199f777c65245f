/*
 * Pairs a chart line setting with its point marker setting, both created when the object is built.
 */
namespace SydeMex.CommonChart{

  internal class TLineAndMarker{
    public TChartSettingLine Line;
    public TChartSettingPoint LinesPoint;
    public TLineAndMarker(){
      Line = new TChartSettingLine();
      LinesPoint = new TChartSettingPoint();
    }
  }
}
