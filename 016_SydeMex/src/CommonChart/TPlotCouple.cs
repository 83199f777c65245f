/*
 * A chart point tied to a series that also carries a typed payload, set once at construction and
 * exposed read-only.
 */
using SydeMex.Common;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace SydeMex.CommonChart
{
  internal class TPlotCouple<T> : TChartPoint
  {
    private T _Detais;

    public T Detais
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
      {
        return _Detais;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public TPlotCouple(TChartSeries ASeries, T ADetais)
      : base(ASeries)
    {
      _Detais = ADetais;
    }
  }
}
