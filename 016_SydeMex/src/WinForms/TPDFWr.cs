namespace SydeMex.WinForms
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;

	internal class TResourcesImages
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Image GetImage(string AName)
		{
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Resources.ResourceManager resourceManager = SydeMex.WinForms.Properties.ResourcesImages.ResourceManager;
			// The lookup uses the culture set on ResourcesImages; if that is null, ResourceManager
			// falls back to the current UI culture.
			culture = SydeMex.WinForms.Properties.ResourcesImages.Culture;
			// Returns null when no resource has this name, and throws InvalidCastException when
			// the resource is not a Bitmap.
			return (Bitmap)(resourceManager.GetObject(AName, culture));
		}
	}

	internal class TPDFPage : TPDFCollection<TPDFLine>
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TPDFPage(Int32 A_ID, string AName) : base(A_ID, AName)
		{
		}
	}

	internal class TPDFCell : TPDFObject
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TPDFCell(Int32 A_ID) : base(A_ID)
		{
		}
	}

	internal class TPDFPages : System.Collections.Generic.IEnumerable<TPDFPage>
	{
		private System.Collections.Hashtable pagesByName;
		private System.Collections.Generic.List<TPDFPage> pages;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TPDFPages()
		{
			pagesByName = new System.Collections.Hashtable();
			pages = new System.Collections.Generic.List<TPDFPage>();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddPage(string AName, Int32 AID)
		{
			TPDFPage p = new TPDFPage(AID, AName);
			// Hashtable.Add throws on a duplicate or null name. Because it runs before the list
			// add, a rejected page reaches neither collection, so both stay in step.
			pagesByName.Add(AName, p);
			pages.Add(p);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Clear()
		{
			pagesByName.Clear();
			pages.Clear();
		}

		public Int32 Count
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Matches pages.Count because AddPage and Clear always change both collections
				// together.
				return pagesByName.Count;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public System.Collections.Generic.IEnumerator<TPDFPage> GetEnumerator()
		{
			// Yields pages in the order they were added, unlike the hashtable.
			return pages.GetEnumerator();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return pagesByName.GetEnumerator();
		}
	}
}
