/*
 * Defines XML-serializable forms of chart trend settings, plus a snapshot of an analysis's measure
 * and hierarchy filters. SerializedChart asks TOLAPAnalysis for the trend of a chartable item and
 * copies it into a SerializedTrend. SerializedTrend holds the trend type and its color as text,
 * and can also round-trip through a pipe-delimited string. FilteredData.Init captures the current
 * filters, and Load resets every filter on the analysis before reapplying the saved ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SydeMex.Common;
using System.Diagnostics;
using System.ComponentModel;
using SydeMex.CommonChart;
using SydeMex.WinForms.Analysis;
using System.Drawing;

namespace SydeMex.WinForms
{

  #region SerializedChart

  public class TSerializedColoredMember
  {
    #region Properties

    [XmlAttribute, DefaultValue(null)]
    public string Key { get; set; }

    [XmlAttribute, DefaultValue(null)]
    public string Value { get; set; }
    #endregion
  }

  [DebuggerDisplay("SeriesType={SeriesType} Trend={Trend}")]
  public class SerializedChart
  {
    #region Properties
    [XmlAttribute]
    public SeriesType SeriesType { get; set; }

    [DefaultValue(null)]
    public SerializedTrend Trend { get; set; }

    #endregion

    #region Methods
    public SerializedChart() { }
    /// <summary>
    /// Trend is set only when the analysis returns trend data for x; otherwise it stays null and
    /// DefaultValue(null) leaves it out of the XML.
    /// </summary>
    internal SerializedChart(TOLAPAnalysis olap, IChartable x)
    {
      var trend = olap.TrendGetData(x);
      if (trend != null)
      {
        Trend = new SerializedTrend(trend);
      }
    }

    #endregion
  }

  [DebuggerDisplay("Type={Type} Color={Color}")]
  public class SerializedTrend
  {
    #region Properties
    [XmlAttribute]
    public TrendType Type { get; set; }

    [XmlAttribute]
    public string Color { get; set; }  //serialized color

    #endregion

    #region Methods
    public SerializedTrend() { }

    internal SerializedTrend(SerializedTrend tw)
    {
      Type = tw.Type;
      Color = tw.Color;
    }

    public SerializedTrend(Color color, TrendType trendType)
    {
      Color = Formatter.Format(color);
      Type = trendType;
    }
    internal string ToSerializedString()
    {
      // The type comes first and the color second, which is the order ToDeSerializedString expects
      // when it splits on '|'.
      return string.Format("{0}|{1}", Type, Color);
    }
    internal static SerializedTrend ToDeSerializedString(string arg)
    {
      // Null or the literal text "null" yields no trend; any other string needs a '|' separator,
      // or reading values[1] throws.
      if (arg == null || "null" == arg)
        return null;
      
      var values = arg.Split('|');
      // The parsed color is formatted again by the constructor, so Color always holds Formatter's
      // text form.
      return new SerializedTrend(RadarUtils.GetColorFromString(values[1]), (TrendType)Enum.Parse(typeof(TrendType), values[0]));
    }
    internal Color ColorAsReal()
    {
      return RadarUtils.GetColorFromString(Color);
    }
    #endregion

  }

  #endregion

  #region FilteredData
  class FilteredData
  {
    /// <summary>
    /// The lists start empty so that Clear and Load work even before Init has run.
    /// </summary>
    List<TSerializedMeasure> Measures = null;
    List<TSerializedHierarchy> CommonHierarchy = null;
    List<TSerializedHierarchy> OwnHierarchy = null;

    public FilteredData()
    {
      Measures = new List<TSerializedMeasure>();
      CommonHierarchy = new List<TSerializedHierarchy>();
      OwnHierarchy = new List<TSerializedHierarchy>();
    }
    internal void Init(TOLAPAnalysis olap)
    {
      // Only measures that currently have a filter are captured.
      this.Measures = (from m in olap.Measures where m.Filter != null select new TSerializedMeasure(m)).ToList();
      this.CommonHierarchy = (from h in olap.FFilteredHierarchies select new TSerializedHierarchy(h)).ToList();

      olap.MakeFiltered2List(olap.AllowSharedFilter);
      // Levels are reduced to their distinct hierarchies, so each hierarchy is stored once even
      // when several of its levels are filtered.
      this.OwnHierarchy = (from h in olap.FFilteredLevels.Select(x => x.Hierarchy).Distinct() select new TSerializedHierarchy(h)).ToList();
    }
    internal void Clear()
    {
      this.Measures.Clear();
      this.CommonHierarchy.Clear();
      this.OwnHierarchy.Clear();
    }

    internal void Load(TOLAPAnalysis olap)
    {
      // Resetting first ensures that any filter not in the snapshot ends up cleared.
      olap.ResetMeasuresFilters();
      olap.ResetHierarchyFilters();

      foreach (var item in Measures)
      {
        var measure = olap.Measures.Find(item.UniqueName);
        if (item.Filter != null)
        {
          measure.fFilter = new TMeasureFilter(measure, item.Filter.Condition, item.Filter.FirstValue, item.Filter.SecondFalue);
          measure.fFilter.RestrictsTo = item.Filter.RestrictsTo;
        }
        else
          measure.fFilter = null;
      }

      foreach (var item in CommonHierarchy)
      {
        item.RestoreFilter(olap.Dimensions.FindHierarchy(item.UniqueName));
      }

      foreach (var item in OwnHierarchy)
      {
        var h = olap.Dimensions.FindHierarchy(item.UniqueName);
        // Unlike the common hierarchies, these filters are restored inside BeginUpdate/EndUpdate,
        // and UpdateFilterState(true) runs before EndUpdate.
        h.BeginUpdate();
        item.RestoreFilter(h);
        h.UpdateFilterState(true);
        h.EndUpdate();
      }
    }
  }
  #endregion
}
