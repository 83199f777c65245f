/*
 * Keeps one line's aggregated measure values in fLineData, keyed by a long line index that encodes
 * one member per level. Values are built in a merge series: StartMergeSeries, then repeated Merge
 * calls that fold each fact value into a MyPair for its index, then EndMergeSeries. EndMergeSeries
 * turns the helper data (counts, value lists) into final values and drops the sorted-member and
 * range caches. Readers such as GetCell, GetNumericData, RetrieveCubeData and GetRange all read
 * fLineData. GetMembersList builds a per-level cache of which members actually hold data.
 * fLineData is not serialized, and DoDeserialize recreates it empty.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Desktop
{
  [Serializable]
  class TOLAPLine : TLine
  {
    /// <summary>
    /// Both types are set by SetLineType; the raw type and the type normalized by
    /// Info.NormilizeType are both handed to the custom aggregation event in EndMergeSeries.
    /// </summary>
    internal Type fOriginalColumnType;
    internal Type fLineDataType;
    /// <summary>
    /// Because this field is NonSerialized, it is null after deserialization until DoDeserialize
    /// runs, which is why ClearData checks for null.
    /// </summary>
    [NonSerialized]
    internal Dictionary<long, MyPair> fLineData = new Dictionary<long, MyPair>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TOLAPLine(TMetaLine MetaLine, string ID, string MeasureID, TMeasureShowMode Mode, int FHierID)
      : base(MetaLine, ID, MeasureID, Mode, FHierID)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void ClearData()
    {
      if(fLineData != null)
        fLineData.Clear();
    }

    /// <summary>
    /// Returns the members of the level of MembersList[0] that have data, given the address's
    /// members on every other level. Non-empty members are found by grouping stored line indexes on
    /// their other-level coordinates, and the groups are cached in fSortedData.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override IEnumerable<TMember> GetMembersList(ICubeAddress a, TMembers MembersList)
    {
      Dictionary<long, MembersListStorage> storage = null;
      // The small-cube shortcut is tried only while the cache does not exist; after fSortedData
      // has been created, even small cubes go through the filtered path.
      if (fSortedData == null)
      {
        long total = 1;
        for (int i = 0; i < a.LevelsCount; i++)
          total = total * a.Levels(i).CompleteMembersCount;
        // For example, levels with 10 and 20 members give 200 and return the unfiltered list,
        // while 10 and 40 give 400 and create the cache.
        if (total <= 300)
          return MembersList.ToArray();
        fSortedData = new Dictionary<string, Dictionary<long, MembersListStorage>>();
      }

      // The cache key joins the IDs of every level except the target one with "|". Each set of
      // fixed levels therefore gets its own grouping.
      var sb = new StringBuilder();
      for (int i = 0; i < a.LevelsCount; i++)
      {
        TLevel LevelA = a.Levels(i);
        if (LevelA != ((List<TMember>)MembersList)[0].Level)
          sb.Append(LevelA.ID + "|");
      }
      string Levels = sb.ToString();
      if (!fSortedData.TryGetValue(Levels, out storage))
      {
        storage = new Dictionary<long, MembersListStorage>();
        fSortedData.Add(Levels, storage);
      }

      // Mixed-radix encoding: t[i] is the weight of level i, and the target level is marked -1. c0
      // is the code of the address's members on the other levels. For example, with A (5 members),
      // target B and C, t = [1, -1, 5], and A=2, C=3 gives c0 = 2 + 3*5 = 17.
      long[] t = new long[a.LevelsCount];
      long kpow = 1;
      long c0 = 0;
      for (int i = 0; i < a.LevelsCount; i++)
      {
        TLevel LevelA = a.Levels(i);
        if (LevelA != ((List<TMember>)MembersList)[0].Level)
        {
          c0 = c0 + a.Members(i).ID * kpow;
          t[i] = kpow;
          kpow = kpow * LevelA.CompleteMembersCount;
        }
        else
          t[i] = -1;
      }

      //Need to populate sort keys?
      if (storage.Count == 0)
      {
        // On the first use of a key, every stored line index is decoded, its other-level code is
        // computed with the same weights as c0, and its target-level member ID is recorded under
        // that code.
        foreach (var key in fLineData.Keys)
        {
          int[] lidx = fM.DecodeLineIdx(key);
          long c = 0;
          // MemKey stays -1 only if no level of the address equals the target level.
          int MemKey = -1;
          for (int i = 0; i < a.LevelsCount; i++)
            if (t[i] > 0)
              c = c + lidx[i] * t[i];
            else
              MemKey = lidx[i];
          MembersListStorage Lst;
          if (!storage.TryGetValue(c, out Lst))
          {
            Lst = new MembersListStorage();
            storage.Add(c, Lst);
          }

          Lst.ids.Add(MemKey);
        }
      }

      // A missing code means no stored cell has that combination of other-level members, so no
      // member of the target level has data.
      MembersListStorage Lst2 = null;
      if (!storage.TryGetValue(c0, out Lst2))
        return new List<TMember>();
      else
        return Lst2.GetList(((List<TMember>)MembersList)[0].Level);
    }


    /// <summary>
    /// Returns every cell whose value converts to double, optionally limited by a restriction. The
    /// restriction is turned into one required member ID per level, where -1 means any member;
    /// restriction members whose level is not in fM.fLevels are ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override List<TCubeDataNumeric> RetrieveCubeData(List<TMember> restriction)
    {
      List<TCubeDataNumeric> lst = new List<TCubeDataNumeric>();
      int[] MemIndx = null;
      if (restriction != null)
      {
        // The positions in this array are compared index by index with the output of DecodeLineIdx
        // below.
        MemIndx = Enumerable.Repeat(-1, fM.fLevels.Count).ToArray();
        foreach (TMember m in restriction)
        {
          int idx = fM.fLevels.IndexOf(m.Level);
          if (idx >= 0)
            MemIndx[idx] = m.ID;
        }
      }

      foreach (var it in fLineData)
      {
        MyPair v = it.Value;
        double d = 0;
        // Values that do not convert, such as strings kept by Min or Max on a string column, make
        // Convert throw, and the cell is skipped.
        try
        {
          d = Convert.ToDouble(v.fValue);
        }
        catch
        {
          continue;
        }

        int[] t = fM.DecodeLineIdx(it.Key);
        if (MemIndx != null)
        {
          bool b = true;
          for (int i = 0; i < MemIndx.Length; i++)
          {
            // Only non-negative entries restrict; unset entries stay -1, so they match any
            // member.
            if (MemIndx[i] >= 0 && MemIndx[i] != t[i])
            {
              b = false;
              break;
            }
          }

          if (!b)
            continue;
        }

        // Each result carries the decoded member IDs, the numeric value, the text formatted with
        // the measure's default format, and the original key.
        TCubeDataNumeric d1 = new TCubeDataNumeric();
        d1.MemberIDs = t;
        d1.Value = d;
        d1.FormattedValue = Measure.FormatValue(v.fValue, Measure.DefaultFormat);
        d1.LineIdx = it.Key;
        lst.Add(d1);
      }
      return lst;
    }

    /// <summary>
    /// Returns false with 0 when the index is missing or its value does not convert to double. A
    /// null fValue converts to 0 and counts as found.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool GetNumericData(long lineIdx, out double data)
    {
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
    /// The same lookup as the overload above, but it also formats the raw value. On any failure
    /// both outputs are reset, so callers never see a half-set pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool GetNumericData(long lineIdx, out double data, out string formatted)
    {
      MyPair mp;
      if (fLineData.TryGetValue(lineIdx, out mp))
      {
        try
        {
          data = Convert.ToDouble(mp.fValue);
          formatted = Measure.FormatValue(mp.fValue, Measure.DefaultFormat);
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


    /// <summary>
    /// Needed because fLineData is excluded from serialization and would otherwise be null after
    /// deserialization.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void DoDeserialize()
    {
      fLineData = new Dictionary<long, MyPair>();
    }

    /// <summary>
    /// Nothing needs preparing here; all merge state lives in fLineData and in the
    /// CalculatedIndexes dictionary passed to Merge.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void StartMergeSeries(int estimatedCount)
    {
    }

    /// <summary>
    /// Must run before EndMergeSeries for custom aggregation, because the stored types are copied
    /// into TAggregateArgs there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetLineType(Type OriginalColumnType)
    {
      fOriginalColumnType = OriginalColumnType;
      fLineDataType = Info.NormilizeType(OriginalColumnType);
    }

    /// <summary>
    /// Folds one fact value into the cell at LineIdx according to the measure's aggregate function.
    /// Null values are ignored. The caller must pass the same CalculatedIndexes dictionary for the
    /// whole series so that values for one index keep accumulating.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Merge(long LineIdx, Object Value, TDataColumn Column, Dictionary<long, Object> CalculatedIndexes)
    {      
      if(Value == null)
        return;

      // Values are checked against the measure filter only when it restricts at fact-table level;
      // values that fail are dropped before they touch any cell.
      if(Measure.Filter != null && Measure.Filter.RestrictsTo == TMeasureFilterRestriction.mfrFactTable)
      {
        if(!Info.MeetsMeasureFilter(Value, Column.fDataType, Measure.Filter))
          return;
      }

      MyPair p;
      bool hasP = fLineData.TryGetValue(LineIdx, out p);
      // A cell that exists but is not listed in CalculatedIndexes was not created in this series,
      // so it is left untouched rather than aggregated again.
      if(hasP && !CalculatedIndexes.ContainsKey(LineIdx))
        return;

      if(!hasP)
        CalculatedIndexes.Add(LineIdx, null);

      // Storage per function: Sum, Min and Max keep a running value in fValue, typed by the
      // column; Count keeps a long; Average keeps the sum plus a count in fHelper. The statistics
      // and custom aggregation keep a value list in fHelper, with fValue null until
      // EndMergeSeries. DistinctCount keeps the count plus the last value seen.
      switch(Measure.AggregateFunction)
      {
        case TFunction.stSum:
          // The first value for an index fixes the stored type as double, long or decimal, and
          // later casts of p.fValue rely on it. A column of any other kind throws.
          if(Column.IsFloat)
          {
            double d = Convert.ToDouble(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              p.fValue = (double)(p.fValue) + d;
          } 
          else
            if(Column.IsInteger)
          {
            long d = Convert.ToInt64(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              p.fValue = (long)(p.fValue) + d;
          }
          else
            if(Column.IsDecimal)
          {
            decimal d = Convert.ToDecimal(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              p.fValue = (decimal)(p.fValue) + d;
          }
          else
            throw(new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", Measure.FFunction.ToString()))));
        break;

        // Count adds one for every non-null value that passes the filter, whatever the column
        // type.
        case TFunction.stCount:
          if(!hasP)
            fLineData.Add(LineIdx, new MyPair(1L));
          else
            p.fValue = (long)p.fValue + 1;
        break;

        // For example, the values 2, 4 and 9 leave fValue 15 and fHelper 3, which EndMergeSeries
        // turns into 5.
        case TFunction.stAverage:
          if(Column.IsNumeric)
          {
            double d = Convert.ToDouble(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d, 1L));
            else
            {
              p.fValue = (double)p.fValue + d;
              p.fHelper = (long)p.fHelper + 1;
            }
          }
          else
            throw(new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", Measure.FFunction.ToString()))));
        break;

        // Raw values are collected in a list typed by the column. The final value comes from the
        // cube's OnAggregate handler in EndMergeSeries.
        case TFunction.stCustomAggregated:
          if(Column.IsFloat)
          {
            List<double> h;
            if(!hasP)
            {
              h = new List<double>();
              fLineData.Add(LineIdx, new MyPair(null, h));
            }
            else
              h = (List<double>)(p.fHelper);
            h.Add(Convert.ToDouble(Value));
          }
          else
            if(Column.IsInteger)
          {
            List<long> h;
            if(!hasP)
            {
              h = new List<long>();
              fLineData.Add(LineIdx, new MyPair(null, h));
            }
            else
              h = (List<long>)(p.fHelper);
            h.Add(Convert.ToInt64(Value));
          }
          else
            if(Column.IsDecimal)
          {
            List<decimal> h;
            if(!hasP)
            {
              h = new List<decimal>();
              fLineData.Add(LineIdx, new MyPair(null, h));
            }
            else
              h = (List<decimal>)(p.fHelper);
            h.Add(Convert.ToDecimal(Value));
          }
          else
          if(Column.IsString)
          {
            List<string> h;
            if(!hasP)
            {
              h = new List<string>();
              fLineData.Add(LineIdx, new MyPair(null, h));
            }
            else
              h = (List<string>)(p.fHelper);
            h.Add(Convert.ToString(Value));
          }
          else
            throw(new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", Measure.FFunction.ToString()))));
        break;

        // For strings, the minimum is taken with string.Compare, a culture-sensitive comparison,
        // and the same holds for Max below.
        case TFunction.stMin:
          if(Column.IsFloat)
          {
            double d = Convert.ToDouble(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              if(d < (double)(p.fValue))
                p.fValue = d;
          }
          else
            if(Column.IsInteger)
          {
            long d = Convert.ToInt64(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              if(d < (long)(p.fValue))
                p.fValue = d;
          }
          else
            if(Column.IsDecimal)
          {
            decimal d = Convert.ToDecimal(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              if(d < (decimal)(p.fValue))
                p.fValue = d;
          }
          else
            if(Column.IsString)
          {
            string d = Convert.ToString(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              if(string.Compare(d, (string)p.fValue) < 0)
                p.fValue = d;
          }
          else
            throw(new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", Measure.FFunction.ToString()))));
        break;

        case TFunction.stMax:
          if(Column.IsFloat)
          {
            double d = Convert.ToDouble(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              if(d > (double)(p.fValue))
                p.fValue = d;
          }
          else
            if(Column.IsInteger)
          {
            long d = Convert.ToInt64(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              if(d > (long)(p.fValue))
                p.fValue = d;
          }
          else
            if(Column.IsDecimal)
          {
            decimal d = Convert.ToDecimal(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              if(d > (decimal)(p.fValue))
                p.fValue = d;
          }
          else
            if(Column.IsString)
          {
            string d = Convert.ToString(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(d));
            else
              if(string.Compare(d, (string)p.fValue) > 0)
                p.fValue = d;
          }
          else
            throw(new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", Measure.FFunction.ToString()))));
        break;


        // All five statistics collect every value as a double, and EndMergeSeries picks the
        // formula.
        case TFunction.stVariance:
        case TFunction.stVarianceB:
        case TFunction.stStdDev:
        case TFunction.stStdDevB:
        case TFunction.stMedian:
          if(Column.IsNumeric)
          {
            List<double> h;
            if(!hasP)
            {
              h = new List<double>();
              fLineData.Add(LineIdx, new MyPair(null, h));
            }
            else
              h = (List<double>)(p.fHelper);
            h.Add(Convert.ToDouble(Value));
          }
          else
            throw(new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", Measure.FFunction.ToString()))));
        break;

        // Each value is compared only with the previous value stored for this index, so the count
        // equals the number of runs of equal values. For example, 1, 1, 2, 1 gives 3.
        case TFunction.stDistinctCount:
          if(Column.IsFloat)
          {
            double d = Convert.ToDouble(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(1L, d));
            else
            {
              // This break leaves the switch, so a repeated value changes neither the count nor
              // the last value.
              if(d == (double)p.fHelper)
                break;
              p.fValue = (long)p.fValue + 1;
              p.fHelper = d;
            }
          }
          else
            if(Column.IsInteger)
          {
            long d = Convert.ToInt64(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(1L, d));
            else
            {
              if(d == (long)p.fHelper)
                break;
              p.fValue = (long)p.fValue + 1;
              p.fHelper = d;
            }
          }
          else
            if(Column.IsDecimal)
          {
            decimal d = Convert.ToDecimal(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(1L, d));
            else
            {
              if(d == (decimal)(p.fHelper))
                break;
              p.fValue = (long)p.fValue + 1;
              p.fHelper = d;
            }
          }
          else
          if(Column.IsString)
          {
            string d = Convert.ToString(Value);
            if(!hasP)
              fLineData.Add(LineIdx, new MyPair(1L, d));
            else
            {
              if(string.Compare(d, (string)p.fHelper) == 0)
                break;
              p.fValue = (long)p.fValue + 1;
              p.fHelper = d;
            }
          }
          else
            throw(new OlapCubeException(string.Format(OLAPRes.rsecUnsupportedAggregationType, Column.DataType.ToString(), string.Format("TFunction.{0}", Measure.FFunction.ToString()))));
        break;

        // These functions store nothing here, although the index was already added to
        // CalculatedIndexes above.
        case TFunction.stInherited:
        case TFunction.stCalculated:
        break;
      }
    }

    /// <summary>
    /// Converts the member list into its line index with fM.GetLineIdx and then merges as above.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Merge(IList<TMember> MembersArray, Object Value, TDataColumn Column, Dictionary<long, Object> CalculatedIndexes)
    {
      Merge(fM.GetLineIdx(MembersArray), Value, Column, CalculatedIndexes);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void EndMergeSeries()
    {
      fSortedData = null; //Killing sorted data. They will be re-created only if needed.
      
      // Only entries whose fHelper is still set are finalized, and fHelper is cleared afterwards.
      // A second call, or an entry already final, is therefore not divided again.
      if(Measure.FFunction == TFunction.stAverage)
      {
        foreach(MyPair p in fLineData.Values)
        {
          if(p.fHelper != null)
          {
            p.fValue = (double)p.fValue/(long)p.fHelper;
            p.fHelper = null;
          }
        }
      }
      
      // Each statistic replaces the collected list with one number from TEvaluator and clears
      // fHelper, so the raw values are released.
      if(Measure.FFunction == TFunction.stVariance)
      {
        foreach(MyPair p in fLineData.Values)
        {
          if(p.fHelper != null)
          {
            p.fValue = TEvaluator.Variance((List<double>)p.fHelper, false);
            p.fHelper = null;
          }
        }
      }
      
      if(Measure.FFunction == TFunction.stVarianceB)
      {
        foreach(MyPair p in fLineData.Values)
        {
          if(p.fHelper != null)
          {
            p.fValue = TEvaluator.Variance((List<double>)p.fHelper, true);
            p.fHelper = null;
          }
        }
      }

      if(Measure.FFunction == TFunction.stStdDev)
      {
        foreach(MyPair p in fLineData.Values)
        {
          if(p.fHelper != null)
          {
            p.fValue = TEvaluator.StdDev((List<double>)p.fHelper, false);
            p.fHelper = null;
          }
        }
      }
      
      if(Measure.FFunction == TFunction.stStdDevB)
      {
        foreach(MyPair p in fLineData.Values)
        {
          if(p.fHelper != null)
          {
            p.fValue = TEvaluator.StdDev((List<double>)p.fHelper, true);
            p.fHelper = null;
          }
        }
      }
      
      if(Measure.FFunction == TFunction.stMedian)
      {
        foreach(MyPair p in fLineData.Values)
        {
          if(p.fHelper != null)
          {
            p.fValue = TEvaluator.Median((List<double>)p.fHelper);
            p.fHelper = null;
          }
        }
      }



      // The handler check happens before the loop, so a missing OnAggregate handler throws even
      // when no cell needs aggregation.
      if(Measure.FFunction == TFunction.stCustomAggregated)
      { 
        TOLAPCube LocalCube = (TOLAPCube)(fM.FGrid.Cube);
        if(!(LocalCube.OnAggregateAssigned()))
          throw(new OlapCubeException(string.Format(OLAPRes.reecUnassignedOnAggregate)));

        TAggregateArgs Ev = new TAggregateArgs();
        Ev.fCubeMeasure = Measure.FCubeMeasure;
        Ev.fDataType = fLineDataType;
        Ev.fOriginalColumnType = fOriginalColumnType;
        foreach(MyPair p in fLineData.Values)
        {
          if(p.fHelper != null)
          {
            Ev.fArray = (IList)p.fHelper;
            // The single argument object is reused for every cell, so the result is reset to avoid
            // carrying over the previous cell's value.
            Ev.fResult = null;
            LocalCube.FireOnAggregate(Ev);
            p.fValue = Info.NormilizeObjectType(Ev.fResult);
          }
        }
      }

      // Clears the cached range because the values have just changed; GetRange computes it again
      // on the next call.
      FRange = null;
    }

    /// <summary>
    /// Returns the cached minimum and maximum as doubles, computing them on the first call. The
    /// result is null when there is no data, when the first value is not numeric or comparable, or
    /// when the final conversion fails. For example, the values 3, 7 and 1 give (1, 7).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override Tuple<double, double> GetRange()
    {
      if(FRange != null)
        return FRange;

      if(fLineData == null || fLineData.Count == 0)
        return null;

      // Only the first value is tested for numeric conversion; the remaining values are only
      // compared through IComparable.
      Object min = fLineData.First().Value.fValue;
      try
      {
        Convert.ToDouble(min);
      }
      catch
      {
        return null;
      }

      if(!(min is IComparable))
        return null;

      Object max = min;
      foreach(var m in fLineData.Values)
      {
        Object v = m.fValue;
        if(((IComparable)min).CompareTo(v) > 0)
          min = v;
        if(((IComparable)max).CompareTo(v) < 0)
          max = v;
      }

      try
      {
        FRange = new Tuple<double, double>(Convert.ToDouble(min), Convert.ToDouble(max));
      }
      catch
      {
        return null;
      }
      return FRange;
    }

    /// <summary>
    /// The value from the base call is always overwritten: the stored fValue when the address's
    /// line index exists, otherwise null with false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool GetCell(ICubeAddress Address, out object Value)
    {
      base.GetCell(Address, out Value);
      MyPair v;
      if(fLineData.TryGetValue(Address.FLineIdx, out v))
      {
        Value = v.fValue;
        return true;
      }
      Value = null;
      return false;
    }
  }
}
