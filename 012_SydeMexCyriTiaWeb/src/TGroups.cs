using System.Collections.Generic;
using System.Runtime.Remoting;
using SydeMex.CyriTia;
using SydeMex.CyriTia.Common;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Группы иерархии
	/// </summary>
	public class TGroups: List<TGroup>
	{
		/// <summary>
		/// Owning hierarchy, assigned only in the constructor and never changed afterwards; the
		/// list itself does not set it on added groups.
		/// </summary>
		private THierarchy fHierarchy = null;
		/// <summary>
		/// Создание объекта
		/// </summary>
		/// <param name="AHierarchy">Иерархия, которой принадлежат группы</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TGroups(THierarchy AHierarchy )
		{
		  // Stored as given; a null argument is not rejected.
		  fHierarchy = AHierarchy;
		}
		/// <summary>
		/// Иерархия
		/// </summary> 	
		public THierarchy Hierarchy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return fHierarchy; }
		}
	}
}
