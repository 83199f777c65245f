using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The cells a control shows: the members of the hierarchies on its rows and columns, as the
    /// user drilled them, their totals, the visible measures, and the data cells whose values the
    /// engine computes for each row and column.
    /// </summary>
    public partial class TCellSet : TCellSetBase, IStreamedObject, IDisposable
#if !CYRITIA_WEB
        , ICellSet
#endif
    {
        internal TCustomOLAPControl FGrid;
        internal List<TCellsetLevel> FRowLevels = new List<TCellsetLevel>();
        internal List<TCellsetLevel> FColumnLevels = new List<TCellsetLevel>();
        internal List<TCellsetMember> FRowMembers = new List<TCellsetMember>();
        internal List<TCellsetMember> FColumnMembers = new List<TCellsetMember>();
        /// <summary>The row-axis node at [fixed column + row * FFixedColumns].</summary>
        internal TCellsetMember[] FRowMembersArray = new TCellsetMember[0];
        /// <summary>The column-axis node at [column + fixed row * ColumnCount].</summary>
        internal TCellsetMember[] FColMembersArray = new TCellsetMember[0];
        internal List<DrillAction> FDrillActions = new List<DrillAction>();
        internal List<TMeasure> FVisibleMeasures = new List<TMeasure>();
        internal Dictionary<string, int> FScrolledNodes = new Dictionary<string, int>();
        internal int FFixedColumns;
        internal int FFixedRows;
        internal int FRowCount;
        internal int FColumnCount;
        internal int FValueSortedColumn = -1;
        internal TValueSortingDirection FValueSortingDirection = TValueSortingDirection.sdAscending;
        internal string latestState;
        private int FRowLeaves;
        private int FColumnLeaves;

        public TCellSet(TCustomOLAPControl AGrid)
        {
            FGrid = AGrid;
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public int ColumnCount { get { return FColumnCount; } }

        /// <summary>The cell at the column and row (column first), as Cells.</summary>
        public ICell this[int Column, int Row]
        {
            get { return Cells(Column, Row); }
        }

        public int RowCount { get { return FRowCount; } }

        public int FixedColumns { get { return FFixedColumns; } }

        /// <summary>The rows of the current pages (all the rows: the cellset shows every member).</summary>
        public int PagedRowCount { get { return FRowCount; } }

        public int PagedColumnCount { get { return FColumnCount; } }

        public int FixedRows { get { return FFixedRows; } }

        public List<TCellsetLevel> RowLevels { get { return FRowLevels; } }

        public List<TCellsetLevel> ColumnLevels { get { return FColumnLevels; } }

        internal Dictionary<string, int> ScrolledNodes { get { return FScrolledNodes; } }

        /// <summary>The data column the rows are sorted by (-1 when the rows keep the members' order).</summary>
        public int ValueSortedColumn
        {
            get { return FValueSortedColumn; }
            set
            {
                if (FValueSortedColumn == value) return;
                FValueSortedColumn = value;
                Rebuild();
            }
        }

        public TValueSortingDirection ValueSortingDirection
        {
            get { return FValueSortingDirection; }
            set
            {
                if (FValueSortingDirection == value) return;
                FValueSortingDirection = value;
                if (FValueSortedColumn >= 0) Rebuild();
            }
        }

        public bool IsRowVisible(int row)
        {
            return row >= 0 && row < FRowCount;
        }

        public bool IsColumnVisible(int column)
        {
            return column >= 0 && column < FColumnCount;
        }

        #region Building

        /// <summary>A place on an axis: a hierarchy, or the measures when Hierarchy is null.</summary>
        private class TSlot
        {
            internal THierarchy Hierarchy;
            internal int FirstLevel;
            internal int Columns = 1;
            internal int Start;
        }

        private List<TSlot> FRowSlots = new List<TSlot>();
        private List<TSlot> FColumnSlots = new List<TSlot>();

        private List<TSlot> MakeSlots(bool rows)
        {
            List<TSlot> slots = new List<TSlot>();
            TAxesLayout layout = FGrid.FLayout;
            if (layout == null) return slots;
            IList<THierarchy> axis = rows ? layout.fRowAxis : layout.fColumnAxis;
            foreach (THierarchy h in axis)
            {
                h.InitHierarchy(-1);
                TLevel first = h.FirstVisibleLevel();
                if (first == null) continue;
                slots.Add(new TSlot { Hierarchy = h, FirstLevel = first.FIndex });
            }
            bool measuresHere = FVisibleMeasures.Count > 0 &&
                (layout.fMeasureLayout == TLayoutArea.laRow) == rows;
#if CYRITIA_WEB
            if (HidesMeasures) measuresHere = false;
#endif
            if (measuresHere)
            {
                TSlot s = new TSlot();
                if (layout.fMeasurePosition == TMeasurePosition.mpFirst) slots.Insert(0, s);
                else slots.Add(s);
            }
            return slots;
        }

        /// <summary>Builds the rows and columns again from the control's layout, drills and filters.</summary>
        public virtual void Rebuild()
        {
            ClearCells();
            if (FGrid == null || FGrid.Cube == null || !FGrid.Active || FGrid.FLayout == null)
            {
                ClearMembers();
                FRowCount = FColumnCount = FFixedColumns = FFixedRows = 0;
                return;
            }
            // The measures stand in the order of their members, which the pivot moves (MoveMember).
            TLevel ml = FGrid.Measures.Level;
            FVisibleMeasures = FGrid.Measures.Where(m => m.Visible).OrderBy(m => ml.FMembers.IndexOf(ml.FindMember(m.UniqueName))).ToList();
            FColumnSlots = MakeSlots(false);
            FRowSlots = MakeSlots(true);
            FColumnMembers = BuildAxis(FColumnSlots, false, FColumnLevels, out FFixedRows, out FColumnLeaves);
            FRowMembers = BuildAxis(FRowSlots, true, FRowLevels, out FFixedColumns, out FRowLeaves);
            // The level captions of the rows have a row of their own under the column headers, which
            // span down to it (the callers look for them there, e.g. 007 "Replacing cell content" at
            // (0,1) with only the measures across); the column level captions keep the last fixed column.
            if (FRowLevels.Count > 0 && FColumnLevels.Count > 0)
            {
                foreach (TCellsetMember n in AllNodes(FColumnMembers))
                    if (n.FAxisLevel + n.FRowSpan == FFixedRows) n.FRowSpan++;
                FFixedRows++;
            }
            FColumnCount = FFixedColumns + FColumnLeaves;
            FRowCount = FFixedRows + FRowLeaves;
            // Positions: rows down the row axis, columns across the column axis.
            int pos = FFixedRows;
            foreach (TCellsetMember n in FRowMembers) pos = Place(n, pos, true);
            pos = FFixedColumns;
            foreach (TCellsetMember n in FColumnMembers) pos = Place(n, pos, false);
            FRowMembersArray = new TCellsetMember[FFixedColumns * FRowCount];
            FColMembersArray = new TCellsetMember[FColumnCount * FFixedRows];
            foreach (TCellsetMember n in FRowMembers) Map(n);
            foreach (TCellsetMember n in FColumnMembers) Map(n);
            ClearCells();
#if !CYRITIA_WEB
            // The control follows the new cells, as after EndUpdate: its list source table, and its
            // grid or chart by geRebuildNodes (within an update, EndUpdate rebuilds and tells it).
            if (!FGrid.IsUpdating)
            {
                RebuildCellsetTable(FGrid.fSavedCellsetRect);
                FGrid.EndChange(TGridEventType.geRebuildNodes);
            }
#endif
        }

        private List<TCellsetMember> BuildAxis(List<TSlot> slots, bool isRow, List<TCellsetLevel> levels, out int fixedCount, out int leaves)
        {
            levels.Clear();
            List<TCellsetMember> result = new List<TCellsetMember>();
            if (slots.Count == 0)
            {
                // An empty axis has one cell, the total of everything, and no level.
                TCellsetMember n = new TCellsetMember(this, null, isRow) { FIsTotal = true };
                result.Add(n);
                fixedCount = 1;
                n.FAxisLevel = 0;
                leaves = 1;
                if (isRow) n.FColSpan = 1; else n.FRowSpan = 1;
                return result;
            }
            foreach (TSlot s in slots) s.Columns = 1;
            BuildSlot(slots, 0, null, new List<TMember>(), result, isRow);
            // The columns of each slot follow from the deepest level shown in it.
            int start = 0;
            foreach (TSlot s in slots)
            {
                s.Start = start;
                if (s.Hierarchy == null)
                {
                    levels.Add(new TCellsetLevel(FGrid.Measures.Level, start, isRow));
                    if (s.Columns > 1)
                        levels.Add(new TCellsetLevel(FGrid.Measures.Level, start + 1, isRow));
                }
                else
                    for (int i = 0; i < s.Columns; i++)
                        levels.Add(new TCellsetLevel(s.Hierarchy.Levels[Math.Min(s.FirstLevel + i, s.Hierarchy.Levels.Count - 1)], start + i, isRow));
                start += s.Columns;
            }
            fixedCount = start;
            leaves = 0;
            foreach (TCellsetMember n in result)
                leaves += SetAxisLevels(n, slots, fixedCount);
            return result;
        }

        /// <summary>Sets the fixed column (row) of the node and its span there; returns the leaves under it.</summary>
        private int SetAxisLevels(TCellsetMember n, List<TSlot> slots, int fixedCount)
        {
            n.FAxisLevel = slots[n.FSlot].Start + n.FLevelOffset;
            int leaves = 0;
            int firstChild = fixedCount;
            foreach (TCellsetMember c in n.FChildren)
            {
                leaves += SetAxisLevels(c, slots, fixedCount);
                firstChild = Math.Min(firstChild, c.FAxisLevel);
            }
            int span = Math.Max(1, firstChild - n.FAxisLevel);
            if (n.FIsRow) n.FColSpan = span; else n.FRowSpan = span;
            return n.FChildren.Count == 0 ? 1 : leaves;
        }

        private int Place(TCellsetMember n, int pos, bool isRow)
        {
            if (isRow)
            {
                n.FStartColumn = n.FAxisLevel;
                n.FStartRow = pos;
            }
            else
            {
                n.FStartRow = n.FAxisLevel;
                n.FStartColumn = pos;
            }
            if (n.FChildren.Count == 0)
            {
                if (isRow) n.FRowSpan = 1; else n.FColSpan = 1;
                return pos + 1;
            }
            int p = pos;
            foreach (TCellsetMember c in n.FChildren)
                p = Place(c, p, isRow);
            if (isRow) n.FRowSpan = p - pos; else n.FColSpan = p - pos;
            return p;
        }

        /// <summary>Enters a member and its children in the row or column member arrays at the cells they span (the chart's cell set maps the same way).</summary>
        internal void Map(TCellsetMember n)
        {
            for (int r = n.FStartRow; r < n.FStartRow + n.FRowSpan; r++)
                for (int c = n.FStartColumn; c < n.FStartColumn + n.FColSpan; c++)
                {
                    if (n.FIsRow)
                    {
                        if (c < FFixedColumns && r < FRowCount)
                            FRowMembersArray[c + r * FFixedColumns] = n;
                    }
                    else if (r < FFixedRows && c < FColumnCount)
                        FColMembersArray[c + r * FColumnCount] = n;
                }
            foreach (TCellsetMember c in n.FChildren) Map(c);
        }

        private void BuildSlot(List<TSlot> slots, int slot, TCellsetMember parent, List<TMember> path, List<TCellsetMember> list, bool isRow)
        {
            TSlot s = slots[slot];
            if (s.Hierarchy == null)
            {
                foreach (TMeasure m in FVisibleMeasures)
                {
                    TCellsetMember n = NewNode(parent, path, isRow, slot, 0);
                    n.FMeasure = m;
                    n.FMeasureID = m.UniqueName;
                    n.FMember = FGrid.Measures.Level.FindMember(m.UniqueName);
                    list.Add(n);
                    List<TMeasureShowMode> modes = m.ShowModes.VisibleModes;
                    if (modes.Count > 1)
                    {
                        s.Columns = 2;
                        foreach (TMeasureShowMode mode in modes)
                        {
                            TCellsetMember mn = NewNode(n, path, isRow, slot, 1);
                            mn.FMeasure = m;
                            mn.FMeasureID = m.UniqueName;
                            mn.FMode = mode;
                            n.FChildren.Add(mn);
                            if (slot + 1 < slots.Count)
                                BuildSlot(slots, slot + 1, mn, path, mn.FChildren, isRow);
                        }
                    }
                    else
                    {
                        if (modes.Count == 1) n.FMode = modes[0];
                        if (slot + 1 < slots.Count)
                            BuildSlot(slots, slot + 1, n, path, n.FChildren, isRow);
                    }
                }
                return;
            }
            TLevel level = s.Hierarchy.Levels[s.FirstLevel];
            List<TCellsetMember> nodes = new List<TCellsetMember>();
            // a level's filter leaves out the members it refuses, which have no data then
            foreach (TMember m in level.Members)
                if (m.FVisible && ((path.Count == 0 && level.FFilter == null) || HasData(path, m)))
                    AddMemberNode(slots, slot, m, 0, parent, path, nodes, isRow);
            SortByValue(nodes, isRow);
            TTotalAppearance ta = s.Hierarchy.TotalAppearance;
            TCellsetMember total = null;
            if (ta != TTotalAppearance.taInvisible || nodes.Count == 0)
            {
                total = NewNode(parent, path, isRow, slot, 0);
                total.FIsTotal = true;
                total.FMember = parent != null ? parent.FMember : null;
                ContinueTotal(slots, slot, total, isRow);
            }
            if (total != null && ta == TTotalAppearance.taFirst) list.Add(total);
            list.AddRange(nodes);
            if (total != null && ta != TTotalAppearance.taFirst) list.Add(total);
        }

        /// <summary>
        /// Whether a member nested in the members of the path has a value for a visible measure;
        /// nested members without data are left out, as the fact table has no such combination.
        /// Calculated and group members are always shown.
        /// </summary>
        private bool HasData(List<TMember> path, TMember m)
        {
            if (FVisibleMeasures.Count == 0 || FGrid.Engine == null || m.FCubeMember == null) return true;
#if CYRITIA_WEB
            if (m.FLevel != null && m.FLevel.FHierarchy != null && m.FLevel.FHierarchy.FShowEmptyLines) return true;
#endif
            ICubeAddress a = new ICubeAddress(FGrid);
            foreach (TMember p in path) a.AddMember(p);
            a.AddMember(m);
            if (a.HasCustomMembers) return true;
            foreach (TMeasure measure in FVisibleMeasures)
            {
                a.Measure = measure;
                object v;
                if (FGrid.Engine.GetValue(a, out v) && v != null) return true;
            }
            return false;
        }

        /// <summary>Totals continue only into the measures, so every total row has its measures.</summary>
        private void ContinueTotal(List<TSlot> slots, int slot, TCellsetMember total, bool isRow)
        {
            for (int i = slot + 1; i < slots.Count; i++)
                if (slots[i].Hierarchy == null)
                {
                    BuildSlot(slots, i, total, total.FPath, total.FChildren, isRow);
                    return;
                }
        }

        private TCellsetMember NewNode(TCellsetMember parent, List<TMember> path, bool isRow, int slot, int levelOffset)
        {
            TCellsetMember n = new TCellsetMember(this, parent, isRow);
            n.FSlot = slot;
            n.FLevelOffset = levelOffset;
            n.FPath.AddRange(path);
            return n;
        }

        internal bool IsOpened(List<TMember> path, TPossibleDrillActions action)
        {
            foreach (DrillAction d in FDrillActions)
                if (d.Matches(path, action)) return true;
            return false;
        }

        private void AddMemberNode(List<TSlot> slots, int slot, TMember m, int levelOffset, TCellsetMember parent,
            List<TMember> path, List<TCellsetMember> list, bool isRow)
        {
            TSlot s = slots[slot];
            TCellsetMember n = NewNode(parent, path, isRow, slot, levelOffset);
            n.FMember = m;
            n.FIndent = m.FDepth;
            n.FPath.Add(m);
            list.Add(n);
            if (levelOffset + 1 > s.Columns) s.Columns = levelOffset + 1;

            List<TMember> children = m.FChildren.Where(c => c.FVisible).ToList();
            List<TMember> nextLevel = m.FNextLevelChildren.Where(c => c.FVisible).ToList();
            bool nextSlot = slot + 1 < slots.Count;
            bool nextIsMeasures = nextSlot && slots[slot + 1].Hierarchy == null;

            if (children.Count > 0) n.FPossibleDrillActions |= TPossibleDrillActions.esParentChild;
            if (nextLevel.Count > 0) n.FPossibleDrillActions |= TPossibleDrillActions.esNextLevel;
            if (nextSlot && !nextIsMeasures) n.FPossibleDrillActions |= TPossibleDrillActions.esNextHierarchy;

            // Parent-child children follow the member in the same column, indented.
            if (children.Count > 0 && IsOpened(n.FPath, TPossibleDrillActions.esParentChild))
            {
                n.FOpened |= TPossibleDrillActions.esParentChild;
                foreach (TMember c in children)
                    AddMemberNode(slots, slot, c, levelOffset, parent, path, list, isRow);
            }

            TLevel nextLvl = m.FLevel != null && m.FLevel.FHierarchy != null && m.FLevel.FIndex + 1 < m.FLevel.FHierarchy.FLevels.Count
                ? m.FLevel.FHierarchy.FLevels[m.FLevel.FIndex + 1] : null;
            bool openLevel = nextLevel.Count > 0 &&
                ((nextLvl != null && nextLvl.FVisible && m.FLevel.FVisible) || IsOpened(n.FPath, TPossibleDrillActions.esNextLevel));
            if (openLevel)
            {
                n.FOpened |= TPossibleDrillActions.esNextLevel;
                List<TCellsetMember> nodes = new List<TCellsetMember>();
                foreach (TMember c in nextLevel)
                    AddMemberNode(slots, slot, c, levelOffset + 1, n, path, nodes, isRow);
                SortByValue(nodes, isRow);
                TTotalAppearance ta = s.Hierarchy.TotalAppearance;
                TCellsetMember total = null;
                if (ta != TTotalAppearance.taInvisible)
                {
                    total = NewNode(n, n.FPath, isRow, slot, levelOffset + 1);
                    total.FIsTotal = true;
                    total.FMember = m;
                    if (levelOffset + 2 > s.Columns) s.Columns = levelOffset + 2;
                    ContinueTotal(slots, slot, total, isRow);
                }
                if (total != null && ta == TTotalAppearance.taFirst) n.FChildren.Add(total);
                n.FChildren.AddRange(nodes);
                if (total != null && ta != TTotalAppearance.taFirst) n.FChildren.Add(total);
                return;
            }
            if (nextSlot && (nextIsMeasures || IsOpened(n.FPath, TPossibleDrillActions.esNextHierarchy)))
            {
                if (!nextIsMeasures) n.FOpened |= TPossibleDrillActions.esNextHierarchy;
                BuildSlot(slots, slot + 1, n, n.FPath, n.FChildren, isRow);
            }
            else if (nextSlot)
            {
                // A closed member still has its measures, if they come after the next hierarchies.
                ContinueTotal(slots, slot, n, isRow);
            }
        }

        /// <summary>Sorts sibling row nodes by their values in the sorted column.</summary>
        private void SortByValue(List<TCellsetMember> nodes, bool isRow)
        {
            if (!isRow || FValueSortedColumn < 0 || nodes.Count < 2) return;
            int col = FValueSortedColumn - FFixedColumns;
            TCellsetMember colNode = null;
            int i = 0;
            foreach (TCellsetMember leaf in Leaves(FColumnMembers))
            {
                if (i == col) { colNode = leaf; break; }
                i++;
            }
            if (colNode == null) return;
            ICubeAddress colAddr = colNode.GetAddress();
            Dictionary<TCellsetMember, double> values = new Dictionary<TCellsetMember, double>();
            foreach (TCellsetMember n in nodes)
            {
                ICubeAddress a = MergeAddress(n.GetAddress(), colAddr);
                object v;
                double d = double.MinValue;
                if (FGrid.Engine.GetCellValue(a, out v) && RadarUtils.IsNumeric(v))
                    d = Convert.ToDouble(v);
                values[n] = d;
            }
            List<TCellsetMember> sorted = nodes.OrderBy(n => values[n]).ToList();
            if (FValueSortingDirection == TValueSortingDirection.sdDescending) sorted.Reverse();
            nodes.Clear();
            nodes.AddRange(sorted);
        }

        private static IEnumerable<TCellsetMember> Leaves(List<TCellsetMember> nodes)
        {
            foreach (TCellsetMember n in nodes)
            {
                if (n.FChildren.Count == 0) yield return n;
                else
                    foreach (TCellsetMember c in Leaves(n.FChildren)) yield return c;
            }
        }

        internal static ICubeAddress MergeAddress(ICubeAddress rows, ICubeAddress columns)
        {
            ICubeAddress a = rows.Clone();
            foreach (TMember m in columns.FLevelsAndMembers.Values)
                a.AddMember(m);
            if (a.FMeasure == null)
            {
                a.Measure = columns.FMeasure;
                a.MeasureMode = columns.FMeasureMode;
            }
#if CYRITIA_WEB
            if (a.FMeasure == null && a.FGrid != null && a.FGrid.CellSet != null && a.FGrid.CellSet.HidesMeasures)
                a.Measure = a.FGrid.CellSet.FVisibleMeasures[0];
#endif
            return a;
        }

        #endregion

        #region Cells

        internal TCellsetMember RowNode(int column, int row)
        {
            int i = column + row * FFixedColumns;
            return i >= 0 && i < FRowMembersArray.Length ? FRowMembersArray[i] : null;
        }

        internal TCellsetMember ColumnNode(int column, int row)
        {
            int i = column + row * FColumnCount;
            return i >= 0 && i < FColMembersArray.Length ? FColMembersArray[i] : null;
        }

        internal override ICell Cells_Creator(int AColumn, int ARow)
        {
            if (AColumn < FFixedColumns && ARow < FFixedRows)
            {
                if (ARow == FFixedRows - 1 && AColumn < FRowLevels.Count && FRowLevels[AColumn].FLevel != null)
                    return new T_LevelCell(this, FRowLevels[AColumn], AColumn, ARow);
                if (AColumn == FFixedColumns - 1 && ARow < FColumnLevels.Count && FColumnLevels[ARow].FLevel != null)
                    return new T_LevelCell(this, FColumnLevels[ARow], AColumn, ARow);
                return new TCellSetEmptyCell(this, AColumn, ARow);
            }
            if (ARow < FFixedRows)
            {
                TCellsetMember n = ColumnNode(AColumn, ARow);
                if (n == null) return new TCellSetEmptyCell(this, AColumn, ARow);
                return new T_MemberCell(this, n);
            }
            if (AColumn < FFixedColumns)
            {
                TCellsetMember n = RowNode(AColumn, ARow);
                if (n == null) return new TCellSetEmptyCell(this, AColumn, ARow);
                return new T_MemberCell(this, n);
            }
#if CYRITIA_WEB
            try
            {
                return new TCellSetDataCell(this, AColumn, ARow);
            }
            catch (Exception e)
            {
                return new T_ErrorCell(this, AColumn, ARow, e.Message);
            }
#else
            return new TCellSetDataCell(this, AColumn, ARow);
#endif
        }

        /// <summary>
        /// The member cell of the member with the display name (the first found, rows first); in an
        /// update of the control the cells are built first from the layout so far.
        /// </summary>
        public IMemberCell FindMember(string displayName)
        {
            if (FGrid != null && FGrid.IsUpdating) Rebuild();
            foreach (TCellsetMember n in AllNodes(FRowMembers).Concat(AllNodes(FColumnMembers)))
                if (!n.FIsTotal && n.FMember != null &&
                    string.Compare(n.FMember.DisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return (IMemberCell)Cells(n.FStartColumn, n.FStartRow);
            return null;
        }

        /// <summary>The member cell of the member (the first found, rows first), as FindMember(string).</summary>
        public IMemberCell FindMember(TMember member)
        {
            if (FGrid != null && FGrid.IsUpdating) Rebuild();
            foreach (TCellsetMember n in AllNodes(FRowMembers).Concat(AllNodes(FColumnMembers)))
                if (!n.FIsTotal && n.FMember == member)
                    return (IMemberCell)Cells(n.FStartColumn, n.FStartRow);
            return null;
        }

        internal static IEnumerable<TCellsetMember> AllNodes(List<TCellsetMember> nodes)
        {
            foreach (TCellsetMember n in nodes)
            {
                yield return n;
                foreach (TCellsetMember c in AllNodes(n.FChildren)) yield return c;
            }
        }

        #endregion

        #region Drilling

        /// <summary>Opens or closes the member of the node.</summary>
        internal void DoDrillAction(TCellsetMember n, TPossibleDrillActions action)
        {
            if (n == null || n.FMember == null) return;
            // Several actions together (the grid's double-click gives all the possible ones) do what
            // the member's first drill button does: close it, else open the next hierarchy, the
            // children or the next level.
            foreach (TPossibleDrillActions a in new[] { TPossibleDrillActions.esCollapsed, TPossibleDrillActions.esNextHierarchy,
                TPossibleDrillActions.esParentChild, TPossibleDrillActions.esNextLevel })
                if ((action & a) != 0) { action = a; break; }
            if (action == TPossibleDrillActions.esCollapsed || (n.FOpened & action) != 0)
            {
                // Closing: the member's own drills go, and drills of whole hierarchies skip it.
                FDrillActions.RemoveAll(d => d.FMembers.Count > 0 && d.Matches(n.FPath, d.FAction) &&
                    (action == TPossibleDrillActions.esCollapsed || d.FAction == action));
                foreach (DrillAction d in FDrillActions)
                    if (d.FMembers.Count == 0 && d.FHierarchy == n.FMember.FLevel.FHierarchy &&
                        (action == TPossibleDrillActions.esCollapsed || d.FAction == action))
                        d.FDrillUps.Add(n.FMember);
            }
            else
            {
                foreach (DrillAction d in FDrillActions)
                    if (d.FMembers.Count == 0 && d.FAction == action)
                        d.FDrillUps.Remove(n.FMember);
                if (!IsOpened(n.FPath, action))
                    FDrillActions.Add(new DrillAction(action, n.FPath));
            }
            Rebuild();
        }

        /// <summary>
        /// Opens every member of the hierarchies on the chosen axes with the action (the last
        /// hierarchy of an axis has nothing to open into).
        /// </summary>
        public void ExpandAllHierarchies(TPossibleDrillActions action, bool columns, bool rows)
        {
            if (FGrid == null || FGrid.FLayout == null) return;
            List<THierarchy> hs = new List<THierarchy>();
            if (columns) hs.AddRange(FGrid.FLayout.fColumnAxis);
            if (rows) hs.AddRange(FGrid.FLayout.fRowAxis);
            foreach (THierarchy h in hs)
            {
                FDrillActions.RemoveAll(d => d.FHierarchy == h && d.FAction == action);
                FDrillActions.Add(new DrillAction(action, h));
            }
            if (!FGrid.IsUpdating) Rebuild();
        }

        /// <summary>Closes every member of the level (its drills and those of its hierarchy go).</summary>
        public void CollapseAllNodes(TLevel level)
        {
            if (level == null || level.FHierarchy == null) return;
            THierarchy h = level.FHierarchy;
            FDrillActions.RemoveAll(d => d.FHierarchy == h &&
                (d.FMembers.Count == 0 || (d.Member != null && d.Member.FLevel == level)));
            if (FGrid != null && !FGrid.IsUpdating) Rebuild();
        }

        /// <summary>Drops the drills of hierarchies no longer on the rows or columns.</summary>
        internal void OptimizeDrills()
        {
            if (FGrid == null || FGrid.FLayout == null) return;
            List<THierarchy> onAxes = FGrid.FLayout.fRowAxis.Concat(FGrid.FLayout.fColumnAxis).ToList();
            FDrillActions.RemoveAll(d =>
                (d.FHierarchy != null && !onAxes.Contains(d.FHierarchy)) ||
                d.FMembers.Any(m => m.FLevel == null || !onAxes.Contains(m.FLevel.FHierarchy)));
        }

        #endregion

        /// <summary>Fills the control's data table (its list source) from the cells.</summary>
        internal void RebuildCellsetTable(System.Drawing.Rectangle selection)
        {
#if !CYRITIA_WEB
            if (FGrid == null || FGrid.fCellSetTableMode == TCellsetTableMode.ctmNone || !FGrid.Active) return;
            FGrid.GetOLAPData(FGrid.fCellSetTable, selection, FGrid.fCellSetTableMode);
#endif
        }

        internal void ClearMembers()
        {
            ClearCells();
            FRowMembers.Clear();
            FColumnMembers.Clear();
            FRowLevels.Clear();
            FColumnLevels.Clear();
            FRowMembersArray = new TCellsetMember[0];
            FColMembersArray = new TCellsetMember[0];
        }

        public void Dispose()
        {
            ClearMembers();
            FDrillActions.Clear();
        }

        #region IStreamedObject

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgList);
            TStreamUtils.WriteTag(writer, Tags.tgList_Count);
            TStreamUtils.WriteInt32(writer, FDrillActions.Count);
            foreach (DrillAction d in FDrillActions)
            {
                TStreamUtils.WriteTag(writer, Tags.tgList_Item);
                List<object> data = new List<object>();
                data.Add((int)d.FAction);
                data.Add(d.FHierarchy != null ? d.FHierarchy.UniqueName : "");
                foreach (TMember m in d.FMembers) data.Add(m.UniqueName);
                TStreamUtils.WriteObject(writer, data);
            }
            TStreamUtils.WriteInt32(writer, FValueSortedColumn, Tags.tgCellset_SortedColumnIndex);
            TStreamUtils.WriteInt32(writer, (int)FValueSortingDirection, Tags.tgCellset_SortingDirection);
#if CYRITIA_WEB
            // the web grid's comments on cells: address and comment, one pair after the other
            TStreamUtils.WriteTag(writer, Tags.tgCellset_Comments);
            TStreamUtils.WriteObject(writer, FComments.SelectMany(c => new object[] { c.Key, c.Value }).ToList());
#endif
            TStreamUtils.WriteTag(writer, Tags.tgList_EOT);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            FDrillActions.Clear();
            TStreamUtils.CheckTag(reader, Tags.tgList);
            for (Tags tag = TStreamUtils.ReadTag(reader); tag != Tags.tgList_EOT; tag = TStreamUtils.ReadTag(reader))
            {
                if (tag == Tags.tgCellset_SortedColumnIndex)
                {
                    FValueSortedColumn = TStreamUtils.ReadInt32(reader);
                    continue;
                }
                if (tag == Tags.tgCellset_SortingDirection)
                {
                    FValueSortingDirection = (TValueSortingDirection)TStreamUtils.ReadInt32(reader);
                    continue;
                }
#if CYRITIA_WEB
                if (tag == Tags.tgCellset_Comments)
                {
                    System.Collections.IList comments = (System.Collections.IList)TStreamUtils.ReadObject(reader);
                    for (int i = 0; i + 1 < comments.Count; i += 2)
                        FComments[(string)comments[i]] = (string)comments[i + 1];
                    continue;
                }
#endif
                if (tag != Tags.tgList_Item)
                {
                    TStreamUtils.SkipValue(reader);
                    continue;
                }
                System.Collections.IList data = (System.Collections.IList)TStreamUtils.ReadObject(reader);
                TPossibleDrillActions action = (TPossibleDrillActions)(int)data[0];
                if (data.Count == 2)
                {
                    THierarchy h = FGrid.Dimensions.FindHierarchy((string)data[1]);
                    if (h != null) FDrillActions.Add(new DrillAction(action, h));
                    continue;
                }
                List<TMember> members = new List<TMember>();
                for (int i = 2; i < data.Count; i++)
                {
                    TMember m = FGrid.Dimensions.FindMember((string)data[i]);
                    if (m == null) { members = null; break; }
                    members.Add(m);
                }
                if (members != null) FDrillActions.Add(new DrillAction(action, members));
            }
        }

        #endregion
    }
}
