/*
 * Counts repeat additions of each index and keeps entries sorted by that count in descending
 * order. GetMaxRating then returns up to six of the highest-rated indices. While Enabled is false,
 * Add does nothing.
 */
using System;
using System.Collections.Generic;

namespace SydeMex.WinForms.Grid {
  internal class TOILastIndexList {
    private class TItemData {
      public Int32 Index;
      public Int32 Rating;
      public TItemData() {
        ;
      }
    }

    private List<TItemData> _List;
    private bool _Enabled;

    private int CompareItemData(TItemData x, TItemData y) {
      // Orders by Rating, highest first; List.Sort is unstable, so entries with equal ratings have
      // no fixed order.
      return y.Rating - x.Rating;
    }

    public bool Enabled {
      get {
        return _Enabled;
      }
      set {
        _Enabled = value;
      }
    }

    public TOILastIndexList() {
      _Enabled = true;
      _List = new List<TItemData>();
    }

    public void Add(Int32 AIndex) {
      if (!_Enabled)
        return;

      foreach (TItemData id in _List) {
        if (id.Index == AIndex) {
          id.Rating++;
          // Returning right after Sort matters, because continuing the foreach over a reordered
          // list would throw.
          _List.Sort(CompareItemData);
          return;
        }
      }

      // A new index starts with Rating 0, so the first Add counts as zero and one added twice gets
      // Rating 1.
      TItemData data = new TItemData();
      data.Index = AIndex;
      _List.Add(data);
      _List.Sort(CompareItemData);
    }

    public void Clear() {
      _List.Clear();
    }

    public List<Int32> GetMaxRating() {
      List<Int32> li = new List<Int32>();
      // Takes at most the first six entries: ten entries give six indices, three give three, and
      // an empty list gives an empty result.
      List<TItemData> liRange = _List.GetRange(0, Math.Min(6, _List.Count));
      foreach (TItemData data in liRange) {
        li.Add(data.Index);
      }
      return li;
    }

    public Int32 Count {
      get {
        return _List.Count;
      }
    }
  }
}
