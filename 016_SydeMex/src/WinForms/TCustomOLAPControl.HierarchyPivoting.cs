/*
 * Handles change notification, finalization, locating the grid cell for a cube address,
 * activation, update batching and moving hierarchies between layout areas. Pivoting is the main
 * path. It finds where the hierarchy currently sits and asks IsAllowPivoting, which may veto the
 * move or redirect it. It then fixes up visible levels and, between BeginUpdate and EndUpdate,
 * removes the hierarchy from the axes and inserts it at the target. The cellset is rebuilt,
 * gePivotAction is raised through EndChange, and the after-pivot event fires last. BeginUpdate and
 * EndUpdate share FUpdateCounter, so only the outermost pair starts and finishes table
 * initialization and the rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SydeMex.Common;
using System.Runtime.CompilerServices;
using System.Linq;

namespace SydeMex.WinForms
{
    public abstract partial class TCustomOLAPControl : Control, IListSource, IStreamedObject
    {
        #region событие EndChange

        /// <summary>
        /// geEndUpdate and geChangeCubeStructure record a history action and geActiveChanged clears
        /// the history; any other event type only reaches the handlers. Each subscribed handler is
        /// called in turn with the same argument object, and an exception from one handler
        /// propagates and stops the later ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EndChange(TGridEventType EventType, params object[] Data)
        {
            // fFinalized is set once the finalizer has run, so no history action or handler runs
            // after finalization or in the designer.
            if (fFinalized || DesignMode)
                return;
            switch (EventType)
            {
                case TGridEventType.geEndUpdate:
                case TGridEventType.geChangeCubeStructure:
                    fHistory.DoAction();
                    break;
                case TGridEventType.geActiveChanged:
                    fHistory.ClearHistory();
                    break;
            }

            if (fGridEvent != null)
            {
                TGridEventArgs e = new TGridEventArgs(this, EventType, Data);
                foreach (EventHandler<TGridEventArgs> handler in fGridEvent.GetInvocationList())
                {
                    handler.Invoke(this, e);
                }
            }
        }

        #endregion

        #region Finalization

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~TCustomOLAPControl()
        {
            // Dispose runs unless both disposed flags are already set. fFinalized is set
            // afterwards, which silences EndChange from then on.
            if (!IsDisposed || !IsDisposed2)
                Dispose(true);
            fFinalized = true;
        }

        /// <summary>
        /// True once this control has been finalized, or when its cube reports its own flag; a null
        /// Cube counts as false.
        /// </summary>
        internal bool GCThreadFinalizeFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fFinalized || ((Cube != null) && Cube.GCThreadFinalizeFlag); }
        }
        #endregion

        #region Выделение и навигация по саржам

        /// <summary>
        /// The first pass picks the first leaf whose member is in P, and the second pass overrides
        /// it with the first non-leaf whose member is in P, so branches win over leaves. The chosen
        /// branch is searched recursively, and only a leaf is written to a. If no entry matches at
        /// some depth, a keeps the value the caller passed, null here, rather than the enclosing
        /// branch. Example: [leaf X not in P, branch B in P with children [leaf C in P]] selects B,
        /// then sets a to C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetCellByAddress_byY(List<TCellsetMember> M, List<TMember> P, ref TCellsetMember a)
        {
            int j = -1;
            for (int i = 0; i < M.Count; i++)
            {
                if ((M[i].FChildren.Count == 0) && (P.Contains(M[i].FMember)))
                {
                    j = i;
                    break;
                }
            }
            for (int i = 0; i < M.Count; i++)
            {
                if ((M[i].FChildren.Count != 0) && (P.Contains(M[i].FMember)))
                {
                    j = i;
                    break;
                }
            }
            if (j < 0)
                return;
            if (M[j].FChildren.Count != 0)
                GetCellByAddress_byY(M[j].FChildren, P, ref a);
            else
                a = M[j];
        }

        /// <summary>
        /// Row and Column stay -1 when there is no cellset or neither the row nor the column tree
        /// matches the address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCellByAddress(ICubeAddress Address, out int Row, out int Column)
        {
            Column = -1;
            Row = -1;
            if (CellSet == null)
                return;
            // The match set holds null, so cellset members whose FMember is null also match. It
            // also holds the measure's member and every address member together with all its
            // ancestors, so a tuple still matches a cellset branch built on a parent member.
            List<TMember> P = new List<TMember>();
            P.Add(null);
            if (Address.Measure != null)
            {
                P.Add(fMeasures.FLevel.FindMember(Address.Measure.UniqueName));
            }
            for (int i = 0; i < Address.LevelsCount; i++)
                for (TMember mr = Address.Members(i); mr != null; mr = mr.Parent)
                    P.Add(mr);
            TCellsetMember R = null; ;
            GetCellByAddress_byY(FCellSet.FRowMembers, P, ref R);
            // C holds the row-tree match and Ca the column-tree match; R is reset so the second
            // search starts from null.
            TCellsetMember C = R;
            R = null;
            GetCellByAddress_byY(FCellSet.FColumnMembers, P, ref R);
            TCellsetMember Ca = R;
            if ((C == null) && (Ca == null))
                return;
            // When only one tree matches, both coordinates come from that cell. When both match,
            // the row comes from the row cell and the column from the column cell.
            if ((C == null) && (Ca != null))
            {
                Row = Ca.FStartRow;
                Column = Ca.FStartColumn;
            }
            if ((C != null) && (Ca == null))
            {
                Row = C.FStartRow;
                Column = C.FStartColumn;
            }
            if ((C != null) && (Ca != null))
            {
                Row = C.FStartRow;
                Column = Ca.FStartColumn;
            }
        }
        #endregion

        #region Cube

        /// <summary>
        /// Result dataset.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TCellSet CellSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return FCellSet; }
        }

        internal virtual ICellSet CellSetInterface
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CellSet; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return FActive; }
        }

        /// <summary>
        /// Deactivating in query-result mode switches back to standard mode and empties dimensions,
        /// measures and the engine. This runs before the equality check below, so SetActive(false)
        /// on an already inactive control still does it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetActive(bool Value)
        {
            if (!Value)
                if (Mode == OLAPGridMode.gmQueryResult)
                {
                    Mode = OLAPGridMode.gmStandard;
                    Dimensions.Clear();
                    Measures.Clear();
                    if (FEngine != null)
                        FEngine.Clear();
                }
            if (Value == FActive)
                return;
            // Activating refreshes cube structures, drops all hierarchy and level filters, then
            // builds the cellset. Deactivating clears the control and resets the metadata GUID.
            // Either change raises geActiveChanged, which clears the undo history.
            FActive = Value;
            if (Value)
            {
                UpdateCubeStructures();
                FilteredHierarchiesClear();
                FilteredLevelsClear();
                UpdateCellSet();
            }
            else
            {
                Clear();
                FMetadataGuid = Guid.Empty;
            }
            EndChange(TGridEventType.geActiveChanged);
        }

        /// <summary>
        /// Created lazily, and its UpdateEnd is subscribed only when a new instance is made.
        /// </summary>
        internal Updater ModeUpdater
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (fModeUpdater == null)
                {
                    fModeUpdater = new Updater();
                    fModeUpdater.UpdateEnd += FModeUpdater_UpdateEnd;
                }
                return fModeUpdater;
            }
        }

        /// <summary>
        /// The handler unsubscribes itself after calling ModeChanged. The getter keeps the same
        /// instance, so later UpdateEnd events of that Updater no longer call ModeChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FModeUpdater_UpdateEnd(object sender, EventArgs e)
        {
            ModeChanged();
            fModeUpdater.UpdateEnd -= FModeUpdater_UpdateEnd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void ModeChanged()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FilteredHierarchiesClear()
        {
            if (FFilteredHierarchies != null)
                FFilteredHierarchies.Clear();
        }

        /// <summary>
        /// Iterates over an array copy, so FFilteredLevels may change while Filter is reset without
        /// breaking the loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FilteredLevelsClear()
        {
            if (FFilteredLevels != null)
            {
                TLevel[] res = FFilteredLevels.ToArray();
                foreach (TLevel item in res)
                    item.Filter = null;
                FFilteredLevels.Clear();
            }
        }

        #endregion

        /// <summary>
        /// OLAP engine.
        /// </summary>
        [Browsable(false)]
        public TCubeEngine Engine
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return FEngine; }
        }

        /// <summary>
        /// The wait cursor is set only when no update is running. IncrementUpdateCounter returns
        /// the count from before the increment, so BeginInit runs only on the outermost call (0 to
        /// 1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void BeginUpdate()
        {
            if (!IsUpdating)
                Cursor.Current = Cursors.WaitCursor;
            if (IncrementUpdateCounter() == 0)
                fCellSetTable.BeginInit();
        }

        /// <summary>
        /// Any update start marks the grid invalid, including the one EndUpdate makes around the
        /// rebuild.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int IncrementUpdateCounter()
        {
            GridInvalide = true;
            return FUpdateCounter++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int DecrementUpdateCounter()
        {
            return --FUpdateCounter;
        }

        /// <summary>
        /// Work happens only when the counter drops to zero and the control is not disposed;
        /// otherwise the call just decrements. The geEndUpdate notification, which records a
        /// history action, runs between History.Updater.BeginUpdate and EndUpdate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EndUpdate()
        {
            if (IsUpdating && DecrementUpdateCounter() == 0 && !IsDisposed2)
            {
                History.Updater.BeginUpdate();
                if (FCellSet != null)
                {
                    // The rebuild still counts as part of the update: the control is told once,
                    // below, not by the rebuild itself as well.
                    FUpdateCounter++;
                    FCellSet.Rebuild();
                    FUpdateCounter--;
                    // The table is rebuilt from the fresh cellset with the saved rectangle, and
                    // EndInit pairs the BeginInit issued by the outermost BeginUpdate.
                    FCellSet.RebuildCellsetTable(fSavedCellsetRect);
                    fCellSetTable.EndInit();
                }
                EndChange(TGridEventType.geEndUpdate);
                History.Updater.EndUpdate();
            }
        }

        /// <summary>
        /// A null from means the hierarchy is not yet on any area. Only then is h.DoAllowPivoting
        /// checked against every hierarchy on the page, row and column axes and against the color,
        /// fore color, size and shape items, and the first refusal vetoes. A subscribed fOnPivot
        /// handler may then change e.To, which is written back to to, and its AllowPivoting
        /// decides. With no subscribers the move is allowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool IsAllowPivoting(THierarchy h, TLayoutArea? from, ref TLayoutArea to)
        {
            if (!from.HasValue)
            {
                foreach (THierarchy fh in FLayout.fPageAxis)
                    if (!h.DoAllowPivoting(fh))
                        return false;
                foreach (THierarchy fh in FLayout.fRowAxis)
                    if (!h.DoAllowPivoting(fh))
                        return false;
                foreach (THierarchy fh in FLayout.fColumnAxis)
                    if (!h.DoAllowPivoting(fh))
                        return false;
                if (FLayout.fColorAxisItem != null && !h.DoAllowPivoting(FLayout.fColorAxisItem as THierarchy))
                    return false;
                if (FLayout.fColorForeAxisItem != null && !h.DoAllowPivoting(FLayout.fColorForeAxisItem as THierarchy))
                    return false;
                if (FLayout.fSizeAxisItem != null && !h.DoAllowPivoting(FLayout.fSizeAxisItem as THierarchy))
                    return false;
                if (FLayout.fShapeAxisItem != null && !h.DoAllowPivoting(FLayout.fShapeAxisItem as THierarchy))
                    return false;
            }

            if (fOnPivot != null)
            {
                TPivotEventArgs e = new TPivotEventArgs(h, from, to);
                BeforePivot(this, e);
                to = e.To;
                return e.AllowPivoting;
            }
            else
                return true;
        }

        /// <summary>
        /// Measures get no compatibility check; only the fOnPivot handler can veto or redirect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool IsAllowPivoting(TMeasure m, TLayoutArea? from, ref TLayoutArea to)
        {
            if (fOnPivot != null)
            {
                TPivotEventArgs e = new TPivotEventArgs(m, from, to);
                BeforePivot(this, e);
                to = e.To;
                return e.AllowPivoting;
            }
            else
                return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void BeforePivot(object sender, TPivotEventArgs e)
        {
            if (fOnPivot != null)
                fOnPivot(sender, e);
        }

        /// <summary>
        /// Raised from Pivoting's finally block, so it fires even when the move threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DoAfterPivoting(THierarchy h, TLayoutArea? from, TLayoutArea to)
        {
            if (fAfterPivot != null)
                AfterPivoting(this, new TPivotEventArgs(h, from, to));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DoAfterPivoting(TMeasure m, TLayoutArea? from, TLayoutArea to)
        {
            if (fAfterPivot != null)
                AfterPivoting(this, new TPivotEventArgs(m, from, to));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void AfterPivoting(object sender, TPivotEventArgs e)
        {
            if (fAfterPivot != null)
                fAfterPivot(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void MakeFiltered2List()
        {
            MakeFiltered2List(false);
        }

        /// <summary>
        /// Rebuilds the list with the visible levels of hierarchies on the row, column and page
        /// axes, each hierarchy counted once. allowUnused also adds visible levels of visible
        /// hierarchies in visible dimensions. That branch replaces FFilteredLevels with a new list
        /// instance, so a reference held to the old list keeps only the axis levels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void MakeFiltered2List(bool allowUnused)
        {
            FFilteredLevels.Clear();
            FFilteredLevels.AddRange(
                FLayout.fRowAxis.
                    Concat(FLayout.fColumnAxis).
                    Concat(FLayout.fPageAxis).
                    Distinct(). // they may intersect
                        SelectMany(new Func<THierarchy, IEnumerable<TLevel>>(h => h.Levels)).
                        Where(new Func<TLevel, bool>(l => l.Visible)));

            if (allowUnused)
            {
                List<TLevel> tmp = Dimensions.
                    Where(dim => dim.VisibilityType == TDimensionVisibility.dvVisible).
                    SelectMany(dim => dim.Hierarchies).
                    Where(hie => hie.Visible).
                    SelectMany(hie => hie.Levels).
                    Where(l => l.Visible).
                    ToList();
                tmp = tmp.Distinct().ToList();
                FFilteredLevels = FFilteredLevels.Concat(tmp).Distinct().ToList();
            }
        }

        /// <summary>
        /// laNone as from tells the internal overload to look up where Source currently sits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Pivoting(THierarchy Source, TLayoutArea DestArea, short DestPosition)
        {
            Pivoting(Source, DestArea, DestPosition, TLayoutArea.laNone);
        }

        /// <summary>
        /// A from of laNone is resolved through GetArea. An explicit null is not, and is treated as
        /// a hierarchy that is not yet placed, which enables the compatibility checks and the
        /// default filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Pivoting(THierarchy Source, TLayoutArea DestArea, int DestPosition, TLayoutArea? from)
        {
            if (DestArea == TLayoutArea.laNone || Source == null)
                return;
            // In grid mode, moves to details, shape or size are silently ignored.
            if (CellsetMode == TCellsetMode.cmGrid)
                if (DestArea == TLayoutArea.laDetails || DestArea == TLayoutArea.laShape || DestArea == TLayoutArea.laSize)
                    return;
            // Dropping on the tree removes the hierarchy from the layout instead of placing it.
            if (DestArea == TLayoutArea.laTree)
            {
                PivotingOut(Source, from);
                return;
            }

            if (from == TLayoutArea.laNone)
                from = GetArea(Source);

            // The handler may redirect DestArea, and everything below uses the redirected value.
            // The grid-mode and tree checks above ran on the requested area.
            if (!IsAllowPivoting(Source, from, ref DestArea))
                return;

            Source.DefaultInit();

            // Row and column placement needs at least one visible level; if none is visible, the
            // first level is made visible. A null Levels skips this.
            if (DestArea == TLayoutArea.laColumn || DestArea == TLayoutArea.laRow)
            {
                bool need = true;
                if (Source.Levels != null)
                {
                    if (Source.Levels.Any(l => l.Visible == true))
                        need = false;
                    if (need)
                        Source.Levels[0].FVisible = true;
                }
            }

            // выбираем только один уровень
            if (DestArea == TLayoutArea.laColor || DestArea == TLayoutArea.laColorFore ||
                DestArea == TLayoutArea.laSize || DestArea == TLayoutArea.laShape || DestArea == TLayoutArea.laDetails)
            {
                // Single-item areas keep only the first visible level. Example: [Year visible,
                // Quarter hidden, Month visible] leaves Month hidden; if no level is visible, the
                // first one becomes visible.
                bool visibled = false;
                foreach (TLevel l in Source.Levels)
                    if (l.Visible)
                    {
                        if (visibled)
                            l.FVisible = false;
                        else
                            visibled = true;
                    }
                if (!visibled)
                    Source.Levels[0].FVisible = true;
            }

            // The finally block always balances this BeginUpdate and then raises the after-pivot
            // event, even if the move throws.
            BeginUpdate();
            try
            {
                bool clearExpands = false;

                // it's a Named Set/User Defined Hierarchy
                if (Source.Origin == THierarchyOrigin.hoNamedSet
                    && !FLayout.fColumnAxis.Contains(Source)
                    && !FLayout.fRowAxis.Contains(Source)
                    && !FLayout.fPageAxis.Contains(Source))
                {
                    // A named set not yet on the row, column or page axis clears the engine, is
                    // added once to the filtered hierarchies and requests drill cleanup.
                    FEngine.Clear();

                    if (!FFilteredHierarchies.Contains(Source))
                        FFilteredHierarchies.Add(Source);
                    clearExpands = true;
                }

                // For these four destinations the hierarchy is first taken off every one of these
                // axes, so moving within or between them never leaves a duplicate. Page removal
                // notifies the layout but does not request drill cleanup. Other destinations skip
                // this removal.
                switch (DestArea)
                {
                    case TLayoutArea.laRow:
                    case TLayoutArea.laColumn:
                    case TLayoutArea.laDetails:
                    case TLayoutArea.laPage:
                        if (FLayout.fRowAxis.Remove(Source))
                        {
                            FLayout.LayoutChanged(TLayoutArea.laRow);
                            clearExpands = true;
                        }
                        if (FLayout.fColumnAxis.Remove(Source))
                        {
                            FLayout.LayoutChanged(TLayoutArea.laColumn);
                            clearExpands = true;
                        }
                        if (FLayout.fDetailsAxis.Remove(Source))
                        {
                            FLayout.LayoutChanged(TLayoutArea.laDetails);
                            clearExpands = true;
                        }
                        if (FLayout.fPageAxis.Remove(Source))
                            FLayout.LayoutChanged(TLayoutArea.laPage);
                        // убираем Drills
                        if (clearExpands)
                        {
                            FCellSet.OptimizeDrills();
                        }

                        // Leaving the row or column axis drops every drill action that involves a
                        // member of Source; the array copy allows removal during the loop.
                        if (from == TLayoutArea.laRow || from == TLayoutArea.laColumn)
                            foreach (DrillAction da in FCellSet.FDrillActions.ToArray())
                                if (da.Members.Any(h => Source.Contains(h)))
                                    FCellSet.FDrillActions.Remove(da);
                        break;
                }
                IList<THierarchy> Axis = null;
                // Only row, column, details and page map to a list; color, fore color, size and
                // shape go through the single-item setters below.
                Axis = GetAxis_byArea(DestArea);
                if (Axis != null)
                {
                    // Positions past the end are clamped. Example: PivotingLast passes 999, and
                    // with three hierarchies on the axis the new one is inserted at index 3.
                    if (Axis.Count < DestPosition)
                        DestPosition = Convert.ToInt16(Axis.Count);
                    Axis.Insert(DestPosition, Source);
                    FLayout.LayoutChanged(DestArea);
                    if (DestArea == TLayoutArea.laDetails)
                        RefreshDetailsProperties();
                    // The default filter applies only to hierarchies that were not placed before.
                    if (!from.HasValue)
                        // проверяем фильтр только на новых иерархиях
                        Source.ApplyDefaultFilter();
                }
                if (DestArea == TLayoutArea.laColor)
                    FLayout.ColorBackAxisItem = Source;
                if (DestArea == TLayoutArea.laColorFore)
                    FLayout.ColorForeAxisItem = Source;
                if (DestArea == TLayoutArea.laSize)
                    FLayout.SizeAxisItem = Source;
                if (DestArea == TLayoutArea.laShape)
                    FLayout.ShapeAxisItem = Source;
                if (OLAPToVM_AxisConverter.VmForeAxisLayout(this) != null && DestArea == TLayoutArea.laColorFore)
                    FLayout.ColorForeAxisItem = Source;
                FLayout.CheckExpandedLevels();

                // A page move that changed no drills does not rebuild. While an update is in
                // progress, the rebuild is left to EndUpdate.
                if (FCellSet != null)
                    if (clearExpands || DestArea != TLayoutArea.laPage)
                    {
                        if (!IsUpdating)
                            FCellSet.Rebuild();
                    }

                // Excel2010 behavior expands all hierarchies after the move, passing opposite
                // flags for date and non-date hierarchies; this is skipped while XML is being
                // read.
                if (Source != null)
                    if (CalcBehavior(DestArea) == PivotingBehavior.Excel2010)
                    {
                        if (!IsReadXMLProcessing)
                            FCellSet.ExpandAllHierarchies(TPossibleDrillActions.esNextHierarchy, Source.IsDate, !Source.IsDate);
                    }
                // gePivotAction is not in EndChange's switch, so it only notifies handlers;
                // history is recorded by the geEndUpdate from the outermost EndUpdate.
                EndChange(TGridEventType.gePivotAction, Source);

            }
            finally
            {
                EndUpdate();
                DoAfterPivoting(Source, from, DestArea);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void RefreshDetailsProperties()
        {
        }

        /// <summary>
        /// Only row, column, details and page are backed by axis lists; every other area gives
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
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
                case TLayoutArea.laTree:
                    return null;
                case TLayoutArea.laNone:
                    return null;
                case TLayoutArea.laColorFore:
                    return null;
                case TLayoutArea.laPage:
                    return FLayout.fPageAxis;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Checks areas in a fixed order and returns the first match, null if the hierarchy is not
        /// placed. Example: a hierarchy on both the row and page axes reports laRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        TLayoutArea? GetArea(THierarchy a)
        {
            TLayoutArea? from = null;
            if (FLayout.fRowAxis.Contains(a))
                from = TLayoutArea.laRow;
            else
                if (FLayout.fColumnAxis.Contains(a))
                    from = TLayoutArea.laColumn;
                else
                    if (FLayout.fPageAxis.Contains(a))
                        from = TLayoutArea.laPage;
                    else
                        if (FLayout.fDetailsAxis.Contains(a))
                            from = TLayoutArea.laDetails;
                        else
                            if (FLayout.ColorBackAxisItem == a)
                                from = TLayoutArea.laColor;
                            else
                                if (FLayout.fColorForeAxisItem == a)
                                    from = TLayoutArea.laColorFore;
                                else
                                    if (FLayout.fSizeAxisItem == a)
                                        from = TLayoutArea.laSize;
                                    else
                                        if (FLayout.fShapeAxisItem == a)
                                            from = TLayoutArea.laShape;
            return from;
        }

        /// <summary>
        /// 999 is clamped to the axis length in Pivoting, so the hierarchy goes last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PivotingLast(THierarchy Source, TLayoutArea DestArea)
        {
            Pivoting(Source, DestArea, 999, TLayoutArea.laNone);
        }

        /// <summary>
        /// Position 0 inserts the hierarchy before all others on the axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PivotingFirst(THierarchy Source, TLayoutArea DestArea)
        {
            Pivoting(Source, DestArea, 0, TLayoutArea.laNone);
        }

        /// <summary>
        /// Takes the hierarchy off the layout; Pivoting routes laTree drops here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PivotingOut(THierarchy Source, TLayoutArea? from)
        {
            PivotingOutHierarchy(Source, from, true);
        }
    }
}
