#pragma warning disable 1591

namespace SydeMex.Common.Excel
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
