/*
 * Plain data holder with public size, type and eight reserved integers.
 */
using System.Windows.Forms;
using System.IO.Compression;

namespace SSVParseLib
{
	public class SSLexDfaTableHeader
	{
		public int size;
		public int type;
		/// <summary>
		/// Allocated with each instance, so it starts non-null and all zero.
		/// </summary>
		public int[] reserved = new int[8];
	}
}
