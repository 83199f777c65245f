/*
 * Pairs a series bound to an adaptor with a companion value of type T, which is stored as passed
 * and can be replaced through ChartSeries.
 */
namespace SydeMex.CommonChart
{
  using System.Windows.Forms;
  using System.Drawing.Design;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms.Design;

  using SydeMex.Common;

  /// <summary> Информация относительно ряда плота
  ///  </summary>
  /// 
  /// <typeparam name="T"> Generic type parameter.  </typeparam>

  internal class TPlotSeries<T> : TChartSeries
  {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TPlotSeries(TRadarChartAdaptor AChartAdaptor, T AChartSeries) : base(AChartAdaptor)
    {
      this.FChartSeries = AChartSeries;
    }

    /// <summary>
    /// Holds the companion value, kept apart from the point list and adaptor that the base class
    /// manages.
    /// </summary>
    internal T ChartSeries
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.FChartSeries;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.FChartSeries = value;
      }
    }
    
    private T FChartSeries;
  }
}
