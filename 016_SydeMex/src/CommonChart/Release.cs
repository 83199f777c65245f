/*
 * Provides support types for a chart: a point holder that yields either its object value or its
 * numeric value depending on the axis, event-argument classes, glyph base classes, and preset
 * pools of appearance and series settings. TEventChartGridArgs carries an event kind and, when
 * built by its protected constructors, a chart area and an adaptor list. Its generic subclass adds
 * a typed payload and can only be created through its static factory methods. TBarsView and
 * TPieView expose shared static instances, and tower-like bar views are recognised by reference
 * identity. The settings pools fill themselves in a fixed order in their constructors, so a
 * preset's index identifies it.
 */
using System;
using System.Collections.Generic;

namespace SydeMex.CommonChart
{
#pragma warning disable
    /// <summary>
    /// Holds one chart point value, either as an object or as a double. NaN in val together with
    /// null in obj is the empty state. A freshly constructed instance has val 0.0, not NaN, so it
    /// does not report IsEmpty until Clear has been called.
    /// </summary>
    internal class TPointObject
    {
        /// <summary>
        /// Returned by GetForAxis for axes whose ItsContunues is false.
        /// </summary>
        public object obj;
        /// <summary>
        /// Returned, boxed, by GetForAxis for continuous axes; NaN means no numeric value, as set
        /// by Clear and tested by IsEmpty.
        /// </summary>
        public double val;
        public TPlotAxisBase Axis;
        /// <summary>
        /// Nullable so that Clear can mark the direction as unset rather than choosing one of the
        /// enum values.
        /// </summary>
        public TAxisDirection? Direction;
        /// <summary>
        /// Set to -1 by Clear, which marks that no label index is assigned.
        /// </summary>
        public int IndexLabel;

        #region проблемы с производительностью
        /// <summary>
        /// Resets every field so that IsEmpty becomes true afterwards; callers that reuse an
        /// instance for a new point rely on this to drop the previous axis, direction and label
        /// index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Clear()
        {
            Axis = null;
            Direction = null;
            obj = null;
            val = double.NaN;
            IndexLabel = -1;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Shows only obj and val; a null obj formats as an empty string, so a cleared point
            // prints with nothing after "obj:".
            return string.Format("obj:{0} val:{1}", obj, val);
        }

