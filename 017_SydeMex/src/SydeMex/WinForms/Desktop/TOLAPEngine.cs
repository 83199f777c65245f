/*
 * Computes grid cell values from an in-memory fact table and exports matching fact rows for
 * drillthrough. RetrieveLine2 chooses the measure column and walks the fact records. For a median
 * it walks them in table order; otherwise it follows the measure data order. ProcessRecord passes
 * each record through hierarchy and level filter gates, using MeetsFilter for the level filters,
 * then lifts each level's member to the line's depth and merges the measure value into the line.
 * ApplyMeasureFilter runs last and prunes aggregated values. Both drillthrough modes clear the
 * target table, build its columns, scan rows with ReadNext, and count added rows to stop at the
 * requested limit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.CompilerServices;

using SydeMex.Common;
using MDX;

namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// Processes the MDX expression and manages the TOLAPGrid.
    /// </summary>
    [Serializable]
    public class TOLAPEngine : TCubeEngine
    {
        /// <summary>
        /// Number of rows that ProcessDataRow has added during the current DrillthroughFactTable
        /// scan. The scan resets it to zero before the first row and compares it with rowsToFetch
        /// after each row.
        /// </summary>
        private int fGotRows;
        /// <summary>
        /// Same role as fGotRows, but for DrillthroughDefaultMeasures and ProcessDataRowEx, so the
        /// two scans keep separate counts.
        /// </summary>
        private int fGotRowsEx;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TOLAPEngine(TCyriTia ACube, TCustomOLAPControl AGrid)
            : base(ACube, AGrid)
        { 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPEngine()
        { 
        }

        #region Fetch Subroutines

        /// <summary>
        /// Builds a TOLAPMetaLine over the engine's FGrid field for the given level indexes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TMetaLine CreateMetaline(TCustomOLAPControl Grid, IList<int> LevelIndexes)
        {
            return new TOLAPMetaLine(FGrid, LevelIndexes);
        }

        /// <summary>
        /// Only an address flagged as calculated by an expression gets a value, which Evaluator2
        /// computes from the supplied context; null is returned for every other address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object DoCalculateExpression(TCustomOLAPControl Grid, ICubeAddress Address, TEvaluator context)
        {
            if (Address.IsCalculatedByExpression)
            {
                return Evaluator2.Calculate(context);
            }
            else
                return null;
        }

        /// <summary>
        /// Checks whether the member passes the specified filter.
        /// </summary>
        /// <param name="member">Member to check.</param>
        /// <param name="filter">Filter to check.</param>
        /// <param name="factDate">DateTime value obtained from the fact table.</param>
        /// <returns>True if the member passes; otherwise false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MeetsFilter(TMember member, TFilter filter, DateTime factDate)
        {
            // Caption filters test the member's DisplayName against FirstValue. String.Compare and
            // StartsWith/EndsWith use the current culture, while Contains is an ordinal match.
            if (filter.FilterType == TOLAPFilterType.ftOnCaption)
            {
                switch (filter.FilterCondition)
                {
                    case TOLAPFilterCondition.fcEqual: { return String.Compare(member.DisplayName, filter.FirstValue) == 0; }
                    case TOLAPFilterCondition.fcNotEqual: { return String.Compare(member.DisplayName, filter.FirstValue) != 0; }
                    case TOLAPFilterCondition.fcStartsWith: { return member.DisplayName.StartsWith(filter.FirstValue, StringComparison.CurrentCulture); }
                    case TOLAPFilterCondition.fcNotStartsWith: { return !member.DisplayName.StartsWith(filter.FirstValue, StringComparison.CurrentCulture); }
                    case TOLAPFilterCondition.fcEndsWith: { return member.DisplayName.EndsWith(filter.FirstValue, StringComparison.CurrentCulture); }
                    case TOLAPFilterCondition.fcNotEndsWith: { return !member.DisplayName.EndsWith(filter.FirstValue, StringComparison.CurrentCulture); }
                    case TOLAPFilterCondition.fcContains: { return member.DisplayName.Contains(filter.FirstValue); }
                    case TOLAPFilterCondition.fcNotContains: { return !member.DisplayName.Contains(filter.FirstValue); }

                    // Ordering conditions compare text, not numbers: "10" sorts before "9" because
                    // '1' precedes '9', so fcLess with FirstValue "9" lets a member named "10"
                    // pass.
                    case TOLAPFilterCondition.fcLess: { return String.Compare(member.DisplayName, filter.FirstValue) < 0; }
                    case TOLAPFilterCondition.fcNotLess: { return String.Compare(member.DisplayName, filter.FirstValue) >= 0; }
                    case TOLAPFilterCondition.fcGreater: { return String.Compare(member.DisplayName, filter.FirstValue) > 0; }
                    case TOLAPFilterCondition.fcNotGreater: { return String.Compare(member.DisplayName, filter.FirstValue) <= 0; }
                    // Both bounds are inclusive. With FirstValue "B" and SecondValue "D", members
                    // "B", "Cat" and "D" pass, but "Da" fails because it sorts after "D".
                    case TOLAPFilterCondition.fcBetween: { return String.Compare(member.DisplayName, filter.FirstValue) >= 0 && String.Compare(member.DisplayName, filter.SecondValue) <= 0; }
                    // Exact complement of fcBetween: a name passes when it falls below the first
                    // bound or above the second.
                    case TOLAPFilterCondition.fcNotBetween: { return String.Compare(member.DisplayName, filter.FirstValue) < 0 || String.Compare(member.DisplayName, filter.SecondValue) > 0; }

                    // A condition with no caption meaning lets the member pass.
                    default: return true;
                }
            }
            else if (filter.FilterType == TOLAPFilterType.ftOnDate)
            {
                // A date filter on a hierarchy not marked IsDate is rejected with an exception
                // rather than ignored, so any such filter stops the whole fetch.
                if (!member.Level.Hierarchy.IsDate)
                { throw new InvalidEnumArgumentException("Cannot apply the Date context filter to a non-Date hierarchy."); }
                // A fact date equal to default(DateTime) passes before the filter text is parsed.
                // Callers pass that value when a record has no date for the level.
                if (factDate == default(DateTime)) return true;
                // The filter value is parsed with the invariant culture, and a string that does
                // not parse throws FormatException. Comparisons use the full DateTime, so a fact
                // time later than midnight fails fcEqual against a day-only value.
                DateTime sv = DateTime.Parse(filter.FirstValue, DateTimeFormatInfo.InvariantInfo);
                switch (filter.FilterCondition)
                {
                    case TOLAPFilterCondition.fcEqual: return factDate == sv;
                    case TOLAPFilterCondition.fcNotEqual: return factDate != sv;
                    case TOLAPFilterCondition.fcLess: return factDate < sv;
                    case TOLAPFilterCondition.fcNotLess: return factDate >= sv;
                    case TOLAPFilterCondition.fcGreater: return factDate > sv;
                    case TOLAPFilterCondition.fcNotGreater: return factDate <= sv;
                    case TOLAPFilterCondition.fcBetween:
                        {
                            // SecondValue is parsed only for the two range conditions. The range
                            // includes both ends.
                            DateTime se = DateTime.Parse(filter.SecondValue, DateTimeFormatInfo.InvariantInfo);
                            return factDate >= sv && factDate <= se;
                        }
                    case TOLAPFilterCondition.fcNotBetween:
                        {
                            DateTime se = DateTime.Parse(filter.SecondValue, DateTimeFormatInfo.InvariantInfo);
                            // Equivalent to factDate < sv || factDate > se, the complement of
                            // fcBetween.
                            return !(factDate >= sv) || !(factDate <= se);
                        }
                    // Text-only conditions such as fcStartsWith have no date meaning, so they let
                    // the record pass.
                    default: return true;
                }
            }
            // A filter type that is neither caption nor date never excludes a member.
            return true;
        }

        /// <summary>
        /// Fetches the data from the fact table that corresponds to the selected hierarchy levels and filters in the grid,
        /// restricted to the descendants of the specified members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void
        ProcessRecordRestricted(TInternalFactTableItem record, TDataColumn column, List<TMember> MembersA, TOLAPLine line, IList<TMember> Restriction, Dictionary<long, object> CalculatedIndexes)
        {
            // Records flagged fIgnore contribute nothing to any line.
            if (record.fIgnore) return;

            bool _MeetsFilters = true;

            // First gate: for each filtered hierarchy whose filters count in calculations, the
            // record's grid member must be visible on every level. One hidden member drops the
            // record.
            foreach (THierarchy x in FGrid.FFilteredHierarchies)
            {
                if (x.FTakeFiltersIntoCalculations)
                {
                    foreach (TLevel y in x.FLevels)
                    { if (!record.fMembers[y.FCubeLevel.fID].RetrieveGridMember(y).FVisible) return; }
                }
            }
            // Second gate: per-level filters. The fact date is read only for date filters, so
            // caption filters receive default(DateTime) and never use it.
            foreach (TLevel y in FGrid.FFilteredLevels)
            {
                if (y.Hierarchy.FTakeFiltersIntoCalculations)
                {
                    TMember mbr = record.fMembers[y.FCubeLevel.fID].RetrieveGridMember(y);
                    DateTime sv = default(DateTime);
                    if (y.Filter.FilterType == TOLAPFilterType.ftOnDate)
                    { sv = record.GetDate(y.FCubeLevel.fID); }
                    if (!MeetsFilter(mbr, y.Filter, sv)) return;
                }
            }

            // MembersA is a buffer the caller reuses, holding one slot per line level. Slot i is
            // overwritten for each record, so its content is only meaningful when Merge is
            // reached.
            for (int i = 0; i < MembersA.Count; i++)
            {
                TLevel index = line.Levels[i];
                TMember member = record.fMembers[index.FCubeLevel.fID].RetrieveGridMember(index);
                _MeetsFilters = member.FVisible;
                if (!_MeetsFilters) return;

                // Every restricting member in the same hierarchy as this level's member must be
                // its ancestor, which makes all such restrictions apply together. Restricting
                // members of other hierarchies are ignored.
                if (Restriction.Count > 0)
                {
                    foreach (TMember y in Restriction)
                    {
                        if (member.Level.Hierarchy == y.Level.Hierarchy)
                        {
                            if (!y.IsAncestorFor(member)) return;
                        }
                    }
                }

                int _depth = line.fDepthes[i];
                // The member is replaced by its parent at the line's depth for this level. A null
                // result means there is no such parent, and the record is dropped.
                _MeetsFilters = ((MembersA[i] = member.GetParentMember(_depth)) != null);
                if (!_MeetsFilters) return;
            }

            // Reached only after every level has passed. The measure value is taken from
            // record.fMeasures by the measure's ID, and CalculatedIndexes is shared by every
            // record merged into this line.
            if (_MeetsFilters)
            {
                line.Merge(MembersA, record.fMeasures[line.Measure.CubeMeasure.fMeasureID], column, CalculatedIndexes);
            }
        }

        /// <summary>
        /// Fetches the data from the fact table that corresponds to the selected hierarchy levels and filters in the grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void
        ProcessRecord(TInternalFactTableItem record, TDataColumn column, List<TMember> MembersA, TOLAPLine line, Dictionary<TLevel, HashSet<TMember>> src, Dictionary<long, object> CalculatedIndexes)
        {
            // The two filter gates below work the same way as in ProcessRecordRestricted. Only the
            // restriction check differs.
            if (record.fIgnore) return;

            bool _MeetsFilters = true;

            foreach (THierarchy x in FGrid.FFilteredHierarchies)
            {
                if (x.FTakeFiltersIntoCalculations)
                {
                    foreach (TLevel y in x.FLevels)
                    { if (!record.fMembers[y.FCubeLevel.fID].RetrieveGridMember(y).FVisible) return; }
                }
            }
            foreach (TLevel y in FGrid.FFilteredLevels)
            {
                if (y.Hierarchy.FTakeFiltersIntoCalculations)
                {
                    TMember mbr = record.fMembers[y.FCubeLevel.fID].RetrieveGridMember(y);
                    DateTime sv = default(DateTime);
                    if (y.Filter.FilterType == TOLAPFilterType.ftOnDate)
                    { sv = record.GetDate(y.FCubeLevel.fID); }
                    if (!MeetsFilter(mbr, y.Filter, sv)) return;
                }
            }

            for (int i = 0; i < MembersA.Count; i++)
            {
                TLevel index = line.Levels[i];
                TMember member = record.fMembers[index.FCubeLevel.fID].RetrieveGridMember(index);
                _MeetsFilters = member.FVisible;
                if (!_MeetsFilters) return;

                HashSet<TMember> mlist;
                // src lists the allowed members for each level. A record passes if any allowed
                // member of the same hierarchy is its ancestor. cs counts misses and resets to 0
                // on the first hit, for example set {A, B} with the record under B gives cs 1 then
                // 0, so it passes. A record under neither gives cs 2 and is dropped. Allowed
                // members of other hierarchies leave cs at 0.
                if (src.TryGetValue(index, out mlist) && mlist.Count > 0)
                {
                    int cs = 0;
                    foreach (TMember iv in mlist)
                    {
                        if (member.Level.Hierarchy == iv.Level.Hierarchy)
                        {
                            if (!iv.IsAncestorFor(member))
                            { cs++; }
                            else { cs = 0; break; }
                        }
                    }

                    if (cs > 0)
                    { return; }
                }

                // Lifts the member to the line's depth exactly as in ProcessRecordRestricted. A
                // null parent ends the record.
                int _depth = line.fDepthes[i];
                _MeetsFilters = ((MembersA[i] = member.GetParentMember(_depth)) != null);
                if (!_MeetsFilters) return;
            }

            if (_MeetsFilters)
            {
                line.Merge(MembersA, record.fMeasures[line.Measure.CubeMeasure.fMeasureID], column, CalculatedIndexes);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void RetrieveLine2(Dictionary<TLevel, HashSet<TMember>> src, TLine ALine)
        {
            // Without a line or a loaded fact table the line is left unfilled.
            if (ALine == null) return;

            TDataTable _FactTable = (FCube as TOLAPCube).fFactTable;
            if (_FactTable == null) return;

            // One dictionary is shared by every Merge call for this line and dropped when the line
            // is done.
            Dictionary<long, object> CalculatedIndexes = new Dictionary<long, object>();

            TInternalFactTable _Records = (FCube as TOLAPCube).fInternalFactTable;

            // The measure column is found by its source field or, when none is set, by its display
            // name. DrillthroughDefaultMeasures uses the same rule.
            string _MeasureField = ALine.Measure.CubeMeasure.SourceField;
            if (String.IsNullOrEmpty(_MeasureField))
                _MeasureField = ALine.Measure.CubeMeasure.FDisplayName;

            // SetLineType takes its type from this column, so the line's value type follows the
            // fact column's data type.
            TDataColumn _MCol = _FactTable.Columns[_MeasureField];

            ((TOLAPLine)ALine).SetLineType(_MCol.fDataType);

            TFunction _Func = ALine.Measure.AggregateFunction;

            List<TMember> MembersToProcessA = new List<TMember>(ALine.Levels.Count);

            // The capacity estimate is the number of cells in the current cell set, for example 12
            // columns by 50 rows gives 600. If the cell set cannot be read, the estimate falls
            // back to 0.
            int _CapacityToEnsure = 0;
            try
            {
                TCellSet cs = Grid.CellSet;
                _CapacityToEnsure = cs.ColumnCount * cs.RowCount;
            }
            catch { _CapacityToEnsure = 0; }
            ALine.StartMergeSeries(_CapacityToEnsure);

            // Fills the buffer with one null slot per level so ProcessRecord can assign by index.
            for (int i = 0; i < ALine.Levels.Count; i++)
            { MembersToProcessA.Add(null); }

            // A median walks every internal record in table order within the series opened with
            // the estimated capacity.
            if (_Func == TFunction.stMedian)
            {
                for (int i = 0; i < _Records.fRecords.Count; i++)
                {
                    TInternalFactTableItem _FCrd = _Records.fRecords[i];
                    ProcessRecord(_FCrd, _MCol, MembersToProcessA, ALine as TOLAPLine, src, CalculatedIndexes);
                }
            }
            else
            {
                // Every other aggregate visits records in the order of the measure data. That list
                // is sorted first for custom aggregation, and its series is opened with capacity 0
                // and closed before the measure filter runs.
                List<TSortedColumnDataItem> _MData = (FCube as TOLAPCube).GetMeasureData(ALine.Measure);
                if (ALine.Measure.AggregateFunction == TFunction.stCustomAggregated)
                { _MData.Sort(); }
                ALine.StartMergeSeries(0);
                foreach (TSortedColumnDataItem x in _MData)
                {
                    // fRowIndex maps each sorted measure item back to its internal record.
                    TInternalFactTableItem _FCrd = _Records.fRecords[x.fRowIndex];
                    ProcessRecord(_FCrd, _MCol, MembersToProcessA, ALine as TOLAPLine, src, CalculatedIndexes);
                }
                ALine.EndMergeSeries();
            }

            // The measure filter runs after all records are merged, so it sees aggregated values
            // and not single fact values.
            ApplyMeasureFilter(ALine as TOLAPLine, _MCol);

            // Closes the series in both branches once the filter has removed entries.
            ALine.EndMergeSeries();
            CalculatedIndexes = null;
        }

        /// <summary>
        /// Removes from the line the values that do not pass the measure filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyMeasureFilter(TOLAPLine line, TDataColumn column)
        {
            // If the line has no measure or no measure filter, nothing is removed.
            if (line == null) return;
            if (line.Measure == null) return;
            if (line.Measure.Filter == null) return;

            // Only numeric or string measure columns are filtered; other column types keep every
            // value.
            if (!column.IsNumeric && !column.IsString) { return; }

            TMeasureFilter mf = line.Measure.Filter;
            // Filters aimed at anything other than aggregated values are not handled here.
            if (mf.RestrictsTo != TMeasureFilterRestriction.mfrAggregatedValues)
                return;

            // Keys are collected first and removed afterwards, because removing from a Dictionary
            // while enumerating its Keys throws InvalidOperationException.
            List<long> ind = new List<long>();
            foreach (long p in line.fLineData.Keys)
            {
                if (!Info.MeetsMeasureFilter(line.fLineData[p].fValue, column.fDataType, mf))
                    ind.Add(p);
            }
            foreach (long i in ind)
                line.fLineData.Remove(i);
            ind.Clear();
        }

        #endregion

        #region Drillthrough

        /// <summary>
        /// Wraps a single address and uses EntireSchemaMembers, so the output holds measure and
        /// level columns rather than raw fact columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Drillthrough(ICubeAddress Address, DataTable dataTable, int RowsToFetch, ICollection<string> columns)
        {
            Drillthrough(new ICubeAddress[] { Address }, null, dataTable, RowsToFetch, columns, TDrillThroughMethod.EntireSchemaMembers);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Drillthrough(ICubeAddress Address, DataTable dataTable, int RowsToFetch, ICollection<string> columns, TDrillThroughMethod DrillThroughMethod)
        {
            Drillthrough(new ICubeAddress[] { Address }, null, dataTable, RowsToFetch, columns, DrillThroughMethod);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Drillthrough(IList<ICubeAddress> addresses, IList<TMeasure> measures, DataTable dataTable, int RowsToFetch, ICollection<string> columns, TDrillThroughMethod DrillThroughMethod)
        {
            // Dispatches on the method. A value other than the two handled ones leaves the table
            // untouched.
            switch (DrillThroughMethod)
            {
                case TDrillThroughMethod.PureFactTable:
                    { DrillthroughFactTable(addresses, dataTable, RowsToFetch, columns); break; }
                case TDrillThroughMethod.EntireSchemaMembers:
                    { DrillthroughDefaultMeasures(addresses, dataTable, RowsToFetch, columns); break; }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrillthroughFactTable(IList<ICubeAddress> addresses, DataTable table, int rowsToFetch, ICollection<string> columns)
        {
            // A null target table exits before anything is read.
            if (table == null) return;

            TInternalFactTable FRecords = (FCube as TOLAPCube).InternalFactTable;

            List<THierarchy> FilteredHierarchies = Grid.FFilteredHierarchies;

            TDataTable tb = (FCube as TOLAPCube).fFactTable;

            // Rows and columns are both cleared, so any schema the caller set up is replaced.
            table.Clear();
            table.Columns.Clear();

            List<TDataColumn> _ColumnsToProcess = new List<TDataColumn>();

            // A null or empty name list selects every fact column. Unknown names are skipped
            // without error.
            if ((columns == null) || columns.Count == 0)
            {
                for (int i = 0; i < tb.Columns.Count; i++)
                { _ColumnsToProcess.Add(tb.Columns[i]); }
            }
            else
            {
                foreach (string _ColumnName in columns)
                {
                    TDataColumn _Col = tb.Columns[_ColumnName];
                    if (_Col != null)
                    { _ColumnsToProcess.Add(_Col); }
                }
            }

            // If none of the requested names exist, the table is left with no columns and no rows.
            if (_ColumnsToProcess.Count == 0)
                return;

            for (int i = 0; i < _ColumnsToProcess.Count; i++)
            {
                TDataColumn _OC2 = _ColumnsToProcess[i];
                DataColumn dataCol = new DataColumn(_OC2.FullyQualifiedColumnName, _OC2.DataType);
                dataCol.Caption = _OC2.FullyQualifiedColumnName;
                // String columns take the source size as MaxLength, or 100 when the size is 0.
                if (_OC2.DataType == typeof(String))
                {
                    if (_OC2.Size == 0)
                        dataCol.MaxLength = 100;
                    else
                        dataCol.MaxLength = _OC2.Size;
                }

                table.Columns.Add(dataCol);
            }

            // Positions the reader at the start, and ReadNext returns null after the last row.
            tb.ReadDataAddress();
            tb.First();
            fGotRows = 0;
            tb.First();
            TDataRow _Row;
            while ((_Row = tb.ReadNext()) != null)
            {
                if (!_Row.fIgnore)
                {
                    ProcessDataRow(addresses, _Row, FRecords, FilteredHierarchies, table, _ColumnsToProcess);
                    // A rowsToFetch of 0 or less means no limit. With 100 the scan stops right
                    // after the 100th added row, and ignored rows are not counted.
                    if (rowsToFetch > 0 && fGotRows >= rowsToFetch)
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessDataRow(IList<ICubeAddress> addresses, TDataRow row, TInternalFactTable records, IList<THierarchy> FilteredHierarchies, DataTable table, List<TDataColumn> ColumnsToProcess)
        {
            // The internal record is found by the fact row's index, so fact rows and internal
            // records must share positions.
            TInternalFactTableItem _Record = records.fRecords[row.RowIndex];
            bool MeetsConditions = true;

            // Only the hierarchy visibility gate applies here. Per-level filters, checked by
            // MeetsFilter during aggregation, are not applied to drillthrough rows.
            foreach (THierarchy iv in FilteredHierarchies)
            {
                if (iv.TakeFiltersIntoCalculations)
                {
                    foreach (TLevel y in iv.Levels)
                    { if (!_Record.fMembers[y.CubeLevel.ID].RetrieveGridMember(y).Visible) return; }
                }
            }

            // A row is kept if it matches at least one address. Matching means each address member
            // is an ancestor of the row's member on that level. An empty address list keeps no
            // rows, while an address with zero levels keeps every row that passed the gate.
            MeetsConditions = false;
            foreach (ICubeAddress iv in addresses)
            {
                // Stops trying further addresses once an earlier one has matched.
                if (MeetsConditions) break;
                MeetsConditions = true;
                for (int i = 0; i < iv.LevelsCount; i++)
                {
                    TLevel lv = iv.Levels(i);
                    TMember member = _Record.fMembers[lv.CubeLevel.ID].RetrieveGridMember(lv);
                    if (!iv.Members(i).IsAncestorFor(member)) { MeetsConditions = false; break; }
                }
            }

            if (!MeetsConditions) return;

            fGotRows++;

            DataRow nr = table.NewRow();

            foreach (TDataColumn dc in ColumnsToProcess)
            {
                // A null cell value is stored as DBNull.Value so the DataTable accepts it.
                object q = row[dc];
                if (q != null)
                { nr[dc.FullyQualifiedColumnName] = q; }
                else
                { nr[dc.FullyQualifiedColumnName] = DBNull.Value; }
            }

            table.Rows.Add(nr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrillthroughDefaultMeasures(IList<ICubeAddress> addresses, DataTable table, int rowsToFetch, ICollection<string> columns)
        {
            // A null target table exits before the schema is touched.
            if (table == null) return;

            TOLAPCube cv = FCube as TOLAPCube;
            TInternalFactTable FRecords = cv.InternalFactTable;
            List<THierarchy> FilteredHierarchies = Grid.FFilteredHierarchies;
            TDataTable tb = cv.fFactTable;

            table.Clear();
            table.Columns.Clear();

            // _Levels and _Columns are parallel lists: entry i pairs a cube level with the column
            // that displays it, and ProcessDataRowEx relies on that pairing.
            List<TCubeLevel> _Levels = new List<TCubeLevel>();
            List<TDataColumn> _Columns = new List<TDataColumn>();
            List<TDataColumn> _MeasureColumns = new List<TDataColumn>();
            foreach (TCubeMeasure iv in cv.Measures)
            {
                // Each measure's column is looked up in the data table named by the measure, which
                // need not be the fact table.
                TDataTable dr = cv.fDataSet.Tables[iv.DataTable];
                string measureField = iv.SourceField;
                if (string.IsNullOrEmpty(measureField))
                    measureField = iv.DisplayName;

                TDataColumn y = dr.Columns[measureField];

                // The requested columns are matched against the measure's source field, or its
                // display name when none is set. They are not matched against the qualified column
                // name.
                // Measures over the same source field (a sum and a count) share its column.
                if ((columns == null || columns.Count == 0 || columns.Contains(measureField)) && !table.Columns.Contains(y.FullyQualifiedColumnName))
                {
                    // The measure's default format is stored on the column so ProcessDataRowEx can
                    // format values with it. The new column is typed string because formatted text
                    // is written into it.
                    y.fSourceColumnFormat = iv.DefaultFormat;
                    _MeasureColumns.Add(y);
                    DataColumn _NC = new DataColumn(y.FullyQualifiedColumnName, typeof(string));
                    _NC.Caption = y.FullColumnName;
                    if (y.DataType == typeof(String))
                    {
                        if (y.Size == 0)
                            _NC.MaxLength = 100;
                        else
                            _NC.MaxLength = y.Size;
                    }

                    table.Columns.Add(_NC);
                }
            }

            foreach (TCubeDimension iv in cv.Dimensions)
            {
                foreach (TCubeHierarchy hierarchy in iv.Hierarchies)
                {
                    foreach (TCubeLevel level in hierarchy.Levels)
                    {
                        // A hierarchy calculated by rows reads the level's display name as its
                        // column. Any other hierarchy reads its display field from its own data
                        // table.
                        TDataTable d = cv.fDataSet.Tables[level.SourceHierarchy.DataTable];
                        string _HierarchyField;
                        if (level.SourceHierarchy.CalculatedByRows)
                        { _HierarchyField = level.DisplayName; }
                        else { _HierarchyField = level.SourceHierarchy.DisplayField; }

                        TDataColumn op = d.Columns[_HierarchyField];

                        // A composite hierarchy repeats the levels of the hierarchies it is made
                        // of: their column is listed once.
                        if ((columns == null || columns.Count == 0 || columns.Contains(_HierarchyField)) && !table.Columns.Contains(op.FullyQualifiedColumnName))
                        {
                            _Columns.Add(op);
                            _Levels.Add(level);
                            DataColumn _OC2 = new DataColumn(op.FullyQualifiedColumnName, op.DataType);
                            _OC2.Caption = op.FullColumnName;
                            if (op.DataType == typeof(String))
                            {
                                if (op.Size == 0)
                                    _OC2.MaxLength = 100;
                                else
                                    _OC2.MaxLength = op.Size;
                            }

                            table.Columns.Add(_OC2);
                        }
                    }
                }
            }

            // Measure columns come before level columns in the output, and levels follow
            // dimension, hierarchy and level order.
            tb.ReadDataAddress();
            tb.First();
            // Resets the counter for this scan. The limit rule matches DrillthroughFactTable: 0 or
            // less means no limit.
            fGotRowsEx = 0;
            TDataRow ro;
            while ((ro = tb.ReadNext()) != null)
            {
                if (!ro.fIgnore)
                {
                    ProcessDataRowEx(addresses, ro, cv, FRecords, FilteredHierarchies, table, _MeasureColumns, _Levels, _Columns);
                    if (rowsToFetch > 0 && fGotRowsEx >= rowsToFetch)
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessDataRowEx(IList<ICubeAddress> addresses, TDataRow row, TOLAPCube cube, TInternalFactTable records, IList<THierarchy> FilteredHierarchies, DataTable table, List<TDataColumn> _MeasureColumns, IList<TCubeLevel> _Levels, List<TDataColumn> _Columns)
        {
            // The gate and address test below work the same way as in ProcessDataRow.
            TInternalFactTableItem _Record = records.fRecords[row.RowIndex];
            bool MeetsConditions = true;

            foreach (THierarchy iv in FilteredHierarchies)
            {
                if (iv.TakeFiltersIntoCalculations)
                {
                    foreach (TLevel y in iv.Levels)
                    { if (!_Record.fMembers[y.CubeLevel.ID].RetrieveGridMember(y).Visible) return; }
                }
            }

            MeetsConditions = false;
            foreach (ICubeAddress iv in addresses)
            {
                if (MeetsConditions) break;
                MeetsConditions = true;
                for (int i = 0; i < iv.LevelsCount; i++)
                {
                    TLevel lv = iv.Levels(i);
                    TMember member = _Record.fMembers[lv.CubeLevel.ID].RetrieveGridMember(lv);
                    if (!iv.Members(i).IsAncestorFor(member)) { MeetsConditions = false; break; }
                }
            }

            if (!MeetsConditions) return;

            fGotRowsEx++;

            DataRow nr = table.NewRow();

            // Measure values are written as formatted text, using the column's format together
            // with the grid's currency and empty-data strings. A null value becomes DBNull.
            foreach (TDataColumn i in _MeasureColumns)
            {
                object q = row[i];
                if (q != null)
                { nr[i.FullyQualifiedColumnName] = RadarUtils.InternalFormatValue(q, i.SourceColumnFormat, i.SourceColumnFormat, Grid.FCurrencyFormatString, Grid.FEmptyDataString); }
                else
                { nr[i.FullyQualifiedColumnName] = DBNull.Value; }
            }

            for (int i = 0; i < _Levels.Count; i++)
            {
                TCubeLevel v = _Levels[i];
                TDataColumn y = _Columns[i];
                TDataRow p;
                // A level column held in another table is read from the master row, reached along
                // the path from the fact table to the hierarchy's table. If no master row is
                // found, the cell is set to DBNull.
                if (y.Table != cube.fFactTable)
                {
                    p = row.GetMasterRow(cube.GetPathFromFactTable(v.SourceHierarchy));
                }
                else
                {
                    p = row;
                }

                object j = null;
                if (p != null)
                { j = p[y]; }

                if (j != null)
                { nr[y.FullyQualifiedColumnName] = j; }
                else
                { nr[y.FullyQualifiedColumnName] = DBNull.Value; }
            }

            table.Rows.Add(nr);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void SetActive(bool Value)
        {
            // Only forwards to the base engine, with no additional steps.
            base.SetActive(Value);
        }

        #region Writeback

        /// <summary>
        /// Cannot be used for this type of grid.
        /// Please handle the TOLAPGrid.OnWriteback event to modify the database manually.
        /// </summary>
        /// <param name="Address">The address to which the changed value corresponds.</param>
        /// <param name="NewValue">Value from the textbox.</param>
        /// <param name="Method">Writeback method to use.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Writeback(ICubeAddress Address, object NewValue, TWritebackMethod Method)
        {
            // Throws for every address, value and method, so editing a cell never changes the fact
            // table through this engine.
            throw new NotImplementedException("Please handle the TOLAPGrid.OnWriteback event to modify the database manually.");
        }

        #endregion
    }
}
