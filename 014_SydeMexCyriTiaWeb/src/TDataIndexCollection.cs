using SydeMex.CyriTia.Common;
using System;
using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
  /// <summary>Represents a collection of TDataIndex objects in TData. </summary>
  [Serializable]
  public class TDataIndexCollection : List<TDataIndex>, IStreamedObject
  {
    internal void RebuildFieldNames()
    {
      foreach (TDataIndex DataIndex in this)
        DataIndex.RebuildFieldNames();
    }

    private TDataTable fDataTable;
    SortedList<string, TDataIndex> fIndexNameIdx = new SortedList<string, TDataIndex>();

    /// <summary>This constructor is for internal use only.</summary>
    public TDataIndexCollection(TDataTable DataTable)
      : base()
    {
      fDataTable = DataTable;
    }

    /// <summary>This method is for internal use only.</summary>
    public void Add(TDataIndex DataIndex)
    {
      if (DataIndex != null)
      {
        DataIndex.fTable = fDataTable;
        // The ordinal is taken before the append, so it always equals the index's position in the
        // list.
        DataIndex.fOrdinal = Count;
        base.Add(DataIndex);
        // Names must be unique; SortedList.Add throws on a duplicate or null name.
        fIndexNameIdx.Add(DataIndex.IndexName, DataIndex);
      }
    }

    /// <summary>This method is for internal use only.</summary>
    public TDataIndex Add(string IndexName)
    {
      TDataIndex i;
      // An existing index of that name is returned, so repeated calls never add a second one. A
      // null name throws here.
      if (fIndexNameIdx.TryGetValue(IndexName, out i)) return i;
      Add(i = new TDataIndex(IndexName));
      return i;
    }

    /// <summary>This method is for internal use only.</summary>
    public TDataIndex this[string IndexName]
    {
      get
      {
        // Null and empty names return null before the lookup, which would throw on null. The
        // lookup is case-sensitive.
        if (string.IsNullOrEmpty(IndexName)) return null;
        TDataIndex i;
        if (!fIndexNameIdx.TryGetValue(IndexName, out i)) return null;
        return i;
      }
    }

    /// <summary>Returns an index by its index.</summary>
    /// <param name="index">The index of the index.</param>
    /// <returns>Returns an index by its index.</returns>
    public TDataIndex GetIndex(int index)
    {
      return this[index];
    }

    /// <summary>Returns an index by its name.</summary>
    /// <param name="IndexName">The name of the index.</param>
    /// <returns>Returns an index by its name.</returns>
    public TDataIndex GetIndex(string IndexName)
    {
      return this[IndexName];
    }

    /// <summary>This method is for internal use only.</summary>
    public TDataIndex GetIndexByKeyFields(string KeyFields)
    {
      // The key list is rebuilt word by word, joined with Info.rsFieldSeparator, to match the form
      // held in fKeyFields.
      string tmpKeyFields = "";
      int p = 0;
      string s = Info.ExtractWord(KeyFields, ref p);
      while (!string.IsNullOrEmpty(s))
      {
        if (tmpKeyFields == "") tmpKeyFields = s;
        else tmpKeyFields = tmpKeyFields + Info.rsFieldSeparator + s;
        s = Info.ExtractWord(KeyFields, ref p);
      }

      TDataIndex Index;
      for (int i = 0; i < Count; i++)
      {
        Index = (TDataIndex)this[i];
        // Case is ignored under the current culture, and the first match in list order wins.
        if (String.Compare(Index.fKeyFields, tmpKeyFields, StringComparison.CurrentCultureIgnoreCase) == 0) return Index;
      }
      return null;
    }

    /// <summary>This method is for internal use only.</summary>
    public TDataIndex GetIndexByKeyFields(TDataColumn Column)
    {
      return GetIndexByKeyFields(Column.ColumnName);
    }

    /// <summary>This method is for internal use only.</summary>
    public int IndexOf(string IndexName)
    {
      TDataIndex Index = GetIndex(IndexName);
      if (Index == null) return -1;
      // The stored ordinal is returned rather than found by a search; -1 means no index has that
      // name.
      return Index.fOrdinal;
    }

    /// <summary>This method is for internal use only.</summary>
    public void AddKeyColumns(TDataIndex DataIndex, string KeyFields)
    {
      if (DataIndex != null) DataIndex.AddKeyColumns(KeyFields);
    }

    /// <summary>This method is for internal use only.</summary>
    public void AddKeyColumns(TDataIndex DataIndex, TDataColumn DataColumn)
    {
      if (DataIndex != null) DataIndex.AddKeyColumns(DataColumn);
    }

    /// <summary>This method is for internal use only.</summary>
    public void AddKeyColumns(string IndexName, string KeyFields)
    {
      // If no index has this name, one is created first.
      AddKeyColumns(Add(IndexName), KeyFields);
    }

    /// <summary>This method is for internal use only.</summary>
    public void AddKeyColumns(string IndexName, TDataColumn DataColumn)
    {
      AddKeyColumns(Add(IndexName), DataColumn);
    }


    /// <summary>This method is for internal use only.</summary>
    public void Clear()
    {
      // Both stores are emptied so that the name map keeps matching the list.
      fIndexNameIdx.Clear();
      base.Clear();
    }

    /// <summary>This method is for internal use only.</summary>
    public TDataTable DataTable
    {
      get { return fDataTable; }
    }

    #region IStreamedObject Members

    void IStreamedObject.WriteStream(System.IO.BinaryWriter writer, object options)
    {
      TStreamUtils.WriteList(writer, this, options);
    }

    void IStreamedObject.ReadStream(System.IO.BinaryReader reader, object options)
    {
      TStreamUtils.CheckTag(reader, Tags.tgList);
      // The loaded set replaces the current one, and ordinals are reassigned in read order.
      Clear();
      bool exit = false;
      while (!exit)
      {
        SydeMex.CyriTia.Common.Tags tag = TStreamUtils.ReadTag(reader);
        switch (tag)
        {
          // This Int32 is read and discarded. Unknown tags are skipped, not rejected.
          case Tags.tgList_Count: TStreamUtils.ReadInt32(reader); break;
          case Tags.tgList:
            TDataIndex dataIndex = new TDataIndex();
            // The table is attached before the index reads its data, not only later in Add.
            dataIndex.fTable = fDataTable;
            TStreamUtils.ReadStreamedObject(reader, dataIndex);
            Add(dataIndex);
            break;
          case Tags.tgList_EOT: exit = true; break;
          default: TStreamUtils.SkipValue(reader); break;
        }
      }
    }

    #endregion
  }
}
