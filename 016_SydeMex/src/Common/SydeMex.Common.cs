/*
 * Tracks edits to values against their originals and defines event argument types for listing
 * properties and for serialize steps. Each TChangableProperty registers itself in a
 * TListPropertyes when built and shares that list's ListChanged by reference. Its Item setter
 * appends it there on each recorded change. ChangedAny reports pending edits, and SetALL discards
 * them so every property again reads its Model.
 */
#pragma warning disable 0169
#define USEREFPATH

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Reflection;

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using SydeMex;


using System.IO.Packaging;


namespace SydeMex.Common {
	/// <summary>
	/// The type is fixed at construction, while PropertyInfo starts null and is the only settable
	/// member, so a receiver of the event fills it in.
	/// </summary>
	internal class EventPropertyListGetterArgs : EventArgs {
		#region Declarations
		Type fType = null;
		PropertyInfo[] fPropertyInfo = null;
		#endregion
		#region Constants
		#endregion
		#region Properties
		public Type Type { [MethodImpl(MethodImplOptions.NoInlining)]get { return fType; } }

		public PropertyInfo[] PropertyInfo { [MethodImpl(MethodImplOptions.NoInlining)]get { return fPropertyInfo; } [MethodImpl(MethodImplOptions.NoInlining)]set { fPropertyInfo = value; } }
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EventPropertyListGetterArgs(Type AType) {
			fType = AType;
		}
	}
	#region TEventSerializeProcessingArgs
	internal class EventSerializeProcessingArgs : EventArgs {
		#region Declarations
		object fActiveObject = null;
		SerializeAction fSerializeAction = SerializeAction.None;
		#endregion
		#region Constants
		#endregion
		#region Properties
		internal SerializeAction SerializeAction { [MethodImpl(MethodImplOptions.NoInlining)]get { return fSerializeAction; } }

		public object ActiveObject { [MethodImpl(MethodImplOptions.NoInlining)]get { return fActiveObject; } }
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EventSerializeProcessingArgs(object AActiveObject, SerializeAction ASerializeAction) {
			fActiveObject = AActiveObject;
			fSerializeAction = ASerializeAction;
		}
	}
	#endregion
	//-------------------------------------------------------
	#region TListPropertyes
	internal class TListPropertyes : IDisposable {
		#region Declarations
		List<IChanged> fList = null;
		/// <summary>
		/// Holds only properties with a pending edit and is handed out by reference, so properties
		/// write into it directly.
		/// </summary>
		List<IChanged> fListChanged = null;
		#endregion
		#region Constants
		#endregion
		#region Properties
		internal List<IChanged> ListChanged { [MethodImpl(MethodImplOptions.NoInlining)]get { return fListChanged; } }
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TListPropertyes(int ACount) {
			fList = new List<IChanged>(ACount);
			fListChanged = new List<IChanged>(ACount);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(IChanged AChanged) {
			fList.Add(AChanged);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetALL() {
			IChanged item = null;
			for (int i = 0; i < fListChanged.Count; i++) {
				item = fListChanged[i];
				item.Changed = false;
			}
			fListChanged.Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear() {
			fList.Clear();
			fListChanged.Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ChangedAny() {
			return fListChanged.Count != 0;
		}
		/// <summary>
		/// After this, Add and Clear throw because fList is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			for (int i = 0; i < fList.Count; i++) {
				fList[i] = null;
			}
			fList.Clear();
			fList = null;
		}
	}
	#endregion
	//-------------------------------------------------------
	#region TChangableProperty
	internal class TChangableProperty<T> : IChanged, IDisposable {
		#region Declarations
		T fModel = default(T);
		T fItem = default(T);
		bool fChanged = false;
		public TTweans<T> _Tweans = null;
		List<IChanged> fListChanged = null;
		#endregion
		#region Constants
		#endregion
		#region Properties
		public T Model { [MethodImpl(MethodImplOptions.NoInlining)]get { return fModel; } }

		/// <summary>
		/// A set _Tweans delegate alone decides equality; otherwise the non-null side's Equals is
		/// used, and two nulls are equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool EqualsInner(T Item1, T Item2) {
			if (_Tweans != null)
				return _Tweans(Item1, Item2);
			else {
				if (Item1 != null)
					return Item1.Equals(Item2);
				if (Item2 != null)
					return Item2.Equals(Item1);
				return Object.Equals(Item1, Item2);
			}
		}
		public T Item {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				if (fChanged)
					return fItem;
				return Model;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Example: with Model "a", setting "a" does nothing, while setting "b" stores it,
				// sets the flag and appends this property; setting "c" next appends it again. For
				// a reference type, a null Model records every assignment.
				if (!EqualsInner(value, Item) || Model == null) {
					fItem = value;
					fChanged = true;
					fListChanged.Add(this);
				}
			}
		}

		/// <summary>
		/// Clearing the flag discards the pending value by restoring Model into fItem.
		/// </summary>
		bool IChanged.Changed { [MethodImpl(MethodImplOptions.NoInlining)]get { return fChanged; } [MethodImpl(MethodImplOptions.NoInlining)]set { fChanged = value; if (value == false) fItem = Model; } }
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TChangableProperty(T AItem, TListPropertyes AList) {
			fModel = AItem;
			fItem = Model;
			fChanged = false;
			AList.Add(this);
			// The setter needs this shared list, so a property must be built with a live
			// TListPropertyes.
			fListChanged = AList.ListChanged;
		}

		/// <summary>
		/// Drops the pending flag but leaves any earlier entry in the shared list until SetALL or
		/// Clear runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetValues(T AValue) {
			fChanged = false;
			fModel = AValue;
			fItem = AValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			fListChanged = null;
			_Tweans = null;
			if (!typeof(T).IsValueType)
				fItem = default(T);
			fModel = default(T);
		}
	}
	#endregion
}
