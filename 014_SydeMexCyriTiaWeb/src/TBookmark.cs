using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web;


namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Position of a key in the index: the page ID, the slot within that page, and the key's value.
	/// fValue is 0 when a search did not find the key.
	/// </summary>
	internal struct TBookmark
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TBookmark(int PageID, int Index, uint Value) {
			fPageID = PageID;
			fIndex = Index;
			fValue = Value;
		}

		internal int fPageID; // ID страницы
		internal int fIndex;  // индекс в списке пар страницы {ключ, значение}
		internal uint fValue; // значение ключа

	}

}
