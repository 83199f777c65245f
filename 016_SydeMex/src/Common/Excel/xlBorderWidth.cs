#pragma warning disable 1591

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common.Excel
#else
namespace SydeMex.Common.Excel
#endif
{

	/// <summary>
	/// Values run from 1 to 4 in order of line weight, so comparing values compares thickness. No
	/// member is 0, so a default field holds no valid width.
	/// </summary>
	public enum XlBorderWidth
	{
		xlHairline = 1,
		xlThin = 2,
		xlMedium = 3,
		xlThick = 4
	}

}
