/*
 * Editable draw data for a directed label format. Clone builds a new instance over the same CCS
 * settings and loads this instance's state into it.
 */
namespace SydeMex.CommonChart {
  using SydeMex.Common;

  internal class TDrawDataChangeAbleLabel : TDrawDataChangeAble<TSettingDirectedArbitrary> {

    public TDrawDataChangeAbleLabel(TSettingDirectedArbitrary AT) :
      base(AT) {
    }

    public override TDrawDataChangeAble Clone(bool ResetToDefault) {
      TDrawDataChangeAbleLabel result = new TDrawDataChangeAbleLabel(CCS);
      IDrawData D1 = this as IDrawData;
      // The reset runs on this instance before loading, so when requested the clone receives the
      // reset state.
      if (ResetToDefault) {
        ResetChanges();
      }
      LoadToClone(result, D1);
      return result;
    }
  }
}
