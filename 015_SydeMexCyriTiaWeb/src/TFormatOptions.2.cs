/*
 * Holds the HTML and image export settings as option objects derived from TFormatOptions that the
 * ASP.NET page parser can fill. Each constructor seeds its backing fields. The properties pass
 * straight through to those fields and carry designer metadata, with no validation or conversion.
 * Each internal Assign copies one instance's settings onto another instance of the same class, so
 * options can be transferred without sharing the object.
 */
using System;
using System.Web.UI;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// ParseChildren(true) with PersistChildren(false) makes the page parser read nested markup
	/// elements as property values of this object, not as child controls.
	/// </summary>
	[PersistChildren(false)]
	[ParseChildren(true)]
	public class TFormatOptionsHTML : TFormatOptions 
	{
		#region Constructors

        /// <summary>
        /// NoInlining, here and on every accessor marked the same way, tells the JIT never to
        /// inline the member, so each call stays a real call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TFormatOptionsHTML()
		{
			// DefaultValue attributes only describe a default to the designer and set nothing.
			// These assignments give the real starting values. For Charset, Border, CellPadding
			// and CellSpacing they equal the advertised defaults, so the designer treats untouched
			// values as unchanged.
			_Charset = "UTF-8";
			// The title is looked up once here and stored in the field. The getter returns that
			// stored string and does not consult resources again.
			_Title = SydeMex.CyriTia.Common.RadarUtils.GetResStr("CapDocumentTitle");
			_Border = 1;
			_CellPadding = 1;
			_CellSpacing = 1;
		}

		#endregion

		#region Properties

		private string _Charset;

		/// <summary>
		/// Gets or sets the html-document charset
		    /// </summary>
		    /// <value>the html-document charset.</value>
		    [System.ComponentModel.DefaultValue("UTF-8")]
		    [System.ComponentModel.NotifyParentProperty(true)]
		    public string Charset
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return _Charset;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_Charset = value;}
		    }

		private string _Title;

		/// <summary>
		/// Gets or sets the html-document Title
		/// </summary>
		/// <value>the html-document Title</value>
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue("Title document")]
		    public string Title
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return _Title;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_Title = value;}
		    }

		private int _Border;

		/// <summary>
		/// Gets or sets the html-document cell border value
		    /// </summary>
		    /// <value>the html-document cell border value.</value>
		    [System.ComponentModel.DefaultValue(1)]
		    [System.ComponentModel.NotifyParentProperty(true)]
		    public System.Int32 Border
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return _Border;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_Border = value;}
		    }

		private int _CellPadding;

		/// <summary>
		/// Gets or sets the html-document cell padding value
		/// </summary>
		/// <value>the html-document cell padding value.</value>
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue(1)]
		public System.Int32 CellPadding
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _CellPadding; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _CellPadding = value; }
		}

		private int _CellSpacing;

		/// <summary>
		/// Gets or sets the html-documnet cell spacing value
		    /// </summary>
		    /// <value>the html-document cell spacing value.</value>
		    [System.ComponentModel.DefaultValue(1)]
		    [System.ComponentModel.NotifyParentProperty(true)]
		    public System.Int32 CellSpacing
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return _CellSpacing;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_CellSpacing = value;}
		    }

		#endregion

		#region Methods

		    /// <summary>
		    /// Copies all five settings from AFO through the public setters. AFO must not be null,
		    /// and this instance keeps no reference to AFO afterwards.
		    /// </summary>
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    internal void Assign(TFormatOptionsHTML AFO)
		    {
				    Border = AFO.Border;
				    CellPadding = AFO.CellPadding;
				    CellSpacing = AFO.CellSpacing;
				    Charset = AFO.Charset;
				    Title = AFO.Title;
		    }
		#endregion
	}

	/// <summary>
	/// The same parsing attributes as the HTML options, so nested markup sets properties on this
	/// object.
	/// </summary>
	[PersistChildren(false)]
	[ParseChildren(true)]
	public class TFormatOptionsImage : TFormatOptions 
	{
		#region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TFormatOptionsImage()
		{
			// The starting indent of 16 equals the DefaultValue declared on Indent.
			_Indent = 16;
		}

		#endregion

		#region Properties
		private int _Indent;

		/// <summary>
		/// Gets or sets the indent size for atypical hierarchies in the exported image
		    /// </summary>
		    /// <value>the indent size for atypical hierarchies in the exported image.</value>
		    [System.ComponentModel.NotifyParentProperty(true)]
		    [System.ComponentModel.DefaultValue(16)]
		    [System.ComponentModel.Description("Indent for atypical hierarchy ")]
		    public int Indent
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return _Indent;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_Indent = value;}
		    }

		    #endregion

		#region Methods
		    /// <summary>
		    /// Copies the indent directly from AFO's private field, which is reachable because both
		    /// objects are the same class. This bypasses the Indent setter.
		    /// </summary>
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    internal void Assign(TFormatOptionsImage AFO)
		    {
				    _Indent = AFO._Indent;
		    }
		#endregion
	}
}