        /// <summary>
        /// Chooses the value by axis kind: a non-continuous axis gets obj and a continuous one gets
        /// val boxed as a double. The axis must not be null, because its ItsContunues property is
        /// read first.
        /// </summary>
        internal object GetForAxis(TPlotAxisBase axis)
        {
            if (!axis.ItsContunues)
                return obj;
            return val;
        }
        /// <summary>
        /// Both conditions must hold, so a point with obj set and val NaN is not empty, and neither
        /// is a point with obj null and val 0.
        /// </summary>
        public bool IsEmpty
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (obj == null && double.IsNaN(val)); }
        }
        #endregion
    }

    /// <summary>
    /// Carries the axis whose size changed; the setter lets the same args object be given a
    /// different axis after construction.
    /// </summary>
    internal class TEventChangedAxisSizeArgs : EventArgs
    {
        private TPlotAxisBase _PlotAxis;

        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TEventChangedAxisSizeArgs(TPlotAxisBase APlotAxis)
        { _PlotAxis = APlotAxis; }

        public TPlotAxisBase PlotAxis
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _PlotAxis; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _PlotAxis = value; }
        }
        #endregion
    }

    internal class TEventSelectPointsArgs
    {
        public TEventSelectPointsArgs()
        {
        }
    }

    /// <summary>
    /// Event arguments for chart-grid events. The one-argument constructor leaves the area and the
    /// adaptor list null, while the protected constructors always create a list. Code reading
    /// Adaptors must therefore expect null for instances such as Empty or the result of NEWEvent.
    /// </summary>
    internal class TEventChartGridArgs
    {
        /// <summary>
        /// Sets only the event kind; Adaptors and ChartArea stay null for instances built this way.
        /// </summary>
        internal TEventChartGridArgs(TEventChartGrid AEventChartGrid)
        {
            _Event = AEventChartGrid;
        }

        /// <summary>
        /// Chains to the one-argument constructor first, so _Event is set before the list is
        /// created; the empty list lets the params overload add adaptors without a null check.
        /// </summary>
        protected TEventChartGridArgs(TEventChartGrid AEventChartGrid, SydeMex.Common.IDescriptionable AChartArea)
            : this(AEventChartGrid)
        {
            _Adaptors = new List<TRadarChartAdaptor>();
            _ChartArea = AChartArea;
        }


        /// <summary>
        /// A call with no adaptors passes an empty array and adds nothing, and an explicit null
        /// array is skipped instead of reaching AddRange.
        /// </summary>
        protected TEventChartGridArgs(TEventChartGrid AEventChartGrid, SydeMex.Common.IDescriptionable AChartArea, params TRadarChartAdaptor[] adaptors)
            : this(AEventChartGrid, AChartArea)
        {
            if (adaptors != null)
            {
                Adaptors.AddRange(adaptors);
            }
        }





        /// <summary>
        /// Shared instance with event kind None; its adaptor list and area are null, so no caller
        /// can add adaptors to it through Adaptors.
        /// </summary>
        public static readonly TEventChartGridArgs Empty = new TEventChartGridArgs(TEventChartGrid.None);
        private TEventChartGrid _Event;

        public TEventChartGrid Event
        {
            #region проблемы с производительностью
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Event; }
            #endregion
        }

        /// <summary>
        /// Either null or the list created by the protected constructors. Adaptors hands out this
        /// same list, so anything a caller adds or removes changes this event's adaptors.
        /// </summary>
        private List<TRadarChartAdaptor> _Adaptors;
        private SydeMex.Common.IDescriptionable _ChartArea;

        public SydeMex.Common.IDescriptionable ChartArea
        {
            get { return _ChartArea; }
        }

        public List<TRadarChartAdaptor> Adaptors
        {
            get { return _Adaptors; }
        }

        public TChartSettingLayer LayerSettingsByFirst
        {
            get
            {
                if (_Adaptors == null || _Adaptors.Count == 0)
                    return null;
                // This reads only the first layer of the first adaptor. It returns null when there
                // is no adaptor list or no adaptors, but it needs the first adaptor
                // to have at least one layer.
                return _Adaptors[0].Layers[0].Settings;
            }
        }
    }

    /// <summary>
    /// Adds a typed payload to the grid event. The constructors are private, so instances come only
    /// from the static factories below, each of which fixes both the event kind and the payload
    /// type.
    /// </summary>
    internal sealed class TEventChartGridArgs<T> : TEventChartGridArgs
    {
        private T _Data;

        #region проблемы с производительностью
        /// <summary>
        /// Goes through the base constructor that creates an empty adaptor list, so Adaptors is
        /// non-null even though no adaptors are passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TEventChartGridArgs(TEventChartGrid AEventChartGrid, SydeMex.Common.IDescriptionable AChartArea, T AData)
            : base(AEventChartGrid, AChartArea)
        {
            _Data = AData;
        }

        /// <summary>
        /// Forwards the adaptors to the base, which copies the array elements into its own list;
        /// later changes to the caller's array do not reach the event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TEventChartGridArgs(TEventChartGrid AEventChartGrid, SydeMex.Common.IDescriptionable Area, T AData, params TRadarChartAdaptor[] adaptors)
            : base(AEventChartGrid, Area, adaptors)
        {
            _Data = AData;
        }

        /// <summary>
        /// Returns a plain TEventChartGridArgs with kind EndLoad and no area, adaptors or payload.
        /// The class's type argument has no effect on the result, so any
        /// TEventChartGridArgs&lt;X&gt;.NEWEvent() gives the same kind of object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TEventChartGridArgs NEWEvent()
        {
            return new TEventChartGridArgs(TEventChartGrid.EndLoad);
        }

        /// <summary>
        /// The result type is TEventChartGridArgs&lt;TBarsView&gt; whatever type argument the call
        /// is made through; Data holds the given bars view and Adaptors holds the given adaptors in
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TEventChartGridArgs<TBarsView> NEWChangeBarType(SydeMex.Common.IDescriptionable Area, TBarsView ABarsView, params TRadarChartAdaptor[] adaptors)
        {
            return new TEventChartGridArgs<TBarsView>(TEventChartGrid.ChangeBarType, Area, ABarsView, adaptors);
        }

        /// <summary>
        /// Builds a ChangePlotView event whose Data is the given plot view; the adaptors are copied
        /// into a new list as in the other factories.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TEventChartGridArgs<TChartView> NEWChangePlotView(SydeMex.Common.IDescriptionable Area, TChartView APlotView, params TRadarChartAdaptor[] adaptors)
        {
            return new TEventChartGridArgs<TChartView>(TEventChartGrid.ChangePlotView, Area, APlotView, adaptors);
        }

        /// <summary>
        /// Uses the same ChangeBarType kind as NEWChangeBarType, so a handler that must tell pie
        /// changes from bar changes can do so only by the payload type,
        /// TEventChartGridArgs&lt;TPieView&gt; against TEventChartGridArgs&lt;TBarsView&gt;. The
        /// adaptors parameter is not params, so callers pass an array or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TEventChartGridArgs<TPieView> NEWChangePieType(SydeMex.Common.IDescriptionable Area, TPieView pieview, TRadarChartAdaptor[] adaptors)
        {
            return new TEventChartGridArgs<TPieView>(TEventChartGrid.ChangeBarType, Area, pieview, adaptors);
        }
        #endregion
        #region проблемы с производительностью
        /// <summary>
        /// Read-only, because the payload is set once in the private constructor.
        /// </summary>
        public T Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Data; }
        }
        #endregion
    }

    internal class TEventOnSetModifiedArgs
    {
        public TChartPoint Couple;
        public int diam;
        public System.Drawing.Color NativeColor;
        public TChartView PlotView;
        public SydeMex.Common.TMarkerType MarkerType;
    }
    /// <summary>
    /// Carries a payload that is fixed at construction; the class has no setter, so handlers can
    /// read Data but cannot replace it.
    /// </summary>
    internal class TEventDataChanged<T> : EventArgs
    {
        private T _Data;

        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TEventDataChanged(T AData)
        { _Data = AData; }

        public T Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Data; }
        }
        #endregion
    }

    internal class TEventTextChangedArgs : EventArgs
    {
        private string _Text;

        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TEventTextChangedArgs(string AData)
        { _Text = AData; }

        public string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Text; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Text = value; }
        }
        #endregion
    }

    /// <summary>
    /// Base for drawable items that occupy a rectangle. _Bounds starts as an all-zero rectangle,
    /// and subclasses either assign _Bounds or override Bounds. Dispose does nothing here, so that
    /// derived classes can override it and still call the base.
    /// </summary>
    internal abstract class TPTGlyph : IPTGlyph, IDisposable
    {
        protected System.Drawing.Rectangle _Bounds;
        /// <summary>
        /// Free slot for any object the code that owns the glyph wants to attach; nothing in this
        /// class reads it.
        /// </summary>
        internal object Tag;

        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TPTGlyph()
        {
            // The parameterless Rectangle constructor gives X, Y, Width and Height of 0, so Bounds
            // is an empty rectangle until a subclass sets it.
            _Bounds = new System.Drawing.Rectangle();
        }

        public virtual System.Drawing.Rectangle Bounds
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Bounds; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Reads the virtual Bounds property rather than the field, so a subclass override of
            // Bounds is what appears in the text.
            return string.Format("Bounds:{0}", Bounds);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Dispose()
        {
        }
        #endregion
    }

    /// <summary>
    /// Glyph that keeps a reference to its owner of type T. Dispose drops that reference, so after
    /// disposal Parent returns default(T), which is null for a reference type.
    /// </summary>
    internal abstract class TPTGlyphParented<T> : TPTGlyph
    {
        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            base.Dispose();
            _Parent = default(T);
        }
        #endregion
        private T _Parent;
        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TPTGlyphParented(T AParent)
        {
            _Parent = AParent;
        }
        public T Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Parent; }
        }
        #endregion
    }

    /// <summary>
    /// Six appearance presets in fixed order, indices 0 to 5. Index 0 is a white background with
    /// transparent hatch lines and no interlace, and index 1 is the only gradient preset with a
    /// border colour. Indices 2 to 5 share dashed hatching and interlacing and differ only in their
    /// colours.
    /// </summary>
    internal class TPlotSettingsPool : List<TOLAPChartSettingAppearance>
    {
        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TPlotSettingsPool()
        {
            TOLAPChartSettingAppearance pg = new TOLAPChartSettingAppearance();
            pg.Background = System.Drawing.Color.White;
            pg.HatchHorizontal.Color = System.Drawing.Color.Transparent;
            pg.HatchVertical.Color = System.Drawing.Color.Transparent;
            pg.Interlace = false;
            // Every preset is a separate instance, so changing one entry of the pool does not
            // change any other.
            this.Add(pg);

            pg = new TOLAPChartSettingAppearance();
            // Only this preset sets FillType, Gradient and BorderColor; the others keep whatever
            // defaults TOLAPChartSettingAppearance gives them.
            pg.FillType = SydeMex.Common.TFillType.gtToBottom;
            // Two-stop gradient from a light blue to white.
            pg.Gradient = new SydeMex.Common.TGradientColor(new System.Drawing.Color[2] { System.Drawing.Color.FromArgb(153, 191, 233), System.Drawing.Color.White });
            pg.BorderColor = System.Drawing.Color.FromArgb(80, 100, 125);
            pg.HatchHorizontal.Color = System.Drawing.Color.FromArgb(140, 160, 175);
            pg.HatchHorizontal.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.HatchVertical.Color = System.Drawing.Color.FromArgb(140, 160, 175);
            pg.HatchVertical.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.InterlaceColor = System.Drawing.Color.FromArgb(230, 235, 255);
            pg.Interlace = true;
            this.Add(pg);

            pg = new TOLAPChartSettingAppearance();
            pg.Background = System.Drawing.Color.FromArgb(230, 230, 240);
            pg.HatchHorizontal.Color = System.Drawing.Color.FromArgb(140, 160, 175);
            pg.HatchHorizontal.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.HatchVertical.Color = System.Drawing.Color.FromArgb(140, 160, 175);
            pg.HatchVertical.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.InterlaceColor = System.Drawing.Color.FromArgb(255, 255, 255);
            pg.Interlace = true;
            this.Add(pg);

            pg = new TOLAPChartSettingAppearance();
            pg.Background = System.Drawing.Color.FromArgb(242, 245, 255);
            pg.HatchHorizontal.Color = System.Drawing.Color.FromArgb(140, 160, 175);
            pg.HatchHorizontal.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.HatchVertical.Color = System.Drawing.Color.FromArgb(140, 160, 175);
            pg.HatchVertical.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.InterlaceColor = System.Drawing.Color.FromArgb(255, 255, 255);
            pg.Interlace = true;
            this.Add(pg);

            pg = new TOLAPChartSettingAppearance();
            pg.Background = System.Drawing.Color.White;
            pg.HatchHorizontal.Color = System.Drawing.Color.FromArgb(192, 192, 192);
            pg.HatchHorizontal.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.HatchVertical.Color = System.Drawing.Color.FromArgb(192, 192, 192);
            pg.HatchVertical.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.InterlaceColor = System.Drawing.Color.FromArgb(240, 240, 240);
            pg.Interlace = true;
            this.Add(pg);

            pg = new TOLAPChartSettingAppearance();
            pg.Background = System.Drawing.Color.FromArgb(240, 240, 240);
            pg.HatchHorizontal.Color = System.Drawing.Color.FromArgb(211, 211, 211);
            pg.HatchHorizontal.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.HatchVertical.Color = System.Drawing.Color.FromArgb(211, 211, 211);
            pg.HatchVertical.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pg.InterlaceColor = System.Drawing.Color.FromArgb(225, 225, 225);
            pg.Interlace = true;
            this.Add(pg);
        }
        #endregion
    }

    /// <summary>
    /// Коллекция стилей рендеринга для рядов Data Cube
    /// </summary>
    internal class TPlotSeriesSettingsPool : List<TChartSettingSeries>
    {
        /// <summary>
        /// The list itself holds three default series settings, while these side lists hold presets
        /// for points, bars, lines, markers and chart views. All of them are filled in the
        /// constructor in the order shown, so each preset is found by its index.
        /// </summary>
        public List<TChartSettingPoint> BeautyPoints;
        public List<TChartSettingBar> BeautyBars;
        public List<TLineAndMarker> LinesWithPoint;
        public List<TLineAndMarker> Lines;
        public List<TChartSettingBar> Bars;
        public List<TLineAndMarker> MarkerLine;
        public List<Object> ChartView;

        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TPlotSeriesSettingsPool()
        {
            // Every list is created before filling starts; none is null after construction, which
            // the Add calls below depend on.
            BeautyPoints = new List<TChartSettingPoint>();
            BeautyBars = new List<TChartSettingBar>();
            LinesWithPoint = new List<TLineAndMarker>();
            Lines = new List<TLineAndMarker>();
            Bars = new List<TChartSettingBar>();
            MarkerLine = new List<TLineAndMarker>();
            ChartView = new List<object>();

            // BeautyPoints gets five entries: three Bagel markers with different pseudo-3D
            // effects, then a Diamond and a Square.
            TChartSettingPoint ps = new TChartSettingPoint();
            ps.View = SydeMex.Common.TMarkerType.Bagel;
            ps.Pseudo3d = TChartPseudo3dBubbles.cspGlare;
            BeautyPoints.Add(ps);

            ps = new TChartSettingPoint();
            ps.View = SydeMex.Common.TMarkerType.Bagel;
            ps.Pseudo3d = TChartPseudo3dBubbles.cspGrad;
            BeautyPoints.Add(ps);

            ps = new TChartSettingPoint();
            ps.View = SydeMex.Common.TMarkerType.Bagel;
            ps.Pseudo3d = TChartPseudo3dBubbles.cspUpDownLight;
            BeautyPoints.Add(ps);

            ps = new TChartSettingPoint();
            ps.View = SydeMex.Common.TMarkerType.Diamond;
            ps.Pseudo3d = TChartPseudo3dBubbles.cspGrad;
            BeautyPoints.Add(ps);

            ps = new TChartSettingPoint();
            ps.View = SydeMex.Common.TMarkerType.Square;
            ps.Pseudo3d = TChartPseudo3dBubbles.cspGlare;
            BeautyPoints.Add(ps);

            // Only the first bar preset sets View explicitly; the other four set only Pseudo3d and
            // keep the default View of TChartSettingBar.
            TChartSettingBar bs = new TChartSettingBar();
            bs.View = TColumnView.cvRect;
            bs.Pseudo3d = TChartBarsStyles.cpGrad;
            BeautyBars.Add(bs);

            bs = new TChartSettingBar();
            bs.Pseudo3d = TChartBarsStyles.cpOnce;
            BeautyBars.Add(bs);

            bs = new TChartSettingBar();
            bs.Pseudo3d = TChartBarsStyles.cpRoundTwins;
            BeautyBars.Add(bs);

            bs = new TChartSettingBar();
            bs.Pseudo3d = TChartBarsStyles.cpTwins;
            BeautyBars.Add(bs);

            bs = new TChartSettingBar();
            bs.Pseudo3d = TChartBarsStyles.cpNone;
            BeautyBars.Add(bs);

            // The first three LinesWithPoint entries draw markers on the line itself, for the
            // Line, Spline and Step views, and keep their own LinesPoint objects.
            TLineAndMarker lm = new TLineAndMarker();
            lm.Line.Pseudo3d = TChartPseudo3dLines.None;
            lm.Line.View = TLinesView.Line;
            lm.Line.ShowMarker = true;
            LinesWithPoint.Add(lm);

            lm = new TLineAndMarker();
            lm.Line.Pseudo3d = TChartPseudo3dLines.None;
            lm.Line.View = TLinesView.Spline;
            lm.Line.ShowMarker = true;
            LinesWithPoint.Add(lm);

            lm = new TLineAndMarker();
            lm.Line.Pseudo3d = TChartPseudo3dLines.None;
            lm.Line.View = TLinesView.Step;
            lm.Line.ShowMarker = true;
            LinesWithPoint.Add(lm);

            // This single instance becomes the LinesPoint of three LinesWithPoint entries and all
            // three Lines entries. A change made through any of those six entries therefore shows
            // in all of them.
            TChartSettingPoint PointSetting = new TChartSettingPoint();
            PointSetting.View = SydeMex.Common.TMarkerType.Bagel;
            PointSetting.Pseudo3d = TChartPseudo3dBubbles.cspNone;

            lm = new TLineAndMarker();
            lm.Line.View = TLinesView.Line;
            lm.Line.ShowMarker = false;
            lm.LinesPoint = PointSetting;
            // Every Assign call in this constructor on a shared LinesPoint targets the same Scale
            // object, so after construction that Scale reflects the last line it was assigned
            // from, the Step entry of Lines.
            lm.LinesPoint.Scale.Assign(lm.Line.Scale);
            LinesWithPoint.Add(lm);

            lm = new TLineAndMarker();
            lm.Line.View = TLinesView.Spline;
            lm.Line.ShowMarker = false;
            lm.LinesPoint = PointSetting;
            lm.LinesPoint.Scale.Assign(lm.Line.Scale);
            LinesWithPoint.Add(lm);

            lm = new TLineAndMarker();
            lm.Line.View = TLinesView.Step;
            lm.Line.ShowMarker = false;
            lm.LinesPoint = PointSetting;
            lm.LinesPoint.Scale.Assign(lm.Line.Scale);
            LinesWithPoint.Add(lm);

            TLineAndMarker slm = new TLineAndMarker();

            // Lines gets three entries, for the Line, Spline and Step views, all without markers
            // on the line and all sharing PointSetting.
            slm = new TLineAndMarker();
            slm.Line.View = TLinesView.Line;
            slm.Line.ShowMarker = false;
            slm.LinesPoint = PointSetting;
            slm.LinesPoint.Scale.Assign(slm.Line.Scale);
            Lines.Add(slm);

            slm = new TLineAndMarker();
            slm.Line.View = TLinesView.Spline;
            slm.Line.ShowMarker = false;
            slm.LinesPoint = PointSetting;
            slm.LinesPoint.Scale.Assign(slm.Line.Scale);
            Lines.Add(slm);

            slm = new TLineAndMarker();
            slm.Line.View = TLinesView.Step;
            slm.Line.ShowMarker = false;
            slm.LinesPoint = PointSetting;
            slm.LinesPoint.Scale.Assign(slm.Line.Scale);
            Lines.Add(slm);

            TChartSettingBar barsetting = new TChartSettingBar();
            barsetting.View = TColumnView.cvRect;
            // Bars holds a single rectangular-column preset.
            Bars.Add(barsetting);

            // Sixteen entries that differ only in marker shape, index 0 having no marker. The
            // nested initializer sets View on the LinesPoint object that TLineAndMarker already
            // holds, so it requires LinesPoint to be non-null after construction.
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.None } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.Bagel } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.SquareBorder } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.DiamondBorder } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.DownTriangle } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.LeftTriangle } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.RightTriangle } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.UpTriangle } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.DownTriangle90 } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.UpTriangle90 } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.Arc } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.Cross } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.CrossBuck } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.Bubble } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.Square } });
            MarkerLine.Add(new TLineAndMarker() { LinesPoint = { View = SydeMex.Common.TMarkerType.Diamond } });

            TChartSettingSeries cps;
            TChartSettingPoint chartpointstyle = new TChartSettingPoint();
            chartpointstyle.View = SydeMex.Common.TMarkerType.Bubble;
            chartpointstyle.Pseudo3d = TChartPseudo3dBubbles.cspGlare;
            // ChartView is typed as a list of object, so readers must cast; it holds one Bubble
            // point style with glare.
            ChartView.Add(chartpointstyle);

            //Области по умолчанию для массива series
            cps = new TChartSettingSeries();
            // Index 0 of the pool changes only the point style, to a gradient.
            cps.Points.Pseudo3d = TChartPseudo3dBubbles.cspGrad;
            this.Add(cps);

            cps = new TChartSettingSeries();
            // Index 1 changes only the bar style, to cpOnce.
            cps.Bars.Pseudo3d = TChartBarsStyles.cpOnce;
            this.Add(cps);

            cps = new TChartSettingSeries();
            // Index 2 has Bars set to null, so code that reads a series preset's Bars must handle
            // null for this entry.
            cps.Bars = null;
            this.Add(cps);
        }
        #endregion
    }

    /// <summary>
    /// Внешний вид Pie
    /// </summary>
    internal class TPieView
    {
        /// <summary>
        /// Pie appearance with a single shared preset, Normal. The name passed to the private
        /// constructor is discarded, and an instance made with the public constructor is a
        /// different object from Normal.
        /// </summary>
        static TPieView _Normal = new TPieView("Normal");

        public static TPieView Normal
        {
            #region проблемы с производительностью
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Normal;
            }
            #endregion
        }
        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TPieView()
        {
        }
        #endregion

        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TPieView(String AName)
        {
        }
        #endregion
    }

    /// <summary>
    /// Внешний вид гистограмм
    /// </summary>
    internal class TBarsView
    {
        /// <summary>
        /// Static fields are initialised in textual order before first use, so the four shared
        /// instances exist before any property getter returns them; ToString returns the name given
        /// here.
        /// </summary>
        static TBarsView _Normal = new TBarsView("NearColumn");
        static TBarsView _Stack = new TBarsView("Tower");
        static TBarsView _StackNormal = new TBarsView("TowerNormal");
        static TBarsView _StackNormal100 = new TBarsView("TowerNormal100");

        private string _Name;

        public static TBarsView Normal
        {
            #region проблемы с производительностью
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Normal;
            }
            #endregion
        }

        public static TBarsView Stack
        {
            #region проблемы с производительностью
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Stack;
            }
            #endregion
        }

        public static TBarsView StackNormal
        {
            #region проблемы с производительностью
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _StackNormal;
            }
            #endregion
        }

        public static TBarsView StackNormal100
        {
            #region проблемы с производительностью
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _StackNormal100;
            }
            #endregion
        }
        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TBarsView()
        {
        }
        #endregion

        #region проблемы с производительностью
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TBarsView(String AName)
        {
            _Name = AName;
        }

        /// <summary>
        /// Uses reference equality against the three stacked instances, so Stack, StackNormal and
        /// StackNormal100 give true and Normal gives false. A TBarsView made with the public
        /// constructor also gives false, even though it carries no name.
        /// </summary>
        internal Boolean ItsTowerLike
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (((this) == (Stack)) || ((this) == (StackNormal)) || ((this) == (StackNormal100))); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Returns the name set by the private constructor, which is null for instances made
            // with the public parameterless constructor.
            return _Name;
        }
        #endregion
    }
#pragma warning restore
}
