/*
 * Wraps a directed label format as chart label draw data. The two-argument constructors can also
 * attach an editable label copy; the one-argument constructor never does.
 */
namespace SydeMex.CommonChart {
  using SydeMex.Common;

  internal class TChartDrawData : TDrawData<TSettingDirectedArbitrary> {

    public TChartDrawData(TChartLabel ALabel, bool ACreateDrawData) :
      this(ALabel.Axis.LabelFormat, ACreateDrawData) {
    }
    public TChartDrawData(TSettingDirectedArbitrary ALF, bool ACreateDrawData) :
      base(ALF, null) {
      // The changeable copy is built over the same ALF settings only when asked for; otherwise
      // DrawDataChangeble keeps whatever the base constructor left.
      if (ACreateDrawData) {
        DrawDataChangeble = new TDrawDataChangeAbleLabel(ALF);
      }
    }
    public TChartDrawData(TSettingDirectedArbitrary ALF) :
      base(ALF, null) {
    }
    protected override void DoAfterTextChanged() {
    }
  }
}
