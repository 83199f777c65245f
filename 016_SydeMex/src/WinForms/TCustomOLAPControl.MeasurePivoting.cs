/*
 * Moves measures and hierarchies between an OLAP control's layout areas and keeps the shared axes
 * layout, measure visibility and cell set in step. The areas are the row, column, page and details
 * axes and the colour, size and shape slots. Pivoting sends a measure to its destination: it calls
 * PivotingOut for the tree, AddToMeasureGroup for rows, and the Set…AxisItem helpers for the
 * single-item slots. PivotingOutHierarchy takes a hierarchy back to the tree in the same way, and
 * most changes finish through EndChange and DoAfterPivoting, with a cell-set rebuild when the
 * control is active. The rest of the file swaps rows and columns, finds members by name, filters
 * hierarchies to the members of chosen cells, and exposes the cube binding and layout properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using SydeMex.Common;

using SydeMex.WinForms.Analysis;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    public abstract partial class TCustomOLAPControl : Control, IListSource, IStreamedObject
    {
        /// <summary>
        /// Takes a hierarchy back to the tree, either from the single area named by from or, when
        /// from resolves to laNone, from every axis and slot at once. A null or laNone from is
        /// first resolved with GetArea; if that gives no value, nothing changes. The work runs
        /// inside BeginUpdate, with EndUpdate in the finally block, so the update counter is
        /// restored even when a step throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PivotingOutHierarchy(THierarchy hierarchy, TLayoutArea? from, bool keepFilter)
        {
            TLayoutArea area;
            int placements;
            bool changed;
            // Pivoting from the tree to the tree is a no-op.
            if (from == TLayoutArea.laTree)
                return;
            hierarchy.CheckInit();
            // area is the target passed by reference to IsAllowPivoting; it starts as laTree
            // because the tree is where this method sends the hierarchy.
            area = TLayoutArea.laTree;
            if (!IsAllowPivoting(hierarchy, from, ref area))
                return;
            if (from == TLayoutArea.laTree)
                return;
            if (!from.HasValue || from == TLayoutArea.laNone)
                from = GetArea(hierarchy);
            if (!from.HasValue)
                return;
            // Counts how many of the eight axes and slots hold the hierarchy. For example, a
            // hierarchy on both the row axis and the colour slot gives 2.
            placements = 0;
            if (FLayout.fShapeAxisItem == (object)hierarchy)
                placements++;
            if (FLayout.fSizeAxisItem == (object)hierarchy)
                placements++;
            if (FLayout.ColorBackAxisItem == (object)hierarchy)
                placements++;
            if (FLayout.ColorForeAxisItem == (object)hierarchy)
                placements++;
            if (FLayout.fDetailsAxis.Contains(hierarchy))
                placements++;
            if (FLayout.fPageAxis.Contains(hierarchy))
                placements++;
            if (FLayout.fColumnAxis.Contains(hierarchy))
                placements++;
            if (FLayout.fRowAxis.Contains(hierarchy))
                placements++;
            // The level state is reset only when this is the hierarchy's last placement, leaving
            // just the first level visible. With 2 placements, the placement that remains keeps
            // its level visibility.
            if (placements <= 1)
            {
                foreach (TLevel level in hierarchy.Levels)
                    level.FVisible = false;
                hierarchy.Levels[0].FVisible = true;
            }
            changed = false;
            BeginUpdate();
            try
            {
                // The filter is dropped only when the hierarchy leaves its last placement and the
                // caller did not ask to keep it. A hierarchy that stays elsewhere keeps its
                // filter.
                if (
                        (hierarchy.FFiltered || hierarchy.FilteredByLevelFilters)
                     && placements <= 1
                     && !keepFilter
                    )
                {
                    hierarchy.ResetFilter();
                    changed = true;
                }
                // laNone here means the area could not be narrowed, so the hierarchy is removed
                // from every axis and slot, and changed records whether any removal took place.
                if (from == TLayoutArea.laNone)
                {
                    if (FLayout.fRowAxis.Remove(hierarchy))
                        changed = true;
                    if (FLayout.fColumnAxis.Remove(hierarchy))
                        changed = true;
                    // Removal from the page axis alone does not set changed, so on its own it does
                    // not cause the rebuild below.
                    FLayout.fPageAxis.Remove(hierarchy);
                    if (FLayout.fDetailsAxis.Remove(hierarchy))
                        changed = true;
                    if (FLayout.ColorBackAxisItem == (object)hierarchy)
                    {
                        FLayout.ColorBackAxisItem = null;
                        changed = true;
                    }
                    if (FLayout.ColorForeAxisItem == (object)hierarchy)
                    {
                        FLayout.ColorForeAxisItem = null;
                        changed = true;
                    }
                    if (FLayout.fSizeAxisItem == (object)hierarchy)
                    {
                        FLayout.SizeAxisItem = null;
                        changed = true;
                    }
                    if (FLayout.fShapeAxisItem == (object)hierarchy)
                    {
                        FLayout.ShapeAxisItem = null;
                        changed = true;
                    }
                }
                else
                {
                    // A named source area always counts as a change, even if the hierarchy was not
                    // actually present there.
                    changed = true;
                    if (from.HasValue)
                    {
                        // Each case clears only the slot or axis named by from; the other
                        // placements counted above are left as they are.
                        switch (from.GetValueOrDefault())
                        {
                            case TLayoutArea.laColorFore:
                                FLayout.ColorForeAxisItem = null;
                                break;
                            case TLayoutArea.laColor:
                                FLayout.ColorBackAxisItem = null;
                                break;
                            case TLayoutArea.laColumn:
                                FLayout.fColumnAxis.Remove(hierarchy);
                                break;
                            case TLayoutArea.laDetails:
                                FLayout.fDetailsAxis.Remove(hierarchy);
                                break;
                            case TLayoutArea.laPage:
                                FLayout.fPageAxis.Remove(hierarchy);
                                break;
                            case TLayoutArea.laRow:
                                FLayout.fRowAxis.Remove(hierarchy);
                                break;
                            case TLayoutArea.laSize:
                                FLayout.fSizeAxisItem = null;
                                break;
                            case TLayoutArea.laShape:
                                FLayout.ShapeAxisItem = null;
                                break;
                        }
                    }
                }
                // Row, column and page are all notified whatever the source area was.
                FLayout.LayoutChanged(TLayoutArea.laRow);
                FLayout.LayoutChanged(TLayoutArea.laColumn);
                FLayout.LayoutChanged(TLayoutArea.laPage);
                // For a named-set hierarchy, the engine is cleared and the hierarchy is dropped
                // from the filtered-hierarchy list.
                if (hierarchy.Origin == THierarchyOrigin.hoNamedSet)
                {
                    FEngine.Clear();
                    FFilteredHierarchies.Remove(hierarchy);
                }
                FLayout.CheckExpandedLevels();
                // The drills of a hierarchy that left the rows and columns go with it, as in Pivoting.
                FCellSet.OptimizeDrills();
                // A named-set hierarchy forces a rebuild even when nothing else changed; the
                // rebuild is skipped while IsUpdating is true.
                if ((changed || hierarchy.Origin == THierarchyOrigin.hoNamedSet) && !IsUpdating)
                    FCellSet.Rebuild();
                // Subscribers hear of the move before EndChange and before the update bracket
                // closes.
                DoAfterPivoting(hierarchy, from, TLayoutArea.laTree);
                EndChange(TGridEventType.gePivotAction, new object[] { hierarchy });
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Sends a measure to DestArea and returns the measure group it joins when DestArea is
        /// laRow; every other path returns null. In grid mode the measure is only made visible and
        /// nothing is moved. A DestArea of laTree is handed to PivotingOut with rebuilds allowed.
        /// If destMeasureGroup already contains the measure, that group is returned at once, with
        /// no layout change and no events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TMeasureGroup Pivoting(TMeasure Source, TLayoutArea DestArea, TMeasureGroup destMeasureGroup, TLayoutArea from)
        {
            if (CellsetMode == TCellsetMode.cmGrid)
            {
                Source.Visible = true;
            }
            else
            {
                if (DestArea == TLayoutArea.laTree)
                {
                    this.PivotingOut(Source, true, from);
                }
                else
                {
                    TMeasureGroup result = null;
                    if (destMeasureGroup != null && destMeasureGroup.Contains(Source))
                    {
                        result = destMeasureGroup;
                    }
                    else
                    {
                        this.BeginUpdate();
                        // A single-item slot is cleared only when from names that slot and the
                        // measure is the one it holds, so a move from rows leaves a colour or size
                        // placement in place.
                        if (from != TLayoutArea.laNone)
                        {
                            if (this.FLayout.ColorBackAxisItem == Source && from == TLayoutArea.laColor)
                            {
                                this.FLayout.ColorBackAxisItem = null;
                            }
                            if (this.FLayout.fColorForeAxisItem == Source && from == TLayoutArea.laColorFore)
                            {
                                this.FLayout.ColorForeAxisItem = null;
                            }
                            if (this.FLayout.fSizeAxisItem == Source && from == TLayoutArea.laSize)
                            {
                                this.FLayout.SizeAxisItem = null;
                            }
                            if (this.FLayout.fShapeAxisItem == Source && from == TLayoutArea.laShape)
                            {
                                this.FLayout.ShapeAxisItem = null;
                            }
                        }
                        // For rows and columns, the measure is first taken off every Y-axis group
                        // and off the X slot, so it ends up on only the destination axis.
                        if (DestArea == TLayoutArea.laColumn || DestArea == TLayoutArea.laRow)
                        {
                            this.RemoveFromYAxis(Source, false);
                            if (this.FLayout.fXAxisMeasure == Source)
                            {
                                this.FLayout.fXAxisMeasure = null;
                            }
                        }
                        switch (DestArea)
                        {
                            case TLayoutArea.laColumn:
                                // The column axis holds one X measure. A measure already there is
                                // replaced, and this step does not change that measure's
                                // visibility.
                                this.FLayout.fXAxisMeasure = Source;
                                Source.FVisible = true;
                                if (this.Active)
                                {
                                    this.CellSet.Rebuild();
                                }
                                break;
                            case TLayoutArea.laRow:
                                // AddToMeasureGroup creates a new group when destMeasureGroup is
                                // null; there is no duplicate in the group because RemoveFromYAxis
                                // ran just before.
                                result = this.AddToMeasureGroup(Source, destMeasureGroup);
                                break;
                            case TLayoutArea.laColor:
                                this.SetColorBackAxisItem(Source);
                                break;
                            case TLayoutArea.laColorFore:
                                this.SetColorForeAxisItem(Source);
                                break;
                            case TLayoutArea.laSize:
                                this.SetSizeAxisItem(Source);
                                break;
                            case TLayoutArea.laShape:
                                this.SetShapeAxisItem(Source);
                                break;
                        }
                        if (this.CellsetMode == TCellsetMode.cmGrid && DestArea != TLayoutArea.laColor && DestArea != TLayoutArea.laColorFore)
                        {
                            Source.FVisible = true;
                        }
                        // EndChange runs after the update bracket closes, then DoAfterPivoting
                        // reports the source and destination areas.
                        this.EndUpdate();
                        this.EndChange(TGridEventType.gePivotAction, new object[]
                        {
                            Source
                        });
                        this.DoAfterPivoting(Source, new TLayoutArea?(from), DestArea);
                    }
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes a measure out of the area named by from, or out of every area when from is null,
        /// and hides it when no remaining placement needs it. The caller passes allowRebuild, which
        /// limits each per-slot cell-set rebuild; AddToMeasureGroup passes false. Events are raised
        /// whenever IsAllowPivoting permits, even when nothing was removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void PivotingOut(TMeasure measure, bool allowRebuild, TLayoutArea? from)
        {
            TLayoutArea area = TLayoutArea.laTree;
            if (!IsAllowPivoting(measure, from, ref area))
                return;
            bool removed = false;
            // From the row axis, RemoveFromYAxis is tried first. In grid mode it always returns
            // true, so the slot checks below are skipped there.
            if (from == TLayoutArea.laRow)
                removed = RemoveFromYAxis(measure, allowRebuild);

            if (!removed)
            {
                // These flags are read before any slot is cleared, so each visibility check below
                // sees the original placements. For example, in chart mode a measure on both X and
                // size with from null is not hidden when X is cleared (atSize) or when size is
                // cleared (atXAxis). It is hidden only by the final from == null line.
                bool otherVisible = FLayout.fYAxisMeasures.Any(g => g.Contains(measure));
                bool atXAxis = FLayout.fXAxisMeasure == measure;
                bool atColorBack = FLayout.ColorBackAxisItem == measure;
                bool atColorFore = FLayout.ColorForeAxisItem == measure;
                bool atSize = FLayout.fSizeAxisItem == measure;
                bool atShape = FLayout.ShapeAxisItem == measure;

                // Each slot block runs only when from is null or names that slot, and it rebuilds
                // only when the control is active and rebuilds are allowed.
                if (FLayout.fXAxisMeasure == measure && (!from.HasValue || from == TLayoutArea.laColumn))
                {
                    FLayout.fXAxisMeasure = null;
                    if (Active && allowRebuild)
                        CellSet.Rebuild();

                    // Clearing the X axis hides the measure only in chart mode, and only when no Y
                    // group, colour-back, size or shape slot still holds it.
                    if (!otherVisible && !atColorBack && !atSize && !atShape && CellsetMode == TCellsetMode.cmChart)
                        measure.Visible = false;
                }

                if (FLayout.ColorBackAxisItem == measure && (!from.HasValue || from == TLayoutArea.laColor))
                {
                    FLayout.ColorBackAxisItem = null;
                    if (Active && allowRebuild)
                        CellSet.Rebuild();

                    if (!otherVisible && !atXAxis && !atSize && !atShape && CellsetMode == TCellsetMode.cmChart)
                        measure.Visible = false;
                }

                // The analysis layout is the shared layout; its own setter clears the slot and the
                // view model's fore colour item with it, so it goes before the shared one.
                if (this is SydeMex.WinForms.Analysis.TOLAPAnalysis analyzer && analyzer.AnalysisAxesLayout.ColorForeAxisItem == measure && (!from.HasValue || from == TLayoutArea.laColorFore))
                {
                    analyzer.AnalysisAxesLayout.ColorForeAxisItem = null;
                    if (Active && allowRebuild)
                        CellSet.Rebuild();
                }

                if (FLayout.ColorForeAxisItem == measure && (!from.HasValue || from == TLayoutArea.laColorFore))
                {
                    FLayout.ColorForeAxisItem = null;
                    if (Active && allowRebuild)
                        CellSet.Rebuild();

                    if (!otherVisible && !atXAxis && !atSize && !atColorFore && !atColorBack && !atShape && CellsetMode == TCellsetMode.cmGrid)
                        measure.Visible = false;
                }

                // The obsolete grid keeps its own fore-colour slot in GridAxisLayout, which is
                // cleared separately from the shared layout.
                if (this is TOLAPGridObsolete grid && grid.GridAxisLayout.ColorForeAxisItem == measure && (!from.HasValue || from == TLayoutArea.laColorFore))
                {
                    grid.GridAxisLayout.ColorForeAxisItem = null;
                    if (Active && allowRebuild)
                        CellSet.Rebuild();
                }

                // In grid mode a measure that is still visible counts as shown elsewhere, so
                // clearing size or shape does not hide it.
                if (CellsetMode == TCellsetMode.cmGrid && measure != null && measure.Visible)
                    otherVisible = true;

                if (FLayout.fSizeAxisItem == measure && (!from.HasValue || from == TLayoutArea.laSize))
                {
                    FLayout.SizeAxisItem = null;
                    if (Active && allowRebuild)
                        CellSet.Rebuild();

                    if (!otherVisible && !atColorBack && !atXAxis && !atShape)
                        measure.Visible = false;
                }

                if (FLayout.fShapeAxisItem == measure && (!from.HasValue || from == TLayoutArea.laShape))
                {
                    FLayout.ShapeAxisItem = null;
                    if (Active && allowRebuild)
                        CellSet.Rebuild();

                    if (!otherVisible && !atColorBack && !atSize && !atXAxis)
                        measure.Visible = false;
                }
            }

            // With no source area the measure is removed from everywhere, so it is hidden whatever
            // the checks above decided.
            if (from == null) measure.Visible = false;

            EndChange(TGridEventType.gePivotAction, new object[] { measure });
            DoAfterPivoting(measure, from, TLayoutArea.laTree);
        }

        /// <summary>
        /// Appends the measure to a Y-axis group and returns that group. A null group becomes a new
        /// group added at the end of fYAxisMeasures.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TMeasureGroup AddToMeasureGroup(TMeasure measure, TMeasureGroup group)
        {
            if (group == null)
            {
                group = new TMeasureGroup();
                this.FLayout.fYAxisMeasures.Add(group);
            }
            // With laPage as the source, none of PivotingOut's slot blocks match and from is not
            // null, so no slot is cleared. When pivoting is allowed, the call only raises
            // EndChange and DoAfterPivoting. The measure is added below in either case.
            this.PivotingOut(measure, false, new TLayoutArea?(TLayoutArea.laPage));
            group.Add(measure);
            measure.Visible = true;
            return group;
        }

        /// <summary>
        /// Removes a measure from the first Y-axis group that holds it and drops that group when it
        /// becomes empty. Changing the group inside the loop is followed at once by return, so the
        /// enumeration does not continue over the changed collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool RemoveFromYAxis(TMeasure measure, bool allowRebuild)
        {
            // In chart mode the result tells whether the measure was found, and the cell set is
            // rebuilt only when the control is active and allowRebuild is true.
            if (CellsetMode == TCellsetMode.cmChart)
            {
                foreach (TMeasureGroup group in FLayout.fYAxisMeasures)
                {
                    foreach (TMeasure item in group)
                    {
                        if (item != measure)
                        {
                            continue;
                        }

                        group.Remove(item);
                        if (group.Count == 0)
                        {
                            FLayout.fYAxisMeasures.Remove(group);
                        }

                        measure.FVisible = false;
                        if (Active && allowRebuild)
                        {
                            CellSet.Rebuild();
                        }

                        return true;
                    }
                }

                return false;
            }

            else
            {
                // In grid mode the measure is hidden through the Visible property before the
                // search, no rebuild happens here, and true is returned whether or not a group
                // held it.
                measure.Visible = false;
                foreach (TMeasureGroup fYAxisMeasure in FLayout.fYAxisMeasures)
                {
                    foreach (TMeasure fYAxisMeasure1 in fYAxisMeasure)
                    {
                        if (fYAxisMeasure1 != measure)
                        {
                            continue;
                        }

                        fYAxisMeasure.Remove(fYAxisMeasure1);
                        if (fYAxisMeasure.Count == 0)
                        {
                            FLayout.fYAxisMeasures.Remove(fYAxisMeasure);
                        }

                        measure.FVisible = false;
                        return true;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Sets the colour-back slot. A null item only clears the slot, because the type checks
        /// below are false for null. A measure is placed in the slot, and with either case the cell
        /// set is rebuilt when the control is active. A hierarchy goes to PivotingFirst with
        /// laColor instead of being stored directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetColorBackAxisItem(IDescriptionable item)
        {
            if (item == null)
            {
                this.FLayout.ColorBackAxisItem = null;
                if (this.Active)
                {
                    this.CellSet.Rebuild();
                }
            }
            if (item is TMeasure)
            {
                this.FLayout.ColorBackAxisItem = item;
                if (this.Active)
                {
                    this.CellSet.Rebuild();
                }
            }
            if (item is THierarchy)
            {
                this.PivotingFirst((THierarchy)item, TLayoutArea.laColor);
            }
        }

        /// <summary>
        /// Same pattern as the colour-back setter, but it handles only null and measures, so a
        /// hierarchy leaves the fore-colour slot unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetColorForeAxisItem(IDescriptionable item)
        {
            TAxesLayout fLayout = this.FLayout;
            if (item == null)
            {
                fLayout.ColorForeAxisItem = null;
                if (this.Active)
                {
                    this.CellSet.Rebuild();
                }
            }
            if (item is TMeasure)
            {
                fLayout.ColorForeAxisItem = item;
                if (this.Active)
                {
                    this.CellSet.Rebuild();
                }
            }
        }

        /// <summary>
        /// Sets the size slot. Null clears it and a measure fills it, each with a rebuild when
        /// active; a hierarchy is passed to PivotingFirst with laSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSizeAxisItem(IDescriptionable item)
        {
            if (item == null)
            {
                this.FLayout.SizeAxisItem = null;
                if (this.Active)
                {
                    this.CellSet.Rebuild();
                }
            }
            if (item is TMeasure)
            {
                this.FLayout.SizeAxisItem = item;
                if (this.Active)
                {
                    this.CellSet.Rebuild();
                }
            }
            if (item is THierarchy)
            {
                this.PivotingFirst((THierarchy)item, TLayoutArea.laSize);
            }
        }

        /// <summary>
        /// Sets the shape slot. Null clears it and a measure fills it, each with a rebuild when
        /// active; a hierarchy is passed to PivotingFirst with laShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetShapeAxisItem(IDescriptionable item)
        {
            if (item == null)
            {
                this.FLayout.ShapeAxisItem = null;
                if (this.Active)
                {
                    this.CellSet.Rebuild();
                }
            }
            if (item is TMeasure)
            {
                this.FLayout.ShapeAxisItem = item;
                if (this.Active)
                {
                    this.CellSet.Rebuild();
                }
            }
            if (item is THierarchy)
            {
                this.PivotingFirst((THierarchy)item, TLayoutArea.laShape);
            }
        }

        /// <summary>
        /// Swaps the row and column hierarchy collections, the measure layout flag, and the row and
        /// column level lists by exchanging references. It then raises EndChange with no items and
        /// rebuilds the cell set when one exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToggleLayout()
        {
            TObservableCollection<THierarchy> fRowAxis = this.FLayout.fRowAxis;
            this.FLayout.fRowAxis = this.FLayout.fColumnAxis;
            this.FLayout.fColumnAxis = fRowAxis;
            this.FLayout.fMeasureLayout = ((this.FLayout.fMeasureLayout == TLayoutArea.laRow) ? TLayoutArea.laColumn : TLayoutArea.laRow);
            List<TLevel> list = this.FLayout.fRowLevels;
            this.FLayout.fRowLevels = this.FLayout.fColumnLevels;
            this.FLayout.fColumnLevels = list;
            // In chart mode with no Y measure, or with one group of exactly one measure, the X and
            // Y measures are swapped too. For example, Y = [[A]] and X = B becomes X = A and Y =
            // [[B]] in a new group.
            if (this.CellsetMode == TCellsetMode.cmChart && (this.FLayout.fYAxisMeasures.Count == 0 || (this.FLayout.fYAxisMeasures.Count == 1 && this.FLayout.fYAxisMeasures[0].Count == 1)))
            {
                // Both measures are captured first because the first Pivoting call overwrites
                // fXAxisMeasure.
                TMeasure tMeasure = (this.FLayout.fYAxisMeasures.Count == 1) ? this.FLayout.fYAxisMeasures[0][0] : null;
                TMeasure fXAxisMeasure = this.FLayout.fXAxisMeasure;
                if (tMeasure != null)
                {
                    this.Pivoting(tMeasure, TLayoutArea.laColumn, null, TLayoutArea.laRow);
                }
                if (fXAxisMeasure != null)
                {
                    this.Pivoting(fXAxisMeasure, TLayoutArea.laRow, null, TLayoutArea.laColumn);
                }
            }
            this.EndChange(TGridEventType.gePivotAction, new object[0]);
            if (this.FCellSet != null)
            {
                this.FCellSet.Rebuild();
            }
        }

        /// <summary>
        /// Returns the first matching member across dimensions and hierarchies in their stored
        /// order, or null. Hierarchies that are not initialized are skipped. Each level's
        /// FindMember is tried first, and the hierarchy-wide lookup is used only when the name
        /// begins with the hierarchy's bracketed prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TMember FindMemberByName(string MemberName)
        {
            foreach (TDimension tDimension in this.FDimensions)
            {
                foreach (THierarchy tHierarchy in tDimension.FHierarchies)
                {
                    if ((tHierarchy.State & THierarchyState.hsInitialized) == THierarchyState.hsInitialized)
                    {
                        foreach (TLevel tLevel in tHierarchy.Levels)
                        {
                            TMember tMember = tLevel.FindMember(MemberName);
                            if (tMember != null)
                            {
                                return tMember;
                            }
                        }
                        // The prefix comparison ignores case through ToLower. For display names
                        // Geo and City, the prefix is "[Geo].[City]." and it matches
                        // "[geo].[city].[X]".
                        string str = "[" + tDimension.DisplayName + "].[" + tHierarchy.DisplayName + "].";
                        if (MemberName.ToLower().StartsWith(str.ToLower()))
                        {
                            TMember tMember2 = tHierarchy.FindMemberByName(MemberName);
                            if (tMember2 != null)
                            {
                                return tMember2;
                            }
                        }
                    }
                }
            }
            return null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsUpdating
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Positive while at least one update bracket is open.
                return this.FUpdateCounter > 0;
            }
        }

        /// <summary>
        /// Restricts each hierarchy touched by the given cells to the members those cells address.
        /// Members are first grouped by their hierarchy's unique name, and each member appears once
        /// per group. For example, two cells that share a member of H but differ in K give H one
        /// member and K two. Hierarchies that no cell names keep their filters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FilterPoints(IList<ICubeAddress> cells)
        {
            Dictionary<string, List<TMember>> dictionary = new Dictionary<string, List<TMember>>();
            foreach (ICubeAddress current in cells)
            {
                foreach (TMember current2 in current.FLevelsAndMembers.Values)
                {
                    string uniqueName = current2.Level.Hierarchy.UniqueName;
                    List<TMember> list;
                    if (!dictionary.TryGetValue(uniqueName, out list))
                    {
                        list = new List<TMember>();
                        dictionary.Add(uniqueName, list);
                    }
                    if (!list.Contains(current2))
                    {
                        list.Add(current2);
                    }
                }
            }
            // All hierarchy filters are applied inside one control-level update bracket.
            this.BeginUpdate();
            foreach (KeyValuePair<string, List<TMember>> current3 in dictionary)
            {
                THierarchy tHierarchy = this.Dimensions.FindHierarchy(current3.Key);
                // The chosen members stay visible with the members above them (the year of a
                // month) and below them, all inside the hierarchy's own update bracket.
                tHierarchy.BeginUpdate();
                tHierarchy.DoSetFilter(current3.Value);
                tHierarchy.EndUpdate();
            }
            this.EndUpdate();
        }

        [Browsable(true), DefaultValue(true), Category("Appearance"), Description("Defines, whether the user is shown the \"Defer layout update\" checkbox.")]
        public bool AllowDeferLayout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fAllowDeferLayout;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting the same value raises no property-change notification.
                if (this.fAllowDeferLayout == value)
                {
                    return;
                }
                this.fAllowDeferLayout = value;
                this.OnPropertyNameChanged("AllowDeferLayout");
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeferLayoutUpdate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fDeferLayoutUpdate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The cell set is rebuilt only on a change from true to false. Setting true, or
                // setting false when it is already false, rebuilds nothing.
                bool flag = this.fDeferLayoutUpdate && !value;
                this.fDeferLayoutUpdate = value;
                if (flag)
                {
                    this.FCellSet.Rebuild();
                }
            }
        }

        [DefaultValue(null), Bindable(true), Category("Data"), Description("Gets or sets a data source for the Grid.")]
        public virtual TCyriTia Cube
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.FCube;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Binding the same cube again is a no-op.
                if (object.Equals(this.Cube, value))
                {
                    return;
                }
                // Detaches from the old cube: it stops listening for disposal and takes this
                // control's engine out of the old cube's engine list, unless that list is null or
                // the cube is already disposed.
                if (this.FCube != value && this.FCube != null)
                {
                    this.FCube.Disposed -= new EventHandler(this.CubeDisposed);
                    if (this.FCube.FEngineList != null && !this.FCube.IsDisposed2)
                    {
                        this.FCube.FEngineList.Remove(this.Engine);
                    }
                }
                this.FCube = value;
                if (this.FCube == null)
                {
                    // Unbinding clears the control and then runs CubeDisposed, which here, with
                    // FCube already null, only drops the engine reference.
                    this.Clear();
                    this.CubeDisposed(this, null);
                    return;
                }
                value.Disposed += new EventHandler(this.CubeDisposed);
                // A chart bound to an active cube has its parent-child hierarchies converted to
                // multilevel before the structures are read.
                if (this.CellsetMode == TCellsetMode.cmChart && this.FCube.Active)
                {
                    this.FCube.ConvertParentChildToMultilevel();
                }
                // The cube structures are updated, then the engine is obtained from the new cube,
                // and only then is the control's active state aligned with the cube's.
                this.UpdateCubeStructures();
                this.FEngine = value.GetEngine(this);
                this.SetActive(this.FCube.Active);
            }
        }

        /// <summary>
        /// The cube is disposed (or the control was unbound from it): the control lets go of the
        /// cube and of the engine the cube made for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CubeDisposed(object sender, EventArgs e)
        {
            // When FCube is already null, as when the Cube setter calls this after unbinding, only
            // the engine reference is cleared.
            if (this.FCube != null)
            {
                this.FCube.Disposed -= new EventHandler(this.CubeDisposed);
                this.SetActive(false);
                this.FCube = null;
            }
            this.FEngine = null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public TAxesLayout AxesLayout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.FLayout;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public TMeasures Measures
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fMeasures;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public TDimensions Dimensions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.FDimensions;
            }
        }

        /// <summary>
        /// Add and remove go straight to the fOnPivot delegate field.
        /// </summary>
        [Category("Appearance"), Description("The event is raised before any pivot operation in the Grid.")]
        public event EventHandler<TPivotEventArgs> OnBeforePivot
        {
            add
            {
                fOnPivot += value;
            }
            remove
            {
                fOnPivot -= value;
            }
        }
    }
}
