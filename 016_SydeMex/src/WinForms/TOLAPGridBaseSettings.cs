/*
 * Holds the look and behaviour of an OLAP grid: per-cell-kind style templates keyed by TGridCells
 * in the inherited Properties store, drill and filter button bitmaps, colours, and scrolling and
 * sizing options. The constructor fills the templates, loads the button images through their own
 * setters and sets the defaults. Each image setter makes the bitmap transparent and folds its size
 * into a running button size, which is why the constructor and Assign route images through the
 * properties instead of the fields. Assign copies another grid settings object field by field and
 * then always hands on to the base class. Close detaches the scroll handlers tracked in a list
 * before the base class closes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;

using SydeMex.Common;
using SydeMex.WinForms.Analysis;
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms
{
	/// <summary>
	/// Style templates are read and written through the inherited indexer, so each cell kind maps
	/// to one TSettings entry created in the constructor.
	/// </summary>
	public class TOLAPGridBaseSettings : TOLAPBaseSettings<TGridCells,TSettings>, ISettingsSizing, ISettingsColor, ISettings, IOLAPGridBaseSettings, ITOLAPGridBaseSettings, ISettingsText
	{
		#region events

		/// <summary>
		/// Raised by the IsStandardMenu setter only when the value really changes; also exposed
		/// through the explicit ITOLAPGridBaseSettings event.
		/// </summary>
		internal event EventHandler OnChangedIsStandardMenu;

		/// <summary>
		/// Backing delegate for OnScrollFullGridChanged; the ScrollFullGrid setter invokes it
		/// directly.
		/// </summary>
		private event EventHandler EvOnScrollFullGridChanged;

		/// <summary>
		/// Custom accessors keep every handler in scrollFullGridHandlers next to the delegate, so
		/// Close can remove each one by name.
		/// </summary>
		internal event EventHandler OnScrollFullGridChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				EvOnScrollFullGridChanged += value;
				scrollFullGridHandlers.Add(value);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				EvOnScrollFullGridChanged -= value;
				scrollFullGridHandlers.Remove(value);
			}
		}
		#endregion


		#region fields
		/// <summary>
		/// Indent in pixels; the property has no range check, so any int, negative included, is
		/// kept.
		/// </summary>
		private int defaultIndent = 16;

		/// <summary>
		/// Always at least 4 once set through MaxTextLength, which clamps smaller values up.
		/// </summary>
		private int maxTextLength = 50;

		private bool isStandardMenu = true;

		/// <summary>
		/// The constructor sets SelectLayout to false, so a new instance starts false despite this
		/// initializer, matching the property's DefaultValue.
		/// </summary>
		private bool selectLayout = true;

		/// <summary>
		/// One entry per add, so a handler added twice appears twice and needs two removals.
		/// </summary>
		private List<EventHandler> scrollFullGridHandlers = new List<EventHandler>();

		private int themsBtnBound;
		/// <summary>
		/// Initial width 64; later writes through DefaultColumnWidth are passed to RestrictInteger
		/// with the bounds __ColumnWidthMin and 2048.
		/// </summary>
		private int defaultColumnWidth = 64;
		/// <summary>
		/// Initial height 20; later writes through DefaultRowHeight are passed to RestrictInteger
		/// with the bounds __RowHeightMin and 256.
		/// </summary>
		private int defaultRowHeight = 20;
		/// <summary>
		/// Has no setter of its own; in this class only Assign writes it, copying from another
		/// settings object.
		/// </summary>
		private int btnBound;
		private bool refreshOnResize = true;
		private StringFormat sfTypeGraphic = StringFormat.GenericTypographic;
		/// <summary>
		/// Stored only through ISettingsSizing.BorderWidth; Assign does not copy it.
		/// </summary>
		private float borderWidth;
		#endregion

		#region constructors

		/// <summary>
		/// The order of steps matters: the images are assigned before drillButtonSize is recomputed
		/// at the end, and the mouse-over templates must be TSettingsSelect because their getters
		/// cast to that type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TOLAPGridBaseSettings()
		{
			// Group gets a template here but no typed property in this class; it is reached only
			// through the indexer.
			Properties.Add(TGridCells.Group, new TSettings());
			Properties.Add(TGridCells.Level, new TSettings());
			Properties.Add(TGridCells.Member, new TSettings());
			Properties.Add(TGridCells.MemberTotal, new TSettings());
			
			// Replacing any of these three entries with a plain TSettings would make the matching
			// MouseOver getter throw InvalidCastException.
			Properties.Add(TGridCells.MouseOver, new TSettingsSelect());
			Properties.Add(TGridCells.MouseOverCellLevel, new TSettingsSelect());
			Properties.Add(TGridCells.MouseOverCellMember, new TSettingsSelect());

			// Cloning gives this instance its own bitmap, so the MakeTransparent call in the
			// setter alters the copy and not the object returned by GetResBitmap.
			ButtonFiltered = (Image)TCommonWF.GetResBitmap("ButtonFiltered9x9").Clone();
			ButtonNotFiltered = (Image)TCommonWF.GetResBitmap("ButtonNotFiltered9x9").Clone();
			ButtonFilteredFocused = (Image)TCommonWF.GetResBitmap("ButtonFilteredFocused9x9").Clone();
			ButtonNotFilteredFocused = (Image)TCommonWF.GetResBitmap("ButtonNotFilteredFocused9x9").Clone();

			ParentChild = (Image)TCommonWF.GetResBitmap("ParentChild9x9").Clone();
			NextLevel = (Image)TCommonWF.GetResBitmap("NextLevel9x9").Clone();
			NextHier = (Image)TCommonWF.GetResBitmap("NextHierarchy9x9").Clone();
			Collapsed = (Image)TCommonWF.GetResBitmap("Collapsed9x9").Clone();

			foreSelect = Color.Black;
			lineColor = Color.FromArgb(172, 168, 153);

			FDragColor = Color.Blue;
			// Written to the field, not the property, so drillButtonsShowModeLast keeps its
			// default value instead of recording a previous mode.
			drillButtonsShowMode = TrsModeShowMembers.rsBtnUnderMouse;

			scrollFullGrid = false;

			_HintSettings = new TSettings();

			borderColor = Color.Transparent;
			background = Color.White;
			radiuses = new TRadiuses(0);
			_Gradient = new TGradientColor();
			// Goes through the property and overrides the true set by the field initializer.
			SelectLayout = false;
			scrollAndRefresh = true;
			// This runs after the drill images above have been assigned, so drillButtonSize is
			// set from the largest of the four drill images.
			drillButtonSize = TCommon.Max(TCommon.Max(parentChild.Size, nextLevel.Size), TCommon.Max(nextHier.Size, collapsed.Size));

			AutoScrollBars = true;
			// Same combination as the DefaultValue attribute on DrillingHotKeys, so the designer
			// sees a new instance as unchanged.
			drillingHotKeys = Keys.LButton | Keys.ShiftKey | Keys.Control;
		}

		/// <summary>
		/// Handlers are detached only when the delegate has at least one subscriber; with none, the
		/// list is left as it is. base.Close runs last in both cases.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Close(bool disposing)
		{
			if (EvOnScrollFullGridChanged != null)
			{
				// The remove accessor also deletes from the list, so the loop walks a ToArray
				// copy; enumerating the list itself while it changes would throw
				// InvalidOperationException.
				foreach (var fn in scrollFullGridHandlers.ToArray())
                {
					OnScrollFullGridChanged -= fn;
				}
				scrollFullGridHandlers.Clear();
				scrollFullGridHandlers = null;
			}
			base.Close(disposing);
		}
		#endregion


		#region internal methods
		/// <summary>
		/// Empty hook that receives the owning grid; derived settings can override it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void Init(TOLAPControlGeneral AGrid)
		{ 
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void Assign(object o, bool OnlyColored)
		{
			// Only grid settings copy the fields below. Any other object goes straight to
			// base.Assign. With OnlyColored, the behaviour fields are skipped, but colours, fill,
			// lights, shadow and images are still copied.
			if (o is TOLAPGridBaseSettings)
			{
				// The is test above guarantees gridSettings is not null here.
				var gridSettings = o as TOLAPGridBaseSettings;
				if (!OnlyColored)
				{
					// Written to the field, so copying does not raise OnScrollFullGridChanged even
					// when the value differs.
					scrollFullGrid = gridSettings.scrollFullGrid;
					ShowDrillButtons = gridSettings.ShowDrillButtons;
					autoSizeCellsMode = gridSettings.AutoSizeCellsMode;
					btnBound = gridSettings.BtnBound;
					defaultIndent = gridSettings.DefaultIndent;
					drillButtonsShowMode = gridSettings.DrillButtonsShowMode;
					drillingHotKeys = gridSettings.DrillingHotKeys;
					refreshOnResize = gridSettings.RefreshOnResize;
					scrollAndRefresh = gridSettings.ScrollAndRefresh;
					autoScrollBars = gridSettings.AutoScrollBars;
					smoothScroll = gridSettings.SmoothScroll;
					themsBtnBound = gridSettings.ThemsBtnBound;
					selectLayout = gridSettings.selectLayout;
				}
				// Colours and fill are copied whether or not OnlyColored is set.
				background = gridSettings.background;
				borderColor = gridSettings.borderColor;
				// An existing gradient object is reused and filled by Assign; a null source
				// gradient clears this one. The light and shadow blocks below follow the same
				// rule.
				if (gridSettings._Gradient != null)
				{
					if (_Gradient == null)
						_Gradient = new TGradientColor();
					_Gradient.Assign(gridSettings._Gradient);
				}
				else { _Gradient = null; }
				if (gridSettings.radiuses != null)
				{
					// A new TRadiuses is built from the source so the two settings objects do not
					// share one instance.
					radiuses = new TRadiuses(gridSettings.radiuses);
				}
				else { radiuses = null; }
				_FillType = gridSettings._FillType;
				if (gridSettings._InnerLight!=null)
				{
					if (_InnerLight == null)
						_InnerLight = new TGradientColorMarginal();
					_InnerLight.Assign(gridSettings._InnerLight);
				}
				else { _InnerLight = null; }
				if (gridSettings._OutingLight != null)
				{
					if (_OutingLight == null)
						_OutingLight = new TGradientColorMarginal();
					_OutingLight.Assign(gridSettings._OutingLight);
				}
				else { _OutingLight = null; }
				if (gridSettings._Shadow!=null)
				{
					if (_Shadow == null)
						_Shadow = new TGradientColorMarginal();
					_Shadow.Assign(gridSettings._Shadow);
				}
				else { _Shadow = null; }
				foreSelect = gridSettings.ForeSelect;
				// Each source image is cloned and passed through its setter, which makes it
				// transparent and combines its size with the current drillButtonSize or
				// ButtonFilterSize through TCommon.Max instead of recomputing from all images.
				Collapsed = (Bitmap)gridSettings.Collapsed.Clone();
				NextHier = (Bitmap)gridSettings.NextHier.Clone();
				NextLevel = (Bitmap)gridSettings.NextLevel.Clone();
				ParentChild = (Bitmap)gridSettings.ParentChild.Clone();
				ButtonFiltered = (Bitmap)gridSettings.ButtonFiltered.Clone();
				ButtonNotFiltered = (Bitmap)gridSettings.ButtonNotFiltered.Clone();
				ButtonFilteredFocused = (Bitmap)gridSettings.ButtonFilteredFocused.Clone();
				ButtonNotFilteredFocused = (Bitmap)gridSettings.ButtonNotFilteredFocused.Clone();
				FDragColor = gridSettings.DragColor;
				lineColor = gridSettings.LineColor;
			}
			// Runs for every object, grid settings or not, after the grid-specific fields are
			// copied.
			base.Assign(o, OnlyColored);
		}

		#endregion

		#region internal properties
		/// <summary>
		/// A disabled button always gets the NextHier image, whatever Kind is; an enabled one uses
		/// GetDrillButtonImage, so an unmapped kind yields null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal  Bitmap BmpByTypeBtn(TPossibleDrillActions Kind, bool Focused, bool Enabled)
		{
			if (Enabled)
				return (Bitmap)GetDrillButtonImage(Kind);
			return (Bitmap)NextHier;
		}

		/// <summary>
		/// Maps the four drill kinds to their images; any other value returns null, so callers must
		/// handle a missing image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Image GetDrillButtonImage(TPossibleDrillActions Kind)
		{
			switch (Kind)
			{
				case TPossibleDrillActions.esCollapsed: return Collapsed;
				case TPossibleDrillActions.esNextHierarchy: return NextHier;
				case TPossibleDrillActions.esNextLevel: return NextLevel;
				case TPossibleDrillActions.esParentChild: return ParentChild;
			}
			return null;
		}

		/// <summary>
		/// Created in the constructor; the setter accepts null and Assign does not copy it.
		/// </summary>
		internal TSettings HintSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _HintSettings; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_HintSettings = value;
			}
		}

		internal int ThemsBtnBound
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return themsBtnBound; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { themsBtnBound = value; }
		}

		#endregion

		#region public properties

		#region	cells templates
		/// <summary>
		/// Reads and writes the template stored under TGridCells.Level; CellMember and
		/// CellMemberTotal below do the same for their keys.
		/// </summary>
		public TSettings CellLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this[TGridCells.Level]; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this[TGridCells.Level] = value; }
		}


		public TSettings CellMember
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this[TGridCells.Member]; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this[TGridCells.Member] = value; }
		}

		public TSettings CellMemberTotal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this[TGridCells.MemberTotal]; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this[TGridCells.MemberTotal] = value; }
		}

		/// <summary>
		/// Depends on the constructor having stored a TSettingsSelect under this key; the same
		/// holds for the two MouseOverCell properties.
		/// </summary>
		public Common.TSettingsSelect MouseOver
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (Common.TSettingsSelect)this[TGridCells.MouseOver]; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this[TGridCells.MouseOver] = value; }
		}

		public Common.TSettingsSelect MouseOverCellLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (Common.TSettingsSelect)this[TGridCells.MouseOverCellLevel]; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this[TGridCells.MouseOverCellLevel] = value; }
		}

		public Common.TSettingsSelect MouseOverCellMember
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (Common.TSettingsSelect)this[TGridCells.MouseOverCellMember]; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this[TGridCells.MouseOverCellMember] = value; }
		}
		#endregion

		#region images

		/// <summary>
		/// Sets an image (16x16 pixels) which will be displayed on the button at the filtered mode of the appropriate hierarchy
		/// </summary>
		[Editor(typeof(Image16DropDownEditor), typeof(UITypeEditor))]
		[Description("Sets an image (16x16 pixels) which will be displayed on the button at the filtered mode of the appropriate hierarchy")]
		[Category("Advanced")]
		public System.Drawing.Image ButtonFiltered
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return buttonFiltered; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Null is ignored and the old image kept; the same instance is ignored so it is
				// not processed twice. Any other value must be a Bitmap or the cast throws, and
				// MakeTransparent changes the given bitmap in place.
				if (value == null)
					return;
				if (ReferenceEquals(value, buttonFiltered))
					return;
				((Bitmap)value).MakeTransparent();
				buttonFiltered = (Bitmap)value;
				// The size is combined with the current ButtonFilterSize through TCommon.Max, not
				// replaced, so one call can't set it from this image alone.
				ButtonFilterSize = TCommon.Max(ButtonFilterSize, buttonFiltered.Size);
			}
		}

		/// <summary>
		/// Sets an image (16x16 pixels) which will be displayed on the button at the non-filtered mode of the appropriate hierarchy
		/// </summary>
		[Editor(typeof(Image16DropDownEditor), typeof(UITypeEditor))]
		[Description("Sets an image (16x16 pixels) which will be displayed on the button at the non-filtered mode of the appropriate hierarchy")]
		[Category("Advanced")]
		public System.Drawing.Image ButtonNotFiltered
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return buttonNotFiltered; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Same rules as ButtonFiltered: null and the current instance are ignored, the
				// bitmap is changed in place and its size is folded into ButtonFilterSize.
				if (value == null)
					return;
				if (ReferenceEquals(value, buttonNotFiltered))
					return;
				((Bitmap)value).MakeTransparent();
				buttonNotFiltered = (Bitmap)value;
				ButtonFilterSize = TCommon.Max(ButtonFilterSize, buttonNotFiltered.Size);
			}
		}

		/// <summary>
		/// Sets an image (16x16 pixels) which will be displayed on the button at the non-filtered and focused mode of the appropriate hierarchy
		/// </summary>
		[Editor(typeof(Image16DropDownEditor), typeof(UITypeEditor))]
		[Description("Sets an image (16x16 pixels) which will be displayed on the button at the non-filtered and focused mode of the appropriate hierarchy")]
		[Category("Appearance")]
		public System.Drawing.Image ButtonNotFilteredFocused
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return buttonNotFilteredFocused; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value == null)
					return;
				if (ReferenceEquals(value, buttonNotFilteredFocused))
					return;
				((Bitmap)value).MakeTransparent();
				buttonNotFilteredFocused = (Bitmap)value;
				ButtonFilterSize = TCommon.Max(ButtonFilterSize, buttonNotFilteredFocused.Size);
			}
		}

		/// <summary>
		/// Sets an image (16x16 pixels) which will be displayed on the button at the filtered mode and focused of the appropriate hierarchy
		/// </summary>
		[Editor(typeof(Image16DropDownEditor), typeof(UITypeEditor))]
		[Description("Sets an image (16x16 pixels) which will be displayed on the button at the filtered mode and focused of the appropriate hierarchy")]
		[Category("Appearance")]
		public System.Drawing.Image ButtonFilteredFocused
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return buttonFilteredFocused; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value == null)
					return;
				if (ReferenceEquals(value, buttonFilteredFocused))
					return;
				((Bitmap)value).MakeTransparent();
				buttonFilteredFocused = (Bitmap)value;
				ButtonFilterSize = TCommon.Max(ButtonFilterSize, buttonFilteredFocused.Size);
			}
		}

		/// <summary>
		/// Read-only here; it changes only through the four drill image setters and the
		/// constructor.
		/// </summary>
		internal Size DrillButtonSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return drillButtonSize; }
		}

		/// <summary>
		/// Starts as an empty Size; each of the four filter image setters folds its image size into
		/// it.
		/// </summary>
		internal Size ButtonFilterSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return buttonFilterSize; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { buttonFilterSize = value; }
		}

		[Editor(typeof(Image9DropDownEditor), typeof(UITypeEditor))]
		[Description("Sets an image (9x9 pixels)")]
		[Category("Appearance")]
		public System.Drawing.Image ParentChild
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return parentChild; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Same rules as the filter image setters, but the size is folded into
				// drillButtonSize; NextLevel, NextHier and Collapsed below work the same way.
				if (value == null)
					return;
				if (ReferenceEquals(value, parentChild))
					return;
				((Bitmap)value).MakeTransparent();
				parentChild = (Bitmap)value;
				drillButtonSize = TCommon.Max(drillButtonSize, parentChild.Size);
			}
		}

		[Editor(typeof(Image9DropDownEditor), typeof(UITypeEditor))]
		[Description("Sets an image (9x9 pixels)")]
		[Category("Appearance")]
		public System.Drawing.Image NextLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return nextLevel; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value == null)
					return;
				if (ReferenceEquals(value, nextLevel))
					return;
				((Bitmap)value).MakeTransparent();
				nextLevel = (Bitmap)value;
				drillButtonSize = TCommon.Max(drillButtonSize, nextLevel.Size);
			}
		}

		[Editor(typeof(Image9DropDownEditor), typeof(UITypeEditor))]
		[Description("Sets an image (9x9 pixels)")]
		[Category("Appearance")]
		public System.Drawing.Image NextHier
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return nextHier; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value == null)
					return;
				if (ReferenceEquals(value, nextHier))
					return;
				((Bitmap)value).MakeTransparent();
				nextHier = (Bitmap)value;
				drillButtonSize = TCommon.Max(drillButtonSize, nextHier.Size);
			}
		}

		[Editor(typeof(Image9DropDownEditor), typeof(UITypeEditor))]
		[Description("Sets an image (9x9 pixels)")]
		[Category("Appearance")]
		public System.Drawing.Image Collapsed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return collapsed; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value == null)
					return;
				if (ReferenceEquals(value, collapsed))
					return;
				((Bitmap)value).MakeTransparent();
				collapsed = (Bitmap)value;
				drillButtonSize = TCommon.Max(drillButtonSize, collapsed.Size);
			}
		}

		#endregion

		#region colors

		[Description("Cell background color")]
		public Color Background
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return background; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { background = value; }
		}

		/// <summary>
		/// Shares its field with ISettingsColor.ForeColor, so writing either changes both.
		/// </summary>
		internal Color ForeSelect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return foreSelect; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { foreSelect = value; }
		}

		[Description("Table border color")]
		public Color LineColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return lineColor; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (lineColor != value)
					lineColor = value;
			}
		}

		/// <summary>
		/// Backed by the internal FDragColor field, which other code can also write directly.
		/// </summary>
		[Description("The color highlighting the spot where the specified cell is carried to.")]
		public Color DragColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return FDragColor; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FDragColor = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("Enabled dock item in popupmenu")]
		public bool SelectLayout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return selectLayout; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { selectLayout = value; }
		}
		#endregion

		#region behaviors

		/// <summary>
		/// The field is stored before the event runs, so handlers read the new value. Example:
		/// false to true raises once; setting true again raises nothing.
		/// </summary>
		[DefaultValue(false)]
		public bool ScrollFullGrid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return scrollFullGrid; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				var toRise = scrollFullGrid != value;
				scrollFullGrid = value;
				if (toRise)
					if (EvOnScrollFullGridChanged != null)
						EvOnScrollFullGridChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Has no field of its own; true only for rsAlwaysAllBtns or rsAlwaysAllBtnsPSEUDO. Setting
		/// true while in PSEUDO keeps PSEUDO because the early return fires.
		/// </summary>
		[Description("Indicates if all the Drilling buttons are visible")]
		[XmlAttribute]
		[DefaultValue(true)]
		public bool ShowDrillButtons
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return
					DrillButtonsShowMode == TrsModeShowMembers.rsAlwaysAllBtns ||
                    DrillButtonsShowMode == TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (ShowDrillButtons == value) return;

				// Written to the field, so unlike the DrillButtonsShowMode setter this does not
				// update drillButtonsShowModeLast.
				drillButtonsShowMode = value ? TrsModeShowMembers.rsAlwaysAllBtns : TrsModeShowMembers.rsBtnUnderMouse;
			}
		}

		internal TrsModeShowMembers DrillButtonsShowModeLast
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return drillButtonsShowModeLast; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { drillButtonsShowModeLast = value; }
		}

		/// <summary>
		/// On a real change, the setter saves the old mode first. Example: rsBtnUnderMouse to
		/// rsAlwaysAllBtns leaves Last as rsBtnUnderMouse; setting the same mode again keeps Last
		/// unchanged.
		/// </summary>
		internal TrsModeShowMembers DrillButtonsShowMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return drillButtonsShowMode; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (DrillButtonsShowMode == value)
					return;
				drillButtonsShowModeLast = drillButtonsShowMode;
				drillButtonsShowMode = value;
			}
		}

		[Description("An indent to display the A-typical hierarchies (set in pixels)")]
		[DefaultValue(16)]
		public int DefaultIndent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return defaultIndent; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { defaultIndent = value; }
		}

		[DefaultValue(64)]
		public int DefaultColumnWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return defaultColumnWidth; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The bounds are the static minimum, initially 32, and 2048.
				TCommon.RestrictInteger(ref value, __ColumnWidthMin, 2048);
				defaultColumnWidth = value;

			}
		}

		[DefaultValue(20)]
		public int DefaultRowHeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return defaultRowHeight; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The bounds are the static minimum, initially 8, and 256.
				TCommon.RestrictInteger(ref value, __RowHeightMin, 256);
				defaultRowHeight = value;
			}
		}

		[Description("A maximal length of labels displayed in Grid cells." +
			"If the length of some label exceeds this threshold, the label dislayed in the cell will be cutted and full " +
			"label text will be displayed as a hint of the cell")]
		[DefaultValue(50)]
		public int MaxTextLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return maxTextLength; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Values under 4 become 4, so 2, 0 or -5 all store 4. If the clamped value equals
				// the current one, nothing is stored and no PropertyChanged is raised.
				var val = Math.Max(4, value);
				if (val == maxTextLength)
					return;
				maxTextLength = val;
				OnPropertyChanged("MaxTextLength");
			}
		}

		/// <summary>
		/// XmlIgnore keeps it out of XML output, though Assign still copies it.
		/// </summary>
		[DefaultValue(true)]
		[Description("Sets\\disables the drawing of the grid during the resize")]
		[XmlIgnore]
		public bool RefreshOnResize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return refreshOnResize; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { refreshOnResize = value; }
		}

		[Description("The property defining the auto scroll bars position")]
		[DefaultValue(true)]
		public bool AutoScrollBars
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return autoScrollBars; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { autoScrollBars = value; }
		}

		[Description("The property is used to store the data about a hot key to show all drilling buttons")]
		[DefaultValue(Keys.LButton | Keys.ShiftKey | Keys.Control)]
		public Keys DrillingHotKeys
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return drillingHotKeys; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (drillingHotKeys == value) return;
				drillingHotKeys = value;
			}
		}

		[Description("Selects a set of cells whose height is to be chosen (none, all cells, all except the header cells)")]
		[DefaultValue(TAutoSizeCellsMode.asAllCells)]
		[TypeConverter(typeof(TEnumTypeConverter))]
		public TAutoSizeCellsMode AutoSizeCellsMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return autoSizeCellsMode; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { autoSizeCellsMode = value; }
		}

		/// <summary>
		/// Read-only; it keeps its field value until Assign copies another object's value.
		/// </summary>
		internal int BtnBound
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return btnBound; }
		}

		[DefaultValue(true)]
		[Description("Sets a smooth scrolling for the whole position of the first cell to be displayed")]
		public bool SmoothScroll
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return smoothScroll; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { smoothScroll = value; }
		}

		/// <summary>
		/// Internal and set to true by the constructor.
		/// </summary>
		[Description("Sets\\disables the drawing of the grid during the scrolling")]
		[DefaultValue(true)]
		internal bool ScrollAndRefresh
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return scrollAndRefresh; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { scrollAndRefresh = value; }
		}

		internal StringFormat SFTypeGraphic
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return sfTypeGraphic; }
		}

		#endregion
		#endregion
		#region properties if this control is used as decoration properties
		#region Colors
		/// <summary>
		/// Virtual; ISettingsColor.BorderColor goes through this property, so an override also
		/// applies there.
		/// </summary>
		public virtual Color BorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return borderColor; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { borderColor = value; }
		}

		#endregion

		/// <summary>
		/// The ISettingsText and ISettingsSizing members in this block with empty setters return
		/// fixed values; writes to them are dropped.
		/// </summary>
		System.Drawing.StringAlignment ISettingsText.AlignLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return StringAlignment.Near; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		System.Drawing.StringAlignment ISettingsText.AlignText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return StringAlignment.Near; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		bool ISettingsText.AllowHyphernation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}


		System.Drawing.Font ISettingsText.Font
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return SystemFonts.DefaultFont; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		Padding ISettingsText.TextGap
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Padding.Empty; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		Padding ISettingsSizing.Decreases
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Padding.Empty; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// Builds a new VM_StringFormat from StringFormat.GenericDefault on every read; changes
		/// made to the returned object are not kept.
		/// </summary>
		VM_StringFormat ISettingsText.StringFormat
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new VM_StringFormat(StringFormat.GenericDefault); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		TImagePosition ISettingsSizing.ImagePosition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return TImagePosition.ipLeftOnText; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		bool ISettingsSizing.ImageStretch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// Shares the radiuses field that Assign replaces with a copy, so a reference got here can
		/// go stale after Assign.
		/// </summary>
		TRadiuses ISettingsSizing.Radiuses
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return radiuses; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { radiuses = value; }
		}

		/// <summary>
		/// Goes through the public Background property rather than the field.
		/// </summary>
		Color ISettingsColor.Background
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Background; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { Background = value; }
		}

		Color ISettingsColor.BorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return BorderColor; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { BorderColor = value; }
		}

		TFillType ISettingsColor.FillType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _FillType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _FillType = value; }
		}

		TGradientColor ISettingsColor.Gradient
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Gradient; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Gradient = value; }
		}

		/// <summary>
		/// Maps to foreSelect, the same field as the internal ForeSelect property.
		/// </summary>
		Color ISettingsColor.ForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return foreSelect; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { foreSelect = value; }
		}

		TGradientColorMarginal ISettingsColor.OutingLight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _OutingLight; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _OutingLight = value; }
		}

		TGradientColorMarginal ISettingsColor.InnerLight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _InnerLight; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _InnerLight = value; }
		}

		TGradientColorMarginal ISettingsColor.Shadow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Shadow; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Shadow = value; }
		}

		/// <summary>
		/// Always null, and writes are ignored.
		/// </summary>
		TLines3D ISettingsColor.Lines3D
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		Color ISettingsColor.Outer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Color.Transparent; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		float ISettingsSizing.BorderWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return borderWidth; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { borderWidth = value; }
		}

		/// <summary>
		/// Forwards to the internal OnChangedIsStandardMenu event, so both routes share one
		/// subscriber list.
		/// </summary>
		event EventHandler WinForms.Docking.ITOLAPGridBaseSettings.OnChangedIsStandardMenu
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				OnChangedIsStandardMenu += value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				OnChangedIsStandardMenu -= value;
			}
		}
		#endregion


		TSettings IOLAPGridBaseSettings.HintSettings
		{
			get { return HintSettings; }
			set { HintSettings = value; }
		}

		/// <summary>
		/// Standalone is inherited from the base settings class; this only exposes it through the
		/// interface.
		/// </summary>
		bool IOLAPGridBaseSettings.Standalone
		{
			get { return Standalone; }
			set { Standalone = value; }
		}

		/// <summary>
		/// Hidden from designer serialization and XML, and not copied by Assign.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[XmlIgnore]
		internal bool IsStandardMenu
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return isStandardMenu; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The change is detected before storing, and the event runs only after the new
				// value is in place.
				bool b = isStandardMenu != value;
				isStandardMenu = value;
				if (b && OnChangedIsStandardMenu != null)
					OnChangedIsStandardMenu(this, EventArgs.Empty);
			}
		}


		private Bitmap buttonFilteredFocused;

		private Bitmap buttonNotFiltered;


		private Bitmap buttonNotFilteredFocused;

		private Bitmap buttonFiltered;

		private Size drillButtonSize;


		private Bitmap parentChild;

		private Bitmap nextLevel;


		private Bitmap nextHier;

		private Bitmap collapsed;

		private bool scrollFullGrid;

		private Size buttonFilterSize;

		private bool smoothScroll;

		private bool scrollAndRefresh;
		private Color borderColor;
		private Color background;
		private Color foreSelect;
		private Color lineColor;

		private TAutoSizeCellsMode autoSizeCellsMode;

		private Keys drillingHotKeys;
		private TrsModeShowMembers drillButtonsShowMode;

		internal Color FDragColor;
		private TRadiuses radiuses;
		private bool autoScrollBars;
		/// <summary>
		/// Internal so other classes can read them directly; Assign deep-copies the gradient and
		/// the three marginal gradients into existing instances where possible.
		/// </summary>
		internal TGradientColor _Gradient;
		internal TFillType _FillType;
		internal TGradientColorMarginal _OutingLight;
		internal TGradientColorMarginal _InnerLight;
		internal TGradientColorMarginal _Shadow;

		internal TSettings _HintSettings;
		private TrsModeShowMembers drillButtonsShowModeLast;

		/// <summary>
		/// Mutable and shared by all instances; changing it affects only later DefaultColumnWidth
		/// writes, not widths already stored.
		/// </summary>
		internal static int __ColumnWidthMin = 32;

		/// <summary>
		/// Shared lower bound for DefaultRowHeight writes, with the same rules as __ColumnWidthMin.
		/// </summary>
		internal static int __RowHeightMin = 8;
	}
}
