using SydeMex.WinForms;

namespace DEMO
{
  /// <summary>An example working on the form's control of type T (its grid or its chart).</summary>
  public abstract class TExample<T> : TExample where T : TOLAPControlGeneral
  {
    protected TExample(TfmMain AMain) : base(AMain)
    {
    }

    public virtual T Grid
    {
      get { return (T)_Main.ControlOf(typeof(T)); }
    }

    public override TOLAPControlGeneral Control
    {
      get { return Grid; }
    }
  }
}
