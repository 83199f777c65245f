using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// The cell set of a chart. The levels shown on the rows and columns lay the charts out in a
    /// grid, like the grid's cell set, except for the last column level, whose members go along
    /// the X axis of each chart (when no measure is on the X axis). Each data cell holds one chart
    /// area per measure group on the Y axis, each area a series per measure (and per member of a
    /// level on the colour axis), and each series a point per X member (and per member of the
    /// details, size and shape axes), with the values the engine computes.
    /// </summary>
    public class TChartCellSet : TCellSet
    {
        internal List<List<TMember>> fRowChartMembers = new List<List<TMember>>();
        internal List<List<TMember>> fColumnChartMembers = new List<List<TMember>>();
        internal List<TMember> fColorChartMembers;
        internal List<TMember> fSizeChartMembers;
        internal List<TMember> fShapeChartMembers;
        internal TChartAxisDescriptor fXAxisDescriptor;
        internal TChartAxesDescriptor fYAxesDescriptor;
        internal TChartAxisDescriptor fColorAxisDescriptor;
        internal TChartAxisDescriptor fSizeAxisDescriptor;
        internal TChartAxisDescriptor fShapeAxisDescriptor;
        internal TLevel fXLevel;
        internal TLevel fYLevel;
        private TChartCell[] FChartCells = new TChartCell[0];

        public TChartCellSet(TCustomOLAPControl AGrid)
            : base(AGrid)
        {
        }

        public IList<TMember> ColorChartMembers { get { return fColorChartMembers; } }

        public IList<TMember> SizeChartMembers { get { return fSizeChartMembers; } }

        public IList<TMember> ShapeChartMembers { get { return fShapeChartMembers; } }

        public TChartAxisDescriptor XAxisDescriptor { get { return fXAxisDescriptor; } }

        public TChartAxesDescriptor YAxesDescriptor { get { return fYAxesDescriptor; } }

        public TChartAxisDescriptor ColorAxisDescriptor { get { return fColorAxisDescriptor; } }

        public TChartAxisDescriptor SizeAxisDescriptor { get { return fSizeAxisDescriptor; } }

        public TChartAxisDescriptor ShapeAxisDescriptor { get { return fShapeAxisDescriptor; } }

        /// <summary>
        /// The number of chart columns and rows.
        /// </summary>
        internal int ChartColumnCount { get { return fColumnChartMembers.Count; } }

        internal int ChartRowCount { get { return fRowChartMembers.Count; } }

        /// <summary>
        /// The chart cell at a data column and row counted from the first chart.
        /// </summary>
        internal TChartCell ChartCell(int AChartColumn, int AChartRow)
        {
            int i = AChartColumn + AChartRow * ChartColumnCount;
            return AChartColumn >= 0 && AChartColumn < ChartColumnCount && i >= 0 && i < FChartCells.Length ? FChartCells[i] : null;
        }

        internal IEnumerable<TChartCell> ChartCells { get { return FChartCells; } }

        internal override ICell Cells_Creator(int AColumn, int ARow)
        {
            if (AColumn >= FFixedColumns && ARow >= FFixedRows)
            {
                TChartCell c = ChartCell(AColumn - FFixedColumns, ARow - FFixedRows);
                if (c != null) return c;
            }
            return base.Cells_Creator(AColumn, ARow);
        }

        #region Building

        /// <summary>
        /// The levels a hierarchy shows: its visible levels in their order, or the first visible
        /// one.
        /// </summary>
        private static IEnumerable<TLevel> ShownLevels(THierarchy AHierarchy)
        {
            AHierarchy.InitHierarchy(-1);
            List<TLevel> result = new List<TLevel>();
            foreach (TLevel l in AHierarchy.Levels)
                if (l.Visible) result.Add(l);
            if (result.Count == 0 && AHierarchy.FirstVisibleLevel() != null)
                result.Add(AHierarchy.FirstVisibleLevel());
            return result;
        }

        private static List<TLevel> ShownLevels(IEnumerable<THierarchy> AAxis)
        {
            return AAxis.SelectMany(ShownLevels).ToList();
        }

        /// <summary>
        /// The level an item of the colour, size, shape or details axis splits by: a hierarchy's
        /// deepest visible level (the level it is drilled to, DetailsHierarchyTo).
        /// </summary>
        private static TLevel LevelOf(IDescriptionable AItem)
        {
            TLevel level = AItem as TLevel;
            if (level != null) return level;
            THierarchy h = AItem as THierarchy;
            return h != null ? h.Levels.LastOrDefault(l => l.Visible) ?? h.FirstVisibleLevel() : null;
        }

        /// <summary>
        /// The visible members of the level; where APath holds a member of the same hierarchy,
        /// only those under it.
        /// </summary>
        private static List<TMember> MembersOf(TLevel ALevel, IList<TMember> APath)
        {
            List<TMember> result = new List<TMember>();
            if (ALevel == null) return result;
            List<TMember> owners = APath == null ? new List<TMember>() :
                APath.Where(p => p != null && p.Level != null && p.Level.Hierarchy == ALevel.Hierarchy && p.Level != ALevel).ToList();
            foreach (TMember m in ALevel.OrderedMembers())
                if (m.FVisible && owners.All(o => o.IsAncestorFor(m)))
                    result.Add(m);
            return result;
        }

        /// <summary>
        /// The nodes of the members of ALevels[ADepth] under APath, each with those of the levels
        /// after it. A member drilled to the next level of its hierarchy (by its drill buttons, as
        /// in the grid) has that level's members under it first; AShown gets the levels of the
        /// depths so added.
        /// </summary>
        private List<TCellsetMember> BuildNodes(List<TLevel> ALevels, int ADepth, TCellsetMember AParent, List<TMember> APath,
            bool AIsRow, List<TCellsetMember> ALeaves, List<TLevel> AShown)
        {
            List<TCellsetMember> result = new List<TCellsetMember>();
            if (ALevels.Count == 0)
            {
                // An empty axis has one cell: the total of everything.
                TCellsetMember n = new TCellsetMember(this, null, AIsRow) { FIsTotal = true };
                result.Add(n);
                ALeaves.Add(n);
                return result;
            }
            foreach (TMember m in MembersOf(ALevels[ADepth], APath))
            {
                TCellsetMember n = new TCellsetMember(this, AParent, AIsRow);
                n.FMember = m;
                n.FSlot = ADepth;
                n.FAxisLevel = ADepth;
                n.FPath.AddRange(APath);
                n.FPath.Add(m);
                List<TLevel> levels = ALevels;
                TLevel next = m.FLevel.FIndex + 1 < m.FLevel.FHierarchy.FLevels.Count ? m.FLevel.FHierarchy.FLevels[m.FLevel.FIndex + 1] : null;
                if (next != null && !ALevels.Contains(next) && next != fXLevel && next != fYLevel && m.FNextLevelChildren.Any(c => c.FVisible))
                {
                    n.FPossibleDrillActions = TPossibleDrillActions.esNextLevel;
                    if (IsOpened(n.FPath, TPossibleDrillActions.esNextLevel))
                    {
                        n.FOpened = TPossibleDrillActions.esNextLevel;
                        levels = new List<TLevel>(ALevels);
                        levels.Insert(ADepth + 1, next);
                        if (AShown.Count < levels.Count) AShown.Add(levels[AShown.Count]);
                    }
                }
                if (ADepth + 1 < levels.Count)
                    n.FChildren.AddRange(BuildNodes(levels, ADepth + 1, n, n.FPath, AIsRow, ALeaves, AShown));
                if (n.FChildren.Count == 0)
                    ALeaves.Add(n);
                result.Add(n);
            }
            return result;
        }

        /// <summary>
        /// Places the node from the position along its axis; a node without children spans the
        /// rest of the fixed area. Returns the position after the node's leaves.
        /// </summary>
        private int Place(TCellsetMember n, int APos)
        {
            if (n.FIsRow)
            {
                n.FStartColumn = n.FAxisLevel;
                n.FStartRow = APos;
                n.FColSpan = n.FChildren.Count == 0 ? FFixedColumns - n.FAxisLevel : 1;
            }
            else
            {
                n.FStartRow = n.FAxisLevel;
                n.FStartColumn = APos;
                n.FRowSpan = n.FChildren.Count == 0 ? FFixedRows - n.FAxisLevel : 1;
            }
            int p = APos + (n.FChildren.Count == 0 ? 1 : 0);
            foreach (TCellsetMember c in n.FChildren)
                p = Place(c, p);
            if (n.FIsRow) n.FRowSpan = p - APos; else n.FColSpan = p - APos;
            return p;
        }

        private void ClearChart()
        {
            FChartCells = new TChartCell[0];
            fRowChartMembers = new List<List<TMember>>();
            fColumnChartMembers = new List<List<TMember>>();
            fColorChartMembers = null;
            fSizeChartMembers = null;
            fShapeChartMembers = null;
            fXAxisDescriptor = null;
            fYAxesDescriptor = null;
            fColorAxisDescriptor = null;
            fSizeAxisDescriptor = null;
            fShapeAxisDescriptor = null;
            fXLevel = null;
            fYLevel = null;
        }

        /// <summary>
        /// Builds the chart grid and the charts again from the control's layout.
        /// </summary>
        public override void Rebuild()
        {
            ClearChart();
            ClearMembers();
            FRowCount = FColumnCount = FFixedColumns = FFixedRows = 0;
            if (FGrid == null || FGrid.Cube == null || !FGrid.Active || FGrid.FLayout == null)
                return;
            TAxesLayout layout = FGrid.FLayout;
            FVisibleMeasures = FGrid.Measures.Where(m => m.Visible).ToList();
            layout.fRowLevels = ShownLevels(layout.fRowAxis);
            layout.fColumnLevels = ShownLevels(layout.fColumnAxis);
            List<TMeasureGroup> groups = new List<TMeasureGroup>(layout.fYAxisMeasures);
            TMeasure xMeasure = layout.fXAxisMeasure;
            List<TLevel> rowLevels = new List<TLevel>(layout.fRowLevels);
            List<TLevel> columnLevels = new List<TLevel>(layout.fColumnLevels);
            // The last column level goes along the X axis unless a measure is there; the last row
            // level goes along the Y axis when only the X axis has a measure.
            if (xMeasure == null && columnLevels.Count > 0)
            {
                fXLevel = columnLevels[columnLevels.Count - 1];
                columnLevels.RemoveAt(columnLevels.Count - 1);
                // When the colour axis holds the X level's hierarchy, or the one the X level is
                // made of (a pie's slices follow the last column level), its members split the
                // series and the X axis has one place.
                TLevel colorLevel = LevelOf(layout.fColorAxisItem);
                if (colorLevel != null && (colorLevel.Hierarchy == fXLevel.Hierarchy || colorLevel.Hierarchy == fXLevel.ConvertLevelToHierarchy()))
                    fXLevel = null;
            }
            if (xMeasure != null && groups.Count == 0 && rowLevels.Count > 0)
            {
                fYLevel = rowLevels[rowLevels.Count - 1];
                rowLevels.RemoveAt(rowLevels.Count - 1);
            }

            List<TCellsetMember> rowLeaves = new List<TCellsetMember>();
            List<TCellsetMember> columnLeaves = new List<TCellsetMember>();
            FRowMembers = BuildNodes(new List<TLevel>(rowLevels), 0, null, new List<TMember>(), true, rowLeaves, rowLevels);
            FColumnMembers = BuildNodes(new List<TLevel>(columnLevels), 0, null, new List<TMember>(), false, columnLeaves, columnLevels);
            FFixedColumns = Math.Max(1, rowLevels.Count);
            FFixedRows = Math.Max(1, columnLevels.Count);
            FRowCount = FFixedRows + rowLeaves.Count;
            FColumnCount = FFixedColumns + columnLeaves.Count;
            FRowLevels.Clear();
            FColumnLevels.Clear();
            // An empty axis has its total cell and no level.
            for (int i = 0; i < rowLevels.Count; i++)
                FRowLevels.Add(new TCellsetLevel(rowLevels[i], i, true));
            for (int i = 0; i < columnLevels.Count; i++)
                FColumnLevels.Add(new TCellsetLevel(columnLevels[i], i, false));
            int pos = FFixedRows;
            foreach (TCellsetMember n in FRowMembers) pos = Place(n, pos);
            pos = FFixedColumns;
            foreach (TCellsetMember n in FColumnMembers) pos = Place(n, pos);
            FRowMembersArray = new TCellsetMember[FFixedColumns * FRowCount];
            FColMembersArray = new TCellsetMember[FColumnCount * FFixedRows];
            foreach (TCellsetMember n in FRowMembers) Map(n);
            foreach (TCellsetMember n in FColumnMembers) Map(n);
            fRowChartMembers = rowLeaves.Select(n => new List<TMember>(n.FPath)).ToList();
            fColumnChartMembers = columnLeaves.Select(n => new List<TMember>(n.FPath)).ToList();

            BuildCharts(layout, groups, xMeasure);
            ClearCells();
        }

        private double GetValue(TMeasure AMeasure, IEnumerable<TMember> AMembers, out ICubeAddress AAddress)
        {
            AAddress = new ICubeAddress(FGrid, AMeasure, AMembers.Where(m => m != null).ToArray());
            // the value as the measure's show mode gives it (% of grand total, rank...)
            if (AMeasure != null) AAddress.MeasureMode = AMeasure.ShowModes.FirstVisibleMode;
            object v;
            if (AMeasure != null && FGrid.Engine.GetCellValue(AAddress, out v) && IsNumber(v))
                return Convert.ToDouble(v);
            return double.NaN;
        }

        private static bool IsNumber(object AValue)
        {
            return AValue is double || AValue is float || AValue is decimal || AValue is int || AValue is long ||
                AValue is short || AValue is byte || AValue is uint || AValue is ulong || AValue is ushort || AValue is sbyte;
        }

        private double GetValue(TMeasure AMeasure, IEnumerable<TMember> AMembers)
        {
            ICubeAddress a;
            return GetValue(AMeasure, AMembers, out a);
        }

        /// <summary>
        /// The combinations of one member of each list; one empty combination when there are no
        /// lists.
        /// </summary>
        private static List<TMember[]> Combinations(List<List<TMember>> ALists)
        {
            List<TMember[]> result = new List<TMember[]> { new TMember[0] };
            foreach (List<TMember> list in ALists)
                result = result.SelectMany(c => list.Select(m => c.Concat(new[] { m }).ToArray())).ToList();
            return result;
        }

        private TChartAxisDescriptor MakeModifier(IDescriptionable AItem, out List<TMember> AMembers, out TMeasure AMeasure)
        {
            AMembers = null;
            AMeasure = AItem as TMeasure;
            if (AItem == null)
                return null;
            if (AMeasure != null)
                return new TChartAxisDescriptor(AItem, TChartAxisFormat.Continuous);
            TChartAxisDescriptor result = new TChartAxisDescriptor(AItem, TChartAxisFormat.Discrete);
            AMembers = MembersOf(LevelOf(AItem), null);
            foreach (TMember m in AMembers)
                result.fAxisData.AddMember(m);
            return result;
        }

        private void BuildCharts(TAxesLayout ALayout, List<TMeasureGroup> AGroups, TMeasure AXMeasure)
        {
            TMeasure colorMeasure, sizeMeasure, shapeMeasure;
            fColorAxisDescriptor = MakeModifier(ALayout.fColorAxisItem, out fColorChartMembers, out colorMeasure);
            fSizeAxisDescriptor = MakeModifier(ALayout.fSizeAxisItem, out fSizeChartMembers, out sizeMeasure);
            fShapeAxisDescriptor = MakeModifier(ALayout.fShapeAxisItem, out fShapeChartMembers, out shapeMeasure);

            fXAxisDescriptor = AXMeasure != null
                ? new TChartAxisDescriptor(AXMeasure, TChartAxisFormat.Continuous)
                : new TChartAxisDescriptor(fXLevel, TChartAxisFormat.Discrete);
            fYAxesDescriptor = new TChartAxesDescriptor();
            foreach (TMeasureGroup g in AGroups)
                fYAxesDescriptor.ChartAreas.Add(new TChartAxisDescriptor(g, TChartAxisFormat.Continuous));
            if (AGroups.Count == 0 && AXMeasure != null)
                fYAxesDescriptor.ChartAreas.Add(new TChartAxisDescriptor(fYLevel, TChartAxisFormat.Discrete));

            // The members that split the points further: the details axis, and the size and shape
            // axes when a level is on them.
            List<List<TMember>> pointLists = new List<List<TMember>>();
            foreach (THierarchy h in ALayout.fDetailsAxis)
                pointLists.Add(MembersOf(LevelOf(h), null));
            int sizeIndex = -1, shapeIndex = -1;
            if (fSizeChartMembers != null) { sizeIndex = pointLists.Count; pointLists.Add(fSizeChartMembers); }
            if (fShapeChartMembers != null) { shapeIndex = pointLists.Count; pointLists.Add(fShapeChartMembers); }
            List<TMember[]> pointCombinations = Combinations(pointLists);
            List<TMember> colorMembers = fColorChartMembers != null ? fColorChartMembers : new List<TMember> { null };

            int columns = ChartColumnCount, rows = ChartRowCount;
            FChartCells = new TChartCell[columns * rows];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                {
                    List<TMember> path = fRowChartMembers[r].Concat(fColumnChartMembers[c]).ToList();
                    TChartCell cell = new TChartCell(this, FFixedColumns + c, FFixedRows + r);
                    FChartCells[c + r * columns] = cell;
                    cell.fAddress = new ICubeAddress(FGrid, null, path.Where(m => m != null).ToArray());
                    if (AXMeasure != null)
                        cell.fAxisX = fXAxisDescriptor.fAxisData;
                    else
                    {
                        cell.fAxisX = new TChartAxis(fXAxisDescriptor, TChartAxisFormat.Discrete);
                        cell.fXMembers = MembersOf(fXLevel, fColumnChartMembers[c]);
                        foreach (TMember m in cell.fXMembers)
                        {
                            cell.fAxisX.AddMember(m);
                            fXAxisDescriptor.fAxisData.AddMember(m);
                        }
                    }
                    if (fYLevel != null)
                    {
                        cell.fYMembers = MembersOf(fYLevel, fRowChartMembers[r]);
                        foreach (TMember m in cell.fYMembers)
                            fYAxesDescriptor.ChartAreas[0].fAxisData.AddMember(m);
                    }

                    List<TChartArea> areas = new List<TChartArea>();
                    if (AGroups.Count > 0)
                        for (int a = 0; a < AGroups.Count; a++)
                            areas.Add(new TChartArea(cell, a, AGroups[a], fYAxesDescriptor.ChartAreas[a].fAxisData));
                    else if (AXMeasure != null)
                        areas.Add(new TChartArea(cell, 0, AXMeasure, fYAxesDescriptor.ChartAreas[0].fAxisData));
                    cell.fCharts = areas.ToArray();

                    // The categories of the points: the X members, or the Y members when the X
                    // axis has the measure; one category of no member otherwise.
                    List<TMember> categories = AXMeasure == null
                        ? (fXLevel != null ? cell.fXMembers : new List<TMember> { null })
                        : (fYLevel != null ? cell.fYMembers : new List<TMember> { null });
                    foreach (TChartArea area in areas)
                    {
                        IEnumerable<TMeasure> measures = AGroups.Count > 0 ? AGroups[area.fIndex] : new[] { AXMeasure };
                        foreach (TMeasure measure in measures)
                            foreach (TMember colorMember in colorMembers)
                            {
                                TOLAPChartSeries series = new TOLAPChartSeries(area, measure, colorMember);
                                area.fSeriesList.Add(series);
                                foreach (TMember category in categories)
                                    foreach (TMember[] point in pointCombinations)
                                        AddPoint(series, path, category, colorMember, point, sizeIndex, shapeIndex,
                                            AGroups.Count > 0 ? measure : null, AXMeasure, colorMeasure, sizeMeasure);
                            }
                    }
                }
        }

        private void AddPoint(TOLAPChartSeries ASeries, List<TMember> APath, TMember ACategory, TMember AColorMember,
            TMember[] APoint, int ASizeIndex, int AShapeIndex, TMeasure AYMeasure, TMeasure AXMeasure,
            TMeasure AColorMeasure, TMeasure ASizeMeasure)
        {
            List<TMember> members = new List<TMember>(APath);
            members.Add(ACategory);
            members.Add(AColorMember);
            members.AddRange(APoint);
            // Two members of one hierarchy, neither above the other (the colour member and a row
            // member of the same hierarchy), meet in no cell.
            List<TMember> given = members.Where(m => m != null).ToList();
            if (given.Any(a => given.Any(b => a != b && a.Level.Hierarchy == b.Level.Hierarchy && !a.IsAncestorFor(b) && !b.IsAncestorFor(a))))
                return;
            ICubeAddress address;
            double x = double.NaN, y = double.NaN;
            if (AYMeasure != null)
            {
                y = GetValue(AYMeasure, members, out address);
                if (double.IsNaN(y)) return;
            }
            else
                address = new ICubeAddress(FGrid, null, members.Where(m => m != null).ToArray());
            if (AXMeasure != null)
            {
                ICubeAddress xAddress;
                x = GetValue(AXMeasure, members, out xAddress);
                if (double.IsNaN(x)) return;
                if (AYMeasure == null) address = xAddress;
            }
            TChartCellDetails d = new TChartCellDetails(ASeries, address);
            d.fYMeasure = AYMeasure;
            d.fXMeasure = AXMeasure;
            d.fXValue = AXMeasure != null ? (object)x : ACategory;
            d.fYValue = AYMeasure != null ? (object)y : ACategory;
            d.fColorMember = AColorMember;
            if (ASizeIndex >= 0) d.fSizeMember = APoint[ASizeIndex];
            if (AShapeIndex >= 0) d.fShapeMember = APoint[AShapeIndex];
            if (AColorMeasure != null)
            {
                d.fColorMeasure = AColorMeasure;
                d.fColorValue = GetValue(AColorMeasure, members);
                fColorAxisDescriptor.fAxisData.AddValue(d.fColorValue);
            }
            if (ASizeMeasure != null)
            {
                d.fSizeMeasure = ASizeMeasure;
                d.fSizeValue = GetValue(ASizeMeasure, members);
                fSizeAxisDescriptor.fAxisData.AddValue(d.fSizeValue);
            }
            if (AYMeasure != null) ASeries.fArea.fAxisY.AddValue(y);
            if (AXMeasure != null) fXAxisDescriptor.fAxisData.AddValue(x);
            ASeries.fData.Add(d);
        }

        #endregion
    }
}
