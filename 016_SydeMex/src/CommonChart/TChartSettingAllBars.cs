/*
 * Holds the chart-wide bar layout settings: a column width in percent kept in a TSeriesScale, one
 * margin value, a gap and a view mode. Callers change the view through View, which raises
 * OnBarsViewChanged only when the value differs, while Assign copies another instance field by
 * field without raising that event. XML persistence is handed to TxmlSerializator through the
 * IXmlSerializable members.
 */
namespace SydeMex.CommonChart
{
  using System;
  using SydeMex.Common;
  using System.Xml;
  using System.Xml.Serialization;
  using System.ComponentModel;
  using System.Xml.Schema;
  using System.Runtime.CompilerServices;

  public class TChartSettingAllBars: IXmlSerializable
  {
    /// <summary>
    /// Bounds, in percent, used by ColumnWidth, Margin and the two side margins.
    /// </summary>
    internal const int __MinPercent = 0;
    internal const int __MaxPercent = 100;
    /// <summary>
    /// Backs both LeftMargin and RightMargin, so the two sides share one stored value.
    /// </summary>
    private int FMargin;
    private int FGap;

    private TSeriesScale FScale;
    private TBarsView FView;

    /// <summary>
    /// Defaults are 5 margin, 5 gap and the Normal view, with a scale set to WidthPercent 90,
    /// WidthPixel 10, WidthUnit Percent and ScaleByZoom off.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public TChartSettingAllBars()
    {
      FMargin = 5;
      FGap = 5;
      FView = TBarsView.Normal;
      FScale = new TSeriesScale();
      FScale.ScaleByZoom = false;
      FScale.WidthPercent = 90;
      FScale.WidthPixel = 10;
      FScale.WidthUnit = TWidthUnit.Percent;
    }

    /// <summary>
    /// Reads and writes FScale.WidthPercent; the setter passes the value by reference to
    /// TCommon.RestrictInteger with bounds 0 and 100 before storing it.
    /// </summary>
    public int ColumnWidth
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FScale.WidthPercent;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        TCommon.RestrictInteger(ref value, TChartSettingAllBars.__MinPercent, TChartSettingAllBars.__MaxPercent);
        FScale.WidthPercent = value;
      }
    }


    [Browsable(false)]
    internal TSeriesScale Scale
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FScale;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FScale = value;
      }
    }

    public int LeftMargin
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FMargin;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        // The upper bound is 100 minus RightMargin, which reads the same FMargin, so it uses the
        // current value: with FMargin 5 the bound is 95.
        TCommon.RestrictInteger(ref value, TChartSettingAllBars.__MinPercent, TChartSettingAllBars.__MaxPercent - RightMargin);
        FMargin = value;
      }
    }

    public int RightMargin
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FMargin;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        TCommon.RestrictInteger(ref value, TChartSettingAllBars.__MinPercent, TChartSettingAllBars.__MaxPercent - LeftMargin);
        FMargin = value;
      }
    }

    /// <summary>
    /// The getter returns twice FMargin because both sides read it. The setter halves the value
    /// with integer division and writes it through both side setters: 60 gives 30 each and reads
    /// back 60, while 61 also gives 30 each and reads back 60.
    /// </summary>
    public int Margin
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return LeftMargin + RightMargin;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        TCommon.RestrictInteger(ref value, TChartSettingAllBars.__MinPercent, TChartSettingAllBars.__MaxPercent);
        LeftMargin = value / 2;
        RightMargin = value / 2;
      }
    }

    [Browsable(false)]
    internal TBarsView View
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FView;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        // Compared before storing so the event fires only on an actual change; assigning the same
        // view raises nothing.
        Boolean ch = FView != value;
        FView = value;
        if(ch)
          BarsViewChanged(EventArgs.Empty);
      }
    }

    internal event EventHandler OnBarsViewChanged;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    protected void BarsViewChanged(EventArgs e)
    {
      // Handlers are optional; with none attached the call does nothing.
      if (OnBarsViewChanged != null)
        OnBarsViewChanged(this, e);
    }

    /// <summary>
    /// Returns without change for null or a source of another type. The scale is copied into the
    /// existing FScale object, not replaced, and FView is written directly, so a copy never raises
    /// OnBarsViewChanged.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal void Assign(object source)
    {
      TChartSettingAllBars Src = source as TChartSettingAllBars;

      if (Src == null)
        return;

      FMargin = Src.FMargin;
      FGap = Src.FGap;
      FScale.Assign(Src.FScale);
      FView = Src.FView;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
    {
      // Per the IXmlSerializable convention, no schema is supplied.
      return null;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void IXmlSerializable.ReadXml(XmlReader reader)
    {
      // Both directions delegate to TxmlSerializator with this instance, so what gets written and
      // read is decided there.
      SydeMex.Common.TxmlSerializator.DeSerialize(reader, this);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void IXmlSerializable.WriteXml(XmlWriter writer)
    {
      SydeMex.Common.TxmlSerializator.Serialize(writer, this);
    }
  }
}
