/*
 * Hands out and remembers chart styling per member and per measure: solid colors, gradients, size
 * multipliers and marker shapes. Colors come from a TPalettePool by running indexes kept per
 * palette kind, so each new member or measure takes the next palette entry and then keeps it in
 * the shared UsingValue map until it is reset. A separate free-color counter, keyed by the grid's
 * current palette kind, serves series backgrounds and can be reset, skipped forward, or saved and
 * restored around a pass. The Init methods fill multipliers and markers only for members not yet
 * set, leaving earlier choices in place. Clear drops all of this state at once.
 */
using System.Collections.Generic;
using SydeMex.CommonChart;
using System.Drawing;
using System;
using SydeMex;

using SydeMex.Common;

using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms.GridChart
{
  internal class TColorsPool
  {
    private Dictionary<TMeasureGroup, Dictionary<TPaletteKind, int>> fMeasureGroupColors;
    /// <summary>
    /// Next palette index for series backgrounds, one counter per palette kind; SetNextFreeColor
    /// and IncreaseBusyColor move it forward, ResetFreeColor and StoredPaletteColor set it back to
    /// 0.
    /// </summary>
    private Dictionary<TPaletteKind, int> fFreeColors;
    /// <summary>
    /// One saved counter value shared by all palette kinds; StoredPaletteColor writes it and
    /// ReStoredPaletteColor reads it, so a second store before a restore overwrites the first. It
    /// starts at -1.
    /// </summary>
    private int fStoredColor = -1;
    /// <summary>
    /// Next palette index for member colors handed out by GetColor1, kept apart from the series
    /// counters in fFreeColors.
    /// </summary>
    private Dictionary<TPaletteKind, int> fMemberColorIndex;
    /// <summary>
    /// Next gradient index per gradient palette kind, advanced by GetGradientColor.
    /// </summary>
    private Dictionary<TPaletteKindGradient, int> fGradientIndex;
    /// <summary>
    /// Holds a Color for each member and a TGradientColor for each measure in one map; the getters
    /// check the stored value's type before returning it.
    /// </summary>
    private Dictionary<IDescriptionable, object> fUsingValue;
    /// <summary>
    /// Size multiplier per member; GetMultiply stores 1 for a member it has not seen.
    /// </summary>
    private Dictionary<TMember, float> fMemberMultiply;
    private Dictionary<TMeasure, TMultiply> fMeasureMultiply;
    private Dictionary<TMember, TMarkerType> fMemberMarkerType;
    internal Dictionary<IDescriptionable, object> UsingValue
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return fUsingValue;
      }
    }
    public Dictionary<TMember, TMarkerType> MemberMarkerType
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return fMemberMarkerType;
      }
    }
    private TPalettePool fPalettePool;
    /// <summary>
    /// All maps start empty; the palette pool is kept for every color and gradient lookup.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TColorsPool(TPalettePool APool)
    {
      fPalettePool = APool;
      fMeasureGroupColors = new Dictionary<TMeasureGroup, Dictionary<TPaletteKind, int>>();
      fFreeColors = new Dictionary<TPaletteKind, int>();
      fUsingValue = new Dictionary<IDescriptionable, object>();
      fMemberColorIndex = new Dictionary<TPaletteKind, int>();
      fGradientIndex = new Dictionary<TPaletteKindGradient, int>();
      fMemberMultiply = new Dictionary<TMember, float>();
      fMeasureMultiply = new Dictionary<TMeasure, TMultiply>();
      fMemberMarkerType = new Dictionary<TMember, TMarkerType>();
    }

    /// <summary>
    /// Restarts the series color sequence for the grid's current palette kind at index 0; counters
    /// of other palette kinds are left as they are.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ResetFreeColor(SliceChart AGrid, IDescriptionable Area)
    {
      TPaletteKind aPaletteKind = AGrid.Appearance.Chart.PaletteType;
      if (!fFreeColors.ContainsKey(aPaletteKind))
      {
        fFreeColors.Add(aPaletteKind, 0);
      }

      fFreeColors[aPaletteKind] = 0;
    }

    /// <summary>
    /// Saves the current series counter for the grid's palette kind and restarts it at 0, so a
    /// nested pass draws colors from the start; ReStoredPaletteColor then puts the saved value
    /// back. Example: counter 4 is saved, the pass uses entries 0, 1 and 2, and the restore sets
    /// the counter to 4 again.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void StoredPaletteColor(SliceChart AGrid)
    {
      TPaletteKind aPaletteKind = AGrid.Appearance.Chart.PaletteType;
      if (!fFreeColors.ContainsKey(aPaletteKind))
      {
        fFreeColors.Add(aPaletteKind, 0);
      }

      fStoredColor = fFreeColors[aPaletteKind];
      fFreeColors[aPaletteKind] = 0;
    }

    /// <summary>
    /// Writes the saved counter back under the grid's current palette kind, whichever kind was
    /// current when it was stored.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ReStoredPaletteColor(SliceChart AGrid)
    {
      TPaletteKind aPaletteKind = AGrid.Appearance.Chart.PaletteType;
      if (!fFreeColors.ContainsKey(aPaletteKind))
      {
        fFreeColors.Add(aPaletteKind, 0);
      }

      fFreeColors[aPaletteKind] = fStoredColor;
    }

    /// <summary>
    /// Gives the series the palette color at the current counter and then advances it; with the
    /// counter at 2 the series gets entry 2 and the counter becomes 3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void SetNextFreeColor(SliceChart AGrid, TChartSettingSeries AS)
    {
      TPaletteKind Key = AGrid.Appearance.Chart.PaletteType;
      if (!fFreeColors.ContainsKey(Key))
      {
        fFreeColors.Add(Key, 0);
      }

      AS.Background = fPalettePool.GetColor(Key, fFreeColors[Key]++);
    }

    /// <summary>
    /// Replaces any stored color or gradient for the member, then raises OnColorChanged with that
    /// member.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void SetColor(TMember AMember, Color AColor)
    {
      if (fUsingValue.ContainsKey(AMember))
        fUsingValue[AMember] = AColor;
      else
        fUsingValue.Add(AMember, AColor);
      if (fOnColorChanged != null)
        fOnColorChanged(this, new TEventDataChanged<TMember>(AMember));
    }
    
    /// <summary>
    /// Returns the member's stored color if it has one; otherwise takes the next entry of the given
    /// palette kind, advances that kind's index and stores the color for the member so later calls
    /// return the same one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal Color GetColor1(TMember AMember, TPaletteKind APaletteKind)
    {
      Color cp;
      if (fUsingValue.ContainsKey(AMember))
      {
        object cColor = fUsingValue[AMember];
        if (cColor is Color)
          return (Color)cColor;
      }

      if (!fMemberColorIndex.ContainsKey(APaletteKind)) fMemberColorIndex.Add(APaletteKind, 0);
      cp = fPalettePool.GetColor(APaletteKind, fMemberColorIndex[APaletteKind]++);
      fUsingValue.Add(AMember, cp);
      return cp;
    }

    /// <summary>
    /// Stores the gradient for the measure, replacing whatever value it had; unlike SetColor it
    /// raises no event.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void SetGradientColor(TMeasure AMeasure, TGradientColor Arg)
    {
      if (fUsingValue.ContainsKey(AMeasure))
        fUsingValue[AMeasure] = Arg;
      else
        fUsingValue.Add(AMeasure, Arg);
    }

    /// <summary>
    /// Drops the measure's stored value first, so GetGradientColor draws the next palette gradient
    /// instead of returning the remembered one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TGradientColor GetGradientColorPaletted1(TMeasure AMeasure, TPaletteKindGradient APaletteKind)
    {
      if (fUsingValue.ContainsKey(AMeasure)) fUsingValue.Remove(AMeasure);
      return GetGradientColor(AMeasure, APaletteKind);
    }

    /// <summary>
    /// Returns the measure's stored gradient if present; otherwise takes the next gradient of the
    /// palette kind, advances that kind's index and stores the result for later calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TGradientColor GetGradientColor(TMeasure AMeasure, TPaletteKindGradient APaletteKind)
    {
      object cGColor;
      if (fUsingValue.ContainsKey(AMeasure))
      {
        cGColor = fUsingValue[AMeasure];
        if (cGColor is TGradientColor)
          return (TGradientColor)cGColor;
      }

      if (!fGradientIndex.ContainsKey(APaletteKind)) fGradientIndex.Add(APaletteKind, 0);
      TGradientColorMarginal Result = fPalettePool.GetGradient(APaletteKind, fGradientIndex[APaletteKind]++);
      fUsingValue.Add(AMeasure, Result);
      return Result;
    }

    /// <summary>
    /// Delegate behind OnColorChanged; SetColor is the method in this class that invokes it.
    /// </summary>
    private SydeMex.CommonChart.HandlerDataChanged<TMember> fOnColorChanged;
    /// <summary>
    /// Add and remove build a combined or reduced delegate and swap it in with a compare-exchange,
    /// retrying when another thread changed the field in between, so no subscription is lost and no
    /// lock is taken.
    /// </summary>
    public event SydeMex.CommonChart.HandlerDataChanged<TMember> OnColorChanged
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      add
      {
        SydeMex.CommonChart.HandlerDataChanged<TMember> handler2;
        SydeMex.CommonChart.HandlerDataChanged<TMember> handler = this.fOnColorChanged;
        do
        {
          handler2 = handler;
          SydeMex.CommonChart.HandlerDataChanged<TMember> value2 = (SydeMex.CommonChart.HandlerDataChanged<TMember>)System.Delegate.Combine(handler2, value);
          handler = System.Threading.Interlocked.CompareExchange<SydeMex.CommonChart.HandlerDataChanged<TMember>>(ref this.fOnColorChanged, value2, handler2);
        }
        while ((object)handler != (object)handler2);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      remove
      {
        SydeMex.CommonChart.HandlerDataChanged<TMember> handler2;
        SydeMex.CommonChart.HandlerDataChanged<TMember> handler = this.fOnColorChanged;
        do
        {
          handler2 = handler;
          SydeMex.CommonChart.HandlerDataChanged<TMember> value2 = (SydeMex.CommonChart.HandlerDataChanged<TMember>)System.Delegate.Remove(handler2, value);
          handler = System.Threading.Interlocked.CompareExchange<SydeMex.CommonChart.HandlerDataChanged<TMember>>(ref this.fOnColorChanged, value2, handler2);
        }
        while ((object)handler != (object)handler2);
      }
    }
    
    /// <summary>
    /// Gives each member not yet set a multiplier spread by its position in the list, from 0.3
    /// upward in steps of just under 1/(count-1). With three members the values are 0.3, about 0.8
    /// and about 1.3. A single member gets 1 and an empty list sets nothing. Members that are
    /// skipped still use up a position, so the others keep their slots.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void InitMultiply(IList<TMember> AMembers)
    {
      int i = 0;
      if (AMembers.Count == 1)
      {
        if (!fMemberMultiply.ContainsKey(AMembers[0])) SetMultiply(AMembers[0], 1f);
        return;
      }

      float step = 0.99999994f / (AMembers.Count - 1);
      foreach (TMember cM in AMembers)
      {
        float c = i++ * step + 0.3F;
        if (!fMemberMultiply.ContainsKey(cM)) SetMultiply(cM, c);
      }
    }
    
    /// <summary>
    /// Returns true when an existing multiplier was replaced and false when the member was newly
    /// added.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal bool SetMultiply(TMember AMember, float AValue)
    {
      if (!fMemberMultiply.ContainsKey(AMember))
      {
        fMemberMultiply.Add(AMember, AValue);
        return false;
      }

      fMemberMultiply[AMember] = AValue;
      return true;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal bool SetMultiply(TMeasure AMeasure, TMultiply AValue)
    {
      if (!fMeasureMultiply.ContainsKey(AMeasure))
      {
        fMeasureMultiply.Add(AMeasure, AValue);
        return false;
      }

      fMeasureMultiply[AMeasure] = AValue;
      return true;
    }
    
    /// <summary>
    /// An unknown member gets 1, which is stored so later calls see the same value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal float GetMultiply(TMember AMember)
    {
      if (!fMemberMultiply.ContainsKey(AMember)) fMemberMultiply.Add(AMember, 1F);
      return fMemberMultiply[AMember];
    }
    
    /// <summary>
    /// An unknown measure gets a new default TMultiply, which is stored before it is returned.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TMultiply GetMultiply(TMeasure AMeasure)
    {
      if (!fMeasureMultiply.ContainsKey(AMeasure)) fMeasureMultiply.Add(AMeasure, new TMultiply());
      return fMeasureMultiply[AMeasure];
    }
    
    /// <summary>
    /// Forgets the measure's gradient so the next GetGradientColor draws a new one; no event is
    /// raised.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ResetGradient(TMeasure AMeasure)
    {
      if (fUsingValue.ContainsKey(AMeasure)) fUsingValue.Remove(AMeasure);
    }
    
    /// <summary>
    /// Forgets the member's color so the next GetColor1 draws a new palette entry; no event is
    /// raised.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ResetColor(TMember AMember)
    {
      if (fUsingValue.ContainsKey(AMember)) fUsingValue.Remove(AMember);
    }

    /// <summary>
    /// Skips one series color for the grid's palette kind without assigning it, so the next
    /// SetNextFreeColor uses the following entry.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void IncreaseBusyColor(SliceChart AGrid)
    {
      TPaletteKind Key = AGrid.Appearance.Chart.PaletteType;
      if (!fFreeColors.ContainsKey(Key))
      {
        fFreeColors.Add(Key, 0);
      }

      fFreeColors[Key]++;
    }
    
    /// <summary>
    /// Replaces every map with a new empty one, so palette indexes restart at 0 and all assignments
    /// are forgotten; fStoredColor, the event subscribers and the static ListMarkerType are left as
    /// they are.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void Clear()
    {
      fMeasureGroupColors = new Dictionary<TMeasureGroup, Dictionary<TPaletteKind, int>>();
      fFreeColors = new Dictionary<TPaletteKind, int>();
      fUsingValue = new Dictionary<IDescriptionable, object>();
      fMemberColorIndex = new Dictionary<TPaletteKind, int>();
      fGradientIndex = new Dictionary<TPaletteKindGradient, int>();
      fMemberMultiply = new Dictionary<TMember, float>();
      fMeasureMultiply = new Dictionary<TMeasure, TMultiply>();
      fMemberMarkerType = new Dictionary<TMember, TMarkerType>();
    }

    /// <summary>
    /// Returns Bagel for a member without a marker, without storing it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TMarkerType GetMarker(TMember AMember)
    {
      if (!fMemberMarkerType.ContainsKey(AMember))
        return TMarkerType.Bagel;

      return fMemberMarkerType[AMember];
    }

    /// <summary>
    /// Marker kinds to cycle through, built once and shared by all instances.
    /// </summary>
    internal static IList<TMarkerType> ListMarkerType;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void InitMarker(IList<TMember> AMembers)
    {
      // Filled from the TMarkerType fields on first use; None is removed on each call, so the
      // cycle never hands out None.
      if (ListMarkerType == null)
        ListMarkerType = TCommon.GetStructFields<SydeMex.Common.TMarkerType>();
      if (ListMarkerType.Contains(SydeMex.Common.TMarkerType.None))
        ListMarkerType.Remove(SydeMex.Common.TMarkerType.None);
      int i = 0;
      foreach (TMember cM in AMembers)
      {
        // The member at position i gets kind i modulo the number of kinds, so with five kinds the
        // sixth member starts over at the first; members already set keep their marker but still
        // use up a position.
        TMarkerType c = ListMarkerType[i++ % ListMarkerType.Count];
        if (!fMemberMarkerType.ContainsKey(cM))
          SetMarker(cM, c);
      }
    }

    /// <summary>
    /// Returns true when an existing marker was replaced and false when the member was newly added.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal bool SetMarker(TMember AMember, TMarkerType AValue)
    {
      if (!fMemberMarkerType.ContainsKey(AMember))
      {
        fMemberMarkerType.Add(AMember, AValue);
        return false;
      }
      fMemberMarkerType[AMember] = AValue;
      return true;
    }
  }
}
