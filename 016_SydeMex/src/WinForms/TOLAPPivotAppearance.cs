/*
 * Holds a pivot control's appearance and behavior settings as TSettings entries keyed by
 * TPivotElement and read through the base indexer. The constructor registers eight entries and
 * then styles some of them in Init. The PivotList property and its internal aliases all resolve to
 * the PivotColumn entry. Mouse-hover and drag-target settings are stored as TSettingsSelect.
 * Assign copies the behavior flags, then the shared list settings, then hands off to the base
 * class.
 */
using System;
using System.Drawing;
using SydeMex.Common;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Binary;

namespace SydeMex.WinForms
{
	/// <summary>
	/// Represents a base class for all types of appearance settings of OLAP controls .
	/// </summary>
    public abstract class TOLAPPivotAppearance : TOLAPBaseSettings<TPivotElement, TSettings>
    {

		private bool FShowDragDropTarget;
		private bool FPagesInHierarchyEditor;
		/// <summary>
		/// The designer serializes this only when it differs from true, which is the value the
		/// constructor gives it.
		/// </summary>
		[DefaultValue( true )]
		public bool PagesInHierarchyEditor {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return FPagesInHierarchyEditor; }
			[MethodImpl( MethodImplOptions.NoInlining )]
			set { FPagesInHierarchyEditor = value; }
		}

