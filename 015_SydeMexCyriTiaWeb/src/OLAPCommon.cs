/*
 * Defines the display styles for the cells of an exported OLAP grid, the page and layout settings
 * for an export, and the separator setting for CSV output. TCellView holds a cell's background
 * color and overrides the text-format members so they show in the designer; each subclass sets its
 * own defaults in its constructor, and its DefaultValue attributes repeat those values.
 * TExportOptions owns one instance of each cell style, which Init creates along with the page
 * defaults. It works out the page size in pixels from page type and orientation when that size is
 * read. Its Assign method copies another options object value by value into the instances this
 * object already holds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Design;
using System.Security.Permissions;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Base cell style; BackColor is the only value it stores itself, and every other visual member
	/// passes through to TTextFormat. The overrides below exist to attach designer attributes:
	/// NotifyParentProperty makes an edit in the property grid mark the owning options object as
	/// changed.
	/// </summary>
	public class TCellView : TTextFormat, IDisposable
	{
		private Color _BackColor;

    [MethodImpl(MethodImplOptions.NoInlining)]
		public TCellView()
			: base()
		{
			// White matches the DefaultValue attribute on BackColor; the designer does not persist
			// a value equal to its DefaultValue, so the two must change together.
			BackColor = Color.White;
		}
    [NotifyParentProperty(true)]
		[Description("Cell background color")]
		[DefaultValue(typeof(Color), "White")]
    [TypeConverter(typeof(WebColorConverter))]
		public virtual Color BackColor
		{
      [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _BackColor;
			}
      [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_BackColor = value;
			}
		}

    [TypeConverter(typeof(WebColorConverter))]
    [Description("Font color the text will be displayed with.")]
    [NotifyParentProperty(true)]
    public override Color ForeColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return base.ForeColor; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { base.ForeColor = value; }
    }

    [Description("Specifies the font for the text in the cell.")]
    [NotifyParentProperty(true)]
    public override Font Font
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return base.Font; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { base.Font = value; }
    }

    [Description("Specifies the text alignment within a cell.")]
    [NotifyParentProperty(true)]
    public override StringAlignment AlignText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return base.AlignText; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { base.AlignText = value; }
    }

    [Description("Specifies the vertical alignment of the text within a cell.")]
    [NotifyParentProperty(true)]
    public override StringAlignment AlignLine
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return base.AlignLine; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { base.AlignLine = value; }
    }

    /// <summary>
    /// Hidden from the property grid and from designer serialization, so cell text is never saved
    /// as part of a style.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    protected internal override String Text
		{
      [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Text;
			}
      [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Text = value;
			}
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}

    /// <summary>
    /// The copy is always a plain TCellView, whatever the runtime type of the source, and it takes
    /// the background color, font, fore color and both alignments; the background color is written
    /// straight to the field rather than through the virtual setter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
		internal TCellView Clone()
		{
			TCellView c = new TCellView();
			c._BackColor = _BackColor;
			c.Font = Font;
			c.ForeColor = ForeColor;
			c.AlignLine = AlignLine;
			c.AlignText = AlignText;
			return c;
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
		internal void Assign(TCellView ACellView)
		{
			BackColor = ACellView.BackColor;
			AlignLine = ACellView.AlignLine;
			AlignText = ACellView.AlignText;
			Font = ACellView.Font;
			ForeColor = ACellView.ForeColor;
			Text = ACellView.Text;
		}
	}

	/// <summary>
	/// Style for caption cells: gray system background, bold font, and text centered both ways.
	/// </summary>
	public class TCellCaptionView : TCellView
	{

    [MethodImpl(MethodImplOptions.NoInlining)]
		public TCellCaptionView()
			: base()
		{
			BackColor = SystemColors.Control;
			// Builds a bold variant of the font that Font holds after the base constructors have
			// run, keeping its family and size.
			Font = new Font(Font, FontStyle.Bold);
			AlignText = StringAlignment.Center;
			AlignLine = StringAlignment.Center;
		}

    /// <summary>
    /// The override restates DefaultValue as Control so the designer treats the gray set in the
    /// constructor as the default rather than the base class's White.
    /// </summary>
    [NotifyParentProperty(true)]
    [DefaultValue(typeof(Color), "Control")]
    [TypeConverter(typeof(WebColorConverter))]
		public override System.Drawing.Color BackColor
		{
      [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackColor;
			}
      [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackColor = value;
			}
		}

    [NotifyParentProperty(true)]
    public override Font Font
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return base.Font; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { base.Font = value; }
    }

    [NotifyParentProperty(true)]
    [DefaultValue(StringAlignment.Center)]
    public override StringAlignment AlignText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return base.AlignText; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { base.AlignText = value; }
    }

    [NotifyParentProperty(true)]
    [DefaultValue(StringAlignment.Center)]
    public override StringAlignment AlignLine
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return base.AlignLine; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { base.AlignLine = value; }
    }
	}

	/// <summary>
	/// Style for member cells; the only change from the base style is the system Control
	/// background.
	/// </summary>
	public class TCellMemberView: TCellView
	{
    [MethodImpl(MethodImplOptions.NoInlining)]
		public TCellMemberView () : base ()
		{
			BackColor = SystemColors.Control;
		}

    [NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "Control")]
    [TypeConverter(typeof(WebColorConverter))]
		public override Color BackColor
		{
      [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackColor;
			}
      [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackColor = value;
			}
		}
	}

	/// <summary>
	/// Calls the TCellMemberView constructor implicitly, so a total member cell keeps the Control
	/// background and adds green text.
	/// </summary>
	public class TCellMemberTotalView : TCellMemberView
	{
    [MethodImpl(MethodImplOptions.NoInlining)]
		public TCellMemberTotalView()
		{
			ForeColor = Color.Green;
		}

    [NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "Green")]
    [TypeConverter(typeof(WebColorConverter))]
		public override Color ForeColor
		{
      [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.ForeColor;
			}
      [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.ForeColor = value;
			}
		}
	}
	/// <summary>
	/// Group cells keep the member background and use blue text, with the DefaultValue below
	/// matching the constructor.
	/// </summary>
	public class TCellGroupView : TCellMemberView
	{
    [MethodImpl(MethodImplOptions.NoInlining)]
		public TCellGroupView () : base ()
		{
			ForeColor = Color.Blue;
		}
    [NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "Blue")]
    [TypeConverter(typeof(WebColorConverter))]
		public override System.Drawing.Color ForeColor
		{
      [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.ForeColor;
			}
      [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.ForeColor = value;
			}
		}
	}

	/// <summary>
	/// Data cells align text to the far edge horizontally (right for left-to-right text) and center
	/// it vertically.
	/// </summary>
	public class TCellDataView : TCellView
	{
    [MethodImpl(MethodImplOptions.NoInlining)]
		public TCellDataView () : base()
		{
			AlignText = StringAlignment.Far;
			AlignLine = StringAlignment.Center;
		}
		[DefaultValue(StringAlignment.Far)]
    [NotifyParentProperty(true)]
		public override StringAlignment AlignText
		{
      [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.AlignText;
			}
      [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.AlignText = value;
			}
		}

    [NotifyParentProperty(true)]
		[DefaultValue(StringAlignment.Center)]
		public override StringAlignment AlignLine
		{
      [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.AlignLine;
			}
      [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.AlignLine = value;
			}
		}
	}

	/// <summary>
	/// Inherits the far/center alignment of data cells through the implicit base constructor and
	/// only replaces the background with light yellow.
	/// </summary>
	public class TCellDataTotalView: TCellDataView
	{
    [MethodImpl(MethodImplOptions.NoInlining)]
		public TCellDataTotalView()
		{
			BackColor = Color.LightYellow;
		}
    [NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "LightYellow")]
    [TypeConverter(typeof(WebColorConverter))]
		public override System.Drawing.Color BackColor
		{
      [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackColor;
			}
      [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackColor = value;
			}
		}
	}

	#region TExportOptions

	/// <summary>
	/// ParseChildren(true) with PersistChildren(false) makes ASP.NET read inner markup as property
	/// values (such as the cell views below) rather than as child controls;
	/// ExpandableObjectConverter lets the grid unfold the object.
	/// </summary>
	[PersistChildren(false)]
  [ParseChildren(true)]
	[TypeConverter(typeof(ExpandableObjectConverter)), ]
	public class TExportOptions: TExportOptionsBase
	{

		#region constans
		internal const String EmptyCell = " ";
		internal const int DefaultHeigth = 10;
		internal const int DefaultWidth = 32;
		/// <summary>
		/// These internal constants are read by code that uses this options object; within the
		/// class only DefaultHeigth is used, as the side padding in Init.
		/// </summary>
		internal const int TextBnd = 3;
		private const String __Title = "Title document";
		private const String __Author = "Author document";
		#endregion constans
		#region varibles
		/// <summary>
		/// Internal area set by the exporting code, hidden from the property grid and not copied by
		/// Assign.
		/// </summary>
		private Rectangle _Selection;
		private TMeasureUnits _Unit;
		/// <summary>
		/// Stays null when the parameterless constructor is used; Assign shares the reference from
		/// the source instead of copying it.
		/// </summary>
		private TOLAPExport _ExportGrid;
		private System.Drawing.Color _BGColor;
		private System.Drawing.Color _Border;
		private TCellCaptionView _CellCaptionView;
		private TCellMemberView _CellMemberView;
		private TCellMemberTotalView _CellMemberTotalView;
		private TCellGroupView _CellGroupView;
		private TCellDataView _CellDataView;
		private TCellDataTotalView _CellDataTotalView;
		private bool _WordWrap;
		/// <summary>
		/// Page size cached by SetSize; it is recalculated whenever it is read, so it never goes
		/// stale.
		/// </summary>
		private Size _Size;
		private TPredefinedPageSize _PageSize;
		private TPageOrientation _PageOrientation;
		private Padding _Padding;
		private TPageBreakMode _PageBreakeMode;

		[Browsable(false)]
		internal Rectangle Selection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _Selection;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_Selection = value;
			}
		}
		#endregion varibles

		#region constructor Destructor
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TExportOptions()
      : base()
		{
			Init();
		}

    /// <summary>
    /// Keeps AExportGrid before Init runs; Init does not touch _ExportGrid, so the reference
    /// survives.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
		public TExportOptions(TOLAPExport AExportGrid)
			: base()
		{
			_ExportGrid = AExportGrid;
			Init();
		}
		#endregion
		#region Methods
		#region Init
    [MethodImpl(MethodImplOptions.NoInlining)]
		private void Init()
		{
			_BGColor = Color.White;
			_Border = Color.Black;
			_CellCaptionView = new TCellCaptionView();
			_CellDataTotalView = new TCellDataTotalView();
			_CellDataView = new TCellDataView();
			_CellGroupView = new TCellGroupView();
			_CellMemberTotalView = new TCellMemberTotalView();
			_CellMemberView = new TCellMemberView();
			_WordWrap = true;
			_PageSize = TPredefinedPageSize.csA4Page;
			_PageBreakeMode = TPageBreakMode.pbColumns;
			_PageOrientation = TPageOrientation.poPortrait;
			// The Windows Forms Padding order is left, top, right, bottom, which gives 10 on the
			// sides and 30 at the top and bottom, counted in the millimetre unit set on the next
			// line.
			_Padding = new Padding(DefaultHeigth, 30, DefaultHeigth, 30);
			// Written straight to the field because the Unit setter would recompute the padding
			// just set.
			_Unit = TMeasureUnits.muMM;
		}
		#endregion Init
		#endregion Methods
		#region properyies
		#region Misc
		#region Unit
		[NotifyParentProperty(true)]
		[Description("Unit")]
    [DefaultValue(TMeasureUnits.muMM)]
		[TypeConverter(typeof(Design.TEnumTypeConverter)),
    ]
		public TMeasureUnits Unit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _Unit;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The comparison and the call both read the old _Unit before the field is
				// overwritten; PaddingTo gets the old and the new unit and its result replaces
				// PagePadding. Setting the same unit again leaves the padding untouched.
				if (_Unit != value)
					PagePadding = TExportCommon.PaddingTo(PagePadding, _Unit, value);
				_Unit = value;
			}
		}
		#endregion
		#region BGColor
    [NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "White")]
    [TypeConverter(typeof(WebColorConverter))]
		public Color BGColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _BGColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_BGColor = value;
			}
		}
		#endregion BGColor
		#region Border
		[DefaultValue(typeof(Color), "Black")]
    [NotifyParentProperty(true)]
		[TypeConverter(typeof(WebColorConverter))]
		public Color Border
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _Border;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_Border = value;
			}
		}
		#endregion Border
		#region MemberView
		#region CellCaptionView
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    TypeConverter(typeof(ExpandableObjectConverter)),
    NotifyParentProperty(true)
    , PersistenceMode(PersistenceMode.InnerProperty)
    ]
		public TCellCaptionView CellCaptionView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CellCaptionView;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_CellCaptionView = value;
			}
		}
		#endregion CellCaptionView
		#region CellMemberView
		[TypeConverter(typeof(ExpandableObjectConverter)), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    PersistenceMode(PersistenceMode.InnerProperty)
    ,
    NotifyParentProperty(true)]
		public TCellMemberView CellMemberView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CellMemberView;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_CellMemberView = value;
			}
		}
		#endregion CellMemberView
		#region CellMemberTotalView
    [NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter)),
    PersistenceMode(PersistenceMode.InnerProperty)
    ]
		public TCellMemberTotalView CellMemberTotalView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CellMemberTotalView;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_CellMemberTotalView = value;
			}
		}
		#endregion CellMemberTotalView
		#region CellGroupView
		[TypeConverter(typeof(ExpandableObjectConverter)),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    NotifyParentProperty(true)
    , PersistenceMode(PersistenceMode.InnerProperty)
    ]
		public TCellGroupView CellGroupView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CellGroupView;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_CellGroupView = value;
			}
		}
		#endregion CellGroupView
		#region CellDataView
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
    NotifyParentProperty(true)
    ]
		public TCellDataView CellDataView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CellDataView;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_CellDataView = value;
			}
		}
		#endregion CellDataView
		#region CellDataTotalView
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)), 
    NotifyParentProperty(true)
    ]
		public TCellDataTotalView CellDataTotalView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CellDataTotalView;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_CellDataTotalView = value;
			}
		}
		#endregion CellDataTotalView
		#endregion MemberView
		#region WordWrap
    [NotifyParentProperty(true), 
		DefaultValue(true)]
		public bool WordWrap
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _WordWrap;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_WordWrap = value;
			}
		}
		#endregion

		#endregion misc
		#region Page Export
		#region SizePageInPixels
		/// <summary>
		/// Each read calls SetSize with the current page type, so the value reflects the latest
		/// PageSize and PageOrientation even if only the field changed.
		/// </summary>
		[Browsable(false)]
		internal Size SizePageInPixels
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				SetSize(_PageSize);
				return _Size;
			}
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSize(TPredefinedPageSize ApredefinedPageSize)
		{
			// The size depends on both page type and orientation, so the PageSize and
			// PageOrientation setters both call this.
			_Size = TExportCommon.PageTypeToSize(ApredefinedPageSize, _PageOrientation);
		}
		#endregion SizePageInPixels

		#region PageSize
    [NotifyParentProperty(true)]
		[Description("Page size")]
		[DefaultValue(typeof(TPredefinedPageSize), "A4")]
		public TPredefinedPageSize PageSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _PageSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_PageSize = value;
				// Recomputes with the new value so the cached size matches at once; the
				// orientation used is whatever is current.
				SetSize(value);
			}
		}
		#endregion PageSize
		#region PageOrientation
		[DefaultValue(TPageOrientation.poPortrait),
    TypeConverter(typeof(Design.TEnumTypeConverter)), 
		NotifyParentProperty(true)]
		[Description("Page orientation")]
		public TPageOrientation PageOrientation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _PageOrientation;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_PageOrientation = value;
				// Recomputes with the stored page type because a change of orientation alone
				// changes the size.
				SetSize(_PageSize);
			}
		}
		#endregion PageOrientation
		#region PageEdits
    [NotifyParentProperty(true)]
		public Padding PagePadding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _Padding;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_Padding = value;
			}
		}
		#endregion PageEdits
		#region PageBreakeMode
    [TypeConverter(typeof(Design.TEnumTypeConverter)), NotifyParentProperty(true),
		DefaultValue(TPageBreakMode.pbColumns),
    Browsable(true)
    ]
		public TPageBreakMode PageBreakeMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _PageBreakeMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_PageBreakeMode = value;
			}
		}
		#endregion PageBreakeMode
		#endregion Page Export
		#endregion properyies
		#region Assign
    [MethodImpl(MethodImplOptions.NoInlining)]
		internal void Assign(TExportOptions AFO)
		{
			base.Author = (String)AFO.Author.Clone();
			BGColor = AFO.BGColor;
			Border = AFO.Border;
			CellCaptionView.Assign(AFO.CellCaptionView);
			CellDataTotalView.Assign(AFO.CellDataTotalView);
			CellDataView.Assign(AFO.CellDataView);
			CellGroupView.Assign(AFO.CellGroupView);
			CellMemberTotalView.Assign(AFO.CellMemberTotalView);
			CellMemberView.Assign(AFO.CellMemberView);
			_ExportGrid = AFO._ExportGrid;
			PageBreakeMode = AFO.PageBreakeMode;
			// Set on the field, not through Unit, so no padding conversion runs; the next line
			// then takes AFO's padding exactly as it was expressed in AFO's unit.
			_Unit = AFO.Unit;
			PagePadding = AFO.PagePadding;
			// Orientation comes before PageSize; each setter refreshes the cached size, and the
			// second call sees both new values.
			PageOrientation = AFO.PageOrientation;
			PageSize = AFO.PageSize;
			base.PrintColCaptions = AFO.PrintColCaptions;
			base.PrintRowCaptions = AFO.PrintRowCaptions;
			base.Title = AFO.Title;
			WordWrap = AFO.WordWrap;
		}
		#endregion Assign

	}//TExportOptions
	#endregion TExportOptions

	#region TFormatOptionsCSV
	/// <summary>
	/// Empty base type for per-format settings; only CSV settings derive from it here.
	/// </summary>
	public class TFormatOptions
	{
    [MethodImpl(MethodImplOptions.NoInlining)]
		public TFormatOptions()
		{
		}
	}

	[PersistChildren(false)]
  [ParseChildren(true)]
  public class TFormatOptionsCSV : TFormatOptions
	{
		/// <summary>
		/// Text written between fields in CSV output; the constructor and DefaultValue both use a
		/// semicolon.
		/// </summary>
		private String _BreakSymbol;
    [MethodImpl(MethodImplOptions.NoInlining)]
		public TFormatOptionsCSV()
			: base()
		{
			_BreakSymbol = ";";
		}
    [NotifyParentProperty(true)]
    [DefaultValue(";")]
		public String BreakSymbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _BreakSymbol;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_BreakSymbol = value;
			}
		}
    [MethodImpl(MethodImplOptions.NoInlining)]
		internal void Assign(TFormatOptionsCSV AFO)
		{
			_BreakSymbol = AFO.BreakSymbol;
		}
	}
	#endregion TFormatOptionsCSV

}
