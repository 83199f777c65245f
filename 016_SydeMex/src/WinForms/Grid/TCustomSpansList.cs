using System;
using System.Collections.Generic;

namespace SydeMex.WinForms.Grid
{
	internal abstract class TCustomSpansList : IDisposable
	{
		internal List<TCustomSpan> FList;

		public TCustomSpansList()
		{
			FList = new List<TCustomSpan>();
		}

		public TCustomSpansList(int ACount)
		{
			FList = new List<TCustomSpan>(ACount);
		}

		/// <summary>
		/// Null items are allowed in the list but get no parent link; Insert has no such check.
		/// </summary>
		public void Add(TCustomSpan AItem)
		{
			FList.Add(AItem);
			if (AItem != null)
				AItem.ParentList = FList;
		}

		public void Insert(int AIndex, TCustomSpan AItem)
		{
			FList.Insert(AIndex, AItem);
			AItem.ParentList = FList;
		}

		public void Clear()
		{
			FList.Clear();
		}

		public List<TCustomSpan> List
		{
			get
			{
				return FList;
			}
		}

		public int Count
		{
			get
			{
				return FList.Count;
			}
		}

		/// <summary>
		/// Disposes each live item, then drops the list; the list is null afterwards, so other
		/// members must not be used.
		/// </summary>
		protected virtual void Close(bool disposing)
		{
			lock (this)
			{
				if (disposing)
				{
					for (int m = 0; m < FList.Count; m++)
					{
						if (FList[m] != null && !FList[m].IsDisposed)
							FList[m].Dispose();

						FList[m] = null;
					}
					FList.Clear();
					FList = null;
				}
			}
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Close(true);
		}
	}

}
