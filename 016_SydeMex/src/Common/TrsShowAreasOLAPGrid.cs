/*
 * Declares a public three-member enum numbered from zero, so rsAll is its default value.
 */
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.Common.Excel;
namespace SydeMex.Common
{
	#region TrsShowAreasOLAPGrid
	public enum TrsShowAreasOLAPGrid
	{
		rsAll,
		rsPivot,
		rsDataOnly
	}
	#endregion

}
