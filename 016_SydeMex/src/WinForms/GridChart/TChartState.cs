/*
 * Captures the chart's per-measure and per-member settings from a chart grid into string-keyed
 * dictionaries and writes them back onto a grid later. The settings are views, colors, gradients,
 * marker types and series settings. LoadFrom keys every entry by the object's UniqueName, so
 * LoadTo can match it again with Measures.Find or FindMemberByName on a grid whose objects may
 * differ. Names that no longer resolve are skipped. XML reading and writing are handed to
 * TxmlSerializator.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SydeMex.Common;
using SydeMex.CommonChart;
using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms.GridChart
{
  public class TChartState : IXmlSerializable
  {
    /// <summary>
    /// The public string-keyed dictionaries hold the captured state; LoadFrom replaces each with a
    /// fresh instance before filling it, so nothing from an earlier capture survives.
    /// </summary>
    public XmlSerializableDictionary<string, TChartView> PrefferedChartView = new XmlSerializableDictionary<string, TChartView>();
    public XmlSerializableDictionary<string, TOLAPChartSettingAppearance> OLAPChartSettingAppearance = new XmlSerializableDictionary<string, TOLAPChartSettingAppearance>();
    public XmlSerializableDictionary<string, TChartSettingSeries> ChartSettingSeries = new XmlSerializableDictionary<string, TChartSettingSeries>();
    public XmlSerializableDictionary<string, Color> MeasuresColor = new XmlSerializableDictionary<string, Color>();
    public XmlSerializableDictionary<string, Color> MembersColor = new XmlSerializableDictionary<string, Color>();
    public XmlSerializableDictionary<string, TMarkerType> MembersMarkerType = new XmlSerializableDictionary<string, TMarkerType>();
    public XmlSerializableDictionary<string, TGradientColor> MeasuresGradient = new XmlSerializableDictionary<string, TGradientColor>();

    private Dictionary<TMember, float> _stretchedMembers = new Dictionary<TMember, float>();
    private Dictionary<TMeasure, SydeMex.CommonChart.TMultiply> _measuresMultiply = new Dictionary<TMeasure, SydeMex.CommonChart.TMultiply>();
    private Dictionary<TMember, SydeMex.Common.TMarkerType> _membersMarkerType = new Dictionary<TMember, TMarkerType>();
    
    XmlSchema IXmlSerializable.GetSchema()
    {
      return null;
    }

    void IXmlSerializable.ReadXml(XmlReader reader)
    {
      TxmlSerializator.DeSerialize(reader, this);
    }

    void IXmlSerializable.WriteXml(XmlWriter writer)
    {
      TxmlSerializator.Serialize(writer, this);
    }

    bool OnlyGraphicalPart1;

    internal void LoadFrom(TOLAPChartbase grid, bool OnlyGraphicalPart)
    {
      this.OnlyGraphicalPart1 = OnlyGraphicalPart;
      PrefferedChartView = new XmlSerializableDictionary<string, TChartView>();
      MeasuresColor = new XmlSerializableDictionary<string, Color>();
      MeasuresGradient = new XmlSerializableDictionary<string, TGradientColor>();
      MembersColor = new XmlSerializableDictionary<string, Color>();
      MembersMarkerType = new XmlSerializableDictionary<string, TMarkerType>();
      ChartSettingSeries = new XmlSerializableDictionary<string, TChartSettingSeries>();
      OLAPChartSettingAppearance = new XmlSerializableDictionary<string, TOLAPChartSettingAppearance>();
      var olap = grid as TOLAPAnalysis;
      var sets = olap.SettingsPool;
      var col = olap.ColorsPool;
      // With OnlyGraphicalPart set, or with either pool missing, every dictionary stays empty and
      // ContainsData is false afterwards.
      if (!OnlyGraphicalPart && sets!=null && col!=null)
      {
        foreach (TMeasure m in grid.Measures)
        {
          if (sets.ContainsPrefferedPlotView(m))
            PrefferedChartView.Add(m.UniqueName, sets.GetPrefferedPlotView(m));
          // A measure's color entry is stored in MeasuresColor when it is a plain Color and in
          // MeasuresGradient when it is a TGradientColor; a value of any other type is not stored.
          if (col.UsingValue.ContainsKey(m))
          {
            var cl = col.UsingValue[m];
            if (cl is Color)
              MeasuresColor.Add(m.UniqueName, (Color)cl);
            if (cl is TGradientColor)
              MeasuresGradient.Add(m.UniqueName, (TGradientColor)cl);
          }
        }
        foreach (TDimension d in grid.Dimensions)
          foreach (THierarchy h in d.Hierarchies)
            if ((((int)h.State) & 1) == 1)
              foreach (TLevel l in h.Levels)
                foreach (TMember m in l.Members)
                {
                  if (col.UsingValue.ContainsKey(m))
                  {
                    var cl = col.UsingValue[m];
                    // For members only plain Color values are kept; gradients are not recorded.
                    if (cl is Color)
                      MembersColor.Add(m.UniqueName, (Color)cl);
                  }
                  if (col.MemberMarkerType.ContainsKey(m))
                  {
                    MembersMarkerType.Add(m.UniqueName, col.MemberMarkerType[m]);
                  }
                }



        foreach (var csp in sets.SeriesByUnique)
          ChartSettingSeries.Add(csp.Key, csp.Value);

      }
    }

    /// <summary>
    /// Applies the saved entries in a fixed order: preferred views, measure colors, gradients,
    /// member colors, marker types and series settings. Last, it ends the grid change when views
    /// were restored.
    /// </summary>
    internal void LoadTo(TOLAPChartbase grid)
    {
      var sets = grid.SettingsPool;
      var col = grid.ColorsPool;
      if (PrefferedChartView != null)
        foreach (var p in PrefferedChartView)
        {
          var m = grid.Measures.Find(p.Key);
          if (m != null)
          {
            // The preferred view is written to the measure's layer settings, when that layer
            // exists, and also to the pool's preferred-view record.
            var setting = sets.GetPlotLayerSettingsFor(m);
            if (setting!=null)
              setting.ChartView = p.Value;
            sets.SetPrefferedPlotView(m, p.Value);
          }
        }
      if (MeasuresColor != null)
        foreach (var p in MeasuresColor)
        {
          var m = grid.Measures.Find(p.Key);
          // Measure colors go to the settings pool, while member colors further down go to the
          // colors pool.
          if (m != null)
            sets.SetColor(m, p.Value);
        }
      if (MeasuresGradient != null)
        foreach (var p in MeasuresGradient)
        {
          var m = grid.Measures.Find(p.Key);
          // The measure lookup only gates the write: every matching entry sets the same
          // SelectedBackColor, so with several gradients the last one enumerated wins.
          if (m != null)
            OLAPToVM_AxisConverter.VmAxisLayout(grid).SelectedBackColor = new VM_ColorGradient(p.Value);
        }

      if (MembersColor != null)
        foreach (var p in MembersColor)
        {
          var m = grid.FindMemberByName(p.Key);
          if (m != null)
            col.SetColor(m, p.Value);
        }

      if (MembersMarkerType != null)
      {
        foreach (var p in MembersMarkerType)
        {
          var m = grid.FindMemberByName(p.Key);
          if (m != null)
            if (!col.MemberMarkerType.ContainsKey(m))
              col.MemberMarkerType.Add(m, p.Value);
        }
      }
      if (ChartSettingSeries!=null)
        foreach (var csp in ChartSettingSeries)
        {
          // A saved series setting overwrites the entry with the same unique name or is added when
          // there is none.
          if (sets.SeriesByUnique.ContainsKey(csp.Key))
            sets.SeriesByUnique[csp.Key] = csp.Value;
          else sets.SeriesByUnique.Add(csp.Key, csp.Value);
        }

      // EndChange is raised only when the grid is not already inside an update and ContainsData
      // holds, which depends on PrefferedChartView alone, so restored colors or series by
      // themselves do not trigger it.
      if (ContainsData && !grid.IsUpdating)
        grid.EndChange(TGridEventType.geEndUpdate);
    }

    internal bool ContainsData
    {
      get { return PrefferedChartView!=null && PrefferedChartView.Count>0; }
    }

  }

  
}
