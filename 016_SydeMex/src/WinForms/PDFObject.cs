/*
 * Models PDF output as numbered objects with an optional name and a stream size, plus a generic
 * subclass that adds an item list and a line type whose items are cells. TPDFLines indexes lines
 * two ways: a Hashtable keyed by the name text answers membership tests, and a list keeps
 * insertion order for enumeration. Add and Clear update both stores, so the two stay in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
  internal class TPDFObject
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TPDFObject(int AID)
    {
      FID = AID;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TPDFObject(int AID, string AName)
    {
      FID = AID;
      FName = AName;
    }

    public int ID
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FID; }
    }

    public int StreamSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FStreamSize; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FStreamSize = value; }
    }

    public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return FName; } }

    int FID;
    int FStreamSize;
    string FName;
  }

  /// <summary>
  /// Adds an item list to the base object. The list is created empty in the constructor, and Items
  /// returns that same list, so callers add to it directly.
  /// </summary>
  internal class TPDFCollection<T> : TPDFObject
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TPDFCollection(int A_ID, string AName)
      : base(A_ID, AName)
    {
      FItems = new List<T>();
    }

    internal List<T> Items { [MethodImpl(MethodImplOptions.NoInlining)] get { return FItems; } }

    List<T> FItems;
  }

  class TPDFLine : TPDFCollection<TPDFCell>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TPDFLine(int A_ID, string AName) : base(A_ID, AName) { }
  }

  internal class TPDFLines : IEnumerable<TPDFLine>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TPDFLines()
    {
      FHashtable = new Hashtable();
      Fitems = new List<TPDFLine>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Add(string AData, int AID)
    {
      TPDFLine item = new TPDFLine(AID, AData);
      // Hashtable.Add throws on a duplicate or null name before the list add runs, so a rejected
      // line leaves both stores unchanged.
      FHashtable.Add(AData, item);
      Fitems.Add(item);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Contains(string AData)
    {
      return FHashtable.Contains(AData);
    }

    /// <summary>
    /// Counted from the Hashtable, which matches the list length because only Add and Clear change
    /// either store.
    /// </summary>
    internal int Count { [MethodImpl(MethodImplOptions.NoInlining)]get { return FHashtable.Count; } }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Clear()
    {
      FHashtable.Clear();
      Fitems.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator<TPDFLine> GetEnumerator()
    {
      return Fitems.GetEnumerator();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
      return Fitems.GetEnumerator();
    }

    System.Collections.Hashtable FHashtable;
    List<TPDFLine> Fitems;
  }
}
