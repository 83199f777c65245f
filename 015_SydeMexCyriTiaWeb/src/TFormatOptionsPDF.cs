/*
 * Defines the PDF export settings: an indent plus two text-format objects, one for the page header
 * and one for the page-number line. THeaderFormat and TPageNumberFormat subclass TTextFormat. Each
 * sets its alignment and text in its constructor and exposes the base Text under a more specific
 * name. TFormatOptionsPDF creates one of each in its constructor and exposes them as nested inner
 * properties for markup and the designer. Its Assign copies values into the existing child objects
 * instead of swapping references.
 */
using System.Web.UI;
using System.Drawing;

namespace SydeMex.CyriTia.Web 
{
	/// <summary>
	/// Header format that starts centred on both axes with a caption supplied from resources.
	/// </summary>
	public class THeaderFormat : TTextFormat 
	{
		#region Constructors
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    public THeaderFormat() : base()
		    {
			    // Both alignments start at Center. The AlignText and AlignLine overrides below
			    // declare Center as their DefaultValue, so the designer treats this value as
			    // unchanged.
			    AlignText = StringAlignment.Center;
			    AlignLine = StringAlignment.Center;
			    // Text is the same storage that the Header property reads and writes, so this sets
			    // the initial header caption.
			    Text = SydeMex.CyriTia.Common.RadarUtils.GetResStr("CapDocumentTitle");
		    }
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the header text
		    /// </summary>
		    /// <value>the header text.</value>
		    [System.ComponentModel.NotifyParentProperty(true)]
		    [System.ComponentModel.Description("Header of page")]
		    [System.ComponentModel.DefaultValue("Export data slice")]
		    [System.ComponentModel.Browsable(true)]
		    public string Header
		    {
			    // Header is an alias of base.Text with its own designer attributes. Reading Header
			    // or Text gives the same string, and setting either one changes both.
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get 
			    {return  base.Text; }
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {base.Text = value;}
		    }

        /// <summary>
        /// Gets or sets the header text orientation
        /// </summary>
        /// <value>the header text orientation.</value>
        [System.ComponentModel.DefaultValue((object)StringAlignment.Center)]
        [System.ComponentModel.NotifyParentProperty(true)]
		    public override StringAlignment AlignText
		    {
			    // Overridden only to pass through to the base while declaring Center as the
			    // designer default, which matches the constructor.
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get { return base.AlignText; }
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set { base.AlignText = value; }
		    }

		    /// <summary>
		    /// Gets or sets the header lines orientation
		    /// </summary>
		    /// <value>the header lines orientation.</value>
		    [System.ComponentModel.DefaultValue((object)StringAlignment.Center)]
		    [System.ComponentModel.NotifyParentProperty(true)]

        public override StringAlignment AlignLine
		    {
			    // The same pass-through as AlignText, applied to the line alignment.
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return base.AlignLine;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set { base.AlignLine = value;}
		    }

		#endregion
	}

	/// <summary>
	/// Page-number format that starts aligned Far (the trailing edge, which is the right side in
	/// left-to-right text) with format text supplied from resources.
	/// </summary>
	public class TPageNumberFormat :	TTextFormat 
		{
		#region Constructors
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    public TPageNumberFormat() : base()
		    {
			    // Only AlignText is changed here. AlignLine keeps whatever value the base
			    // constructor gave it.
			    AlignText = StringAlignment.Far;
			    Text = SydeMex.CyriTia.Common.RadarUtils.GetResStr("CapPageNumber");
		    }
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the format string for number of page
		    /// </summary>
		    /// <value>the format string for number of page.</value>
		    [System.ComponentModel.NotifyParentProperty(true)]
		    [System.ComponentModel.Description("Format string for number of page")]
		    [System.ComponentModel.DefaultValue("Page {0:D} from {1:D} ")]
		    [System.ComponentModel.Browsable(true)]
		    public string NumberFormat
		    {
			    // Another alias of base.Text. Its DefaultValue shows a composite format with two
			    // placeholders, {0} and {1}, each formatted with the D (decimal integer)
			    // specifier.
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return  base.Text; }
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {base.Text = value;}
		    }

		    /// <summary>
		    /// Gets or sets the orientation of page number text
		    /// </summary>
		    /// <value>the orientation of page number text.</value>
		    [System.ComponentModel.DefaultValue((object)StringAlignment.Far)]
		    [System.ComponentModel.NotifyParentProperty(true)]

        public override StringAlignment AlignText
		    {
			    // Passes through to the base and exists only to declare Far as the designer
			    // default, which matches the constructor.
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get { return base.AlignText; }
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set { base.AlignText = value; }
		    }

		#endregion
	}

	[PersistChildren(false)]
	[ParseChildren(true)]
	public class TFormatOptionsPDF : TFormatOptions 
	{
		#region Constructors

		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    public TFormatOptionsPDF() : base()
		    {		
			    // Indent starts at 16, the same as its DefaultValue. Each instance creates its own
			    // header and page-number objects, so Header and PageNumber are non-null unless a
			    // caller later sets them to null.
			    _Indent = 16;
			    _Header = new THeaderFormat();
			    _PageNumber = new TPageNumberFormat();
		    }

		#endregion

		#region Properties

		private int _Indent;

		/// <summary>
		/// Gets or sets the indent size for atypical hierarchies of the grid to export
		    /// </summary>
		    /// <value>the indent size for atypical hierarchies of the grid to export.</value>
		    [System.ComponentModel.Description("Indent for atypical hierarchy ")]
		    [System.ComponentModel.NotifyParentProperty(true)]
		    [System.ComponentModel.DefaultValue(16)]
		    public int Indent
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return _Indent;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_Indent = value;}
		    }

		private THeaderFormat _Header;

		/// <summary>
		/// Gets or sets the header format options
		/// </summary>
		/// <value>the header format options.</value>
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Page header text")]
		public THeaderFormat Header
		{
			// Persisted as a nested inner element in markup.
			// DesignerSerializationVisibility.Content and ExpandableObjectConverter make the
			// designer serialize and display the object's own properties instead of replacing the
			// object.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Header; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Header = value; }
		}

		private TPageNumberFormat _PageNumber;

		/// <summary>
		/// Gets or sets the page number style
		/// </summary>
		/// <value>the page number style.</value>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[System.ComponentModel.Browsable(true)]
		[System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[System.ComponentModel.Description("Page bottom text")]
		[System.ComponentModel.NotifyParentProperty(true)]
		public TPageNumberFormat PageNumber
		    {
			    // Uses the same inner-property persistence and expandable display as Header.
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return _PageNumber;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_PageNumber = value;}
		    }

		#endregion

		#region Methods

		   /// <summary>
		   /// Header and PageNumber are filled through their own Assign, so this instance keeps its
		   /// child objects and only their values change. The children of both this object and AFO
		   /// must be non-null. Indent is copied by value through its setter.
		   /// </summary>
		   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		   internal void Assign(TFormatOptionsPDF AFO)
		   {
				    Header.Assign(AFO.Header);
				    Indent = AFO.Indent;
				    PageNumber.Assign(AFO.PageNumber);
		    }
		#endregion
	}
}
