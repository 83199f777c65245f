/*
 * Stores a grid cube address's five coordinates as plain fields in a serializable object and later
 * rebuilds an address from them. The grid is not stored, so the caller must pass the right grid to
 * RestoreCubeAddress.
 */
using System;
using System.Runtime;

using System.Windows;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Security.Permissions;
using System.Runtime.CompilerServices;



namespace SydeMex.CyriTia.Web
{
  /// <summary>
  /// The structure-like class holds a {<see cref="ICubeAddress"/>} but serializable
  /// </summary>
  [Serializable]
  public class SerializedCubeAddress
  {
    /// <summary>
    /// Only these copied values survive serialization, not the original address object.
    /// </summary>
    private string FLineID;
    private int FHierID;
    private long FLineIdx;
    private string FMeasureID;
    private int FModeID;


    [MethodImpl(MethodImplOptions.NoInlining)]
    public SerializedCubeAddress(ICubeAddress address)
    {
      FLineID = address.FLineID;
      FHierID = address.FHierID;
      FLineIdx = address.FLineIdx;
      FMeasureID = address.FMeasureID;
      FModeID = address.FModeID;
    }

    /// <summary>
    /// Restores the orginal {<see cref="ICubeAddress"/>} from itself
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ICubeAddress RestoreCubeAddress(TCustomOLAPGrid grid)
    {
      // Fields are passed by position, so their order must match the ICubeAddress constructor's
      // parameters.
      return new ICubeAddress(grid, FLineID, FHierID, FLineIdx, FMeasureID, FModeID);
    }
  }
}
