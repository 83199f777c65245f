/*
 * Builds a chart for one chart cell of an OLAP response. LoadFrom picks a series type, turns each
 * response series' details into point lists wrapped in fill mediators, and passes them to
 * FillFrom, which creates series through a constructor delegate and adds them through AddSeries.
 * The chart shares the owning page's state: response layout and cellset, grid chart-type settings,
 * trend map and context menu. It forwards series counting and back colours to its chart set, and
 * it can hand axis insertion to AxisReplaced subscribers. A right click builds a menu that either
 * shows the selected points' underlying details in a grid or sends a chart-member filter request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Data;
using System.Windows.Controls.DataVisualizationModified.Charting;
using System.Windows.Controls.DataVisualizationModified.Charting.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using SydeMex.CyriTia.ClientData;
using SydeMex.CyriTia.MessageRequest;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Controls.DataVisualizationModified;

namespace SydeMex.CyriTia.Silverlight
{
    /// <summary>
    /// Signature for handlers that take over placing an axis; TChart raises it from
    /// AddAxisToChartAreaInner with itself as the sender.
    /// </summary>
    delegate void EventAxisReplaced(TChart sender, EventAxisReplacedArg args);

    /// <summary>
    /// Implementing IRightClickHandler routes right clicks on the chart to HandleRightClick below.
    /// </summary>
    internal class TChart : Chart, IRightClickHandler
    {
        #region Поля
        internal int Col = -1;
        internal int Row = -1;
        /// <summary>
        /// GetSeriesCount, AddSeries and ChangeFor all dereference this chart set, so it has to be
        /// assigned before any of them runs, including the AddSeries calls made from LoadFrom.
        /// </summary>
        internal TChartSet _ChartSet = null;
        internal TTrend trend = null;
        /// <summary>
        /// Owning control, read for the response layout and cellset, the grid's chart-type arrays
        /// and member maps, the trend states, resource strings and the shared context menu.
        /// </summary>
        internal OLAPControl _page = null;
        /// <summary>
        /// When this has any subscriber, new axes go to the subscribers and the base chart never
        /// adds them itself.
        /// </summary>
        public event EventAxisReplaced AxisReplaced;
        /// <summary>
        /// Key of the measure this chart shows, set at the start of LoadFrom and then used by
        /// FillFrom to look up the trend, so FillFrom depends on LoadFrom having set it first.
        /// </summary>
        private string uniquename = null;
        /// <summary>
        /// Diameter factor given to each pie series in turn; it starts at 1 and shrinks after every
        /// pie series, and its value carries over from one FillFrom call to the next.
        /// </summary>
        private double k = 1;
        #endregion Поля
               

        #region Конструкторы
        /// <summary>
        /// Clears the legend title and chart title; the constructor that takes a replacer leaves
        /// both as the base chart sets them.
        /// </summary>
        public TChart(OLAPControl page)
            :
            base()
        {
            _page = page;
            this.LegendTitle = null;
            this.Title = null;
        }

        /// <summary>
        /// Subscribes AReplacer, so every axis passed to AddAxisToChartAreaInner goes to it instead
        /// of to the chart area.
        /// </summary>
        internal TChart(EventAxisReplaced AReplacer, OLAPControl page): base()
        {
            _page = page;
            AxisReplaced += AReplacer;
        }
        #endregion Конструкторы

        /// <summary>
        /// The count comes from the chart set, not from this chart's own Series collection.
        /// </summary>
        internal override int GetSeriesCount()
        {
            return _ChartSet.GetSeriesCount();
        }

        #region Методы
        internal void SetTrend(TTrend ATrend)
        {
            trend = ATrend;
        }

        /// <summary>
        /// With a subscriber the base call is skipped entirely, so the subscriber alone decides
        /// where the axis ends up.
        /// </summary>
        protected override void AddAxisToChartAreaInner(Axis axis)
        {
            if (AxisReplaced != null)
            {
                AxisReplaced(this, new EventAxisReplacedArg(axis));
            }
            else
                base.AddAxisToChartAreaInner(axis);
        }

        protected override void AddAxisToChartArea(Axis axis)
        {
            base.AddAxisToChartArea(axis);
        }

        /// <summary>
        /// Clears the current series, then walks every items source of every mediator. A
        /// DataPointSeries gets one series per items source, each with its own trend, bindings and,
        /// for pies, a diameter factor. For a DefinitionSeries only the first constructed series is
        /// added, and each items source becomes a SeriesDefinition inside it.
        /// </summary>
        internal void FillFrom(IEnumerable<TFillMediator> AMediator, Func<ISeries> seriesConstructor)
        {
            this.Series.Clear();
             TrendWrapper result=null;
            // If no trend state exists for the measure, result stays null and is passed to
            // TrendManager.GetTrend as it is.
            _page.States.trends.TryGetValue(this.uniquename, out result);

            foreach (var mediator in AMediator)
                foreach (System.Collections.IEnumerable el in mediator.ItemsSources)
                {
                    // A new series is built for every items source, even in the DefinitionSeries
                    // case, where only the first one is added to the chart.
                    ISeries newSeries = seriesConstructor();
                    if (newSeries is DataPointSeries)
                    {
                        var dataPointSeries = (DataPointSeries)newSeries;
                        dataPointSeries.Trend = TrendManager.GetTrend(result,_page);
                        dataPointSeries.ItemsSource = el;

                        dataPointSeries.DependentValueBinding = mediator.DependentValueBinding;
                        dataPointSeries.IndependentValueBinding = mediator.IndependentValueBinding;

                        dataPointSeries.HandlerValueBinding = mediator.HandlerValueBinding;

                        if (dataPointSeries is PieSeries)
                        {
                            double Koef = 0.2;
                            ((PieSeries)dataPointSeries).DiamKoef = k;
                            // The step is 0.2 when there are at most five mediators, otherwise
                            // 0.8/(n-1). With four mediators the pies get 1, 0.8, 0.6, 0.4; with
                            // nine the step is 0.1 and the factors run from 1 down to 0.2. The
                            // step counts mediators but is applied once per items source.
                            k -= AMediator.Count() <= 5 ? Koef : 0.8 / (AMediator.Count() - 1);
                        }

                        AddSeries(dataPointSeries);
                    }
                    else
                        if (newSeries is DefinitionSeries)
                    {
                        // Series was cleared at the top, so the first added DefinitionSeries sits
                        // at index 0 and collects every definition that follows.
                        if (this.Series.Count == 0)
                            AddSeries(newSeries);
                        var seriesDef = new SeriesDefinition();
                        seriesDef.ItemsSource = el;
                        seriesDef.DependentValueBinding = mediator.DependentValueBinding;
                        seriesDef.IndependentValueBinding = mediator.IndependentValueBinding;
                        seriesDef.HandlerValueBinding = mediator.HandlerValueBinding;
                        ((DefinitionSeries)this.Series[0]).SeriesDefinitions.Add(seriesDef);
                    }
                }
        }

        /// <summary>
        /// Resolves the series type for this chart area and records it for all of the area's
        /// measures. It then converts every series detail into a TPointData with X, Y and a click
        /// handler in Z, groups the points into mediators, and fills the chart. Finally it installs
        /// category factories for axes that carry no measure and refreshes the data-point series.
        /// </summary>
        internal void LoadFrom(ChartCell ACell, RCell ARCell, ClientChartArea AChartArea, int ChartArea)
        {
            var fillMediators = new List<TFillMediator>();
            TPointData pointData = null;
            SeriesType seriesType = SeriesType.Scatter;

            // The key is the first Y measure of this chart area when the layout has any Y
            // measures, otherwise the X measure.
            uniquename = string.Empty;
            if (_page.response.Layout.YAxisMeasures.Count > 0)
            {
                uniquename = _page.response.Layout.YAxisMeasures[ChartArea][0];
            }
            else
            {
                uniquename = _page.response.Layout.XAxisMeasure;
            }

            SeriesTypeManager.Contains(uniquename,_page);


            // Index 0 of this list serves as the fallback type below, so the list needs at least
            // one entry.
            var avalibleseriestype = SeriesConverter.GetAvalibleTypes(_page);
            // Type priority: the grid's ChartsType entry, then the numeric ChartTypes entry cast
            // to SeriesType, then the type stored for the measure. Each array is used only when it
            // has an entry at ChartArea.
            if (_page.iGrid.ChartsType != null && _page.iGrid.ChartsType.Length > ChartArea)
            {
                seriesType = _page.iGrid.ChartsType[ChartArea];
            }
            else
                if (_page.iGrid.ChartTypes != null && _page.iGrid.ChartTypes.Length > ChartArea)
                seriesType = (SeriesType)_page.iGrid.ChartTypes[ChartArea];
            else
            seriesType = SeriesTypeManager.GetSeriesType(uniquename, _page);


            
            // For a type that is not available, Bar falls back to Column and Column to Bar when
            // those are available; every other case ends at the first available type.
            if (!avalibleseriestype.Contains(seriesType))
            {
                switch (seriesType)
                {
                    case SeriesType.Bar:
                        if (avalibleseriestype.Contains(SeriesType.Column))
                            seriesType = SeriesType.Column;
                        else
                            seriesType = avalibleseriestype[0];
                        break;
                    case SeriesType.Column:
                        if (avalibleseriestype.Contains(SeriesType.Bar))
                            seriesType = SeriesType.Bar;
                        else
                            seriesType = avalibleseriestype[0];
                        break;
                    case SeriesType.Pie:
                        if (avalibleseriestype.Contains(SeriesType.Pie))
                            seriesType = SeriesType.Pie;
                        else
                            seriesType = avalibleseriestype[0];
                        break;
                    case SeriesType.Line:
                        if (avalibleseriestype.Contains(SeriesType.Line))
                            seriesType = SeriesType.Line;
                        else
                            seriesType = avalibleseriestype[0];
                        break;
                    case SeriesType.Spline:
                        if (avalibleseriestype.Contains(SeriesType.Spline))
                            seriesType = SeriesType.Spline;
                        else
                            seriesType = avalibleseriestype[0];
                        break;
                    default:
                        seriesType = avalibleseriestype[0];
                        break;
                }
            }

            
                // Stores the resolved type for the main measure, so a later lookup by
                // SeriesTypeManager.GetSeriesType returns the type actually drawn.
                SeriesTypeManager.ChangeSeriesType(uniquename, seriesType,_page);

            if (_page.response.Layout.YAxisMeasures.Count > 0)
                if (_page.response.Layout.YAxisMeasures[ChartArea].Count > 1)
                {
                    // Y measures from index 1 onward get the same type, so every measure in the
                    // area is recorded with one type.
                    for (int i = 1; i < _page.response.Layout.YAxisMeasures[ChartArea].Count; i++)
                    {
                        var name = _page.response.Layout.YAxisMeasures[ChartArea][i];
                        SeriesTypeManager.ChangeSeriesType(name, seriesType, _page);
                    }
                }
            
            var constructor = SeriesConverter.SeriesConstuctor(seriesType, _page);

            Func<ClientChartCellDetails, object> prepareX = null;
            Func<ClientChartCellDetails, object> prepareY = null;
            // When Column is available, X becomes a PointWrapper that pairs the X member with its
            // display text; otherwise X is the bare display value, a double or a member name. Y
            // follows the same rule, keyed on Bar.
            if (avalibleseriestype.Contains(SeriesType.Column))
                prepareX = x => new PointWrapper(x.GetXMember(_page), GetDisplayX(x.XValue, x).ToString());
            else
                prepareX = x => GetDisplayX(x.XValue, x);

            if (avalibleseriestype.Contains(SeriesType.Bar))
                prepareY = x => new PointWrapper(x.GetYMember(_page), GetDisplayY(x.YValue, x).ToString());
            else
                prepareY = x => GetDisplayY(x.YValue, x);

            // For every type except pie, each response series becomes its own mediator and so its
            // own series.
            if (seriesType != SeriesType.Pie)
                foreach (var serie in ARCell.ChartAreas[ChartArea].Series)
                {

                    var list = new List<TPointData>();
                    foreach (var data in serie.Details)
                    {

                        pointData = new TPointData(_page);
                        pointData.X = prepareX(data);
                        pointData.Y = prepareY (data);
                        pointData.Z = new TDataPointHandler(AChartArea, ACell, ARCell, serie, data);
                        // Inserting at index 0 reverses the detail order; details a, b, c end up
                        // as c, b, a.
                        list.Insert(0, pointData);
                    }
                    // The bindings name TPointData properties: Y is the dependent value, X the
                    // independent value, and Z carries the point handler.
                    var fillMediator = new TFillMediator()
                        {
                            ItemsSource = list,
                            DependentValueBinding = new Binding("Y"),
                            IndependentValueBinding = new Binding("X"),
                            HandlerValueBinding = new Binding("Z")
                        };
                    fillMediators.Add(fillMediator);
                }
            else
            {
                // For pies, consecutive response series with the same Measure are merged into one
                // list. Measures M1, M1, M2 give two mediators: one holding both M1 series'
                // points, one holding M2.
                var list = new List<TPointData>();
                for (int j = 0; j < ARCell.ChartAreas[ChartArea].Series.Length; j++)
                {
                    var serie = ARCell.ChartAreas[ChartArea].Series[j];
                    foreach (var data in serie.Details)
                    {
                        pointData = new TPointData(_page);
                        pointData.X = prepareX(data);
                        pointData.Y = prepareY(data);
                        pointData.Z = new TDataPointHandler(AChartArea, ACell, ARCell, serie, data);
                        list.Insert(0, pointData);
                    }
                    // Short-circuiting keeps Series[j + 1] from being read when j is the last
                    // index.
                    if (j == ARCell.ChartAreas[ChartArea].Series.Length - 1 ||
                        serie.Measure != ARCell.ChartAreas[ChartArea].Series[j + 1].Measure)
                    {
                        var fillMediator = new TFillMediator()
                        {
                            ItemsSource = list,
                            DependentValueBinding = new Binding("Y"),
                            IndependentValueBinding = new Binding("X"),
                            HandlerValueBinding = new Binding("Z")
                        };
                        fillMediators.Add(fillMediator);
                        // A fresh list is started so the next measure group does not share items
                        // with the mediator just added.
                        list = new List<TPointData>();
                    }
                }
                
            }

            // FillFrom finds the trend through uniquename, which was set at the top of this
            // method.
            FillFrom(fillMediators, constructor);
            
            // An axis with no measure gets its categories from the cellset's chart members
            // instead.
            var hasXAxis = !String.IsNullOrEmpty(_page.response.Layout.XAxisMeasure);
            var hasYAxis = _page.response.Layout.YAxisMeasures.Count > 0;
            var cellset = _page.response.Cellset;

            Func<ClientMember, object> GetMemberText = x => x != null ? x.DisplayName : string.Empty;
            if (!hasXAxis)
            {
                var invalid = _page.response.Cellset.ColumnChartMembers.Count == 0;
                // The factory is evaluated later but checks emptiness now. Its index is the cell
                // column offset by the fixed columns, so Col 5 with 2 fixed columns reads
                // ColumnChartMembers[3]. Null members become empty strings.
                CreateCategoryCollectionInnerX = () => (!invalid)
                    ? new List<object>((_page.response.Cellset.ColumnChartMembers[ ARCell.Col - cellset.FixedCols])
                                           .Cast<ClientMember>().Select(GetMemberText))
                    : null;
            }

            if (!hasYAxis)
            {
                var invalid = _page.response.Cellset.RowChartMembers.Count == 0;
                // Same as for X, using the cell row minus FixedRows into RowChartMembers.
                CreateCategoryCollectionInnerY = () => (!invalid)
                    ? new List<object>((_page.response.Cellset.RowChartMembers[ ARCell.Row - cellset.FixedRows])
                                           .Cast<ClientMember>().Select(GetMemberText))
                    : null;
            }

            // Refresh makes each data-point series rebuild its points from the items source and
            // bindings just assigned.
            foreach (ISeries cSerie in this.Series)
            {
                if (cSerie is DataPointSeries)
                    ((DataPointSeries)cSerie).Refresh();
            }
        }

        /// <summary>
        /// Doubles pass through unchanged. Any other value is replaced by the X member's display
        /// name, or by an empty string when there is no member.
        /// </summary>
        private object GetDisplayX(object p,ClientChartCellDetails details)
        {
            if (p is Double)
                return p;
            ClientMember member = details.GetXMember(_page);
            if (member == null)
                return string.Empty;
            return member.DisplayName;
        }

        /// <summary>
        /// Mirrors GetDisplayX for Y, using the Y member.
        /// </summary>
        private object GetDisplayY(object p, ClientChartCellDetails details)
        {
            if (p is Double)
                return p;
            ClientMember member = details.GetYMember(_page);
            if (member == null)
                return string.Empty;
            return member.DisplayName;
        }

        /// <summary>
        /// The chart set applies the back colour before the series joins the collection.
        /// </summary>
        internal void AddSeries(ISeries series)
        {
            _ChartSet.SetBackColorTo(this, series);
            this.Series.Add(series);
        }

        /// <summary>
        /// Only forwards the requested type to the chart set's state.
        /// </summary>
        internal void ChangeFor(TChart fChart, SeriesType ASeriesType)
        {
            _ChartSet.ChangeSeriesTypeState(ASeriesType);
        }

        #endregion Методы

        #region IRightClickHandler Members

        /// <summary>
        /// Uses the grid's selected data points, or, when none are selected, the IDataPoint
        /// elements under the click. With no points it returns false and shows nothing. Otherwise
        /// it rebuilds the shared context menu with two items, pops it up at e and returns true.
        /// </summary>
        bool IRightClickHandler.HandleRightClick(IEnumerable<UIElement> list, System.Windows.Point e)
        {
            

            // dp is a deferred query, and the click handlers below capture it. The selection is
            // therefore evaluated again when an item is clicked, not only now.
            var dp = RadarUtils.GetDataPoints(_page.iGrid.cData).Where(item => item.GetHandler().IsSelected);
            if (dp.Count() == 0)
            {
                dp = list.Where(item => item is IDataPoint).Select(item => item as IDataPoint);
            }
            if (dp.Count() == 0)
                return false;

            var contextMenu = _page.contextMenu;
            // The menu is shared by the page, so old items are removed before the new ones are
            // added.
            contextMenu.Items.Clear();
            var item2 = new MenuItem(_page.GetResStr("mnShowUnderlying", "") + "...", "Images/show_underlying.png", _page);
            // Columns are the union of measure and level keys across all points, in first-seen
            // order. Each point then gives one row, aligned to those columns.
            item2.Click += (a, b) =>
            {
                var dataTable = new RDataTable();
                var basecolumns = new List<object>();
                var columns = new List<RDataColumn>();

                foreach (var point in dp)
                {
                    Dictionary<ClientLevel, string> levels;
                    Dictionary<ClientMeasure, string> measures;
                    point.GetHandler().GetDetails(_page,out measures, out levels);
                    foreach (var key in measures.Keys)
                    {
                        if(!basecolumns.Contains(key))
                            basecolumns.Add(key);
                    }
                    foreach (var key in levels.Keys)
                    {
                        if (!basecolumns.Contains(key))
                            basecolumns.Add(key);
                    }
                    // The column array is rebuilt after each point, so the final Columns covers
                    // every key seen. All columns are typed as string.
                    columns = new List<RDataColumn>();
                    foreach (var obj in basecolumns)
                    {
                        var column = new RDataColumn();
                        if (obj is ClientLevel)
                        {
                            column.Caption = ((ClientLevel) obj).DisplayName;
                            column.TypeName = typeof (string).ToString();
                        }
                        if (obj is ClientMeasure)
                        {
                            column.Caption = ((ClientMeasure)obj).DisplayName;
                            column.TypeName = typeof(string).ToString();
                        }

                        columns.Add(column);
                    }
                    dataTable.Columns = columns.ToArray();
                }

                var rows = new List<RDataRow>();
                foreach (var point in dp)
                {
                    var row = new RDataRow();
                    // A cell stays null when the point has no value for that column's key.
                    row.Items = new object[basecolumns.Count];


                    Dictionary<ClientLevel, string> levels;
                    Dictionary<ClientMeasure, string> measures;
                    point.GetHandler().GetDetails(_page, out measures, out levels);

                    for (int i = 0; i < basecolumns.Count; i++)
                    {
                        string value;
                        var measure = basecolumns[i] as ClientMeasure;
                        if (measure != null)
                        {
                            measures.TryGetValue(measure, out value);
                            row.Items[i] = value;
                        }
                        var level = basecolumns[i] as ClientLevel;
                        if (level != null)
                        {
                            levels.TryGetValue(level, out value);
                            var newvalue = value;
                            // A level value is resolved first through members2 and then through a
                            // member's display name, and otherwise kept raw. The reset is needed
                            // because a failed TryGetValue leaves newvalue null.
                            if (value != null && !_page.iGrid.members2.TryGetValue(value, out newvalue))
                            {
                                newvalue = value;
                                ClientMember member;
                                if (_page.iGrid.members.TryGetValue(value, out member))
                                    newvalue = member.DisplayName;
                            }
                            row.Items[i] = newvalue;
                        }
                    }
                    rows.Add(row);

                }

                dataTable.Rows = rows.ToArray();

                var gridpage=new GridPage(_page);
                gridpage.Show(_page.GetResStr("mnShowUnderlying",""),dataTable);
            };
            contextMenu.Items.Add(item2);

            item2 = new MenuItem(_page.GetResStr("mnFilterSelection", "") + "...", "Images/filtr_sel.png", _page);
            // The levels are taken from the first point only, keeping the deepest level per
            // hierarchy. Each point's values at those levels then become "UniqueName|value" keys
            // for the filter request.
            item2.Click += (a, b) =>
            {
                List<ClientLevel> levels = null;

                var set = new Dictionary<string, int>();
                foreach (var point in dp)
                {
                    Dictionary<ClientLevel, string> orglevels;
                    Dictionary<ClientMeasure,string> measure;
                    
                    point.GetHandler().GetDetails(_page, out measure,out orglevels);
                    if(levels==null)
                    {
                        levels = new List<ClientLevel>();
                        foreach (var res in orglevels)
                        {
                            // If the first point holds Year and Month of one hierarchy and Month
                            // has the higher index in Levels, Year is replaced by Month.
                            var existHierarchy = levels.FirstOrDefault(item => item.Hierarchy == res.Key.Hierarchy);
                            if (existHierarchy!=null)
                            {
                                var newIndex = existHierarchy.Hierarchy.Levels.IndexOf(res.Key);
                                var oldIndex =
                                    existHierarchy.Hierarchy.Levels.IndexOf(existHierarchy);
                                if(newIndex>oldIndex)
                                {
                                    levels.Remove(existHierarchy);
                                    levels.Add(res.Key);
                                }
                                
                            }
                            else
                                levels.Add(res.Key);
                        }
                    }
                    foreach (var key in orglevels)
                    {
                        if(levels.Contains(key.Key))
                        {
                            var val = key.Key.UniqueName + '|' + key.Value;
                            // The dictionary serves as a set of keys; its values are never read.
                            set.AddSafe(val, 0);
                        }
                    }
                }
                // Nothing is sent when no point has a value at the chosen levels.
                if (set.Count == 0)
                    return;

                var req = new OLAPRequest(_page);
                // Sorting makes the member order independent of the order of the selected points.
                req.Members = set.Keys.OrderBy(item => item).ToArray();
                req.Action = OLAPAction.ApplyChartMembersFilter;
                _page.SendRequest(req);

            };
            contextMenu.Items.Add(item2);

            // The menu opens at the click position passed in e.
            contextMenu.Popup(e);
            return true;
        }
        #endregion
    }
}
