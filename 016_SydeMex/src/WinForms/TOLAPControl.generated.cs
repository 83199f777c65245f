/*
 * Base WinForms control that binds itself to a TOLAPControlGeneral grid. The constructor calls
 * Init, which stores the grid and subscribes grid_ProcessEvent to the grid's OnGridEvent. That
 * handler passes only some event types on to InitState, an empty virtual hook that derived
 * controls override to rebuild their state. tsMenu simply holds a ToolStrip assigned from outside.
 */
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
	using System;
	using System.ComponentModel.Design;
	using System.Diagnostics;
	using SydeMex.Common;
	using System.Windows.Forms;
	
	
	
	/// <summary>
	/// Internal class. Base panel for all elements.
	/// </summary>
	internal class TOLAPControl : Control, IOLAPGridParent {
		
		private ToolStrip fTsMenu;
		
		private TOLAPControlGeneral fGrid;
		
		public virtual ToolStrip tsMenu {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.fTsMenu;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this.fTsMenu = value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TOLAPControl(TOLAPControlGeneral AGrid) : 
				base() {
			// Init is virtual, so a derived override runs before the derived class's constructor
			// body.
			this.Init(AGrid);
		}
		
		public TOLAPControlGeneral Grid {
			[DebuggerStepThrough()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.fGrid;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void Init(TOLAPControlGeneral AGrid) {
			fGrid = AGrid;
			// Calling Init again adds a second subscription, so each grid event would reach the
			// handler twice.
			fGrid.OnGridEvent += new EventHandler<TGridEventArgs>(this.grid_ProcessEvent);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void grid_ProcessEvent(object sender, TGridEventArgs args) {
			switch (args.EventType) {
				case TGridEventType.geEndUpdate:
					// End-of-update reaches InitState only if the grid still reports IsUpdating
					// when the event is raised; event types not listed are ignored.
					if (this.Grid.IsUpdating) {
						InitState(args.EventType);
					}
					break;
				case TGridEventType.geChangeCubeStructure:
				case TGridEventType.geActiveChanged:
					InitState(args.EventType);
					break;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void InitState(Nullable<TGridEventType> AEvent) {
		}
		
		/// <summary>
		/// The add and remove accessors are empty, so handlers attached here are neither stored nor
		/// invoked.
		/// </summary>
		public virtual event EventHandler OnCloseFilter {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add {
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove {
			}
		}
	}
}
