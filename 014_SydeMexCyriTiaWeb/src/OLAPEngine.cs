/*
 * Fills an OLAP grid's measure lines from a cube's in-memory fact table and exports matching fact
 * rows for drillthrough. RetrieveLine2 picks which records to scan: every internal fact record for
 * count functions, otherwise the measure's own data items, sorted first for median. Each record
 * goes through ReadAndMerge2, which drops it when a filtered hierarchy member is hidden, a level
 * filter fails in MeetsFilter, or a line member is outside the allowed sets; kept records are
 * merged under ancestors at the line's depths. RemoveFiltered then drops aggregated values that
 * fail the measure filter. The Drillthrough overloads route to DrillthroughID or
 * DrillthroughNames, which rebuild a DataTable, walk the fact table and append rows that match any
 * address, counting in N1 or N2 to stop at RowsToFetch.
 */
namespace SydeMex.CyriTia.Web
{
	using System;
	using System.Globalization;
    using System.Collections.Generic;
    using System.ComponentModel;
	using MDX;
	using SydeMex.CyriTia.Common;
	using System.Data;

	/// <summary>
	/// Cube engine for the OLAP grid that works on the cube's internal fact table; the members
	/// below cast FCube to TOLAPCube and read FGrid, so both must be set before they run.
	/// </summary>
	[Serializable()]
	public class TOLAPEngine : TCubeEngine
	{
		/// <summary>
		/// Hands the cube and grid to the base engine, which keeps them as FCube and FGrid.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TOLAPEngine(TCyriTia ACube, TCustomOLAPGrid AGrid)
			: 
			base(ACube, AGrid)
		{
		}

