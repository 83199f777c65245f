/*
 * Extends a plot couple with an optional marker size and color; each stays unset until it is first
 * assigned.
 */
namespace SydeMex.CommonChart
{
  using System;

  internal class TPlotCoupleModified<T> : TPlotCouple<T>
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TPlotCoupleModified(TChartSeries ASeries, T ADetais)
     : base(ASeries, ADetais)
    {
    }

    public bool IsSized
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.FMSize != null;
      }
    }

    public bool IsColored
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.FMColor != null;
      }
    }

    /// <summary>
    /// Check IsSized before reading, because an unset size throws ArgumentException. Once set, the
    /// size cannot be cleared through this class.
    /// </summary>
    public double MSize
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        if (this.IsSized)
        {
          return this.FMSize.Value;
        }
        else
        {
          throw new ArgumentException("MSize not assigned!");
        }
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.FMSize = new Nullable<double>(value);
      }
    }

    /// <summary>
    /// Accepts any object, and assigning null makes IsColored false again.
    /// </summary>
    public object MColor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.FMColor;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.FMColor = value;
      }
    }
    private Nullable<double> FMSize;
    private object FMColor;
  }
}
