/*
 * Carries out drag-and-drop pivoting on the OLAP grid. Dimension hierarchies are placed into,
 * reordered in or removed from a layout area through Grid.Pivoting and Grid.PivotingOut. Measures
 * are shown, hidden or reordered by moving their member within the measures level. The DragDrop
 * handlers switch on the source panel type and send the dragged data to the matching insert or
 * remove method. Measure changes are wrapped in BeginUpdate and EndUpdate; moves also rebuild the
 * CellSet. Hierarchy inserts under the Excel2010 behavior also expand the hierarchies in the
 * receiving area.
 */
using System;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    ///    It implements the pivoting of measures and dimensions.
    /// </summary>
    class TOLAPDragDroper : TDragDroper<TOLAPControlGeneral>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPDragDroper(TOLAPControlGeneral AGrid)
            : base(AGrid)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PivotMarked()
        {
        }

        /// <summary>
        ///  Moves of dimensions. 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void InsertHierarchyTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from)
        {
            // Data of any other type makes the cast yield null, so nothing is pivoted.
            THierarchy hier = AData as THierarchy;
            if (hier != null)
            {
                PivotMarked();
                Grid.Pivoting(hier, ALayoutArea, 999, from);
                // Under the Excel2010 behavior the hierarchies are expanded to the next hierarchy.
                // The column flag is true only for laColumn and the row flag only for laRow, so
                // only the area that received the dimension is expanded.
                if (Grid.PivotingBehavior == PivotingBehavior.Excel2010)
                    Grid.CellSet.ExpandAllHierarchies(TPossibleDrillActions.esNextHierarchy, 
                                                      ALayoutArea == TLayoutArea.laColumn,
                                                      ALayoutArea == TLayoutArea.laRow);
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void InsertDataBefor(object AData, object ADest, TLayoutArea ALayoutArea, TLayoutArea from)
        {
            THierarchy Hier = AData as THierarchy;
            THierarchy dest = ADest as THierarchy;
            // Both the dragged item and the drop target must be hierarchies; otherwise the drop is
            // ignored.
            if ((Hier != null) && (dest != null))
            {
                PivotMarked();
                // The target's index in the area is clamped to at least 0, so a negative result
                // from IndexHier inserts at the front. Convert.ToByte throws OverflowException for
                // an index above 255.
                Grid.Pivoting(Hier, ALayoutArea, Convert.ToByte(Math.Max(IndexHier(dest, ALayoutArea), 0)), from);
                if (Grid.PivotingBehavior == PivotingBehavior.Excel2010)
                    Grid.CellSet.ExpandAllHierarchies(TPossibleDrillActions.esNextHierarchy,
                                                      ALayoutArea == TLayoutArea.laColumn,
                                                      ALayoutArea == TLayoutArea.laRow);
            }
        }

        /// <summary>
        ///    Makes invisible the hierarchy element . 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void RemoveHierarhy(object AData, TPivotPanelType APivotPanelType)
        {
            THierarchy hier = AData as THierarchy; 
            // hier is passed by ref, so GetFromData can set it when the cast failed. A null result
            // leaves the layout unchanged.
            GetFromData(AData, ref hier);
            if (hier == null) 
                return;
            PivotMarked();
            // The panel type the drag came from is converted to the layout area the hierarchy is
            // removed from.
            TLayoutArea area = TCommonWF.ConvertTo(APivotPanelType);
            Grid.PivotingOut(hier, area);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void InsertMeasureTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from)
        {
            throw new Exception("InsertMeasureTo is not implemented");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InsertMeasureFirst(object AData)
        {
            // Nothing happens when the measures level or its member list is absent.
            if ((Grid.Measures.Level != null) && (Grid.Measures.Level.Members != null))
            {
                // A measure is resolved by unique name to its member in the measures level, while
                // a member is used as given. Any other data leaves mem null, and nothing changes.
                TMeasure mea = AData as TMeasure;
                TMember mem = null;
                if (mea != null)
                    mem = Grid.Measures.Level.FindMember(mea.UniqueName);
                else
                {
                    mem = AData as TMember;
                }

                if (mem != null)
                {
                    // BeginUpdate and EndUpdate bracket the visibility change, the move and the
                    // rebuild of the cell set.
                    Grid.BeginUpdate();
                    PivotMarked();
                    // A hidden measure is shown (which shows its member too) before it moves to
                    // position 0.
                    Grid.Measures.Find(mem.UniqueName).Visible = true;
                    Grid.Measures.Level.Members.MoveMember(mem, 0);
                    Grid.CellSet.Rebuild();                    
                    Grid.EndUpdate();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void InsertMeasureLast(object AData)
        {
            if ((Grid.Measures.Level != null) && (Grid.Measures.Level.Members != null))
            {
                // This uses the same resolution as InsertMeasureFirst: a measure goes through
                // FindMember by unique name, a member is taken directly, and anything else does
                // nothing.
                TMeasure mea = AData as TMeasure;
                TMember mem = null;
                if (mea != null)
                    mem = Grid.Measures.Level.FindMember(mea.UniqueName);
                else
                {
                    mem = AData as TMember;
                }

                if (mem != null)
                {          
                    Grid.BeginUpdate();
                    PivotMarked();
                    // The measure is shown (which shows its member too); the member alone is not.
                    Grid.Measures.Find(mem.UniqueName).Visible = true;
                    // Count - 1 is the last index; with four members the measure moves to index 3.
                    Grid.Measures.Level.Members.MoveMember(mem, Grid.Measures.Level.Members.Count - 1);                    
                    Grid.CellSet.Rebuild();
                    Grid.EndUpdate();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected int IndexOfMember(TMember Member)
        {
            // Members are compared by reference. When Member is not in the list, the loop runs to
            // the end and Count is returned, for example 4 with four members.
            int Result = 0;
            for (; Result < Grid.Measures.Level.Members.Count; Result++)
                if (Grid.Measures.Level.Members[Result] == Member)
                    break;

            return Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InsertMeasureBefor(object AData, object ADest)
        {
            // Only a measure or a member is accepted on either side; any other type for the
            // dragged data or the target returns without change.
            if (Grid.Measures.Level != null)
            {
                TMember Member;
                TMeasure mea = AData as TMeasure;
                if (mea != null)
                    Member = Grid.Measures.Level.FindMember(mea.UniqueName);
                else
                {
                    if (AData is TMember)
                        Member = (TMember)AData;
                    else
                        return;
                }

                TMeasure dest = ADest as TMeasure;
                TMember DestMember;
                if (dest != null)
                    DestMember = Grid.Measures.Level.FindMember(dest.UniqueName);
                else
                {
                    if (ADest is TMember)
                        DestMember = (TMember)ADest;
                    else
                        return;
                }

                // The dragged member goes before the target: one place less when it stands before
                // it, as taking it out moves the target one place up.
                int ind = IndexOfMember(DestMember);
                // Take the members A, B, C, D. Dragging A before C gives ind 2, reduced to 1 since
                // A stands at 0, which yields B, A, C, D. Dragging D before B keeps ind 1 and
                // yields A, D, B, C.
                if (IndexOfMember(Member) < ind) ind--;
                // The indexes above are computed before this check; the move happens only when
                // both sides resolved to members.
                if ((Member != null) && (DestMember != null))
                {
                    Grid.BeginUpdate();
                    // A hidden member first has its measure made visible and is then moved; a
                    // visible one is only moved.
                    if (!Member.Visible)
                    {
                        Grid.Measures.Find(Member.UniqueName).Visible = true;
                        Grid.Measures.Level.Members.MoveMember(Member, ind);
                    }
                    else
                        Grid.Measures.Level.Members.MoveMember(Member, ind);
                    
                    // In this method PivotMarked runs after the move, whereas the other measure
                    // methods call it before.
                    PivotMarked();
                    Grid.CellSet.Rebuild();
                    Grid.EndUpdate();
                }
            }
        }

        /// <summary>
        ///    Makes a measure hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RemoveMeasure(object AData, TPivotPanelType APivotPanelType)
        {
            TMember member = null;
            if (Grid.Measures.Level != null)
            {
                TMeasure mea = AData as TMeasure;
                TMember mem = AData as TMember;
                // A member is mapped back to its measure by looking it up by unique name in the
                // measures level and then finding the measure under the same name. A measure
                // passed in is used directly.
                if ((mea == null)&&(mem != null)) 
                {
                    if ((Grid.Measures != null) && (Grid.Measures.Level != null))
                        member = Grid.Measures.Level.FindMember(mem.UniqueName);
                    if (member != null)
                        mea = Grid.Measures.Find(member.UniqueName);
                }
                if (mea != null)
                {
                    Grid.BeginUpdate();
                    PivotMarked();
                    // The measure is pivoted out and then marked hidden, both inside one update
                    // bracket.
                    Grid.PivotingOut(mea, true, null);
                    mea.Visible = false;
                    Grid.EndUpdate();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DragDropMeasure(TEventPivotingArgs e)
        {
            switch (e.Source.PivotPanelType) 
            {
                case TPivotPanelType.pptMeasure:  
                case TPivotPanelType.pptTree:
                    // An IndexTo of -1 means there is no target index, so the measure is appended.
                    // Otherwise it goes before the drop target. Drops from other panel types are
                    // ignored.
                    if (e.IndexTo != -1) 
                        InsertMeasureBefor(e.DataFrom, e.DragDataDestination);
                    else
                        InsertMeasureLast(e.DataFrom);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DragDropTree(TEventPivotingArgs e) 
        {
            // The base handling runs first. For the listed panels both removals are tried with the
            // same data, and RemoveMeasure acts only on a measure or on a member that resolves to
            // one.
            base.DragDropTree(e);
            switch (e.Source.PivotPanelType) 
            {
                case TPivotPanelType.pptMeasure:                
                case TPivotPanelType.pptSeries:
                case TPivotPanelType.pptListSeries:
                case TPivotPanelType.pptChangerColor:
                case TPivotPanelType.pptChangerColorFore:
                    RemoveMeasure(e.DataFrom, e.Source.PivotPanelType);
                    RemoveHierarhy(e.DataFrom, e.Source.PivotPanelType);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DragDropGrid(TEventPivotingArgs e)  
        {
            switch (e.Source.PivotPanelType) 
            {
                case TPivotPanelType.pptTree:                                        
                    if (ItsHierarhy(e.DataFrom)) 
                    {
                        // Date hierarchies, marked by IsDate or by the htDates data type, go to
                        // columns; all others go to rows, so the initial laColumn is always
                        // overwritten.
                        TLayoutArea TA = TLayoutArea.laColumn;
                        THierarchy HH = e.DataFrom as THierarchy;
                        if ((HH.IsDate) || 
                            (HH.TypeOfData == THierarchyDataType.htDates))
                            TA = TLayoutArea.laColumn;
                        else
                            TA = TLayoutArea.laRow;

                        // GetArea(e) supplies the area the drag came from.
                        InsertHierarchyTo(e.DataFrom, TA, GetArea(e));
                    } 
                    else 
                        if (ItsMeasureOrMemberPointer(e.DataFrom)) 
                            InsertMeasureLast(e.DataFrom);
                    break;
            }
        }
    }
}
