/*
 * Underline styles; None is -4142, not 0, so a default field holds no member.
 */
#pragma warning disable 1591

namespace SydeMex.Common.Excel
{

	public enum XlUnderlineStyle
	{
        Double = -4119,
		DoubleAccounting = 5,
		None = -4142,
        Single = 2,
		SingleAccounting = 4
	}

}
