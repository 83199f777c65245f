/*
 * Vertical alignment codes; Automatic is 0, so a default field means Automatic.
 */
#pragma warning disable 1591

namespace SydeMex.Common.Excel
{

	public enum XlVAlign
	{
		Bottom = -4107,
		Center = -4108,
		Distributed = -4117,
		Justify = -4130,
		Top = -4160,
		Automatic = 0
	}

}
