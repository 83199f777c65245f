/*
 * Defines a closed set of format kinds, each with a localized display name and the Type of the
 * action class that carries out that format. The static constructor registers each kind once into
 * the shared dictionary FDict, keyed by TKey. BackColor, ChartBar and Dict all read from that
 * dictionary, so callers get the registered instances. Equality compares the key, the name and the
 * action type, while the hash uses only the key.
 */
using System;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
  public class TFormatType
  {
    /// <summary>
    /// Each value is a key into FDict. A new value also needs a Register call in the static
    /// constructor, or its lookup throws KeyNotFoundException.
    /// </summary>
    internal enum TKey
    {
      fkBackColor
      ,fkChartBar
    }
    private TKey FKey;
    private string FStrName;
    private Type FActionCreator;
    /// <summary>
    /// Gives an unregistered instance with an empty name, the fkBackColor key and typeof(object) as
    /// its action type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TFormatType()
    {
      FStrName = string.Empty;
      FKey = TKey.fkBackColor;
      FActionCreator = typeof(object);
    }
    /// <summary>
    /// Chains to this() so the defaults are set first and then overwritten.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private TFormatType(string AName, TKey AKey, Type AType)
      : this()
    {
      FStrName = AName;
      FKey = AKey;
      FActionCreator = AType;
    }
    /// <summary>
    /// Returns the shared registered instance, so repeated reads yield the same object.
    /// </summary>
    public static TFormatType BackColor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return FDict[TKey.fkBackColor]; } }
    public static TFormatType ChartBar { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return FDict[TKey.fkChartBar]; } }
    internal TKey Key { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return FKey; } }
    internal static Dictionary<TKey, TFormatType> Dict { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return FDict; } }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return FStrName;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      // Exact type match, so an instance of a derived class never equals a TFormatType.
      if (obj.GetType() != typeof(TFormatType))
        return false;
      TFormatType t = (TFormatType)obj;
      if (FKey != t.FKey) return false;
      if (FStrName != t.FStrName) return false;
      if (FActionCreator != t.FActionCreator) return false;
      return true;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      // Uses the key only, which stays consistent with Equals because equal instances share a key.
      return (int)FKey;
    }
    internal Type ActionCreator { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return FActionCreator; } }
    #region static-конструкторы
    /// <summary>
    /// Static field initializers run before the static constructor body, so the dictionary exists
    /// when Register adds to it.
    /// </summary>
    private static Dictionary<TKey, TFormatType> FDict = new Dictionary<TKey, TFormatType>();
    static TFormatType()
    {
      Register(RadarUtils.GetResStr("MF_BackColor"),
        TKey.fkBackColor,
        typeof(TOIActionBackColor));
      Register(RadarUtils.GetResStr("MF_ChartBar"),
        TKey.fkChartBar,
        typeof(TOIActionBar));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void Register(string AName, TKey AKey, Type AType) { TFormatType t = new TFormatType(AName, AKey, AType); FDict.Add(AKey, t); }
    #endregion
  }
}
