/*
 * Declares a three-member enum; dtFont is zero and so is its default value.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SydeMex.Common
{
	#region enum TrsDialogType
	internal enum TrsDialogType
	{
		dtFont,
		dtImage,
		dtColor
	}
	#endregion

}
