/*
 * Declares two internal enums; their members have no explicit values, so they number from zero in
 * order.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
namespace SydeMex.Common
{
	#region enum TargetSerialization
	internal enum TargetSerialization
	{
		/// <summary>
		/// Auto is zero, so an unset TargetSerialization reads as Auto.
		/// </summary>
		Auto,
		Attached,
		Usial
	}
	#endregion

	#region enum ToolType
	internal enum ToolType
	{
		usual,
		chart,
		grid
	}
	#endregion

}
