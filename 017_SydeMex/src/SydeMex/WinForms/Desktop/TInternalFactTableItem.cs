/*
 * Holds one fact-table row: an ignore flag, one member per level, the measure values, and an
 * optional date array. GetDate and SetDate do not index fDates by level directly; they look the
 * level up in dateIndexes to find its slot in fDates.
 */
using System;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Desktop
{
  class TInternalFactTableItem
  {
    internal Boolean fIgnore;
    internal TCubeMember[] fMembers;
    internal Object[] fMeasures;
    DateTime[] fDates;
    int[] fDateIndexes;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TInternalFactTableItem(int MemberCount, int MeasureCount, int[] dateIndexes, int dateCount)
    {
      fMembers = new TCubeMember[MemberCount];
      fMeasures = new Object[MeasureCount];
      // When dateCount is zero, fDates stays null, and DateCount then reports zero.
      if (dateCount > 0)
        fDates = new DateTime[dateCount];
      fDateIndexes = dateIndexes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DateTime GetDate(int levelIndex)
    {
      return fDates[fDateIndexes[levelIndex]];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDate(int levelIndex, DateTime value)
    {
      fDates[fDateIndexes[levelIndex]] = value;
    }

    public int DateCount
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (fDateIndexes == null || fDates == null)
                return 0;
            return fDates.Length;
        }
    }
  }
}
