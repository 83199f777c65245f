/*
 * Keeps a list of trend settings bound to measures and matches them against chart series.
 * AddBindTo and Remove find an existing bind by its measure through Equals, so each measure has at
 * most one bind, and AddBindTo updates the trend type of one already present. GetIfPresent looks
 * up the bind for a series, whose Y measure must be the bound measure, and builds a TTrend of the
 * bound type. TTrendPoolData is a separate value key that describes a series trend by unique
 * names.
 */
using System.Collections.Generic;
using System.Drawing;

using System;
using SydeMex;

using SydeMex.Common;
using SydeMex.CommonChart;

using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms.GridChart
{
  internal class TTrendPool
  {
    /// <summary>
    /// Analysis grid used to read the chart axes layout when a series is matched.
    /// </summary>
    private TOLAPAnalysis fGrid;
    private List<TTrendBind> fBinds;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TTrendPool(TOLAPAnalysis AGrid)
    {
      fGrid = AGrid;
      fBinds = new List<TTrendBind>();
    }
    
    /// <summary>
    /// Base for all binds: the trend type and optional color to apply, plus a test of whether a
    /// series belongs to the bind.
    /// </summary>
    internal abstract class TTrendBind
    {
      public TrendType TrendType;
      public Color? Color;
      public abstract bool IsValidBindTo(TChartSeries AChartSeries);
      /// <summary>
      /// Copies the trend type always, and the series background only when a color was set.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void AssignToTrend(TTrend ATrend)
      {
        ATrend.TrendType = TrendType;
        if (Color != null)
          ATrend._Series.Settings.Background = Color.Value;
      }
    }

    /// <summary>
    /// Bind carrying a value of any type; on its own it matches no series.
    /// </summary>
    internal class TTrendBind<T> : TTrendBind
    {
      internal T BindData;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public TTrendBind(T AData)
      {
        BindData = AData;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override bool IsValidBindTo(TChartSeries AChartSeries)
      {
        return false;
      }
    }

    /// <summary>
    /// Bind to a measure; a series matches when its Y measure is the very same measure object.
    /// </summary>
    internal class TTrendBindMeasure : TTrendBind<TMeasure>
    {
      /// <summary>
      /// The cast throws InvalidCastException for a series that is not a TPlotSeriesGrid.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static TMeasure GetMeasureY(TChartSeries AChartSeries)
      {
        return ((TPlotSeriesGrid)AChartSeries).ChartSeries.YMeasure;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public TTrendBindMeasure(TMeasure AData) : base(AData)
      {
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override bool IsValidBindTo(TChartSeries AChartSeries)
      {
        if (GetMeasureY(AChartSeries) == (object)BindData)
          return true;
        return false;
      }
      
      /// <summary>
      /// Two binds are equal when they have exactly the same type and hold the same measure
      /// instance, which lets IndexOf and Contains find a stored bind from a new probe object.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override bool Equals(object obj)
      {
        if ((object)obj == null)
          return false;
        if (GetType() != obj.GetType())
          return false;
        TTrendBindMeasure op = (TTrendBindMeasure)obj;
        if ((object)BindData != (object)op.BindData)
          return false;
        return true;
      }
      
      /// <summary>
      /// Uses the measure's hash, so equal binds, which share the measure, hash alike.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override int GetHashCode()
      {
        return BindData.GetHashCode();
      }
    }

    /// <summary>
    /// Returns the first measure bind holding this exact measure, or null for a null measure or
    /// when none matches.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TTrendBind GetBind(TMeasure AMeasure)
    {
      if ((object)AMeasure == null)
        return null;
      foreach (TTrendBind cTBase in fBinds)
      {
        if (cTBase is TTrendBindMeasure)
        {
          TTrendBindMeasure cT = (TTrendBindMeasure)cTBase;
          if ((object)cT.BindData == (object)AMeasure)
          {
            return cTBase;
          }
        }
      }
        
      return null;
    }
    
    /// <summary>
    /// For each stored bind, first checks the bind for the layout's X axis measure against the
    /// series and returns it on a match, then checks the current bind. With no binds the loop never
    /// runs and null is returned without reading the layout.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TTrendBind GetBind(TChartSeries AChartSeries)
    {
      foreach (TTrendBind cTBase in fBinds)
      {
        TTrendBind r = GetBind(OLAPToVM_AxisConverter.GetChartAxesLayout(fGrid).XAxis);
        if (r != null && r.IsValidBindTo(AChartSeries)) return r;
        if (cTBase.IsValidBindTo(AChartSeries))
          return cTBase;
      }
      return null;
    }
    
    /// <summary>
    /// With no match, ABind is null and null is returned; on a match ABind is the bind found and
    /// the new trend carries only its trend type, not its color.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TTrend GetIfPresent(TChartSeries AChartSeries, out TTrendBind ABind)
    {
      ABind = null;
      if (fBinds.Count == 0) return null;
      ABind = GetBind(AChartSeries);
      if (ABind == null) return null;
      return new TTrend(AChartSeries) {TrendType = ABind.TrendType};
    }
    
    /// <summary>
    /// The new probe is compared by measure; if a bind already exists it is reused, so its color
    /// stays and only the trend type changes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TTrendBind AddBindTo(TMeasure AMeasure, TrendType ATrendType)
    {
      TTrendBindMeasure cT = new TTrendBindMeasure(AMeasure);
      int i = fBinds.IndexOf(cT);
      if (i < 0)
        fBinds.Add(cT);
      else
        cT = (TTrendBindMeasure)fBinds[i];
      cT.TrendType = ATrendType;
      return cT;
    }

    /// <summary>
    /// Removes the bind for the measure if there is one, and returns the probe object rather than
    /// the removed bind.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TTrendBind Remove(TMeasure AMeasure)
    {
      TTrendBindMeasure cT = new TTrendBindMeasure(AMeasure);
      if (fBinds.Contains(cT))
        fBinds.Remove(cT);
      return cT;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void Clear()
    {
      fBinds.Clear();
    }

    /// <summary>
    /// Value key for a series trend, built from unique names rather than from object identity.
    /// </summary>
    internal class TTrendPoolData
    {
      public object _MainBind;
      public object _BindY;
      public object _BindX;
      public TrendType _Type;

      /// <summary>
      /// The main key joins the series unique name, its color name and, when set, the Y measure's
      /// unique name with no separator; the X and Y bindings are the unique names of the objects
      /// each axis describes. The trend type starts as Line.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public TTrendPoolData(TChartSeries AChartSeries)
      {
        _Type = TrendType.Line;
        TOLAPChartSeries ACS = ((TPlotSeriesGrid)AChartSeries).ChartSeries;

        System.Text.StringBuilder cSB = new System.Text.StringBuilder();
        cSB.Append(ACS.UniqueName);
        cSB.Append(ACS.UniqueNameColor);
        if (ACS.YMeasure != null)
          cSB.Append(ACS.YMeasure.UniqueName);
        _MainBind = cSB.ToString();

        _BindX = ((TPlotAxis)AChartSeries.Adaptor.AxisX).ChartAxis.Descriptor.DescriptorObject.UniqueName;
        _BindY = ((TPlotAxis)AChartSeries.Adaptor.AxisY).ChartAxis.Descriptor.DescriptorObject.UniqueName;
      }
      
      /// <summary>
      /// Equal only for exactly the same type with the same main key text, the same X and Y
      /// bindings and the same trend type.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override bool Equals(object obj)
      {
        if ((object)obj == null)
          return false;
        if (GetType() != obj.GetType())
          return false;
        TTrendPoolData op = (TTrendPoolData)obj;
        int c = String.Compare(op._MainBind.ToString(), this._MainBind.ToString());
        if (c != 0)
          return false;
        if (op._BindX != _BindX)
          return false;
        if (op._BindY != _BindY)
          return false;
        if (op._Type != _Type)
          return false;
        return true;
      }
      
      /// <summary>
      /// Hashes only the trend type and the main key, both of which Equals requires to match, so
      /// equal keys hash alike.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override int GetHashCode()
      {
        return _Type.GetHashCode() ^ _MainBind.GetHashCode();
      }
    }
  }
}
