using System;
using System.Drawing;
using System.ComponentModel;


namespace SydeMex.CyriTia.Web
{
  public class TCellView : TTextFormat, IDisposable
  {
    #region Fields

    private Color _BackColor;

    #endregion Fields

    #region Constructors

    public TCellView()
    {
      BackColor = Color.White;
    }

		#endregion Constructors


		#region Properties

		[Description("Cell background color")]
#if !RS_HTML_CANVAS
    [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
    [DefaultValue(typeof(Color), "White")]
    [NotifyParentProperty(true)]
#endif
		public virtual Color BackColor
    {
      get { return _BackColor; }
      set { _BackColor = value; }
    }

#if !RS_HTML_CANVAS
    [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
    [NotifyParentProperty(true)]
#endif
		[Description("Font color the text will be displayed with.")]
    public override Color ForeColor
    {
      get
      {
        return base.ForeColor;
      }
      set
      {
        base.ForeColor = value;
      }
    }

#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
#endif
		[Description("Specifies the font for the text in the cell.")]
    public override Font Font
    {
      get
      {
        return base.Font;
      }
      set
      {
        base.Font = value;
      }
    }

		[Description("Specifies the text alignment within a cell.")]
#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
#endif
		public override StringAlignment AlignText
    {
      get
      {
        return base.AlignText;
      }
      set
      {
        base.AlignText = value;
      }
    }

		[Description("Specifies the vertical alignment of the text within a cell.")]
#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
#endif
		public override StringAlignment AlignLine
    {
      get
      {
        return base.AlignLine;
      }
      set
      {
        base.AlignLine = value;
      }
    }

#if !RS_HTML_CANVAS
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
#endif
		protected internal override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        base.Text = value;
      }
    }
		#endregion Properties


		#region Methods (3)

		// Public Methods (1) 

		public void Dispose()
    {
    }


    // Internal Methods (2) 

    internal TCellView Clone()
    {
      TCellView v = new TCellView();
      v._BackColor = _BackColor;
      v.Font = Font;
      v.ForeColor = ForeColor;
      v.AlignLine = AlignLine;
      v.AlignText = AlignText;
      return v;
    }

    internal void Assign(TCellView ACellView)
    {
      BackColor = ACellView.BackColor;
      AlignLine = ACellView.AlignLine;
      AlignText = ACellView.AlignText;
      Font = ACellView.Font;
      ForeColor = ACellView.ForeColor;
      Text = ACellView.Text;
    }


    #endregion Methods 


  }


	public class TCellCaptionView : TCellView
	{
    #region Constructors

    public TCellCaptionView()
    {
      BackColor = SystemColors.Control;
      Font = new Font(Font, FontStyle.Bold);
      AlignText = StringAlignment.Center;
      AlignLine = StringAlignment.Center;
    }

    #endregion Constructors


    #region Properties

#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
#endif
		[DefaultValue(typeof(Color), "Control")]
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
      }
    }


#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
#endif
		public override Font Font
    {
      get
      {
        return base.Font;
      }
      set
      {
        base.Font = value;
      }
    }


#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
#endif
		[DefaultValue(StringAlignment.Center)]
    public override StringAlignment AlignText
    {
      get
      {
        return base.AlignText;
      }
      set
      {
        base.AlignText = value;
      }
    }

#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
#endif
		[DefaultValue(StringAlignment.Center)]
    public override StringAlignment AlignLine
    {
      get
      {
        return base.AlignLine;
      }
      set
      {
        base.AlignLine = value;
      }
    }


    #endregion Properties

  }


	public class TCellMemberView : TCellView
	{
    #region Constructors

    public TCellMemberView()
    {
      BackColor = SystemColors.Control;
    }

    #endregion Constructors


    #region Properties

#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
#endif
		[DefaultValue(typeof(Color), "Control")]
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
      }
    }

    #endregion Properties

  }


	public class TCellMemberTotalView : TCellMemberView
	{
    #region Constructors

    public TCellMemberTotalView()
    {
      ForeColor = Color.Green;
    }

    #endregion Constructors


    #region Properties

#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
#endif
		[DefaultValue(typeof(Color), "Green")]
    public override Color ForeColor
    {
      get
      {
        return base.ForeColor;
      }
      set
      {
        base.ForeColor = value;
      }
    }

    #endregion Properties

  }


	public class TCellGroupView : TCellMemberView
	{
    #region Constructors

    public TCellGroupView()
    {
      ForeColor = Color.Blue;
    }

    #endregion Constructors


    #region Properties

#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
#endif
		[DefaultValue(typeof(Color), "Blue")]
    public override Color ForeColor
    {
      get
      {
        return base.ForeColor;
      }
      set
      {
        base.ForeColor = value;
      }
    }

    #endregion Properties

  }


	public class TCellDataView : TCellView
	{
    #region Constructors

    public TCellDataView()
    {
      AlignText = StringAlignment.Far;
      AlignLine = StringAlignment.Center;
    }

    #endregion Constructors


    #region Properties

#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
#endif
		[DefaultValue(StringAlignment.Far)]
    public override StringAlignment AlignText
    {
      get
      {
        return base.AlignText;
      }
      set
      {
        base.AlignText = value;
      }
    }

#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
#endif
		[DefaultValue(StringAlignment.Center)]
    public override StringAlignment AlignLine
    {
      get
      {
        return base.AlignLine;
      }
      set
      {
        base.AlignLine = value;
      }
    }

    #endregion Properties

  }


	public class TCellDataTotalView : TCellDataView
	{
    #region Constructors

    public TCellDataTotalView()
    {
      BackColor = Color.LightYellow;
    }

    #endregion Constructors


    #region Properties

#if !RS_HTML_CANVAS
    [NotifyParentProperty(true)]
    [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter))]
#endif
		[DefaultValue(typeof(Color), "LightYellow")]
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
      }
    }

    #endregion Properties

  }
}
