/*
 * Describes one Excel-style summary of the selected cells (sum, count, minimum, maximum or
 * average) with a display name, the computed value and an on/off flag. Turning the flag on or off
 * also writes the matching AllowSelectionInfo setting of the grid settings object passed in, so
 * the settings follow the menu state.
 */
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
  internal class TLikeExcelCommand
  {
    /// <summary>
    /// Read-only after construction; it decides which settings flag Active writes.
    /// </summary>
    private TCommandType _commandtype;
    internal TCommandType Commandtype
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return _commandtype; }
    }
    private string _Name;
    internal string Name
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return _Name; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { _Name = value; }
    }

    private bool _active;
    public bool Active
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return _active; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set 
      {
        // The field is stored first, so the getter reflects the new value even for command types
        // that have no matching setting.
        _active = value;
        // Only the five summary types map to a settings flag; any other type just keeps the local
        // value.
        switch (this.Commandtype)
        {
          case TCommandType.Sum: 
            settings.AllowSelectionInfoSum = value;
            break;
          case TCommandType.Count: settings.AllowSelectionInfoCount = value;
            break;
          case TCommandType.Min: settings.AllowSelectionInfoMinimum = value;
            break;
          case TCommandType.Max: settings.AllowSelectionInfoMaximum = value;
            break;
          case TCommandType.Average: settings.AllowSelectionInfoAverage = value;
            break;
          default:
            break;
        }
      }
    }

    private double _value;
    public double Value
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return _value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { _value = value; }
    }
    /// <summary>
    /// Leaves Name and settings unset; it only records the command type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TLikeExcelCommand(TCommandType ACommandType)
    {
      this._commandtype = ACommandType;
    }
    private TOLAPGridSettings settings;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TLikeExcelCommand(string resName, TCommandType ACommandType, bool AActive, TOLAPGridSettings ASettings)
    {
      // The display name is looked up from resources by key, not used as given.
      Name = RadarUtils.GetResStr(resName);
      _commandtype = ACommandType;
      // Assigned to the field, not through Active, so constructing the command does not change the
      // grid settings.
      _active = AActive;
      settings = ASettings;
    }
  }
}