		/// <summary>
		/// Sets nothing at this level, so FCube and FGrid hold whatever the base parameterless
		/// constructor leaves in them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOLAPEngine()
		{
			
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override TMetaLine CreateMetaline(TCustomOLAPGrid Grid, IList<int> LevelIndexes)
		{
			// The Grid argument is not read; the metaline is built on the engine's own FGrid.
			return new TOLAPMetaLine(FGrid, LevelIndexes);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override object DoCalculateExpression(TCustomOLAPGrid Grid, ICubeAddress Address, TEvaluator context)
		{
			// Only addresses flagged as calculated by expression go to the MDX evaluator with the
			// given context; for any other address the result is null.
			if (Address.IsCalculatedByExpression)
			{
				return MDX.Evaluator2.Calculate(context);
			}
			return null;
		}

		/// <summary>
		/// Returns true when member M passes filter F. Caption filters compare M.DisplayName with
		/// the filter text, and date filters compare the supplied dateTime. Any filter type or
		/// condition not handled below falls through to true, so the record is kept.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool MeetsFilter(TMember M, TFilter F, DateTime dateTime)
		{
			if (F.FilterType == TOLAPFilterType.ftOnCaption)
			{
				//According to the chosen filter condition, compare the M.DisplayName field
				//with the filter values (F.FirstValue, F.SecondValue). Return true, if we should
				//leave this record in the initial RecordSet.
				switch (F.FilterCondition)
				{
					case TOLAPFilterCondition.fcEqual:
						// String.Compare with two arguments is culture-sensitive and
						// case-sensitive, so "apple" and "Apple" are not equal here.
						return (String.Compare(M.DisplayName, F.FirstValue) == 0);
					case TOLAPFilterCondition.fcNotEqual:
						return String.Compare(M.DisplayName, F.FirstValue) != 0;
					case TOLAPFilterCondition.fcLess:
						// Ordering follows the current culture, not character codes: with
						// FirstValue "B", a member named "a" counts as less and passes, although
						// 'a' has a higher code than 'B'.
						return String.Compare(M.DisplayName, F.FirstValue) < 0;
					case TOLAPFilterCondition.fcNotLess:
						return String.Compare(M.DisplayName, F.FirstValue) >= 0;
					case TOLAPFilterCondition.fcGreater:
						return String.Compare(M.DisplayName, F.FirstValue) > 0;
					case TOLAPFilterCondition.fcNotGreater:
						return String.Compare(M.DisplayName, F.FirstValue) <= 0;
					case TOLAPFilterCondition.fcStartsWith:
						// The StartsWith and EndsWith cases compare by the current culture.
						return M.DisplayName.StartsWith(F.FirstValue, StringComparison.CurrentCulture); 
					case TOLAPFilterCondition.fcNotStartsWith:
						return !M.DisplayName.StartsWith(F.FirstValue, StringComparison.CurrentCulture); 
					case TOLAPFilterCondition.fcEndsWith:
						return M.DisplayName.EndsWith(F.FirstValue, StringComparison.CurrentCulture); 
					case TOLAPFilterCondition.fcNotEndsWith:
						return !M.DisplayName.EndsWith(F.FirstValue, StringComparison.CurrentCulture); 
					case TOLAPFilterCondition.fcContains:
						// Contains compares ordinally, so matching here can differ from the
						// culture-based cases above.
						return M.DisplayName.Contains(F.FirstValue); 
					case TOLAPFilterCondition.fcNotContains:
						return !M.DisplayName.Contains(F.FirstValue); 
					case TOLAPFilterCondition.fcBetween:
						// Both ends are inclusive: with FirstValue "B" and SecondValue "D", "C"
						// and "D" pass but "Da" fails, because it sorts after "D".
						return (String.Compare(M.DisplayName, F.FirstValue) >= 0) && (String.Compare(M.DisplayName, F.SecondValue) <= 0);
					case TOLAPFilterCondition.fcNotBetween:
						// Exact complement of fcBetween: a name passes only when it sorts before
						// FirstValue or after SecondValue.
						return (String.Compare(M.DisplayName, F.FirstValue) < 0) || (String.Compare(M.DisplayName, F.SecondValue) > 0);
				}
			}
			else if (F.FilterType == TOLAPFilterType.ftOnDate)
			{
				// The exception is not caught in this class, so a date filter on a non-date level
				// aborts the whole line calculation or drillthrough that called this.
				if (!M.Level.Hierarchy.IsDate)
					throw new InvalidEnumArgumentException("Cannot apply the Date context filter to a non-Date hierarchy.");

				//If there's no Dates coming from the database layer,
				//we should leave all the records in the initial RecordSet.

				DateTime M_DateTime = dateTime;
				// Callers pass new DateTime() unless the level has a date filter and the record
				// supplies a date, so the default value means no date and the record is kept.
				if (M_DateTime == default(DateTime))
					return true;

				// FirstValue has to be text the invariant culture can parse; otherwise
				// DateTime.Parse throws FormatException. Slash-separated input is read month first
				// under the invariant culture.
				DateTime D1 = DateTime.Parse(F.FirstValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);

				//According to the chosen filter condition, compare the calculated data
				//with the filter values (F.FirstValue, F.SecondValue). Return true, if we should
				//leave this record in the initial RecordSet.
				switch (F.FilterCondition)
				{
					case TOLAPFilterCondition.fcEqual:
						// Equality includes the time of day, so a record carrying a time does not
						// equal a filter value parsed without one.
						return (M_DateTime == D1);
					case TOLAPFilterCondition.fcNotEqual:
						return M_DateTime != D1;
					case TOLAPFilterCondition.fcLess:
						return M_DateTime < D1;
					case TOLAPFilterCondition.fcNotLess:
						return M_DateTime >= D1;
					case TOLAPFilterCondition.fcGreater:
						return M_DateTime > D1;
					case TOLAPFilterCondition.fcNotGreater:
						return M_DateTime <= D1;
					case TOLAPFilterCondition.fcBetween:
						// SecondValue is parsed only for the range conditions; the range includes
						// both D1 and D2.
						DateTime D2 = DateTime.Parse(F.SecondValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
						return (M_DateTime >= D1) && (M_DateTime <= D2);
					case TOLAPFilterCondition.fcNotBetween:
						D2 = DateTime.Parse(F.SecondValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
						// Equivalent to the date lying before D1 or after D2, the complement of
						// fcBetween.
						return !(M_DateTime >= D1) || !(M_DateTime <= D2);
				}
			}
			// Reached for unhandled conditions, such as fcStartsWith on a date filter; the record
			// stays in.
			return true;
		}

		/// <summary>
		/// Merges one fact record into ALine after the same visibility and filter gates as
		/// ReadAndMerge2. The difference is Restriction: every member in it that shares a hierarchy
		/// with a line member must be that member's ancestor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReadAndMerge(TInternalFactTableItem InternalFactTableRow, TDataColumn Column, System.Collections.Generic.List<TMember> MembersA, TOLAPLine ALine, IList<TMember> Restriction, Dictionary<long, object> CalculatedIndexes)
		{
			// Records flagged fIgnore never contribute to any line.
			if (InternalFactTableRow.fIgnore)
				return;
			bool FlagIn = true;

			// First gate: for each filtered hierarchy whose filters count in calculations, a
			// hidden grid member at any of its levels drops the record.
			foreach (THierarchy hr in FGrid.FFilteredHierarchies)
			{
				if (hr.FTakeFiltersIntoCalculations)
				{
					foreach (TLevel Level in hr.FLevels)
					{
						TCubeMember _CubeMember = InternalFactTableRow.fMembers[Level.FCubeLevel.fID];
						TMember M = _CubeMember.RetrieveGridMember(Level);
						if (!M.FVisible)
							return;
					}
				}
			}

			// Second gate: each filtered level applies its own filter, and the record's date is
			// read only when that filter works on dates.
			foreach (TLevel Level in FGrid.FFilteredLevels)
			{
				if (Level.Hierarchy.FTakeFiltersIntoCalculations)
				{
					TCubeMember _CubeMember = InternalFactTableRow.fMembers[Level.FCubeLevel.fID];
					TMember M = _CubeMember.RetrieveGridMember(Level);
					DateTime DT = new DateTime();
					if (Level.Filter.FilterType == TOLAPFilterType.ftOnDate)
						DT = InternalFactTableRow.GetDate(Level.FCubeLevel.fID);
					if (!MeetsFilter(M, Level.Filter, DT))
						return;
				}
			}
			// MembersA is a buffer with one slot per line level, reused across records; each slot
			// is overwritten before Merge reads it.
			for (int i = 0, count = MembersA.Count; i < count; ++i)
			{
				TLevel Level = ALine.Levels[i];
				TCubeMember _CubeMember = InternalFactTableRow.fMembers[Level.FCubeLevel.fID];
				TMember M = _CubeMember.RetrieveGridMember(Level);
				FlagIn = M.FVisible;
				if (!FlagIn)
					return;
				
				// Example: with restriction members Europe and Asia on the same hierarchy, a
				// member under Europe fails the Asia check, so the record is rejected. Any member
				// of another hierarchy is ignored.
				if (Restriction.Count > 0)
				{
					bool Disapprove = false;
					foreach (TMember CompulsoryMember in Restriction)
					{
						if (M.Level.Hierarchy == CompulsoryMember.Level.Hierarchy)
						{
							if (!CompulsoryMember.IsAncestorFor(M))
							{
								Disapprove = true;
								break;
							}
						}
					}
					if (Disapprove)
						return;
				}
				// Lifts the leaf member to its ancestor at the line's depth for this level so that
				// values aggregate there; a null ancestor ends the loop and nothing is merged.
				int depth = ALine.fDepthes[i];
                TMember p = M.GetParentMember(depth);
                MembersA[i] = p;
				FlagIn = p != null;
				if (!FlagIn)
					break;
			}

			// The merged value is the record's measure cell chosen by the line measure's ID, so
			// records with equal member tuples aggregate into one line entry.
			if (FlagIn)
				ALine.Merge(MembersA, InternalFactTableRow.fMeasures[ALine.Measure.CubeMeasure.fMeasureID], Column, CalculatedIndexes);

		}
        
        /// <summary>
        /// Merges one fact record into ALine, like ReadAndMerge, except that src maps each level to
        /// a set of allowed members and one ancestor match in the set is enough.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadAndMerge2(TInternalFactTableItem InternalFactTableRow, TDataColumn Column, System.Collections.Generic.List<TMember> MembersA, TOLAPLine ALine, System.Collections.Generic.Dictionary<TLevel, HashSet<TMember>> src, Dictionary<long, object> CalculatedIndexes)
        {
            if (InternalFactTableRow.fIgnore)
                return;
            bool FlagIn = true;

            foreach (THierarchy hr in FGrid.FFilteredHierarchies)
            {
                if (hr.FTakeFiltersIntoCalculations)
                {
                    foreach (TLevel Level in hr.FLevels)
                    {
                        TCubeMember _CubeMember = InternalFactTableRow.fMembers[Level.FCubeLevel.fID];
                        TMember M = _CubeMember.RetrieveGridMember(Level);
                        if (!M.FVisible)
                            return;
                    }
                }
            }

            foreach (TLevel Level in FGrid.FFilteredLevels)
            {
                if (Level.Hierarchy.FTakeFiltersIntoCalculations)
                {
                    TCubeMember _CubeMember = InternalFactTableRow.fMembers[Level.FCubeLevel.fID];
                    TMember M = _CubeMember.RetrieveGridMember(Level);
                    DateTime DT = new DateTime();
                    if (Level.Filter.FilterType == TOLAPFilterType.ftOnDate)
                        DT = InternalFactTableRow.GetDate(Level.FCubeLevel.fID);
                    if (!MeetsFilter(M, Level.Filter, DT))
                        return;
                }
            }

            for (int i = 0, count = MembersA.Count; i < count; ++i)
            {
                TLevel Level = ALine.Levels[i];
                TCubeMember _CubeMember = InternalFactTableRow.fMembers[Level.FCubeLevel.fID];
                TMember M = _CubeMember.RetrieveGridMember(Level);
                FlagIn = M.FVisible;
                if (!FlagIn)
                    return;


                {
                    HashSet<TMember> members;
                    // Levels missing from src, or mapped to an empty set, put no restriction on
                    // the record.
                    if (src.TryGetValue(Level, out members))
                    {
                        if (members.Count > 0)
                        {
                            // Trace with set {Europe, Asia} and M under Asia: Europe sets the flag
                            // true, Asia clears it and breaks, so the record is kept. If no set
                            // member shares M's hierarchy, the flag stays false and the record is
                            // also kept.
                            var nonSameFacts = false;

                            foreach (TMember fm in members)
                            {
                                if (M.Level.Hierarchy == fm.Level.Hierarchy)
                                {
                                    if (!fm.IsAncestorFor(M))
                                    {
                                        nonSameFacts = true;
                                    }
                                    else
                                    {
                                        nonSameFacts = false;
                                        break;
                                    }
                                }
                            }

                            if (nonSameFacts)
                                return;

                        }
                    }
                }

                // Same lifting to the line's depth as in ReadAndMerge; a missing ancestor skips
                // the merge.
                int depth = ALine.fDepthes[i];
                TMember p = M.GetParentMember(depth);

                MembersA[i] = p;
                FlagIn = p != null;
                if (!FlagIn)
                    break;
            }
            



            // FlagIn is still true here only if every level produced a non-null ancestor.
            if (FlagIn)
                ALine.Merge(MembersA, InternalFactTableRow.fMeasures[ALine.Measure.CubeMeasure.fMeasureID], Column, CalculatedIndexes);



        }

        /// <summary>
        /// Recomputes every value of ALine from the internal fact table, with src limiting which
        /// members may contribute on each level.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void RetrieveLine2(System.Collections.Generic.Dictionary<TLevel, HashSet<TMember>> src, TLine ALine)
        {
            if (ALine == null)
                return;

            // One dictionary is shared by every merge of this line and dropped once the line is
            // finished.
            Dictionary<long, object> CalculatedIndexes = new Dictionary<long, object>();

            TDataTable fact = ((TOLAPCube) FCube).fFactTable;
            TInternalFactTable ift = ((TOLAPCube) FCube).fInternalFactTable;

            // The measure's fact column is found by SourceField, or by display name when that is
            // empty; the column sets the line's data type and is passed to each merge.
            string FieldName = ALine.Measure.CubeMeasure.SourceField;
            if (string.IsNullOrEmpty(FieldName)) FieldName = ALine.Measure.CubeMeasure.FDisplayName;

            TDataColumn Column = fact.Columns[FieldName];
            ((TOLAPLine) ALine).SetLineType(Column.fDataType);
            TFunction TheFunction = ALine.Measure.AggregateFunction;
            var filteredH = FGrid.FFilteredHierarchies;


            List<TMember> aMembers = new List<TMember>(ALine.Levels.Count);
            int rowCount = 0;
            // The cell count of the current cell set is only a sizing hint, so any exception while
            // reading it gives 0.
            try
            {
                var cs = base.Grid.CellSet;
                // Example: a cell set with 10 columns and 20 rows gives a hint of 200.
                rowCount = cs.ColumnCount*cs.RowCount;
            }
            catch
            {
                rowCount = 0;
            }
            ALine.StartMergeSeries(rowCount);
            // Fills one null slot per line level so the merge methods can assign MembersA by
            // index.
            for (int i = 0; i < ALine.Levels.Count; i++)
            {
                aMembers.Add(null);
            }
            // Count and distinct count need no measure values in order, so every internal record
            // is scanned in storage order.
            if ((TheFunction == TFunction.stCount) || (TheFunction == TFunction.stDistinctCount) || (TheFunction == TFunction.stCount) || (TheFunction == TFunction.stDistinctCount))
            {
                for (int i = 0, count = ift.fRecords.Count; i < count; ++i)
                {
                    TInternalFactTableItem InternalFactTableRow = ift.fRecords[i];
                    ReadAndMerge2(InternalFactTableRow, Column, aMembers, (TOLAPLine) ALine, src, CalculatedIndexes);
                }
            }
            else
            {
                //Get the data array of the current measure series
                List<TSortedColumnDataItem> fMeasureData = ((TOLAPCube) FCube).GetMeasureData(ALine.Measure);
                //If the measure is aggregated as a median, the array has to be sorted first.
                if (ALine.Measure.AggregateFunction == TFunction.stMedian)
                {
                    // The sort uses the items' own comparison, so records are merged in value
                    // order for the median.
                    fMeasureData.Sort();
                }

                ALine.StartMergeSeries(0);
                //Then, iterate through it
                foreach (TSortedColumnDataItem sdi in fMeasureData)
                {
                    TInternalFactTableItem InternalFactTableRow = ift.fRecords[sdi.fRowIndex];
                    ReadAndMerge2(InternalFactTableRow, Column, aMembers, (TOLAPLine) ALine, src, CalculatedIndexes);
                }
                ALine.EndMergeSeries();
            }
            // Runs after all records are merged, so the measure filter acts on aggregated values,
            // not on single records.
            RemoveFiltered((TOLAPLine) ALine, Column);

            ALine.EndMergeSeries();
            CalculatedIndexes = null;
        }


        /// <summary>
        /// Removes entries of ALine whose aggregated value fails the measure filter. It does
        /// nothing without a measure or filter, for columns that are neither numeric nor string, or
        /// when the filter is not set to restrict aggregated values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RemoveFiltered(TOLAPLine ALine, TDataColumn Column)
		{
			if (ALine == null)
				return;
			if (ALine.Measure == null)
				return;
			if (ALine.Measure.Filter == null)
				return;
			if (!Column.IsNumeric && !Column.IsString)
				return;

			TMeasureFilter MF = ALine.Measure.Filter;
			if (MF.RestrictsTo != TMeasureFilterRestriction.mfrAggregatedValues)
				return;

			// Failing keys are gathered first and removed in a second loop, so the collection does
			// not change while its Keys are being enumerated.
			List<long> keys = new List<long>();
			foreach (long k in ALine.fLineData.Keys)
			{
				var pair = ALine.fLineData[k];

				bool Result = Info.MeetsMeasureFilter(pair.fValue, Column.fDataType, MF);
				if (!Result)
					keys.Add(k);
			}
			foreach (long k in keys)
				ALine.fLineData.Remove(k);
			keys.Clear();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Drillthrough(DataTable dataTable, string mdx)
		{
            throw new NotImplementedException(); 
		}

        /// <summary>
        /// Single-address form: exports in whole-schema mode, with no measure list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Drillthrough(ICubeAddress Address, DataTable dataTable, int RowsToFetch, System.Collections.Generic.ICollection<string> columns)
        {
            Drillthrough(new[] {Address}, null, dataTable, RowsToFetch, columns, TDrillThroughMethod.EntireSchemaMembers);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Drillthrough(ICubeAddress Address, DataTable dataTable, int RowsToFetch, System.Collections.Generic.ICollection<string> columns, TDrillThroughMethod DrillThroughMethod)
        {
            Drillthrough(new[] { Address }, null, dataTable, RowsToFetch, columns, DrillThroughMethod);
        }

        /// <summary>
        /// PureFactTable copies raw fact table columns and EntireSchemaMembers copies measures plus
        /// level display values; any other mode leaves dataTable as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Drillthrough(IList<ICubeAddress> addresses, IList<TMeasure> measures, DataTable dataTable, int RowsToFetch, System.Collections.Generic.ICollection<string> columns, TDrillThroughMethod DrillThroughMethod)
        {
            if (DrillThroughMethod == TDrillThroughMethod.PureFactTable)
                DrillthroughID(addresses, dataTable, RowsToFetch, columns);
            else if (DrillThroughMethod == TDrillThroughMethod.EntireSchemaMembers)
                DrillthroughNames(addresses, dataTable, RowsToFetch, columns);
        }

        #region Drill Through

        /// <summary>
        /// Number of rows AddRecordID has appended in the current DrillthroughID run; reset at its
        /// start and compared with RowsToFetch.
        /// </summary>
        private int N1 = 0;


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrillthroughID(IList<ICubeAddress> addresses, DataTable dataTable, int RowsToFetch, ICollection<string> columns)
		{
			if (dataTable == null)
				return;

			TInternalFactTable InternalFactTable = ((TOLAPCube) FCube).InternalFactTable;
			List<THierarchy> FilteredHierarchies = base.Grid.FFilteredHierarchies;
			TDataTable FactTable = ((TOLAPCube) FCube).fFactTable;

			// Rows and columns are both cleared, so the table's earlier schema is replaced by the
			// one built below.
			dataTable.Clear();
			dataTable.Columns.Clear();
			List<TDataColumn> ColumnsToProcess = new List<TDataColumn>();

			// A null or empty list means every fact table column; names not found in the fact
			// table are skipped.
			if ((columns == null) || (columns.Count == 0))
			{
				for (int Index = 0; Index < FactTable.Columns.Count; ++Index)
				{
					ColumnsToProcess.Add(FactTable.Columns[Index]);
				}
			}
			else
			{
				foreach (string Column in columns)
				{
					TDataColumn DC = FactTable.Columns[Column];
					if (DC != null)
					{
						ColumnsToProcess.Add(DC);
					}
				}
			}

			// When none of the requested names exist, the table is left cleared with no columns.
			if (ColumnsToProcess.Count == 0)
				return;

            for (int i = 0; i < ColumnsToProcess.Count; ++i)
            {
                TDataColumn Field = ColumnsToProcess[i];
                // Columns are named by fully qualified name, and AddRecordID writes values under
                // the same name, so the two must agree.
                System.Data.DataColumn DataColumn = new System.Data.DataColumn(Field.FullyQualifiedColumnName, Field.DataType);
                DataColumn.Caption = Field.FullyQualifiedColumnName;
                if (Field.DataType == typeof(string))
                {
                    // String columns with size 0 get MaxLength 100; otherwise MaxLength is the
                    // field size.
                    if (Field.Size == 0)
                        DataColumn.MaxLength = 100;
                    else
                        DataColumn.MaxLength = Field.Size;
                }
                dataTable.Columns.Add(DataColumn);
            }

            FactTable.ReadDataAddress();
            FactTable.First();
			N1 = 0;

			FactTable.First();

			while (true)
			{
				TDataRow Row = FactTable.ReadNext();
				if (Row == null)
					break;

				if (Row.fIgnore == false)
				{
					AddRecordID(addresses, Row, InternalFactTable, FilteredHierarchies, dataTable, ColumnsToProcess);
					// RowsToFetch of 0 or less means no limit; with 50, the scan stops right after
					// the 50th appended row.
					if ((RowsToFetch > 0) && (N1 >= RowsToFetch))
						break;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddRecordID(IList<ICubeAddress> addresses, TDataRow row, TInternalFactTable InternalFactTable, List<THierarchy> FilteredHierarchies, DataTable dataTable, List<TDataColumn> ColumnsToProcess)
		{
			// RowIndex links the fact table row to its internal record, which holds the cube
			// members.
			TInternalFactTableItem InternalFactTableRow = InternalFactTable.fRecords[row.RowIndex];

			// Same visibility gate as in the line calculation: a hidden member in a filtered
			// hierarchy leaves the row out.
			foreach (THierarchy h in FilteredHierarchies)
			{
				if (h.TakeFiltersIntoCalculations)
				{
					foreach (TLevel l in h.Levels)
					{
						TCubeMember _CubeMember = InternalFactTableRow.fMembers[l.CubeLevel.ID];
						TMember M = _CubeMember.RetrieveGridMember(l);
						if (!M.Visible)
							return;
					}
				}
			}

			bool AddressMatch = false;

			// if some cell of cellset is passed as parameter
			foreach (ICubeAddress address in addresses)
			{
				if (AddressMatch) break;
				AddressMatch = true;

				for (int i = 0; i < address.LevelsCount; i++)
				{
					TLevel level = address.Levels(i);
					TCubeMember _CubeMember = InternalFactTableRow.fMembers[level.CubeLevel.ID];
                    TMember M = _CubeMember.RetrieveGridMember(level);
					if (!address.Members(i).IsAncestorFor(M))
					{
						AddressMatch = false;
						break;
					}
				}
			}

			if (!AddressMatch) return;

			// Counted before the row is built, so the limit check in DrillthroughID sees this row.
			N1++;

            var outRow = dataTable.NewRow();
            foreach (var dc in ColumnsToProcess)
            {
                var o = row[dc];
                // Missing values are stored as DBNull.Value.
                if (o != null)
                    outRow[dc.FullyQualifiedColumnName] = o;
                else
                    outRow[dc.FullyQualifiedColumnName] = DBNull.Value;
            }
            dataTable.Rows.Add(outRow);
        }

        /// <summary>
        /// Builds measure columns first, then one column per level of the non-attribute
        /// hierarchies, and fills rows from the fact table and its master tables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrillthroughNames(IList<ICubeAddress> addresses, DataTable dataTable, int RowsToFetch, ICollection<string> columns)
        {
            if (dataTable == null)
                return;

            TOLAPCube cube = ((TOLAPCube)FCube);

            TInternalFactTable InternalFactTable = cube.InternalFactTable;
            List<THierarchy> FilteredHierarchies = base.Grid.FFilteredHierarchies;
            TDataTable FactTable = cube.fFactTable;

            dataTable.Clear();
            dataTable.Columns.Clear();

            List<TCubeLevel> _Levels = new List<TCubeLevel>();
            List<TDataColumn> _Columns = new List<TDataColumn>();
            List<TDataColumn> _MeasureColumns = new List<TDataColumn>();

            foreach (TCubeMeasure m in cube.Measures)
            {
                // Each measure column is looked up in the data set table the measure names, not
                // necessarily the fact table.
                TDataTable DT = cube.fDataSet.Tables[m.DataTable];
                string FieldName = m.SourceField;
                if (string.IsNullOrEmpty(FieldName)) FieldName = m.DisplayName;
                TDataColumn Column = DT.Columns[FieldName];


                // The requested names are matched against source field names, not against the
                // qualified names given to the output columns.
                if ((columns == null) || (columns.Count == 0) || (columns.Contains(FieldName)))
                {
                    _MeasureColumns.Add(Column);
                    System.Data.DataColumn DataColumn = new System.Data.DataColumn(Column.FullyQualifiedColumnName, Column.DataType);
                    // The caption uses FullColumnName, while rows are written under
                    // FullyQualifiedColumnName.
                    DataColumn.Caption = Column.FullColumnName;
                    if (Column.DataType == typeof(string))
                    {
                        if (Column.Size == 0)
                            DataColumn.MaxLength = 100;
                        else
                            DataColumn.MaxLength = Column.Size;
                    }
                    dataTable.Columns.Add(DataColumn);
                }
            }

            foreach (TCubeDimension DI in cube.Dimensions)
            {
                foreach (TCubeHierarchy HR in DI.Hierarchies)
                {
                    // Attribute hierarchies add no columns.
                    if (HR.Origin == THierarchyOrigin.hoAttribute)
                    {
                    }
                    else
                    {
                        foreach (TCubeLevel cubeLevel in HR.Levels)
                        {
                            TDataTable DT = cube.fDataSet.Tables[cubeLevel.SourceHierarchy.DataTable];
                            string FieldName;
                            // Hierarchies calculated by rows take the column named after the
                            // level; the others take the hierarchy's display field.
                            if (cubeLevel.SourceHierarchy.CalculatedByRows)
                                FieldName = cubeLevel.DisplayName;
                            else
                                FieldName = cubeLevel.SourceHierarchy.DisplayField;

                            TDataColumn Column = DT.Columns[FieldName];

                            if ((columns == null) || (columns.Count == 0) || (columns.Contains(FieldName)))
                            {
                                // _Columns and _Levels are filled together, so entry i of one
                                // pairs with entry i of the other in AddRecordNames.
                                _Columns.Add(Column);
                                _Levels.Add(cubeLevel);

                                System.Data.DataColumn DataColumn = new System.Data.DataColumn(Column.FullyQualifiedColumnName, Column.DataType);
                                DataColumn.Caption = Column.FullColumnName;
                                if (Column.DataType == typeof(string))
                                {
                                    if (Column.Size == 0)
                                        DataColumn.MaxLength = 100;
                                    else
                                        DataColumn.MaxLength = Column.Size;
                                }
                                dataTable.Columns.Add(DataColumn);
                            }
                        }
                    }
                }
            }

            FactTable.ReadDataAddress();
            FactTable.First();
            // N2 counts the rows AddRecordNames appends in this run.
            N2 = 0;

            while (true)
            {
                TDataRow Row = FactTable.ReadNext();
                if (Row == null)
                    break;

                if (Row.fIgnore == false)
                {
                    AddRecordNames(addresses, Row, cube, InternalFactTable, FilteredHierarchies, dataTable, _MeasureColumns, _Levels, _Columns);



                    // Same limit rule as DrillthroughID: 0 or less fetches every matching row.
                    if ((RowsToFetch > 0) && (N2 >= RowsToFetch))
                        break;
                }
            }
        }

        /// <summary>
        /// Applies the same visibility and address tests as AddRecordID, then writes measure values
        /// and level display values for one matching row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddRecordNames(IList<ICubeAddress> addresses, TDataRow row, TOLAPCube Cube, TInternalFactTable InternalFactTable, List<THierarchy> FilteredHierarchies, DataTable dataTable, List<TDataColumn> _MeasureColumns, List<TCubeLevel> _Levels, List<TDataColumn> _Columns)
        {
            TInternalFactTableItem InternalFactTableRow = InternalFactTable.fRecords[row.RowIndex];

            foreach (THierarchy h in FilteredHierarchies)
            {
                if (h.TakeFiltersIntoCalculations)
                {
                    foreach (TLevel l in h.Levels)
                    {
                        TCubeMember _CubeMember = InternalFactTableRow.fMembers[l.CubeLevel.ID];
                        TMember M = _CubeMember.RetrieveGridMember(l);
                        if (!M.Visible)
                            return;
                    }
                }
            }

            bool AddressMatch = false;

            // if some cell of cellset is passed as parameter
            foreach (ICubeAddress address in addresses)
            {
                if (AddressMatch) break;
                AddressMatch = true;

                for (int i = 0; i < address.LevelsCount; i++)
                {
                    TLevel level = address.Levels(i);
                    TCubeMember _CubeMember = InternalFactTableRow.fMembers[level.CubeLevel.ID];
                    TMember M = _CubeMember.RetrieveGridMember(level);
                    if (!address.Members(i).IsAncestorFor(M))
                    {
                        AddressMatch = false;
                        break;
                    }
                }
            }

            if (!AddressMatch) return;

            N2++;

            // Measure values are read from the fact row itself.
            var outRow = dataTable.NewRow();
            foreach (var dc in _MeasureColumns)
            {
                var o = row[dc];
                if (o != null)
                    outRow[dc.FullyQualifiedColumnName] = o;
                else
                    outRow[dc.FullyQualifiedColumnName] = DBNull.Value;
            }

            for (int i = 0; i < _Levels.Count; i++)
            {
                TCubeLevel l = _Levels[i];
                TDataColumn dc = _Columns[i];

                TDataRow r;
                // When a level's column lives in another table, its value comes from the master
                // row reached by the path from the fact table to the hierarchy's table.
                if (dc.Table != Cube.fFactTable)
                {
                    var dr = Cube.GetPathFromFactTable(l.SourceHierarchy);
                    r = row.GetMasterRow(dr);
                }
                else
                    r = row;
                object o = null;
                // No master row, or a null value, leaves DBNull in the output cell.
                if (r != null) o = r[dc];
                if (o != null)
                    outRow[dc.FullyQualifiedColumnName] = o;
                else
                    outRow[dc.FullyQualifiedColumnName] = DBNull.Value;
            }
            dataTable.Rows.Add(outRow);

        }

        /// <summary>
        /// Row counter for DrillthroughNames, kept apart from N1.
        /// </summary>
        private int N2 = 0;
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void SetActive(bool Value)
		{
			// Activation is handled entirely by the base engine.
			base.SetActive(Value);
		}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Writeback(ICubeAddress Address, object NewValue, TWritebackMethod Method)
		{
            // Writeback always throws here; the message points callers to the grid's OnWriteback
            // event.
            throw new NotImplementedException("Please handle the TOLAPGrid.OnWriteback event to modify the database manually.");
        }
	}

    /// <summary>
    /// Event arguments for the point after the database is read; no data beyond the base class.
    /// </summary>
    public class TAfterReadDatabaseArgs : TDatabaseEventArgs
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TAfterReadDatabaseArgs() { }
    }

    public class TBeforeReadFactTableArgs : TTableEventArgs
    {
        /// <summary>
        /// Defaults to 1; handlers can read and change it through EventFrequency.
        /// </summary>
        internal int fEventFrequency = 1;
        public int EventFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fEventFrequency; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fEventFrequency = value; }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TBeforeReadFactTableArgs() { }
    }

    /// <summary>
    /// Progress data for fact table reading: handlers see the processed count and current row
    /// read-only, and the values are set through the internal fields.
    /// </summary>
    public class TOnReadFactTableArgs : TTableEventArgs
    {
        internal int fProcessedRecords;
        internal TDataRow fCurrentRow;
        public int ProcessedRecords
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fProcessedRecords; }
        }
        public TDataRow CurrentRow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fCurrentRow; }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TOnReadFactTableArgs() { }
    }

    /// <summary>
    /// Carries the total number of processed records after the fact table is read; set through
    /// fProcessedRecords.
    /// </summary>
    public class TAfterReadFactTableArgs : TTableEventArgs
    {
        internal int fProcessedRecords;
        public int ProcessedRecords
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fProcessedRecords; }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TAfterReadFactTableArgs() { }
    }

}
#pragma warning restore 1591
