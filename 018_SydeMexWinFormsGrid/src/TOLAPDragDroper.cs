/*
 * Turns drag-and-drop gestures on an OLAP grid into layout changes: hierarchies are pivoted into
 * the row or column area or pivoted out, and measures are shown, hidden or reordered within the
 * measures level. The public DragDrop* entry points check the event's source panel type and route
 * to the insert or remove helpers. Hierarchy moves go through Grid.Pivoting and, under the default
 * pivoting behavior, then expand every hierarchy on the target axis. Measure moves wrap their
 * changes in Grid.BeginUpdate/EndUpdate. Each change first calls PivotMarked, which has an empty
 * body here.
 */
namespace SydeMex.WinForms.Grid;
using System;
using SydeMex.Common;

internal class TOLAPDragDroper : TDragDroper<TOLAPGrid>
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TOLAPDragDroper(TOLAPGrid AGrid) : base(AGrid)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void PivotMarked()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected internal override void InsertHierarchyTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from)
    {
        // Data that is not a THierarchy is ignored, so the call does nothing.
        var h = AData as THierarchy;
        if (h is not null)
        {
            PivotMarked();
            Grid.Pivoting(h, ALayoutArea, 999, from);
            // The grid expands all hierarchies after the pivot only under the default pivoting
            // behavior. The two flags pick the axis: a drop into lrvColumns expands columns only,
            // lrvRows expands rows only, and any other area passes false for both.
            if (Grid.PivotingBehavior == PivotingBehavior.Default)
                Grid.CellSet.ExpandAllHierarchies(TPossibleDrillActions.PivotInNow, 
                    ALayoutArea == TLayoutArea.lrvColumns, 
                    ALayoutArea == TLayoutArea.lrvRows);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected internal override void InsertDataBefor(object AData, object ADest, TLayoutArea ALayoutArea, TLayoutArea from)
    {
        var h = AData as THierarchy;
        var h1 = ADest as THierarchy;
        if (h is not null && h1 is not null)
        {
            PivotMarked();
            // The target slot is the destination hierarchy's index in the area, raised to 0 if
            // IndexHier returns a negative value. Convert.ToByte throws OverflowException for an
            // index above 255.
            Grid.Pivoting(h, ALayoutArea, Convert.ToByte(Math.Max(IndexHier(h1, ALayoutArea), 0)), from);
            if (Grid.PivotingBehavior == PivotingBehavior.Default)
                Grid.CellSet.ExpandAllHierarchies(TPossibleDrillActions.PivotInNow, 
                    ALayoutArea == TLayoutArea.lrvColumns,
                    ALayoutArea == TLayoutArea.lrvRows);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected internal override void RemoveHierarhy(object AData, TPivotPanelType APivotPanelType)
    {
        var h = AData as THierarchy;
        if (h is null)
            return;
        PivotMarked();
        // The panel the hierarchy was dragged from is mapped to its layout area, which tells the
        // grid which axis to remove it from.
        var area = APivotPanelType.ConvertTo();
        Grid.PivotingOut(h, area);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected internal override void InsertMeasureTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from)
    {
        throw new Exception("InsertMeasureTo is not implemented");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void InsertMeasureFirst(object AData)
    {
        // Without a measures level or member list there is nothing to reorder, so the call does
        // nothing.
        if (Grid.Measures.Level is not null && Grid.Measures.Level.Members is not null)
        {
            // A TMeasure is resolved to its member in the measures level by unique name. Otherwise
            // the data is used if it already is a TMember, and anything else leaves j null and
            // ends the call.
            var Member = AData as TMeasure;
            TMember j = null;
            if (Member is not null)
                j = Grid.Measures.Level.FindMember(Member.UniqueName);
            else
                j = AData as TMember;

            if (j is not null)
            {
                Grid.BeginUpdate();
                PivotMarked();
                j.Visible = true;
                // Moving to index 0 puts the measure first. The cell set is rebuilt before
                // EndUpdate.
                Grid.Measures.Level.Members.MoveMember(j, 0);
                Grid.CellSet.Rebuild();
                Grid.EndUpdate();
            }
        }
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected internal void InsertMeasureLast(object AData)
    {
        if (Grid.Measures.Level is not null && Grid.Measures.Level.Members is not null)
        {
            var Member = AData as TMeasure;
            TMember j = null;
            if (Member is not null)
                j = Grid.Measures.Level.FindMember(Member.UniqueName);
            else 
                j = AData as TMember;

            if (j is not null)
            {
                Grid.BeginUpdate();
                PivotMarked();
                j.Visible = true;
                // Count-1 is the last slot, so the measure ends up after all others.
                Grid.Measures.Level.Members.MoveMember(j, Grid.Measures.Level.Members.Count-1);
                Grid.EndUpdate();
            }
        }
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected int IndexOfMember(TMember Member)
    {
        // A linear scan by reference. If the member is not in the level, the result equals Count,
        // e.g. 3 for a three-member level.
        int result = 0;
        var N = Grid.Measures.Level.Members.Count;
        result = 0;
        while (result < Grid.Measures.Level.Members.Count)
        {
            if (Grid.Measures.Level.Members[result] == Member)
                return result;
            result += 1;
        }
        return result;
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void InsertMeasureBefor(object AData, object ADest)
    {
        if (Grid.Measures.Level is not null)
        {
            TMember j;
            TMeasure Member = AData as TMeasure;
            if (Member is not null)
                j = Grid.Measures.Level.FindMember(Member.UniqueName);
            else if (AData is TMember)
                j = (TMember)AData;
            else
                return;

            TMeasure MeasureDest = ADest as TMeasure;
            TMember jDest;
            if (MeasureDest is not null)
                jDest = Grid.Measures.Level.FindMember(MeasureDest.UniqueName);
            else if (ADest is TMember)
                jDest = (TMember)ADest;
            else
                return;

            // The destination's position is taken before the move, so the dragged measure lands at
            // the slot the destination held. For example, dropping onto the member at index 2
            // moves the dragged one to index 2.
            int newMemberPos = IndexOfMember(jDest);
            if (j is not null && jDest is not null)
            {
                Grid.BeginUpdate();
                // A hidden measure is made visible before it is moved; a visible one is only
                // moved.
                if (!j.Visible)
                {
                    j.Visible = true;
                    Grid.Measures.Level.Members.MoveMember(j, newMemberPos);
                }
                else
                    Grid.Measures.Level.Members.MoveMember(j, newMemberPos);
                PivotMarked();

                Grid.CellSet.Rebuild();
                Grid.EndUpdate();
            }
        }
    }

    /// <summary>
    /// Hides a measure. A TMeasure is looked up by its unique name in the measures level; a TMember
    /// is used as it is.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void RemoveMeasure(object AData, TPivotPanelType APivotPanelType)
    {
        TMember j = null;
        if (Grid.Measures.Level is not null)
        {
            var Data = AData as TMeasure;
            var Member = AData as TMember;
            if (Data is not null)    
            {
                if (Grid.Measures is not null && Grid.Measures.Level is not null)
                    j = Grid.Measures.Level.FindMember(Data.UniqueName);    
            }
            else if (Member is not null)
                j = (TMember)AData;
            else
            {
                if (Data is not null)
                    Data.Visible = false;
                return;
            }

            if (j is not null)
            {
                Grid.BeginUpdate();
                PivotMarked();
                // j was checked for null just above, so this expression is false and the member is
                // hidden.
                j.Visible = j is null;
                Grid.EndUpdate();
            }
        }
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragDropMeasure(TEventPivotingArgs e)
    {
        // Only drops from the fixed row panel or from the grid itself reorder measures; other
        // sources are ignored.
        switch (e.Source.PivotPanelType)
        {
            case TPivotPanelType.RowFixed:
            case TPivotPanelType.Grid:
                // An IndexTo of -1 means no drop position, so the measure is appended. Any other
                // value inserts it before the drop destination.
                if (e.IndexTo != -1)
                    InsertMeasureBefor(e.DataFrom, e.DragDataDestination);
                else
                    InsertMeasureLast(e.DataFrom);
                break;
        }
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragDropTree(TEventPivotingArgs e)
    {
        // The base handling runs first. Then measures dragged out of a row panel or the fixed
        // column panel onto the tree are hidden.
        base.DragDropTree(e);
        switch (e.Source.PivotPanelType)
        {
            case TPivotPanelType.RowFixed:
            case TPivotPanelType.RowScrolled:
            case TPivotPanelType.ColumnFixed:
                RemoveMeasure(e.DataFrom, e.Source.PivotPanelType);
                break;
        }
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragDropGrid(TEventPivotingArgs e)
    {
        TLayoutArea layoutArea;
        THierarchy H;
        var area = e.Source.PivotPanelType;
        // Only drops that originate from the grid panel are handled here.
        if (area != TPivotPanelType.Grid)
            return;

        if (ItsHierarhy(e.DataFrom))
        {
            layoutArea = TLayoutArea.lrvColumns;
            H = e.DataFrom as THierarchy;

            // Date hierarchies and measure-typed hierarchies go to the column axis; all others go
            // to rows. GetArea supplies the area the drag came from.
            if (H.IsDate || H.TypeOfData == THierarchyDataType.Measure)
                layoutArea = TLayoutArea.lrvColumns;
            else
                layoutArea = TLayoutArea.lrvRows;

            InsertHierarchyTo(e.DataFrom, layoutArea, GetArea(e));
        }
        else if (ItsMeasureOrMemberPointer(e.DataFrom))
            InsertMeasureLast(e.DataFrom);
    }
}
