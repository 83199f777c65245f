/*
 * Keeps a set of TModificatorTo bit flags for a series; the set starts at mtNone and returns there
 * on Reset.
 */
namespace SydeMex.CommonChart
{
  internal class TModificators
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TModificators()
    {
      this.FTo = TModificatorTo.mtNone;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void setValue(TModificatorTo ATo, bool AValue)
    {
      // Setting ORs the flag in, and clearing masks it out, so other flags stay as they are;
      // clearing an absent flag changes nothing.
      if (AValue)
        this.FTo |= ATo;
      else
        this.FTo = (TModificatorTo)((int)this.FTo & ~(int)ATo);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool getValue(TModificatorTo ATo)
    {
      // The membership test is delegated to TCommon.PresentParam with both flag values boxed.
      return SydeMex.Common.TCommon.PresentParam((object) FTo, (object) ATo);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Reset()
    {
      this.FTo = TModificatorTo.mtNone;
    }

    public bool Empty
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.FTo == TModificatorTo.mtNone;
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void Assign(object source)
    {
      TModificators obj = source as TModificators;
      if (obj == null)
        return;
      // Replaces the whole flag set; a source that is not TModificators is ignored.
      this.FTo = obj.FTo;
    }

    private TModificatorTo FTo;
  }
}