		/// <summary>
		/// Has no DefaultValue attribute, although the constructor sets it to true.
		/// </summary>
		public bool ShowDragDropTarget {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return FShowDragDropTarget; }
			[MethodImpl( MethodImplOptions.NoInlining )]
			set { FShowDragDropTarget = value; }
		}

		/// <summary>
		/// Raised only by the TreeQuickSearch setter; Assign writes the backing field directly and
		/// never raises it.
		/// </summary>
		internal event EventHandler FilterTreePanelChange;
		private bool FTreeQuickSearch = true;
		[DefaultValue( true )]
		[Description( "Enables the Quick Search editbox for the Cube Structure Tree" )]
		public bool TreeQuickSearch {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return FTreeQuickSearch; }
			[MethodImpl( MethodImplOptions.NoInlining )]
			set { 
				// Fires only on a real change with at least one subscriber; both branches store
				// the value, so setting true on a field that is already true just reassigns it.
				if( FTreeQuickSearch != value && FilterTreePanelChange != null )
				{
					FTreeQuickSearch = value; 
					FilterTreePanelChange( this, EventArgs.Empty ); 
				} 
				else
					FTreeQuickSearch = value;
			}
		}

		[Description( "If true, the Quick Search in the Cube Structure Tree is case sensitive" )]
		[DefaultValue( false )]
		public bool CaseSensitiveTreeQuickSearch { get; set; }


		/// <summary>
		/// Hidden from the property grid and from designer serialization; reads and writes go to
		/// PivotList, so the separately registered PivotTree entry is not touched.
		/// </summary>
		[Browsable( false )]
		[Obsolete]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TSettings PivotTree { get { return PivotList; } set { PivotList = value; } }

		/// <summary>
		/// Backed by the PivotColumn entry; replacing the object calls Reset afterwards.
		/// </summary>
		public TSettings PivotList
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.PivotColumn]; }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.PivotColumn] = value; Reset(); }
        }
		
        /// <summary>
        /// Row and page reads also return the PivotColumn entry, not the PivotRow and PivotPage
        /// entries that the constructor registers.
        /// </summary>
        internal TSettings PivotColumn { get { return PivotList; } }
        internal TSettings PivotRow { get { return PivotList; } }
        internal TSettings PivotPage { get { return PivotList; } }

        public TSettings PivotHierarchyItem
        {
			[MethodImpl( MethodImplOptions.NoInlining )]
            get { return this[TPivotElement.PivotHierarchyItem]; }
			[MethodImpl( MethodImplOptions.NoInlining )]
            set { this[TPivotElement.PivotHierarchyItem] = value; }
        }

		#region Behavior

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
		[Obsolete( "Use ViewNearMouse property!" )]
        public TSettings ViewUnderMouse
        {
			// The cast expects the entry to hold a TSettingsSelect or null, which the setters
			// below maintain.
			[MethodImpl( MethodImplOptions.NoInlining )]
            get { return (TSettingsSelect)this[TPivotElement.ViewUnderMouse]; }
			[MethodImpl( MethodImplOptions.NoInlining )]
            set { if( value == null )
					this[TPivotElement.ViewUnderMouse] = value;
				else
				{
					// A non-null value is copied into a fresh TSettingsSelect, so a plain
					// TSettings can be passed in while the entry keeps the type that ViewNearMouse
					// casts to; null is stored as is.
					var Temp = new TSettingsSelect();
					Temp.Assign( value );
					this[TPivotElement.ViewUnderMouse] = Temp;
				} }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable( true )]
        public TSettingsSelect ViewSeriesUnderMouse
        {
			[MethodImpl( MethodImplOptions.NoInlining )]
            get { return (TSettingsSelect)this[TPivotElement.ViewSeriesUnderMouse]; }
			[MethodImpl( MethodImplOptions.NoInlining )]
            set { if( value == null )
					this[TPivotElement.ViewSeriesUnderMouse] = value;
				else
				{
					var Temp = new TSettingsSelect();
					Temp.Assign( value );
					this[TPivotElement.ViewSeriesUnderMouse] = Temp;
				} }
        }

		/// <summary>
		/// Shares the ViewUnderMouse entry with the obsolete property but stores the given object
		/// itself rather than a copy.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public TSettingsSelect ViewNearMouse {
			[MethodImpl( MethodImplOptions.NoInlining )]
			[DebuggerStepThrough]
			get { return ( TSettingsSelect )this[ TPivotElement.ViewUnderMouse ]; }
			[MethodImpl( MethodImplOptions.NoInlining )]
			set { this[ TPivotElement.ViewUnderMouse ] = value; }
		}

		[Obsolete( "Use ViewDestinationDrag property!" )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
        public TSettings ViewTargetDrag
        {
			// Unlike the other getters, this one returns the entry without casting it.
			[MethodImpl( MethodImplOptions.NoInlining )]
            get { return this[TPivotElement.ViewTargetDrag]; }
			[MethodImpl( MethodImplOptions.NoInlining )]
            set { if( value == null )
					this[TPivotElement.ViewTargetDrag] = value;
				else
				{
					var Temp = new TSettingsSelect();
					Temp.Assign( value );
					this[TPivotElement.ViewTargetDrag] = Temp;
				} }
        }

		/// <summary>
		/// Same entry as ViewTargetDrag; the setter stores the passed reference directly.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public TSettingsSelect ViewDestinationDrag {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return ( TSettingsSelect )this[ TPivotElement.ViewTargetDrag ]; }
			[MethodImpl( MethodImplOptions.NoInlining )]
			set { this[ TPivotElement.ViewTargetDrag ] = value; }
		}

		#endregion

		[MethodImpl( MethodImplOptions.NoInlining )]
		public TOLAPPivotAppearance()
        {
            // The property indexers and Init read these entries, so each one must be registered
            // here before Init runs.
            Properties.Add(TPivotElement.PivotTree, new TSettings());
            Properties.Add(TPivotElement.PivotColumn, new TSettings());
            Properties.Add(TPivotElement.PivotRow, new TSettings());
            Properties.Add(TPivotElement.PivotPage, new TSettings());
            Properties.Add(TPivotElement.PivotHierarchyItem, new TSettings());

            Properties.Add(TPivotElement.ViewUnderMouse, new TSettingsSelect());
            Properties.Add(TPivotElement.ViewTargetDrag, new TSettingsSelect());
            Properties.Add(TPivotElement.ViewSeriesUnderMouse, new TSettingsSelect());

			// Runs after the adds because it reads the PivotColumn, PivotRow and ViewTargetDrag
			// entries.
			Init();

			FShowDragDropTarget = true;
			FPagesInHierarchyEditor = true;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal override void Assign( object o, bool OnlyColored ) 
		{
			TOLAPPivotAppearance Temp = o as TOLAPPivotAppearance;
			// Behavior flags are copied only for a full assign; the fields are written directly,
			// so FilterTreePanelChange is not raised.
			if( Temp != null && !OnlyColored )
			{
				CaseSensitiveTreeQuickSearch = Temp.CaseSensitiveTreeQuickSearch;
				FTreeQuickSearch = Temp.FTreeQuickSearch;
				FShowDragDropTarget = Temp.FShowDragDropTarget;
				FPagesInHierarchyEditor = Temp.FPagesInHierarchyEditor;
			}

			// The list settings are copied into the existing object even when OnlyColored is set;
			// the PivotList setter is bypassed, so Reset does not run.
			if( Temp != null )
				PivotList.Assign( Temp.PivotColumn );

			base.Assign( o, OnlyColored );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
        private void Init()
        {
			Properties[TPivotElement.PivotColumn].Image = TCommonWF.GetResBitmap("PivotColumn");
            Properties[TPivotElement.PivotRow].Image = TCommonWF.GetResBitmap("PivotRow");

            // Drag-target highlight: a 4-pixel inner gradient running from blue at alpha 80 of 255
            // to transparent.
            var GradDrag = new TGradientColorMarginal();
            GradDrag.SetColor(Color.FromArgb(80, Color.Blue), 0);
            GradDrag.SetColor(Color.Transparent, 1);
            GradDrag.WidthPixel = 4;
			GradDrag.WidthUnit = TWidthUnit.Pixel;

            var TargetDrag = this[TPivotElement.ViewTargetDrag];
            TargetDrag.InnerLight = GradDrag;

            // The border reuses the gradient's From color, so the frame matches the highlight.
            TargetDrag.BorderColor = GradDrag.From;

        }

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal virtual void Reset()
		{
			// Each alias passed here resolves to the PivotColumn entry, so every call receives the
			// same object as both arguments.
			TSkinFactoryBase.SetWithoutImage( PivotList, PivotColumn );
			TSkinFactoryBase.SetWithoutImage( PivotList, PivotRow );
			TSkinFactoryBase.SetWithoutImage( PivotList, PivotPage );
			TSkinFactoryBase.SetWithoutImage( PivotList, PivotTree );
		}

    }
}
