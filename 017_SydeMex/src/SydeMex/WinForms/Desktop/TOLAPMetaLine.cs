/*
 * Hands out TOLAPLine instances, one per hierarchy, measure and show mode. GetLine first asks the
 * base class, then looks up fLines by key, and otherwise creates a line, registers it, remembers
 * it in cache_line, and has it load its data with DoRetrieveData.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Desktop
{
  [Serializable]
  class TOLAPMetaLine : TMetaLine
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TOLAPMetaLine(TCustomOLAPControl Grid, IList<int> LevelIndexes)
      : base(Grid, LevelIndexes)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TOLAPMetaLine()
    { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override TLine GetLine(int HierID, TMeasure AMeasure, TMeasureShowMode Mode)
    {
      TLine TmpLine = base.GetLine(HierID, AMeasure, Mode);
      if(TmpLine != null)
        return TmpLine;

      String Key = GetKey(HierID, AMeasure, Mode);
      if(fLines.TryGetValue(Key, out TmpLine))
      {
        cache_line = TmpLine;
        return TmpLine;
      }

      // The line is added to fLines before DoRetrieveData runs.
      TmpLine = new TOLAPLine(this, Key, AMeasure.UniqueName, Mode, HierID);
      fLines.Add(Key, TmpLine);
      cache_line = TmpLine;
      TmpLine.DoRetrieveData();
      return TmpLine;
    }
  }
}
