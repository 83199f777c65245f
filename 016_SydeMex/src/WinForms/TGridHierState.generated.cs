/*
 * Keeps per-hierarchy view state in two dictionaries keyed by THierarchy: one holds filter text
 * and one holds size, alongside a shared location and a visible-only flag. The getters return
 * String.Empty or Size.Empty for a hierarchy that was never set, so callers need no existence
 * check. The setters add the key on first use and overwrite it afterwards.
 */
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
	using System;
	using System.ComponentModel.Design;
	using System.Collections.Generic;
	using System.Drawing;
	
	
	using SydeMex.Common;
	
	/// <summary>
	/// Internal class. Stores hierarchies state.
	/// </summary>
	internal class TGridHierState {
		
		public Point Location;
		
		public Boolean VisibleOnly;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TGridHierState() {
			fAH_FilterText = new Dictionary<THierarchy, String>();
			fAH_Size = new Dictionary<THierarchy, Size>();
			VisibleOnly = false;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public String GetFilterText(THierarchy AH) {
			// An empty dictionary or an unknown hierarchy yields String.Empty rather than a
			// KeyNotFoundException.
			if (((fAH_FilterText.Count == 0) 
						|| (fAH_FilterText.ContainsKey(AH) == false))) {
				return String.Empty;
			}
			return this.fAH_FilterText[AH];
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetFilterText(THierarchy AH, String AValue) {
			// A missing key first gets a placeholder, which the next line overwrites, so a
			// repeated set replaces the value.
			if ((this.fAH_FilterText.ContainsKey(AH) == false)) {
				this.fAH_FilterText.Add(AH, String.Empty);
			}
			this.fAH_FilterText[AH] = AValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetSize(THierarchy AH, Size AValue) {
			if ((this.fAH_Size.ContainsKey(AH) == false)) {
				this.fAH_Size.Add(AH, Size.Empty);
			}
			this.fAH_Size[AH] = AValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Size GetSize(THierarchy AH) {
			// For example, GetSize on a hierarchy never passed to SetSize returns Size.Empty (0 x
			// 0).
			if (((fAH_Size.Count == 0) 
						|| (fAH_Size.ContainsKey(AH) == false))) {
				return Size.Empty;
			}
			return this.fAH_Size[AH];
		}
		
		private Dictionary<THierarchy, String> fAH_FilterText;
		
		private Dictionary<THierarchy, Size> fAH_Size;
	}
}
