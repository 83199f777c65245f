/*
 * Holds one measure's aggregated values over a set of cube levels, keyed by a packed line index,
 * and builds them from fact values. A merge series runs StartMergeSeries, which makes sure the
 * value dictionary exists, then Merge once per source value, which folds it into that cell's
 * MyPair by the measure's aggregate function, then EndMergeSeries, which turns running state into
 * final values and puts the dictionary into the page cache under a fresh key. The dictionary is
 * not serialized, so CheckLineAlive reloads it from that cache, or starts it empty, before reads.
 * TOLAPMetaLine creates and reuses one line per hierarchy, measure and show mode, and
 * TAggregateArgs carries one cell's collected values to a custom aggregate handler.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web.UI;
using System.Web.Caching;
using SydeMex.CyriTia.Common;
using System.IO;
using System.Text;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Event data for a custom aggregate, filled once per cell by TOLAPLine.EndMergeSeries. The
    /// handler reads the collected values and the types, and writes Result. One instance is reused
    /// for every cell of a line.
    /// </summary>
    public class TAggregateArgs : EventArgs
    {
        /// <summary>
        /// Normalized type of the line's data, taken from TOLAPLine.fLineDataType as set by
        /// SetLineType.
        /// </summary>
        internal System.Type fDataType;
        /// <summary>
        /// Column type as it came from the source before normalization.
        /// </summary>
        internal System.Type fOriginalColumnType;
        /// <summary>
        /// The values collected by Merge for one cell: a List&lt;double&gt;, List&lt;long&gt;,
        /// List&lt;decimal&gt; or List&lt;string&gt;, chosen by the column's type.
        /// </summary>
        internal IList fArray;
        /// <summary>
        /// Reset to null before each handler call, so a handler that sets nothing leaves the cell
        /// with a normalized null.
        /// </summary>
        internal object fResult;
        internal TCubeMeasure fCubeMeasure;

        public System.Type DataType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return fDataType; } }

        public System.Type OriginalColumnType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return fOriginalColumnType; } }

        /// <summary>
        /// Same list object that the line keeps in MyPair.fHelper, not a copy.
        /// </summary>
        public IList AggregateArray { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return fArray; } }

        /// <summary>
        /// Whatever the handler assigns here becomes the cell's value after
        /// Info.NormilizeObjectType.
        /// </summary>
        public object Result { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return fResult; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { fResult = value; } }

        public TCubeMeasure Measure { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return fCubeMeasure; } }
    }

    /// <summary>
    /// Per-cell state for one aggregate. fValue is the running or final value. fHelper depends on
    /// the function: the running count for average, the value list for variance, deviation, median
    /// and custom aggregates, and the last value seen for distinct count.
    /// </summary>
    [Serializable()]
    internal class MyPair
    {
        /// <summary>
        /// Holds null for list-based functions until EndMergeSeries computes the result.
        /// </summary>
        internal object fValue;
        internal object fHelper;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal MyPair(object Value, object Helper)
            : base()
        {
            fValue = Value;
            fHelper = Helper;
        }
        /// <summary>
        /// Used where no helper state is needed (sum, count, min, max), so fHelper starts null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal MyPair(object Value)
            : base()
        {
            fValue = Value;
            fHelper = null;
        }
    }

    /// <summary>
    /// One line of cube data: the values of one measure for every populated combination of members
    /// of the meta line's levels.
    /// </summary>
    [Serializable()]
    public class TOLAPLine : TLine
    {
        /// <summary>
        /// Maps a line index, which fM.DecodeLineIdx turns into one member ID per level, to that
        /// cell's state. It is left out of serialization and restored by CheckLineAlive from the
        /// page cache.
        /// </summary>
        [NonSerialized()]
        internal Dictionary<long, MyPair> fLineData;
        /// <summary>
        /// Column type before normalization, written to and read from the stream together with
        /// fLineDataType.
        /// </summary>
        internal System.Type fOriginalColumnType;
        /// <summary>
        /// Result of Info.NormilizeType on the original column type; passed to custom aggregate
        /// handlers.
        /// </summary>
        internal System.Type fLineDataType;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TOLAPLine(TMetaLine MetaLine, string ID, string MeasureID, TMeasureShowMode Mode, int FHierID) : base(MetaLine, ID, MeasureID, Mode, FHierID)
        {
        }

        /// <summary>
        /// Empties the dictionary in place. The cache key is kept, so the cache entry holding the
        /// same dictionary object sees the same empty result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void ClearData()
        {
            if (fLineData != null)
            {
                fLineData.Clear();
            }
        }

        /// <summary>
        /// Lists the members of MembersList's level that have data at the address's fixed members
        /// on the other levels. Results are indexed once per set of fixed levels and reused until
        /// EndMergeSeries clears fSortedData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override IEnumerable<TMember> GetMembersList(ICubeAddress a, TMembers MembersList)
        {
            // The size check runs only while no index has been built yet. Once fSortedData exists,
            // later calls always go through the index.
            if (fSortedData == null)
            {
                // Product of the member counts of all address levels. For 10, 5 and 4 members it
                // is 200, which is at most 300, so the whole MembersList is returned without
                // filtering.
                long maxd = 1;
                for (int i = 0; i < a.LevelsCount; i++)
                {
                    maxd *= a.Levels(i).CompleteMembersCount;
                }
                if (maxd <= 300)
                {
                    // This shortcut returns before CheckLineAlive and does not read
                    // MembersList[0], so an empty list is allowed here but not below.
                    return MembersList.ToArray();
                }
                fSortedData = new Dictionary<string, Dictionary<long, MembersListStorage>>();
            }

            CheckLineAlive();

            // The key names every fixed level in address order. For example, levels A, B and C
            // with B listed give "A|C|". Each distinct set of fixed levels gets its own index.
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < a.LevelsCount; i++)
            {
                TLevel l = a.Levels(i);
                if (l != MembersList[0].Level)
                {
                    b.Append(l.ID + "|");
                }
            }
            string key = b.ToString();

            Dictionary<long, MembersListStorage> storage;
            if (!fSortedData.TryGetValue(key, out storage))
            {
                storage = new Dictionary<long, MembersListStorage>();
                fSortedData.Add(key, storage);
            }

			// vL holds a mixed-radix weight for each fixed level and -1 for the listed level. With
			// fixed levels of 10 and 5 members the weights are 1 and 10, so members 3 and 2 give
			// addressOffset 3 + 2*10 = 23.
			long[] vL = new long[a.LevelsCount];
            long v = 1;
            long addressOffset = 0;
            for (int i = 0; i < a.LevelsCount; i++)
            {
                TLevel l = a.Levels(i);
                if (l != MembersList[0].Level)
                {
                    addressOffset += a.Members(i).ID * v;

                    vL[i] = v;
                    v *= l.CompleteMembersCount;
                }
                else
                {
                    vL[i] = -1;
                }
            }

            // The index for this key is filled on first use from every stored cell: d packs the
            // fixed members with the same weights as addressOffset, and k is the listed level's
            // member ID. With empty line data the index stays empty, so it is rebuilt on each call
            // and every lookup misses.
            if (storage.Count == 0)
            {
                foreach (long i in fLineData.Keys)
                {
                    int[] ind = fM.DecodeLineIdx(i);
                    long d = 0;
                    int k = -1;
                    for (int j = 0; j < a.LevelsCount; j++)
                    {
                        // Fixed levels have weights of at least 1 and the listed level has -1, so
                        // this test separates them.
                        if (vL[j] > 0)
                        {
                            d += ind[j] * vL[j];
                        }
                        else
                        {
                            k = ind[j];
                        }
                    }

                    MembersListStorage ml;
                    if (!storage.TryGetValue(d, out ml))
                    {
                        ml = new MembersListStorage();
                        storage.Add(d, ml);
                    }
                    // Several cells that differ only on unlisted levels are not possible here,
                    // because every level of the address is either fixed or listed; each k is
                    // added once per stored cell.
                    ml.ids.Add(k);
                }
            }

            MembersListStorage mls = null;
            if (!storage.TryGetValue(addressOffset, out mls))
            {
                // No stored cell has these fixed members, so nothing is listed.
                return new List<TMember>();
            }
            return mls.GetList(MembersList[0].Level);
        }

        /// <summary>
        /// Returns every cell whose value converts to double, with its decoded member IDs, numeric
        /// value, formatted value and line index, optionally limited by restriction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override List<TCubeDataNumeric> RetrieveCubeData(List<TMember> restriction)
        {
            CheckLineAlive();
            List<TCubeDataNumeric> retVal = new List<TCubeDataNumeric>();
            int[] res = null;
            int ind;
            // Restriction slots for levels not named stay -1, which the test below lets match
            // any member.
            if (restriction != null)
            {
                // Restriction members whose level is not among fM.fLevels are ignored. When two
                // members share a level, the later one wins.
                res = Enumerable.Repeat(-1, fM.fLevels.Count).ToArray();
                foreach (TMember member in restriction)
                {
                    ind = fM.fLevels.IndexOf(member.Level);
                    if (ind >= 0)
                    {
                        res[ind] = member.ID;
                    }
                }
            }
            foreach (KeyValuePair<long, MyPair> kvp in fLineData)
            {
                MyPair data = kvp.Value;
                double val = 0;
                try
                {
                    val = Convert.ToDouble(data.fValue);
                }
                catch
                {
                    continue;
                }

                int[] IDs = fM.DecodeLineIdx(kvp.Key);
                if (res != null)
                {
                    // exclude stays true only when every restricted slot equals the cell's member
                    // ID. One mismatch sets it false, and the continue below drops that cell. For
                    // example, res {-1, 4} keeps IDs {7, 4} and drops {7, 5}.
                    bool exclude = true;
                    for (int i = 0; i < res.Length; i++)
                    {
                        if ((res[i] >= 0) && (res[i] != IDs[i]))
                        {
                            exclude = false;
                            break;
                        }
                    }
                    if (!exclude)
                    {
                        continue;
                    }
                }

                TCubeDataNumeric data1 = new TCubeDataNumeric();
                data1.MemberIDs = IDs;
                data1.Value = val;
                // Formats the stored raw value, not the double, so decimals and longs keep their
                // own formatting.
                data1.FormattedValue = this.Measure.FormatValue(data.fValue, this.Measure.DefaultFormat);
                data1.LineIdx = kvp.Key;
                retVal.Add(data1);
            }

            return retVal;
        }

        /// <summary>
        /// Reads one cell as a double. It returns false with data 0 when the index is absent or the
        /// stored value does not convert.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override bool GetNumericData(long lineIdx, out double data)
        {
            CheckLineAlive();
            MyPair mp;
            if (fLineData.TryGetValue(lineIdx, out mp))
            {
                try
                {
                    data = Convert.ToDouble(mp.fValue);
                }
                catch
                {
                    data = 0;
                    return false;
                }
                return true;
            }
            data = 0;
            return false;
        }

        /// <summary>
        /// Same as the two-argument overload, plus the value formatted with the measure's default
        /// format. A formatting failure also gives false, 0 and null, because the formatting call
        /// is inside the try.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override bool GetNumericData(long lineIdx, out double data, out string formatted)
        {
            CheckLineAlive();
            MyPair mp;
            if (fLineData.TryGetValue(lineIdx, out mp))
            {
                try
                {
                    data = Convert.ToDouble(mp.fValue);
                    formatted = this.Measure.FormatValue(mp.fValue, this.Measure.DefaultFormat);
                }
                catch
                {
                    data = 0;
                    formatted = null;
                    return false;
                }
                return true;
            }
            data = 0;
            formatted = null;
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TOLAPLine()
            : base()
        {
        }

        /// <summary>
        /// Writes only the type fields. Each is preceded by its own tag and skipped when null, so a
        /// reader must accept either tag in any order or neither.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void DoWriteStream(System.IO.BinaryWriter writer)
        {
            if (fOriginalColumnType != null)
            {
                TStreamUtils.WriteTag(writer, Tags.tgLine_OriginalColumnType);
                TStreamUtils.WriteType(writer, fOriginalColumnType);
            }
            if (fLineDataType != null)
            {
                TStreamUtils.WriteTag(writer, Tags.tgLine_LineDataType);
                TStreamUtils.WriteType(writer, fLineDataType);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void DoReadStream(System.IO.BinaryReader reader, Tags tag)
        {
            // Only the two type tags are handled here; every other tag goes to the base reader.
            switch (tag)
            {
                case Tags.tgLine_LineDataType:
                    {
                        fLineDataType = TStreamUtils.ReadType(reader);
                        break;
                    }

                case Tags.tgLine_OriginalColumnType:
                    {
                        fOriginalColumnType = TStreamUtils.ReadType(reader);
                        break;
                    }

                default:
                    {
                        base.DoReadStream(reader, tag);
                        break;
                    }
            }
        }

        /// <summary>
        /// After deserialization the dictionary must be fetched again, so it is nulled to force
        /// CheckLineAlive to reload it from the cache key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void DoDeserialize()
        {
            fLineData = null;
        }

        /// <summary>
        /// Only ensures the dictionary exists. Merge reads fLineData without this check, so this
        /// (or another CheckLineAlive call) has to run before the first Merge of a series.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void StartMergeSeries(int estimatedCount)
        {
            CheckLineAlive();
        }

        /// <summary>
        /// Records the source column type and its normalized form, which EndMergeSeries passes to
        /// custom aggregate handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetLineType(System.Type OriginalColumnType)
        {
            fOriginalColumnType = OriginalColumnType;
            fLineDataType = Info.NormilizeType(OriginalColumnType);
        }

        /// <summary>
        /// Folds one non-null source value into the cell at LineIdx according to the measure's
        /// function. CalculatedIndexes is shared by the caller across the series and records the
        /// indexes created during it, so only those cells take further values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Merge(long LineIdx, object Value, TDataColumn Column, Dictionary<long, object> CalculatedIndexes)
        {
            if (Value == null)
            {
                return;
            }
            // The measure filter is applied to each raw source value before aggregation only when
            // it restricts the fact rows; a filter on the aggregated values is applied to the cells
            // (TOLAPEngine.RemoveFiltered).
            if (this.Measure.Filter != null && this.Measure.Filter.RestrictsTo == TMeasureFilterRestriction.mfrFactTable)
            {
                if (!Info.MeetsMeasureFilter(Value, Column.fDataType, this.Measure.Filter))
                {
                    return;
                }
            }
            MyPair mp;
            // The single & makes TryGetValue run even when the index is new, so mp is always set:
            // the existing pair or null.
            if (fLineData.TryGetValue(LineIdx, out mp) & !CalculatedIndexes.ContainsKey(LineIdx))
            {
                // Not aligned indexes case
                return;
            }
            // New cells are recorded so that later values for the same index pass the check above.
            if (!fLineData.ContainsKey(LineIdx))
            {
                CalculatedIndexes.Add(LineIdx, null);
            }

            // Sums keep the column's own numeric type. For an integer column, values 2 and 3 give
            // the long 5; a decimal column keeps decimal precision.
            if (this.Measure.FFunction == TFunction.stSum)
            {
                if (Column.IsFloat)
                {
                    double val = Convert.ToDouble(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        mp.fValue = Convert.ToDouble(mp.fValue) + val;
                    }
                }
                else if (Column.IsInteger)
                {
                    long val = Convert.ToInt64(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        mp.fValue = Convert.ToInt64(mp.fValue) + val;
                    }
                }
                else if (Column.IsDecimal)
                {
                    decimal val = Convert.ToDecimal(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        mp.fValue = Convert.ToDecimal(mp.fValue) + val;
                    }
                }
                else
                {
                    throw new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", this.Measure.FFunction.ToString())));
                }
                return;
            }

            // Counts values that are non-null and pass the fact filter, whatever the column type,
            // as a long. Three such values give 3.
            if (this.Measure.FFunction == TFunction.stCount)
            {
                if (mp == null)
                {
                    fLineData.Add(LineIdx, new MyPair((long)1));
                }
                else
                {
                    mp.fValue = Convert.ToInt64(mp.fValue) + 1;
                }
                return;
            }

            // Keeps a double running sum in fValue and the count in fHelper. Values 2, 4 and 9
            // leave sum 15 and count 3; EndMergeSeries turns this into 5.0.
            if (this.Measure.FFunction == TFunction.stAverage)
            {
                if (Column.IsNumeric)
                {
                    double val = Convert.ToDouble(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val, (long)1));
                    }
                    else
                    {
                        mp.fValue = Convert.ToDouble(mp.fValue) + val;
                        mp.fHelper = Convert.ToInt64(mp.fHelper) + 1; //helper = count
                    }
                }
                else
                {
                    throw new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", this.Measure.FFunction.ToString())));
                }
                return;
            }

            // The minimum is kept in the column's type. For text, string.Compare uses
            // culture-sensitive ordering of the current culture.
            if (this.Measure.FFunction == TFunction.stMin)
            {
                if (Column.IsFloat)
                {
                    double val = Convert.ToDouble(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        if (val < Convert.ToDouble(mp.fValue))
                        {
                            mp.fValue = val;
                        }
                    }
                }
                else if (Column.IsInteger)
                {
                    long val = Convert.ToInt64(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        if (val < Convert.ToInt64(mp.fValue))
                        {
                            mp.fValue = val;
                        }
                    }
                }
                else if (Column.IsDecimal)
                {
                    decimal val = Convert.ToDecimal(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        if (val < Convert.ToDecimal(mp.fValue))
                        {
                            mp.fValue = val;
                        }
                    }
                }
                else if (Column.IsString)
                {
                    string val = Convert.ToString(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        if (string.Compare(val, Convert.ToString(mp.fValue)) < 0)
                        {
                            mp.fValue = val;
                        }
                    }
                }
                else
                {
                    throw new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", this.Measure.FFunction.ToString())));
                }
                return;
            }

            // Mirror of the minimum branch with the comparisons reversed.
            if (this.Measure.FFunction == TFunction.stMax)
            {
                if (Column.IsFloat)
                {
                    double val = Convert.ToDouble(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        if (val > Convert.ToDouble(mp.fValue))
                        {
                            mp.fValue = val;
                        }
                    }
                }
                else if (Column.IsInteger)
                {
                    long val = Convert.ToInt64(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        if (val > Convert.ToInt64(mp.fValue))
                        {
                            mp.fValue = val;
                        }
                    }
                }
                else if (Column.IsDecimal)
                {
                    decimal val = Convert.ToDecimal(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        if (val > Convert.ToDecimal(mp.fValue))
                        {
                            mp.fValue = val;
                        }
                    }
                }
                else if (Column.IsString)
                {
                    string val = Convert.ToString(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(val));
                    }
                    else
                    {
                        if (string.Compare(val, Convert.ToString(mp.fValue)) > 0)
                        {
                            mp.fValue = val;
                        }
                    }
                }
                else
                {
                    throw new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", this.Measure.FFunction.ToString())));
                }
                return;
            }

            // All five functions need every value, so the doubles are collected in fHelper and
            // fValue stays null until EndMergeSeries computes the result.
            if (this.Measure.FFunction == TFunction.stVariance | this.Measure.FFunction == TFunction.stVarianceB | this.Measure.FFunction == TFunction.stStdDev | this.Measure.FFunction == TFunction.stStdDevB | this.Measure.FFunction == TFunction.stMedian)
            {
                if (Column.IsNumeric)
                {
                    List<double> list;
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(null, (list = new List<double>())));
                    }
                    else
                    {
                        list = (List<double>)mp.fHelper;
                    }
                    list.Add(Convert.ToDouble(Value));
                }
                else
                {
                    throw new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", this.Measure.FFunction.ToString())));
                }
                return;
            }

            // fValue counts how many times the incoming value differs from the last one seen,
            // which fHelper holds. This equals the distinct count only when equal values arrive
            // next to each other: 5, 5, 7 gives 2, while 5, 7, 5 gives 3.
            if (this.Measure.FFunction == TFunction.stDistinctCount)
            {
                if (Column.IsFloat)
                {
                    double val = Convert.ToDouble(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(1L, val));
                    }
                    else
                    {
                        if (val != Convert.ToDouble(mp.fHelper))
                        {
                            mp.fValue = Convert.ToInt64(mp.fValue) + 1;
                            mp.fHelper = val;
                        }
                    }
                }
                else if (Column.IsInteger)
                {
                    long val = Convert.ToInt64(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(1L, val));
                    }
                    else
                    {
                        if (val != Convert.ToInt64(mp.fHelper))
                        {
                            mp.fValue = Convert.ToInt64(mp.fValue) + 1;
                            mp.fHelper = val;
                        }
                    }
                }
                else if (Column.IsDecimal)
                {
                    decimal val = Convert.ToDecimal(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(1L, val));
                    }
                    else
                    {
                        if (val != Convert.ToDecimal(mp.fHelper))
                        {
                            mp.fValue = Convert.ToInt64(mp.fValue) + 1;
                            mp.fHelper = val;
                        }
                    }
                }
                else if (Column.IsString)
                {
                    string val = Convert.ToString(Value);
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(1L, val));
                    }
                    else
                    {
                        if (string.Compare(val, Convert.ToString(mp.fHelper)) != 0)
                        {
                            mp.fValue = Convert.ToInt64(mp.fValue) + 1;
                            mp.fHelper = val;
                        }
                    }
                }
                else
                {
                    throw new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", this.Measure.FFunction.ToString())));
                }
                return;
            }

            // The list type is chosen by the column type on the cell's first value, and later
            // values cast fHelper back to the same list type. It is handed to the OnAggregate
            // handler as TAggregateArgs.AggregateArray.
            if (this.Measure.FFunction == TFunction.stCustomAggregated)
            {
                #region 'iterator methods
                if (Column.IsFloat)
                {
                    List<double> list;
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(null, (list = new List<double>())));
                    }
                    else
                    {
                        list = (List<double>)mp.fHelper;
                    }
                    list.Add(Convert.ToDouble(Value));
                }
                else if (Column.IsInteger)
                {
                    List<long> list;
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(null, (list = new List<long>())));
                    }
                    else
                    {
                        list = (List<long>)mp.fHelper;
                    }
                    list.Add(Convert.ToInt64(Value));
                }
                else if (Column.IsDecimal)
                {
                    List<decimal> list;
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(null, (list = new List<decimal>())));
                    }
                    else
                    {
                        list = (List<decimal>)mp.fHelper;
                    }
                    list.Add(Convert.ToDecimal(Value));
                }
                else if (Column.IsString)
                {
                    List<string> list;
                    if (mp == null)
                    {
                        fLineData.Add(LineIdx, new MyPair(null, (list = new List<string>())));
                    }
                    else
                    {
                        list = (List<string>)mp.fHelper;
                    }
                    list.Add(Convert.ToString(Value));
                }
                else
                {
                    throw new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", this.Measure.FFunction.ToString())));
                }
                #endregion
            }
        }

        /// <summary>
        /// Converts the member list to a packed line index with fM.GetLineIdx and merges at that
        /// index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Merge(IList<TMember> MembersArray, object Value, TDataColumn Column, Dictionary<long, object> CalculatedIndexes)
        {
            long LineIdx = fM.GetLineIdx(MembersArray);
            Merge(LineIdx, Value, Column, CalculatedIndexes);
        }

        /// <summary>
        /// Completes a merge series: drops the member-list index, turns running state into final
        /// values, clears the cached range and puts the dictionary into the page cache.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void EndMergeSeries()
        {
            // Clearing the index makes the next GetMembersList call rebuild it from the new data,
            // including the size check.
            this.fSortedData = null;
            Cache cache = fM.FGrid.Page == null ? null : fM.FGrid.Page.Cache;
            // The old cache entry is removed and a fresh key made whenever a page exists or a key
            // was issued earlier. With no page there is no cache: the old entry is left to expire
            // and the fresh key is not stored, so no later read finds the old values under it.
            if (fM.FGrid.Page != null | this.fCacheKey != null)
            {
                if (this.fCacheKey != null && cache != null)
                {
                    cache.Remove(this.fCacheKey);
                }
                this.fCacheKey = Guid.NewGuid().ToString() + "ln"; //line
            }

            // The fHelper check skips cells that hold no count, and clearing fHelper afterwards
            // keeps a repeated pass from dividing the same cell again.
            if (this.Measure.FFunction == TFunction.stAverage)
            {
                // devides sum by count (count was stored in helper)
                foreach (MyPair mp in this.fLineData.Values)
                {
                    if (mp.fHelper != null)
                    {
                        double val = Convert.ToDouble(mp.fValue) / Convert.ToInt64(mp.fHelper);
                        mp.fValue = val;
                        mp.fHelper = null;
                    }
                }
            }
            // The boolean passed to TEvaluator is false here and true for stVarianceB; likewise
            // for the two deviation branches below. Each branch replaces the value list with the
            // computed double and drops the list.
            if (this.Measure.FFunction == TFunction.stVariance)
            {
                // evaluate variance (helper stores list)  
                foreach (MyPair mp in this.fLineData.Values)
                {
                    if (mp.fHelper != null)
                    {
                        double val = TEvaluator.Variance((List<double>)mp.fHelper, false);
                        mp.fValue = val;
                        mp.fHelper = null;
                    }
                }
            }
            if (this.Measure.FFunction == TFunction.stVarianceB)
            {
                // evaluate variance (helper stores list)  
                foreach (MyPair mp in this.fLineData.Values)
                {
                    if (mp.fHelper != null)
                    {
                        double val = TEvaluator.Variance((List<double>)mp.fHelper, true);
                        mp.fValue = val;
                        mp.fHelper = null;
                    }
                }
            }
            if (this.Measure.FFunction == TFunction.stStdDev)
            {
                // evaluate stddev (helper stores list)  
                foreach (MyPair mp in this.fLineData.Values)
                {
                    if (mp.fHelper != null)
                    {
                        double val = TEvaluator.StdDev((List<double>)mp.fHelper, false);
                        mp.fValue = val;
                        mp.fHelper = null;
                    }
                }
            }
            if (this.Measure.FFunction == TFunction.stStdDevB)
            {
                // evaluate stddev (helper stores list)  
                foreach (MyPair mp in this.fLineData.Values)
                {
                    if (mp.fHelper != null)
                    {
                        double val = TEvaluator.StdDev((List<double>)mp.fHelper, true);
                        mp.fValue = val;
                        mp.fHelper = null;
                    }
                }
            }
            if (this.Measure.FFunction == TFunction.stMedian)
            {
                // evaluate median (helper stores list)  
                foreach (MyPair mp in this.fLineData.Values)
                {
                    if (mp.fHelper != null)
                    {
                        double val = TEvaluator.Median((List<double>)mp.fHelper);
                        mp.fValue = val;
                        mp.fHelper = null;
                    }
                }
            }
            // Custom aggregation requires a handler on the owning cube. Without one, the whole
            // series ends with an exception before any cell is computed.
            if (this.Measure.FFunction == TFunction.stCustomAggregated)
            {
                // evaluate custom function (helper stores list)  
                TOLAPCube owner = (TOLAPCube)fM.FGrid.Cube;
                if (!owner.OnAggregateAssigned())
                {
                    throw new OlapCubeException(string.Format(OLAPRes.reecUnassignedOnAggregate));
                }
                TAggregateArgs args = new TAggregateArgs();
                args.fCubeMeasure = this.Measure.FCubeMeasure;
                args.fDataType = this.fLineDataType;
                args.fOriginalColumnType = this.fOriginalColumnType;
                // The shared args object is refilled for each cell. Only the list and result
                // change between calls; the measure and types stay the same.
                foreach (MyPair mp in this.fLineData.Values)
                {
                    if (mp.fHelper != null)
                    {
                        args.fArray = (System.Collections.IList)mp.fHelper;
                        args.fResult = null;
                        owner.FireOnAggregate(args);
                        mp.fValue = Info.NormilizeObjectType(args.fResult);
                    }
                }
            }
            // The range is cleared so that GetRange recomputes it from the new values.
            this.FRange = null;
            if (cache != null)
            {
                // Stores the dictionary object itself with a five-minute sliding expiration, so
                // reads within that window keep the entry alive. After it expires, CheckLineAlive
                // finds nothing and starts empty.
                cache.Add(this.fCacheKey, fLineData, null, Cache.NoAbsoluteExpiration, new TimeSpan(0, 5, 0), CacheItemPriority.Normal, null);
            }
        }

        /// <summary>
        /// Returns the smallest and largest cell values as doubles, cached in FRange until the next
        /// EndMergeSeries. It returns null when there is no data or the first value is not numeric
        /// or not IComparable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override Tuple<double, double> GetRange()
        {
            if (FRange != null)
            {
                return FRange;
            }
            if (fLineData == null || fLineData.Count == 0)
            {
                return null;
            }

            object v = fLineData.First().Value.fValue;
            try
            {
                Convert.ToDouble(v);
            }
            catch
            {
                return null;
            }

            if ((v as IComparable) == null)
            {
                return null;
            }

            // Comparisons use the CompareTo of the current minimum or maximum. Cell values 3, 8
            // and 1 give the range (1, 8).
            object minv = v, maxv = v, t;
            foreach (MyPair mp in fLineData.Values)
            {
                t = mp.fValue;
                if (((IComparable)minv).CompareTo((t)) > 0) minv = t;
                if (((IComparable)maxv).CompareTo((t)) < 0) maxv = t;
            }
            try
            {
                this.FRange = new Tuple<double, double>(Convert.ToDouble(minv), Convert.ToDouble(maxv));
            }
            catch
            {
                return null;
            }
            return FRange;
        }

        /// <summary>
        /// Makes sure fLineData is usable before reads: it keeps the loaded dictionary, otherwise
        /// it fetches it from the page cache by fCacheKey, otherwise it starts an empty one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void CheckLineAlive()
        {
            if (fLineData != null)
            {
                return;
            }
            if (this.fCacheKey != null)
            {
                // This uses fM.FGrid.Page without a null check, so a key with no page throws here.
                this.fLineData = (Dictionary<long, MyPair>)fM.FGrid.Page.Cache.Get(this.fCacheKey);
            }
            // Either no key was ever issued or the cache entry has expired or been removed, so the
            // line continues with an empty dictionary and is unregistered.
            if (this.fLineData == null)
            {
                this.fLineData = new Dictionary<long, MyPair>();
                this.Unregister();
            }
        }

        /// <summary>
        /// Returns the stored value for the address's packed line index, or null and false if that
        /// cell has no data. The base call runs first, and its output is then overwritten.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override bool GetCell(ICubeAddress Address, out object Value)
        {
            CheckLineAlive();
            base.GetCell(Address, out Value);
            MyPair mp;
            if (fLineData.TryGetValue(Address.FLineIdx, out mp))
            {
                Value = mp.fValue;
                return true;
            }
            Value = null;
            return false;
        }
    }

    /// <summary>
    /// Meta line for OLAP grids that creates TOLAPLine instances on demand and keeps them in fLines
    /// under a composite key.
    /// </summary>
    [Serializable()]
    public class TOLAPMetaLine : TMetaLine
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TOLAPMetaLine(TCustomOLAPGrid Grid, IList<int> LevelIndexes) : base(Grid, LevelIndexes)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TOLAPMetaLine() : base()
        {
        }

        /// <summary>
        /// Returns the line for a hierarchy, measure and show mode. It tries the base lookup, then
        /// fLines, and otherwise creates a line and loads its data. Each path that finds or creates
        /// a line in fLines sets cache_line to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override TLine GetLine(int HierID, TMeasure AMeasure, TMeasureShowMode Mode)
        {
            TLine retVal = base.GetLine(HierID, AMeasure, Mode);
            if (retVal != null)
            {
                return retVal;
            }
            // Key built from hierarchy ID, measure unique name and mode unique name, joined by
            // dots. HierID 3, measure "M1" and mode "Value" give "3.M1.Value".
            string cacheKey = HierID + "." + AMeasure.UniqueName + "." + Mode.FUniqueName;
            if (fLines.TryGetValue(cacheKey, out retVal))
            {
                cache_line = retVal;
                return retVal;
            }
            // The key doubles as the new line's ID.
            retVal = new TOLAPLine(this, cacheKey, AMeasure.UniqueName, Mode, HierID);
            // The line is registered and cached before DoRetrieveData runs, so a lookup for the
            // same key made during retrieval finds this line in fLines.
            fLines.Add(cacheKey, retVal);
            cache_line = retVal;
            retVal.DoRetrieveData();
            return retVal;
        }
    }

}
