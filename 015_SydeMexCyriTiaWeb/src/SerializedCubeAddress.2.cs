/*
 * Copies the five fields of a cube address into plain fields so the address can be serialized to
 * keep a cell's context. It later rebuilds an equivalent address from them. The grid is not
 * stored, so the caller must supply one on restore.
 */
using System;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using SydeMex.CyriTia;
using System.Runtime.CompilerServices;
using SR = SydeMex.CyriTia.Strings;
using SydeMex.CyriTia.Web;
using SydeMex.CyriTia.DataSource;
using SydeMex.CyriTia.Scripting;
using System.Xml.Serialization;
using SydeMex.CyriTia.Fields;
namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Serialized cube address for storing and restoring cell context
	/// </summary>
	[Serializable()]
	public class SerializedCubeAddress
	{
		string FLineID;
		int FHierID;
		long FLineIdx;
		string FMeasureID;
		int FModeID;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SerializedCubeAddress(ICubeAddress address)
		{
			FLineID = address.FLineID;
			FHierID = address.FHierID;
			FLineIdx = address.FLineIdx;
			FMeasureID = address.FMeasureID;
			FModeID = address.FModeID;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ICubeAddress RestoreCubeAddress(TCustomOLAPGrid grid)
		{
			// Each call builds a new address object bound to the given grid, not the original
			// instance.
			return new ICubeAddress(grid, FLineID, FHierID, FLineIdx, FMeasureID, FModeID);
		}
	}
}
