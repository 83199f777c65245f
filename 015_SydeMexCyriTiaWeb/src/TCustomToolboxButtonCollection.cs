/*
 * A list of TCustomToolboxButton items that adds nothing to List<T> except a public parameterless
 * constructor calling the base one.
 */
namespace SydeMex.CyriTia.Web
{
	using System.Runtime.CompilerServices;
	using System.Collections.Generic;

	public class TCustomToolboxButtonCollection : System.Collections.Generic.List<global::SydeMex.CyriTia.Web.TCustomToolboxButton>
	{
		#region Constructor.

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCustomToolboxButtonCollection() : base()
		{
		}

		#endregion Constructor.
	}
}
