/*
 * Message classes exchanged between the Silverlight client and the server are defined here and
 * sent as XML through XmlSerializer. A response arrives as base64 text of zipped XML.
 * DeSerializeResponse decodes it, unzips it and deserializes it. A request is built from an
 * OLAPControl: for a grid it carries the current selection, and for a chart it carries the series
 * type of each chart set. GetZipData and GetUnZipData turn a request into text and back, either
 * zipped in base64 or as plain UTF-8 XML. DefaultValue attributes match the field initializers, so
 * XmlSerializer leaves out members that still hold their default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualizationModified.Charting;
using System.Xml.Serialization;

namespace SydeMex.CyriTia.Silverlight {
  /// <summary>
  /// When an element is missing from the XML, the field keeps its initializer value. That is why
  /// each DefaultValue must equal the initializer.
  /// </summary>
  public class OLAPResponse {
    [DefaultValue("")]
    public string ControlName = "";
    public Guid RequestGuid;
    [DefaultValue(true)]
    public bool IsEval = true;

    public ClientLayout Layout;
    public RCellset Cellset;
    public TGenericMenu Menu;

    /// <summary>
    /// -1 is both the initializer and the DefaultValue, so it is omitted from the XML unless the
    /// server sets a real value.
    /// </summary>
    [DefaultValue(-1)]
    public int MembersFrom = -1;
    [DefaultValue(-1)]
    public int MemberChildrenCount = -1;

    [DefaultValue(true)]
    public bool IsActive = true;

    /// <summary>
    /// Загружаемое состояние.
    /// </summary>
    public bool StartState = true;

    public TGenericFilterGrid FilterGrid;

    /// <summary>
    /// Ключи для перевода ответа.
    /// </summary>
    [DefaultValue(null)]
    public List<string> DictionaryKeys;
    /// <summary>
    /// Значения для перевода ответа. 
    /// </summary>
    [DefaultValue(null)]
    public List<string> DictionaryValues;

    [DefaultValue(null)]
    [Obsolete("Use ChartsType")]
    public int[] ChartTypes;

    [DefaultValue(null)]
    public SeriesType[] ChartsType;

    [DefaultValue(false)]
    public bool IsDesktop;
    [DefaultValue(false)]
    public bool AllowEditing;
    [DefaultValue(false)]
    public bool IsChart;

    [DefaultValue(null)]
    public RDataTable DataTable;
    [DefaultValue(null)]
    public ClientMember[] MembersList;
    [DefaultValue(null)]
    public ClientLevel[] NewLevels;
    [DefaultValue(null)]
    public ErrorData ErrorData;

    [DefaultValue(null)]
    public ServerConnectionData ConnectionInfo;
    [DefaultValue(null)]
    public ClientToolboxSettings ToolboxSettings;

    [DefaultValue(true)]
    public bool EnableMeasureColorModifiers = true;
    [DefaultValue(null)]
    public ClientAppearance ClientAppearance;
    [DefaultValue(null)]
    public ClientVisiblePanels VisiblePanels;
    [DefaultValue(null)]
    public ClientChartDefinitions ChartDefinitions;
    [DefaultValue(null)]
    public RToolBoxButtons ToolBox;

    [DefaultValue(null)]
    public string RequestedFile;

    public TDictionary<string, double> GridColWidthsSL;

    // Список переопределённых ширин столбцов
    public TDictionary<int, double> CustomColWidths;

    /// <summary>
    /// The steps are base64 decode, Tools.UnZipString to bytes, then the XmlSerializer. This is the
    /// same format that GetZipData(r, true) produces. Text that is not valid base64 throws a
    /// FormatException before any unzipping.
    /// </summary>
    public static OLAPResponse DeSerializeResponse(string data) {
      var compr_stream = Convert.FromBase64String(data);

      var req = Tools.UnZipString(compr_stream);

      var m = new MemoryStream(req);

      var x = new XmlSerializer(typeof(OLAPResponse));
      return x.Deserialize(m) as OLAPResponse;
    }

  }
  public class OLAPRequest {
    public OLAPAction Action;
    [DefaultValue(null)]
    public CellCoord Cell;
    [DefaultValue(-1)]
    public int SelectionX = -1;
    [DefaultValue(-1)]
    public int SelectionY = -1;
    [DefaultValue(-1)]
    public int SelectionW = -1;
    [DefaultValue(-1)]
    public int SelectionH = -1;
    [DefaultValue(null)]
    public string[] Members;
    [DefaultValue(null)]
    public bool[] Visibles;
    [DefaultValue("")]
    public string StringAction = "";
    public Guid RequestGuid;
    [DefaultValue(true)]
    public bool RootVisible = true;
    [DefaultValue("")]
    public string StateFile = "";

    /// <summary>
    /// A NaN point means no scale. It has no DefaultValue, so it is always written.
    /// </summary>
    public Point Scale = new Point(Double.NaN, Double.NaN);

    [Obsolete("Use ChartsType !!!")]
    [DefaultValue(null)]
    public int[] ChartTypes;
    [DefaultValue(null)]
    public SeriesType[] ChartsType;

    [DefaultValue("")]
    public string XpsButtonInfo = "";

    [DefaultValue(null)]
    public TDictionary<string, double> GridColWidthsSL;

    /// <summary>
    /// Filled once by the static constructor and shared by all requests. It maps chart series
    /// classes to the SeriesType values sent to the server.
    /// </summary>
    static Dictionary<Type, SeriesType> _Types;

    /// <summary>
    /// Chains to the page constructor first, so the selection or chart types are captured before
    /// the action is set. A null cell leaves Cell null, and null is then omitted from the XML.
    /// </summary>
    public OLAPRequest(OLAPControl page, string action, RCell cell)
      : this(page) {
      Action = OLAPAction.StringAction;
      StringAction = action;
      if (cell != null)
        Cell = new CellCoord(cell.CellIndex, cell.Row, cell.Col);
    }

    public OLAPRequest(OLAPControl page) {
      // Grid mode copies the selection rectangle into integers, with Convert.ToInt32 rounding each
      // value. An empty selection keeps all four values at -1.
      if (!page.response.IsChart) {
        Rect selection = page.iGrid.Selection;
        if (selection != Rect.Empty) {
          SelectionX = Convert.ToInt32(selection.Left);
          SelectionY = Convert.ToInt32(selection.Top);
          SelectionW = Convert.ToInt32(selection.Width);
          SelectionH = Convert.ToInt32(selection.Height);
        }
      } else {
        // Chart mode reads the first series of ChartSet[0, 0, ct] for each chart set and stores
        // its mapped type. A set with no series keeps the enum's default value in its slot.
        if (page.iGrid.ChartSet != null && page.iGrid.ChartSet.ChartSets.Count() > 0) {
          try {
            ChartTypes = new int[page.iGrid.ChartSet.ChartSets.Count()];
            ChartsType = new SeriesType[page.iGrid.ChartSet.ChartSets.Count()];

            for (int ct = 0; ct < page.iGrid.ChartSet.ChartSets.Count(); ct++) {
              if (page.iGrid.ChartSet[0, 0, ct].Series.Count > 0) {
                object tmp = page.iGrid.ChartSet[0, 0, ct].Series[0];
                ChartsType[ct] = this.GetFromTypef(tmp);
              }
            }
          } catch {
            ChartTypes = null;
          }
          // ChartTypes ends up null on every path, so only ChartsType carries the series types to
          // the server.
          ChartTypes = null;
        }
      }
    }

    /// <summary>
    /// GetFromTypef accepts the exact type or a subclass of a key. Keys are searched in the order
    /// of enumeration, and the first match wins.
    /// </summary>
    static OLAPRequest() {
      _Types = new Dictionary<Type, SeriesType>();

      _Types.Add(typeof(ScatterSeries), SeriesType.Scatter);
      _Types.Add(typeof(LineSeries), SeriesType.Line);
      _Types.Add(typeof(ColumnSeries), SeriesType.Column);
      _Types.Add(typeof(BarSeries), SeriesType.Bar);
      _Types.Add(typeof(SplineLineSeries), SeriesType.Spline);
      _Types.Add(typeof(PieSeries), SeriesType.Pie);
      _Types.Add(typeof(StepSeries), SeriesType.Step);
      _Types.Add(typeof(AreaSeries), SeriesType.Area);
      _Types.Add(typeof(StackedAreaSeries), SeriesType.StackedArea);
      _Types.Add(typeof(StackedBarSeries), SeriesType.StackedBar);
      _Types.Add(typeof(StackedColumnSeries), SeriesType.StackedColumn);
      _Types.Add(typeof(StackedLineSeries), SeriesType.StackedLine);
      _Types.Add(typeof(Stacked100AreaSeries), SeriesType.StackedArea100);
      _Types.Add(typeof(Stacked100BarSeries), SeriesType.StackedBar100);
      _Types.Add(typeof(Stacked100ColumnSeries), SeriesType.StackedColumn100);
      _Types.Add(typeof(Stacked100LineSeries), SeriesType.StackedLine100);
    }
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to rebuild a request.
    /// </summary>
    public OLAPRequest() { }

    internal static OLAPRequest GetUnZipData(string eventArgument) {
      return OLAPRequest.GetUnZipData(eventArgument, true);
    }

    /// <summary>
    /// With zipdata true, the argument is base64 of zipped XML. With false, it is the XML text
    /// itself, read as UTF-8. GetZipData with the same flag produces either form.
    /// </summary>
    internal static OLAPRequest GetUnZipData(string eventArgument, Boolean zipdata) {
      var compr_stream = zipdata ? Convert.FromBase64String(eventArgument) : Encoding.UTF8.GetBytes(eventArgument);

      byte[] req = null;

      if (zipdata) {
        req = Tools.UnZipString(compr_stream);
      } else {
        req = compr_stream;
      }

      var m = new MemoryStream(req);

      var x = new XmlSerializer(typeof(OLAPRequest));
      return x.Deserialize(m) as OLAPRequest;
    }

    internal static string GetZipData(OLAPRequest r) {
      return OLAPRequest.GetZipData(r, true);
    }

    /// <summary>
    /// Serializes to memory, then either zips and base64-encodes the XML or returns it as a UTF-8
    /// string. For example, GetUnZipData(GetZipData(r, false), false) rebuilds r's serialized
    /// members.
    /// </summary>
    internal static string GetZipData(OLAPRequest r, Boolean zipdata) {
      var m = new MemoryStream();

      var x = new XmlSerializer(typeof(OLAPRequest));
      x.Serialize(m, r);


      byte[] cmpData = null;

      if (zipdata) {
        cmpData = Tools.ZipString(m);
        return Convert.ToBase64String(cmpData, 0, cmpData.Length);
      } else {
        cmpData = m.ToArray();
        return Encoding.UTF8.GetString(cmpData, 0, cmpData.Length);
      }



    }
    /// <summary>
    /// Throws when no mapped type matches. The only caller shown catches this in the chart branch
    /// of the page constructor.
    /// </summary>
    private SeriesType GetFromTypef(object series) {
      Type test = series.GetType();

      var t = _Types.Keys.FirstOrDefault(x => test.IsSubclassOf(x) || test == x);

      if (t == null)
        throw new Exception("SeriesType not found !!!");

      return _Types[t];
    }
  }

  /// <summary>
  /// Класс описывает весь набор кнопок на ToolBox
  /// </summary>
  public class RToolBoxButtons {
    /// <summary>
    /// Список кнопок на ToolBox
    /// </summary>
    public List<RToolBoxButton> Buttons;
  }

  /// <summary>
  /// Класс, описывающий кнопку на ToolBox.
  /// </summary>
  public class RToolBoxButton {
    public TToolBoxButtonType ButtonType { get; set; }
    /// <summary>
    /// Для всплывающей подсказки
    /// </summary>
    public string Tooltip { get; set; }
    public string ButtonId;
    public string Image { get; set; }
    public string FileName;
    public string ClientScript;
    /// <summary>
    /// Доступна ли кнопка
    /// </summary>
    public bool Visible { get; set; }

    public TClientActionHandlingType HandlingType;
  }

  /// <summary>
  /// Locates the cell that a string action applies to. It is filled from an RCell's CellIndex, Row
  /// and Col.
  /// </summary>
  public class CellCoord {
    public int CellIndex;
    public int Row;
    public int Col;

    public CellCoord() { }

    public CellCoord(int idx, int r, int c) {
      this.CellIndex = idx;
      this.Row = r;
      this.Col = c;
    }
  }

  public class RCellLevel {
    [DefaultValue(false)]
    public bool IsFiltered;
    [DefaultValue(false)]
    public bool IsMeasuresCell;
  }

  /// <summary>
  /// Items starts as an empty list, so code can add to it without a null check.
  /// </summary>
  public class TGenericFilterGrid {
    public string ActionString;
    public string ItemString;
    public string FilterDescriptionString;
    public string EditFilterString;
    public string ResetFilterString;
    public List<TGenericFilterGridItem> Items = new List<TGenericFilterGridItem>();
  }

  public class ClientHierarchy {
    public string DisplayName;
    public string UniqueName;
    [DefaultValue(false)]
    public bool IsFiltered;
    [DefaultValue(false)]
    public bool IsDate;
    [DefaultValue("")]
    public string Group = "";
    [DefaultValue("")]
    public string Description = "";
    /// <summary>
    /// Origin defaults to hoAttribute both in XML and in code, so only other origins are written.
    /// </summary>
    [DefaultValue(THierarchyOrigin.hoAttribute)]
    public THierarchyOrigin Origin = THierarchyOrigin.hoAttribute;
    [DefaultValue(true)]
    public bool AllowFilter = true;
    [DefaultValue(false)]
    public bool UnfetchedMembersVisible;

    [DefaultValue(null)]
    public ClientLevel[] Levels;

    /// <summary>
    /// Internal fields are not serialized by XmlSerializer, so these links exist only on the side
    /// that sets them.
    /// </summary>
    internal object _hierarchy;
    internal ClientDimension Dimension;

    public override string ToString() {
      return base.ToString();
    }
  }
}
