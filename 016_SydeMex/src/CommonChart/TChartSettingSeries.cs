/*
 * Groups the appearance settings of one chart series (point markers, line, bars and a show-values
 * flag) on top of the background and border settings it inherits. The sub-settings are created in
 * the constructor; both Assign overloads copy into those existing objects through their own Assign
 * methods and then call the base Assign. Clone builds a fresh instance and copies this one into
 * it.
 */
namespace SydeMex.CommonChart
{
  using System;
  using SydeMex.Common;
  using System.ComponentModel;
  using System.Drawing;
  using System.Runtime.CompilerServices;

  public class TChartSettingSeries : TSettingsBackAndBorder
  {
    private TChartSettingPoint FPoint;
    private TChartSettingLine FLine;

    private TChartSettingPoint FPointOnLine;
    private TChartSettingBar FBars;

    private Boolean FShowValues;

    /// <summary>
    /// A series defaults to a red background and markers of TChartSettingPoint.DeafaultMarkerType,
    /// with values not shown.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public TChartSettingSeries()
    {
      Background = System.Drawing.Color.Red;
      FPoint = new TChartSettingPoint();
      FLine = new TChartSettingLine();
      FBars = new TChartSettingBar();

      FPoint.View = TChartSettingPoint.DeafaultMarkerType;
      FShowValues = false;
    }

    /// <summary>
    /// Content visibility makes the Windows Forms designer serialize the marker settings'
    /// properties rather than the object reference; Lines and Bars are marked the same way.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Browsable(true)]
    [Category("Appearance")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    public TChartSettingPoint Points
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FPoint;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FPoint = value;
      }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Browsable(true)]
    [Category("Appearance")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    public TChartSettingLine Lines
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FLine;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FLine = value;
      }
    }

    /// <summary>
    /// Reads and writes FPoint, the same object as Points, so the two properties name one object.
    /// </summary>
    [Obsolete]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Browsable(true)]
    [Category("Appearance")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    internal TChartSettingPoint PointOnLine
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FPoint;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FPoint = value;
      }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Category("Appearance")]
    [Browsable(true)]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    public TChartSettingBar Bars
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FBars;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FBars = value;
      }
    }

    [Category("Chart")]
    [Browsable(true)]
    [DefaultValue(false)]
    internal Boolean ShowValues
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FShowValues;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FShowValues = value;
      }
    }

    /// <summary>
    /// Sub-settings are copied only when source is a series, but base.Assign runs for any source,
    /// with ColorIgnore passed along.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal override void Assign(object source, Boolean ColorIgnore)
    {
      TChartSettingSeries Src = source as TChartSettingSeries;
      if (Src != null)
      {
        FBars.Assign(Src.FBars);
        FLine.Assign(Src.FLine);
        FPoint.Assign(Src.FPoint);
        FShowValues = Src.FShowValues;
      }
      base.Assign(source, ColorIgnore);
    }

    /// <summary>
    /// Unlike the two-argument overload, a source that is not a series returns before base.Assign,
    /// so nothing at all is copied.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal override void Assign(object source)
    {
      TChartSettingSeries Src = source as TChartSettingSeries;

      if (Src == null)
        return;
      FBars.Assign(Src.FBars);
      FLine.Assign(Src.FLine);
      FPoint.Assign(Src.FPoint);
      FShowValues = Src.FShowValues;

      base.Assign(source);
    }

    /// <summary>
    /// The copy starts from constructor defaults, then the one-argument Assign overwrites them; its
    /// sub-settings are its own objects, filled by their own Assign.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal Object Clone()
    {
      TChartSettingSeries copy = new TChartSettingSeries();
      copy.Assign(this);
      return copy;
    }

    /// <summary>
    /// Calls the inherited Changed overload with EventArgs.Empty.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal void Changed()
    {
      Changed(EventArgs.Empty);
    }
  }
}
