/*
 * Wraps a list of spans that both the data and member span lists build on. Add and Insert store
 * each span and point its ParentList at the same backing list that List exposes, so a span and its
 * owner share one list object. Dispose suppresses finalization and then runs Close(true), which
 * empties and drops the list under a lock. After that, every member that reads FList fails with a
 * null reference.
 */
using System;
using System.Collections.Generic;

namespace SydeMex.WinForms.Grid {
	internal abstract class TCustomSpansList : IDisposable {
		/// <summary>
		/// Backing store, exposed directly through List and read by derived classes; Close sets it
		/// to null.
		/// </summary>
		internal List<TCustomSpan> FList;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TCustomSpansList() {
			FList = new List<TCustomSpan>();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TCustomSpansList(int ACount) {
			FList = new List<TCustomSpan>(ACount);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Add(TCustomSpan AItem) {
			FList.Add(AItem);
			// Only Add and Insert set ParentList; items placed through the derived indexers'
			// setters keep whatever ParentList they had.
			AItem.ParentList = FList;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(int AIndex, TCustomSpan AItem) {
			FList.Insert(AIndex, AItem);
			AItem.ParentList = FList;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Clear() {
			FList.Clear();
		}
		public List<TCustomSpan> List {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FList;
			}
		}
		public int Count {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FList.Count;
			}
		}
		

		#region IDisposable Members

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose() {
			GC.SuppressFinalize(this);
			// удалить ссылки на другие ресурсы
			this.Close(true);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void Close(bool disposing) {
			int I;
			lock (this) {
				if (disposing) {
					// удалить управляемые объекты, освободить ресурсы
					for (I = 0; I < FList.Count; I++) {
						FList[I] = null;
					}
					FList.Clear();
					FList = null;
				}
			}
		}

		#endregion
	}
}
