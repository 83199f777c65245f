/*
 * Keeps a web OLAP control's view of its cube in step with that cube. Assigning Cube merges the
 * cube's dimensions, hierarchies and measures into the control's own lists through
 * UpdateCubeStructures, asks the cube for an engine for this control, and then builds a cellset
 * through SetActive. Later layout changes go through Pivoting and PivotingOut. These move
 * hierarchies between the four axis lists of FLayout inside a BeginUpdate/EndUpdate pair, so the
 * cellset is rebuilt once when the outermost EndUpdate runs and OnGridEvent handlers hear of it
 * through EndChange. Behaviour flags live in ViewState, and the derived control supplies the
 * cellset kind through CreateCellset and CellsetMode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The base of the web OLAP controls (grids and charts): a WebControl bound to a cube (Cube),
    /// holding what the cube model reads from the control it serves: the engine made by the cube
    /// for it, its dimensions, measures and axes (FLayout), the cellset it shows, and the filtered
    /// hierarchies and levels. The state of the control lives in the session between requests
    /// (SessionState).
    /// </summary>
    public abstract partial class TCustomOLAPGrid : WebControl
    {
        internal TDimensions FDimensions;
        internal TCellSet FCellSet;
        internal TAxesLayout FLayout;
        /// <summary>
        /// Obtained from Cube.GetEngine when a cube is assigned, and taken out of the old cube's
        /// engine list when the cube is replaced; null while there is no cube.
        /// </summary>
        internal TCubeEngine FEngine;
        internal TMeasures fMeasures;
        /// <summary>Filtered hierarchies.</summary>
        internal List<THierarchy> FFilteredHierarchies;
        /// <summary>Filtered levels.</summary>
        internal List<TLevel> FFilteredLevels;
        /// <summary>Update counter: the cellset is rebuilt when the outermost EndUpdate runs.</summary>
        internal int FUpdateCounter;
        internal TCellsetTableMode fCellSetTableMode;
        internal DataTable fCellSetTable = new DataTable();
        internal string FEmptyDataString = "";
        internal string FCurrencyFormatString = "$#,#.00";
        /// <summary>The structure of the cube the control's dimensions and measures were read from.</summary>
        internal Guid FMetadataGuid;
        /// <summary>
        /// Changed only by SetActive, Clear and DoReconnect; SetActive ignores calls that do not
        /// change it, so a cellset is built only on a switch from false to true.
        /// </summary>
        internal bool FActive;
        /// <summary>The language of the control's texts ("en", "de"...).</summary>
        internal string fPreferredLang = "en";
        /// <summary>What the current callback sends back to the page.</summary>
        internal CallbackData callbackData = CallbackData.Nothing;
        /// <summary>Whether the control shows the cube or a query result.</summary>
        internal OLAPGridMode fMode = OLAPGridMode.gmStandard;
        internal const string __PREFERRED_LANG = "en";
        private TCyriTia FCube;
        /// <summary>
        /// Created on first read of SessionState, and only when the current request has a session.
        /// </summary>
        private TSessionState fSessionState;

        /// <summary>
        /// Backing delegates for the public events below, raised by the internal Event... methods.
        /// EventMemberSort and EventShowMeasure invoke theirs without a null test, so callers check
        /// EventMemberSortAssigned or EventShowMeasureAssigned first.
        /// </summary>
        private EventHandler<TGridEventArgs> fOnGridEvent;
        private EventHandler<TCalcMemberArgs> fAfterCalcMember;
        private EventHandler<TEventInitHierarchyArgs> fOnInitHierarchy;
        private EventHandler<TEventMemberSortArgs> fOnMemberSort;
        private EventHandler<TShowMeasureArgs> fOnShowMeasure;

        /// <summary>
        /// Creates the collections the other members expect to be non-null; they stay empty until a
        /// cube is assigned.
        /// </summary>
        protected TCustomOLAPGrid()
        {
            FDimensions = new TDimensions(this);
            fMeasures = new TMeasures(this);
            FLayout = new TAxesLayout(this);
            FFilteredHierarchies = new List<THierarchy>();
            FFilteredLevels = new List<TLevel>();
        }

        #region Cube

        /// <summary>The cube the control shows.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TCyriTia Cube
        {
            get { return FCube; }
            set
            {
                // Assigning the same cube again returns at once, so the engine is neither given up
                // nor requested again.
                if (object.Equals(FCube, value))
                    return;
                // The control's engine is taken off the old cube's engine list first, unless that
                // cube has no list or is already disposed.
                if (FCube != null && FCube.FEngineList != null && !FCube.IsDisposed2)
                    FCube.FEngineList.Remove(FEngine);
                FCube = value;
                // Assigning null resets every derived structure through Clear, which also makes
                // the control inactive, and then drops the engine.
                if (FCube == null)
                {
                    Clear();
                    FEngine = null;
                    return;
                }
                // For a chart on an active cube, the cube's ConvertParentChildToMultilevel runs
                // before its structures are read, so the merged lists reflect the converted cube.
                if (CellsetMode == TCellsetMode.cmChart && FCube.Active)
                    FCube.ConvertParentChildToMultilevel();
                // Structures are merged first, then an engine is requested, then SetActive follows
                // the cube's state; if the control becomes active, SetActive merges again, clears
                // filters and builds a new cellset.
                UpdateCubeStructures();
                FEngine = value.GetEngine(this);
                SetActive(FCube.Active);
            }
        }

        /// <summary>Result dataset.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TCellSet CellSet
        {
            get { return FCellSet; }
        }

        /// <summary>OLAP engine.</summary>
        [Browsable(false)]
        public TCubeEngine Engine
        {
            get { return FEngine; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get { return FActive; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TAxesLayout AxesLayout
        {
            get { return FLayout; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TMeasures Measures
        {
            get { return fMeasures; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TDimensions Dimensions
        {
            get { return FDimensions; }
        }

        [Category("Localization")]
        [Description("A formatting string for \"Currency\" formatted measures. It must be obeyed general rules of NET's \"Numeric format strings\" described in MSDN.")]
        [DefaultValue("$#,#.00")]
        public string CurrencyFormatString
        {
            get { return FCurrencyFormatString; }
            set { FCurrencyFormatString = value; }
        }

        [Description("The sting which value will be displayed if a read string value from the OLAP slice will be empty")]
        [DefaultValue("")]
        [Category("Appearance")]
        public string EmptyCellString
        {
            get { return FEmptyDataString; }
            set { FEmptyDataString = value; }
        }

        /// <summary>Defines whether the drilling option is allowed for users.</summary>
        [Category("Behavior"), DefaultValue(true), Description("Defines whether the drilling option is allowed for users.")]
        public bool AllowDrilling
        {
            // Only the non-default false is stored; setting true removes the key, so the getter's
            // fallback of true applies and ViewState stays small.
            get { return (bool?)ViewState["AllowDrilling"] ?? true; }
            set
            {
                if (value)
                    ViewState.Remove("AllowDrilling");
                else
                    ViewState["AllowDrilling"] = false;
            }
        }

        /// <summary>Allows organizing a hierarchy page view in the OLAP Slice table.</summary>
        [Category("Appearance"), DefaultValue(false), Description("Allows organizing a hierarchy page view in the OLAP Slice table.")]
        public bool AllowPaging
        {
            get { return (bool?)ViewState["AllowPaging"] ?? false; }
            set
            {
                // An unchanged value returns early, so no rebuild happens; otherwise only true is
                // stored, and an existing cellset is rebuilt so paging takes effect at once.
                if (AllowPaging == value)
                    return;
                if (value)
                    ViewState["AllowPaging"] = true;
                else
                    ViewState.Remove("AllowPaging");
                if (CellSet != null)
                    CellSet.Rebuild();
            }
        }

        /// <summary>Keeps the changes made to the control (its state is written to the session).</summary>
        public virtual void ApplyChanges()
        {
        }

        /// <summary>What the control shows its cellset as (a grid or a chart).</summary>
        internal abstract TCellsetMode CellsetMode { get; }

        /// <summary>The cellset of the control's kind.</summary>
        internal abstract TCellSet CreateCellset();

        internal bool IsDesignMode
        {
            get { return DesignMode; }
        }

        /// <summary>The control's store in the session; null when the page has no session.</summary>
        internal TSessionState SessionState
        {
            get
            {
                // Stays null while there is no current request or the request has no session, and
                // creation is tried again on every later read.
                if (fSessionState == null && HttpContext.Current != null && HttpContext.Current.Session != null)
                    fSessionState = new TSessionState(HttpContext.Current);
                return fSessionState;
            }
        }

        /// <summary>
        /// Switching on merges the cube structures again, drops all hierarchy and level filters and
        /// builds a new cellset; switching off only lowers the flag and leaves the current cellset
        /// in place.
        /// </summary>
        internal void SetActive(bool Value)
        {
            if (Value == FActive)
                return;
            FActive = Value;
            if (Value)
            {
                UpdateCubeStructures();
                FilteredHierarchiesClear();
                FilteredLevelsClear();
                UpdateCellSet();
            }
        }

        /// <summary>
        /// Returns the control to its no-cube state: the engine's and cellset's contents are
        /// cleared, the cellset is dropped, filters are removed, measures are emptied along with
        /// their level, the dimensions' members are cleared and the axes are emptied. The engine
        /// object itself is kept.
        /// </summary>
        internal void Clear()
        {
            FActive = false;
            if (FEngine != null) FEngine.Clear();
            if (FCellSet != null) FCellSet.ClearMembers();
            FCellSet = null;
            FilteredHierarchiesClear();
            FilteredLevelsClear();
            fMeasures.Clear();
            fMeasures.FLevel = null;
            FDimensions.ClearMembers();
            FLayout.Clear();
        }

        internal void UpdateCellSet()
        {
            // The old cellset is disposed before the derived control creates one of its own kind,
            // which is built at once; afterwards FCellSet is never null.
            if (FCellSet != null) FCellSet.Dispose();
            FCellSet = CreateCellset();
            FCellSet.Rebuild();
        }

        internal void UpdateMeasures()
        {
            // An inactive control starts from an empty measure list and cache, so every cube
            // measure below is added fresh.
            if (!Active)
            {
                fMeasures.Clear();
                fMeasures.ClearCache();
            }
            // Cube measures are matched by unique name: missing ones get a new TMeasure
            // initialised from the cube measure, and existing ones are rebound to the current cube
            // measure and take its tree visibility.
            bool changed = false;
            if (Cube != null && Cube.Active)
            {
                foreach (TCubeMeasure m in Cube.Measures)
                {
                    TMeasure n = fMeasures.Find(m.UniqueName);
                    if (n == null)
                    {
                        n = new TMeasure(this);
                        fMeasures.Add(n);
                        n.InitMeasure(m);
                        changed = true;
                    }
                    else
                    {
                        n.FCubeMeasure = m;
                        n.VisibleInTree = m.VisibleInTree;
                    }
                }
            }
            // Walks backwards so removals do not skip entries; non-calculated measures the cube no
            // longer has are dropped, while calculated ones survive this pass.
            for (int i = fMeasures.Count - 1; i >= 0; i--)
            {
                TMeasure m = fMeasures[i];
                if (m.FFunction != TFunction.stCalculated && (Cube == null || Cube.Measures.Find(m.UniqueName) == null))
                {
                    fMeasures.Remove(m);
                    changed = true;
                }
            }
            // After any addition or removal, every measure left without a cube measure is removed
            // as well.
            if (changed)
                fMeasures.RemoveAll(m => m.FCubeMeasure == null);
        }

        /// <summary>
        /// Same merge as for measures, one level down. Example: if the cube dimension now has [A]
        /// and [C] and the control had [A] and [B], [A] is rebound, [C] is created and initialised,
        /// and [B] is removed.
        /// </summary>
        private void UpdateHierarchy(TDimension d)
        {
            foreach (TCubeHierarchy ch in d.CubeDimension.Hierarchies)
            {
                THierarchy h1 = d.FHierarchies.Find(ch.UniqueName);
                if (h1 == null)
                {
                    h1 = new THierarchy(d);
                    d.FHierarchies.Add(h1);
                    h1.InitHierarchyProperties(ch);
                }
                else
                    h1.FCubeHierarchy = ch;
            }
            for (int i = d.FHierarchies.Count - 1; i >= 0; i--)
            {
                THierarchy h = d.FHierarchies[i];
                if (d.CubeDimension.Hierarchies.Find(h.UniqueName) == null)
                    d.FHierarchies.Remove(h);
            }
        }

        /// <summary>
        /// Requires Cube to be non-null. A new dimension takes the cube dimension's unique name;
        /// every dimension, new or old, is rebound and has its hierarchies merged before the
        /// dimensions the cube dropped are removed.
        /// </summary>
        private void UpdateDimensions()
        {
            foreach (TCubeDimension d in Cube.Dimensions)
            {
                TDimension d1 = FDimensions.Find(d.UniqueName);
                if (d1 == null)
                {
                    d1 = new TDimension(this);
                    FDimensions.Add(d1);
                    d1.FUniqueName = d.UniqueName;
                }
                d1.FCubeDimension = d;
                UpdateHierarchy(d1);
            }
            for (int i = FDimensions.Count - 1; i >= 0; i--)
            {
                TDimension d = FDimensions[i];
                if (Cube.Dimensions.Find(d.UniqueName) == null)
                    FDimensions.Remove(d);
            }
        }

        internal void UpdateCubeStructures()
        {
            // Cube must be non-null, since its metadata id is read before anything else; it
            // records which structure the lists came from.
            FMetadataGuid = Cube.FMetadataGuid;
            UpdateDimensions();
            UpdateMeasures();
            // Only an existing cellset on an active cube is rebuilt, and only then are handlers
            // told with geChangeCubeStructure.
            if (CellSet != null && Cube != null && Cube.Active)
            {
                CellSet.Rebuild();
                EndChange(TGridEventType.geChangeCubeStructure);
            }
        }

        /// <summary>
        /// Full reload after the cube reconnects: everything is cleared, merged again and a new
        /// cellset is built. The flag is then copied directly rather than through SetActive, whose
        /// clearing and rebuilding has already been done here.
        /// </summary>
        internal void DoReconnect()
        {
            Clear();
            UpdateCubeStructures();
            UpdateCellSet();
            FActive = Cube.Active;
            FMetadataGuid = Cube.FMetadataGuid;
        }

        internal void FilteredHierarchiesClear()
        {
            if (FFilteredHierarchies != null)
                FFilteredHierarchies.Clear();
        }

        internal void FilteredLevelsClear()
        {
            if (FFilteredLevels != null)
            {
                // Filters are reset over a copy of the list, so the loop is not disturbed if
                // resetting a level's Filter changes FFilteredLevels.
                foreach (TLevel item in FFilteredLevels.ToArray())
                    item.Filter = null;
                FFilteredLevels.Clear();
            }
        }

        /// <summary>The member of that unique name among the initialized hierarchies, or null.</summary>
        public TMember FindMemberByName(string MemberName)
        {
            // Searches only hierarchies with hsInitialized set, in dimension order, and returns
            // the first hit. It first looks through each level's members. Then, if the name starts
            // with "[dimension].[hierarchy]." compared without case, it asks the hierarchy itself;
            // for example, "[Time].[Year].[2001]" passes the prefix test for hierarchy Year of
            // dimension Time.
            foreach (TDimension d in FDimensions)
                foreach (THierarchy h in d.FHierarchies)
                {
                    if ((h.State & THierarchyState.hsInitialized) != THierarchyState.hsInitialized)
                        continue;
                    foreach (TLevel l in h.Levels)
                    {
                        TMember m = l.FindMember(MemberName);
                        if (m != null)
                            return m;
                    }
                    string prefix = "[" + d.DisplayName + "].[" + h.DisplayName + "].";
                    if (MemberName.ToLower().StartsWith(prefix.ToLower()))
                    {
                        TMember m = h.FindMemberByName(MemberName);
                        if (m != null)
                            return m;
                    }
                }
            return null;
        }

        #endregion

        #region Updates

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsUpdating
        {
            get { return FUpdateCounter > 0; }
        }

        /// <summary>
        /// Calls nest and each needs a matching EndUpdate, ideally in a finally block as Pivoting
        /// does.
        /// </summary>
        public virtual void BeginUpdate()
        {
            FUpdateCounter++;
        }

        public virtual void EndUpdate()
        {
            // Decrements only while counting, so a surplus EndUpdate at zero does nothing.
            // Example: two nested BeginUpdate calls take the counter to 2; the first EndUpdate
            // leaves 1 and does nothing, and the second rebuilds the cellset and raises
            // geEndUpdate, unless the cube is disposed.
            if (IsUpdating && --FUpdateCounter == 0 && (Cube == null || !Cube.IsDisposed2))
            {
                if (FCellSet != null)
                    FCellSet.Rebuild();
                EndChange(TGridEventType.geEndUpdate);
            }
        }

        #endregion

        #region Pivoting

        /// <summary>Moves the hierarchy to the area at the position given (0 is the first).</summary>
        public void Pivoting(THierarchy Source, TLayoutArea DestArea, short DestPosition)
        {
            // Passing laNone as origin makes the internal overload look up the hierarchy's current
            // axis.
            Pivoting(Source, DestArea, DestPosition, TLayoutArea.laNone);
        }

        /// <summary>
        /// For from, laNone means "look it up", and null means the hierarchy stood on no axis; in
        /// that case it gets its default filter once placed.
        /// </summary>
        internal void Pivoting(THierarchy Source, TLayoutArea DestArea, int DestPosition, TLayoutArea? from)
        {
            if (DestArea == TLayoutArea.laNone || Source == null)
                return;
            // Dropping on the tree takes the hierarchy off every axis instead of placing it.
            if (DestArea == TLayoutArea.laTree)
            {
                PivotingOut(Source, from);
                return;
            }
            if (from == TLayoutArea.laNone)
                from = GetArea(Source);
            Source.DefaultInit();
            // A hierarchy placed on rows or columns with levels but none visible gets its first
            // level made visible, so the axis has something to show.
            if ((DestArea == TLayoutArea.laColumn || DestArea == TLayoutArea.laRow) && Source.Levels != null && Source.Levels.Count > 0
                && !Source.Levels.Any(l => l.Visible))
                Source.Levels[0].FVisible = true;

            // All removals and the insert share one update, so the cellset is rebuilt only once,
            // at the closing EndUpdate.
            BeginUpdate();
            try
            {
                // The hierarchy is removed from every axis, not just its origin, so it never
                // stands on two axes at once.
                if (FLayout.fRowAxis.Remove(Source))
                    FLayout.LayoutChanged(TLayoutArea.laRow);
                if (FLayout.fColumnAxis.Remove(Source))
                    FLayout.LayoutChanged(TLayoutArea.laColumn);
                if (FLayout.fDetailsAxis.Remove(Source))
                    FLayout.LayoutChanged(TLayoutArea.laDetails);
                if (FLayout.fPageAxis.Remove(Source))
                    FLayout.LayoutChanged(TLayoutArea.laPage);
                // When it leaves rows or columns, drill actions involving any of its members are
                // discarded; the list is copied first because it is changed inside the loop.
                if (FCellSet != null && (from == TLayoutArea.laRow || from == TLayoutArea.laColumn))
                    foreach (DrillAction da in FCellSet.FDrillActions.ToArray())
                        if (da.Members.Any(m => Source.Contains(m)))
                            FCellSet.FDrillActions.Remove(da);

                // Areas that GetAxis_byArea does not map give null; the hierarchy is then only
                // removed.
                IList<THierarchy> axis = GetAxis_byArea(DestArea);
                if (axis != null)
                {
                    // Positions past the end are clamped and negative ones become 0. Example:
                    // PivotingLast passes 999, which on a three-item axis inserts at index 3.
                    if (axis.Count < DestPosition)
                        DestPosition = axis.Count;
                    axis.Insert(Math.Max(0, DestPosition), Source);
                    FLayout.LayoutChanged(DestArea);
                    if (!from.HasValue)
                        Source.ApplyDefaultFilter();
                }
                FLayout.CheckExpandedLevels();
                EndChange(TGridEventType.gePivotAction, Source);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void PivotingLast(THierarchy Source, TLayoutArea DestArea)
        {
            Pivoting(Source, DestArea, 999, TLayoutArea.laNone);
        }

        public void PivotingFirst(THierarchy Source, TLayoutArea DestArea)
        {
            Pivoting(Source, DestArea, 0, TLayoutArea.laNone);
        }

        /// <summary>Takes the hierarchy off the axes (back to the cube structure tree).</summary>
        public void PivotingOut(THierarchy Source, TLayoutArea? from)
        {
            if (Source == null)
                return;
            // Unlike Pivoting, drill actions are discarded whenever the hierarchy was found on any
            // axis, page and details included.
            BeginUpdate();
            try
            {
                bool removed = false;
                if (FLayout.fRowAxis.Remove(Source)) { FLayout.LayoutChanged(TLayoutArea.laRow); removed = true; }
                if (FLayout.fColumnAxis.Remove(Source)) { FLayout.LayoutChanged(TLayoutArea.laColumn); removed = true; }
                if (FLayout.fDetailsAxis.Remove(Source)) { FLayout.LayoutChanged(TLayoutArea.laDetails); removed = true; }
                if (FLayout.fPageAxis.Remove(Source)) { FLayout.LayoutChanged(TLayoutArea.laPage); removed = true; }
                if (removed && FCellSet != null)
                    foreach (DrillAction da in FCellSet.FDrillActions.ToArray())
                        if (da.Members.Any(m => Source.Contains(m)))
                            FCellSet.FDrillActions.Remove(da);
                EndChange(TGridEventType.gePivotAction, Source);
            }
            finally
            {
                EndUpdate();
            }
        }

        protected virtual IList<THierarchy> GetAxis_byArea(TLayoutArea Area)
        {
            switch (Area)
            {
                case TLayoutArea.laRow:
                    return FLayout.fRowAxis;
                case TLayoutArea.laColumn:
                    return FLayout.fColumnAxis;
                case TLayoutArea.laDetails:
                    return FLayout.fDetailsAxis;
                case TLayoutArea.laPage:
                    return FLayout.fPageAxis;
                default:
                    return null;
            }
        }

        /// <summary>The axis the hierarchy stands on, or null when it is on none.</summary>
        internal TLayoutArea? GetArea(THierarchy a)
        {
            // Axes are checked in the order row, column, page, details, and the first hit wins.
            if (FLayout.fRowAxis.Contains(a)) return TLayoutArea.laRow;
            if (FLayout.fColumnAxis.Contains(a)) return TLayoutArea.laColumn;
            if (FLayout.fPageAxis.Contains(a)) return TLayoutArea.laPage;
            if (FLayout.fDetailsAxis.Contains(a)) return TLayoutArea.laDetails;
            return null;
        }

        #endregion

        #region Events

        /// <summary>The OLAP slice table event that occurs when the table data was changed.</summary>
        public event EventHandler<TGridEventArgs> OnGridEvent
        {
            add { fOnGridEvent += value; }
            remove { fOnGridEvent -= value; }
        }

        /// <summary>Tells the handlers of OnGridEvent what changed.</summary>
        public virtual void EndChange(TGridEventType EventType, params object[] Data)
        {
            // Nothing is raised at design time or when there are no handlers; Data is passed
            // through as given, such as the moved hierarchy for gePivotAction.
            if (DesignMode || fOnGridEvent == null)
                return;
            fOnGridEvent(this, new TGridEventArgs(this, EventType, Data));
        }

        /// <summary>Occurs when the value of a calculated member is wanted.</summary>
        public event EventHandler<TCalcMemberArgs> OnCalcMember
        {
            add { fAfterCalcMember += value; }
            remove { fAfterCalcMember -= value; }
        }

        /// <summary>Occurs when a hierarchy is first initialized.</summary>
        public event EventHandler<TEventInitHierarchyArgs> OnInitHierarchy
        {
            add { fOnInitHierarchy += value; }
            remove { fOnInitHierarchy -= value; }
        }

        /// <summary>Occurs when two members are compared for a custom sort order.</summary>
        public event EventHandler<TEventMemberSortArgs> OnMemberSort
        {
            add { fOnMemberSort += value; }
            remove { fOnMemberSort -= value; }
        }

        /// <summary>Occurs when the value of a measure shown in a custom show mode is wanted.</summary>
        public event EventHandler<TShowMeasureArgs> OnShowMeasure
        {
            add { fOnShowMeasure += value; }
            remove { fOnShowMeasure -= value; }
        }

        internal void EventCalcMember(TCalcMemberArgs E)
        {
            if (fAfterCalcMember != null)
                fAfterCalcMember(this, E);
        }

        internal void EventInitHierarchy(THierarchy h)
        {
            // The handler runs between the hierarchy's BeginUpdate and EndUpdate, so the changes
            // it makes are applied together when it returns.
            if (fOnInitHierarchy != null)
            {
                TEventInitHierarchyArgs E = new TEventInitHierarchyArgs();
                E.H = h;
                h.BeginUpdate();
                fOnInitHierarchy(this, E);
                h.EndUpdate();
            }
        }

        internal void EventMemberSort(TEventMemberSortArgs E)
        {
            // Precondition: EventMemberSortAssigned is true.
            fOnMemberSort(this, E);
        }

        internal bool EventMemberSortAssigned
        {
            get { return fOnMemberSort != null; }
        }

        internal void EventShowMeasure(TShowMeasureArgs E)
        {
            // Precondition: EventShowMeasureAssigned is true.
            fOnShowMeasure(this, E);
        }

        internal bool EventShowMeasureAssigned
        {
            get { return fOnShowMeasure != null; }
        }

        #endregion
    }
}
