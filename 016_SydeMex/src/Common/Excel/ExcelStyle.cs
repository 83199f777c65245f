#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common.Excel
#else
namespace SydeMex.Common.Excel
#endif
{
  using System;
  using System.Globalization;
  using System.Xml;
  using System.Web;
  
  /// <summary>
  /// Represents an Excel style.
  /// </summary>
  public class ExcelStyle : System.ICloneable {
    /// <summary>
    /// A new style starts with default parts and the "General" number format.
    /// </summary>
    private ExcelAlignment Falign = new ExcelAlignment();
    private ExcelBorders Fborders = new ExcelBorders();
    private ExcelFont Ffont = new ExcelFont();
    private ExcelInterior Finterior = new ExcelInterior();
    private String FnumberFormat = "General";

    /// <summary>
    /// Creates a copy
    /// </summary>
    public ExcelStyle Clone() {
      ExcelStyle m_item = new ExcelStyle();

      m_item.Falign = this.Falign.Clone();
      m_item.Fborders = this.Fborders.Clone();
      m_item.Ffont = this.Ffont.Clone();
      m_item.Finterior = this.Finterior.Clone();
      m_item.FnumberFormat = this.FnumberFormat;

      return m_item;
    }

    /// <summary>
    /// Compares self with another
    /// </summary>
    public bool IsEqual(ExcelStyle item) {
      return this.Falign.IsEqual(item.Falign) &&
             this.Fborders.IsEqual(item.Fborders) &&
             this.Ffont.IsEqual(item.Ffont) &&
             this.Finterior.IsEqual(item.Finterior) &&
             this.FnumberFormat == item.FnumberFormat;
    }

    /// <summary>
    /// Represents cell alignment
    /// </summary>
    public ExcelAlignment Alignment
    {
      get { return this.Falign; }
    }

    /// <summary>
    /// Represents style borders collection
    /// </summary>
    public ExcelBorders Borders
    {
      get { return this.Fborders; }
    }

    /// <summary>
    /// Represents cell font
    /// </summary>
    public ExcelFont Font
    {
      get { return this.Ffont; }
    }

    /// <summary>
    /// Represents style interior
    /// </summary>
    public ExcelInterior Interior
    {
      get { return this.Finterior; }
    }

    /// <summary>
    /// Excel number format spec
    /// </summary>
    public String NumberFormat
    {
      get { return this.FnumberFormat; }
      set { this.FnumberFormat = value; }
    }

	  /// <summary>
	  /// Writes the five child elements in a fixed order: alignment, borders, font, interior, then
	  /// number format.
	  /// </summary>
	  public void FillXMLAttribute(XmlElement node, XmlDocument d) {
      XmlElement el = d.CreateElement("ss:Alignment", "urn:schemas-microsoft-com:office:spreadsheet");
      this.Falign.FillXMLAttribute(el);
      node.AppendChild(el);

      el = d.CreateElement("ss:Borders", "urn:schemas-microsoft-com:office:spreadsheet");
      this.Fborders.FillXMLAttribute(el, d);
      node.AppendChild(el);

      el = d.CreateElement("ss:Font", "urn:schemas-microsoft-com:office:spreadsheet");
      this.Ffont.FillXMLAttribute(el);
      node.AppendChild(el);

      el = d.CreateElement("ss:Interior", "urn:schemas-microsoft-com:office:spreadsheet");
      this.Finterior.FillXMLAttribute(el);
      node.AppendChild(el);

      el = d.CreateElement("ss:NumberFormat", "urn:schemas-microsoft-com:office:spreadsheet");
      // Empty, null, ";" and ";;" formats write no NumberFormat element, so the cell keeps its
      // default format.
      if (this.FnumberFormat != "" && this.FnumberFormat != null && this.FnumberFormat != ";" && this.FnumberFormat != ";;") {
        el.SetAttribute("Format", "urn:schemas-microsoft-com:office:spreadsheet", this.FnumberFormat);
        node.AppendChild(el);
      }
    }

    #region ICloneable
    object ICloneable.Clone() {return this.Clone();}
    #endregion
  }

  /// <summary>
  /// Represents an Excel Font
  /// </summary>
  public class ExcelFont : System.ICloneable {
    /// <summary>
    /// Defaults are a 10 point font with no name, colour, bold, italic, strike or underline, and
    /// character set 0.
    /// </summary>
    private String FFontName = String.Empty;
    private double FSize = 10;
    private bool FBold = false;
    private bool FItalic = false;
    private bool FStrikeThrough = false;
    private String FColor = "";
    private XlUnderlineStyle FUnderline = XlUnderlineStyle.None;
    private int FCharSet = 0;

    /// <summary>
    /// Creates a copy
    /// </summary>
    internal ExcelFont Clone() {
      ExcelFont m_font = new ExcelFont();

      m_font.FBold = this.FBold;
      m_font.FCharSet = this.FCharSet;
      m_font.FColor = this.FColor;
      m_font.FFontName = this.FFontName;
      m_font.FItalic = this.FItalic;
      m_font.FSize = this.FSize;
      m_font.FStrikeThrough = this.FStrikeThrough;
      m_font.FUnderline = this.FUnderline;

      return m_font;
    }

    /// <summary>
    /// Compares self with another
    /// </summary>
    internal bool IsEqual(ExcelFont item) {
      return this.FBold == item.Bold &&
      this.FColor == item.Color &&
      this.FFontName == item.FontName &&
      this.FItalic == item.Italic &&
      this.FSize == item.Size &&
      this.FStrikeThrough == item.StrikeThrough &&
      this.FUnderline == item.Underline &&
      this.FCharSet == item.CharSet;
    }

    /// <summary>
    /// Gets font bold attribute
    /// </summary>
    public bool Bold
    {
      get { return this.FBold; }
      set
      {
        this.FBold = value;
      }
    }
    /// <summary>
    /// Gets font color
    /// </summary>
    public string Color
    {
      get { return this.FColor; }
      set { this.FColor = value; }
    }
    /// <summary>
    /// Gets font name
    /// </summary>
    public String FontName
    {
      get { return this.FFontName; }
      set { this.FFontName = value; }
    }
    /// <summary>
    /// Gets font italic attribute
    /// </summary>
    public bool Italic
    {
      get { return this.FItalic; }
      set { this.FItalic = value; }
    }
    /// <summary>
    /// Gets font size
    /// </summary>
    public double Size
    {
      get { return this.FSize; }
      set { this.FSize = value; }
    }
    /// <summary>
    /// Gets font strike attribute
    /// </summary>
    public bool StrikeThrough
    {
      get { return this.FStrikeThrough; }
      set { this.FStrikeThrough = value; }
    }
    /// <summary>
    /// Gets font underline style
    /// </summary>
    public XlUnderlineStyle Underline
    {
      get { return this.FUnderline; }
      set
      {
        this.FUnderline = value;
      }
    }
    /// <summary>
    /// Gets excell font character set
    /// </summary>
    public int CharSet
    {
      get { return this.FCharSet; }
      set
      {
        this.FCharSet = value;
      }
    }

    /// <summary>
    /// Bold, Italic and StrikeThrough are always written as "1" or "0"; Color and FontName are left
    /// out when empty.
    /// </summary>
    internal void FillXMLAttribute(XmlElement node) {
      node.SetAttribute("Bold", "urn:schemas-microsoft-com:office:spreadsheet", (this.Bold ? "1" : "0"));
      if (this.Color != "") node.SetAttribute("Color", "urn:schemas-microsoft-com:office:spreadsheet", this.Color);
      if (this.FontName != null && 
           this.FontName.Length > 0)
              node.SetAttribute("FontName", "urn:schemas-microsoft-com:office:spreadsheet", this.FontName);

      node.SetAttribute("Italic", "urn:schemas-microsoft-com:office:spreadsheet", (this.Italic ? "1" : "0"));
      // The invariant culture keeps a dot as the decimal separator, so 10.5 is written as "10.5"
      // on every system locale.
      node.SetAttribute("Size", "urn:schemas-microsoft-com:office:spreadsheet", this.Size.ToString(CultureInfo.InvariantCulture.NumberFormat));
      node.SetAttribute("StrikeThrough", "urn:schemas-microsoft-com:office:spreadsheet", (this.StrikeThrough ? "1" : "0"));

      String S = "";
      switch (this.Underline) {
        case XlUnderlineStyle.Single: S = "Single"; break;
        case XlUnderlineStyle.Double: S = "Double"; break;
        case XlUnderlineStyle.SingleAccounting: S = "SingleAccounting"; break;
        case XlUnderlineStyle.DoubleAccounting: S = "DoubleAccounting"; break;
        // Any underline value not listed, None included, is written as "None".
        default:
          S = "None";
          break;
      }

      node.SetAttribute("Underline", "urn:schemas-microsoft-com:office:spreadsheet", S);
      // CharSet uses the office:excel namespace, not the spreadsheet one used by the other
      // attributes.
      node.SetAttribute("CharSet", "urn:schemas-microsoft-com:office:excel", this.CharSet.ToString());
    }

    #region ICloneable
    object ICloneable.Clone() {return this.Clone();}
    #endregion
  }

  /// <summary>
  /// Represents style alignment
  /// </summary>
  public class ExcelAlignment : System.ICloneable {
    private XlHAlign FHorizontal = XlHAlign.Automatic;
    private int FIndent = 0;
    private XlVAlign FVertical;
    private bool FVerticalText = false;
    private bool FWrapText = false;

    /// <summary>
    /// Creates a copy
    /// </summary>
    internal ExcelAlignment Clone() {
      ExcelAlignment m_align = new ExcelAlignment();

      m_align.FHorizontal = this.FHorizontal;
      m_align.FIndent = this.FIndent;
      m_align.FVertical = this.FVertical;
      m_align.FVerticalText = this.FVerticalText;
      m_align.FWrapText = this.FWrapText;

      return m_align;
    }

    /// <summary>
    /// Compare self with another 
    /// </summary>
    internal bool IsEqual(ExcelAlignment item) {
      return this.FHorizontal == item.Horizontal &&
      this.FIndent == item.Indent &&
      this.FVertical == item.Vertical &&
      this.FVerticalText == item.FVerticalText &&
      this.FWrapText == item.FWrapText;
    }
    /// <summary>
    /// Gets horizontal alignment
    /// </summary>
    public XlHAlign Horizontal
    {
      get { return this.FHorizontal; }
      set { this.FHorizontal = value; }
    }
    /// <summary>
    /// Gets indent
    /// </summary>
    public int Indent
    {
      get { return this.FIndent; }
      set { this.FIndent = value; }
    }
    /// <summary>
    /// Gets vertical alignment
    /// </summary>
    public XlVAlign Vertical
    {
      get { return this.FVertical; }
      set { this.FVertical = value; }
    }
    /// <summary>
    /// Gets vertical text
    /// </summary>
    public bool VerticalText
    {
      get { return this.FVerticalText; }
      set { this.FVerticalText = value; }
    }
    /// <summary>
    /// Gets WrapText
    /// </summary>
    public bool WrapText
    {
      get { return this.FWrapText; }
      set { this.FWrapText = value; }
    }

	  internal void FillXMLAttribute(XmlElement node) {
      // Automatic alignment writes no Horizontal attribute.
      if (this.Horizontal != XlHAlign.Automatic) {
        String S = "";
        switch (this.Horizontal) {
          case XlHAlign.Center: S = "Center"; break;
          case XlHAlign.CenterAcrossSelection: S = "CenterAcrossSelection"; break;
          case XlHAlign.Distributed: S = "Distributed"; break;
          case XlHAlign.Fill: S = "Fill"; break;
          case XlHAlign.Justify: S = "Justify"; break;
          case XlHAlign.Left: S = "Left"; break;
          case XlHAlign.Right: S = "Right"; break;
        }

        node.SetAttribute("Horizontal", "urn:schemas-microsoft-com:office:spreadsheet", S);
      }

      // Indent is always written, even when it is 0.
      node.SetAttribute("Indent", "urn:schemas-microsoft-com:office:spreadsheet", this.Indent.ToString());

      // A Vertical equal to the enum's default value writes no attribute; other values not in the
      // switch write an empty string.
      if (this.Vertical != default(XlVAlign)) {
        String S = "";
        switch (this.Vertical) {
          case XlVAlign.Bottom: S = "Bottom"; break;
          case XlVAlign.Center: S = "Center"; break;
          case XlVAlign.Distributed: S = "Distributed"; break;
          case XlVAlign.Justify: S = "Justify"; break;
          case XlVAlign.Top: S = "Top"; break;
        }
        node.SetAttribute("Vertical", "urn:schemas-microsoft-com:office:spreadsheet", S);
      }

      node.SetAttribute("VerticalText", "urn:schemas-microsoft-com:office:spreadsheet", this.VerticalText ? "1" : "0");
      node.SetAttribute("WrapText", "urn:schemas-microsoft-com:office:spreadsheet", this.WrapText ? "1" : "0");
    }

    #region ICloneable
    object ICloneable.Clone() {return this.Clone();}
    #endregion
  }

  /// <summary>
  /// Represents style border
  /// </summary>
  public class ExcelBorder : System.ICloneable {
    private String FColor = "";
    private XlLineStyle FLineStyle = XlLineStyle.None;
    private XlBorderWidth FWeight = XlBorderWidth.xlHairline;

    /// <summary>
    /// Creates a copy
    /// </summary>
    internal ExcelBorder Clone() {
      ExcelBorder m_item = new ExcelBorder();

      m_item.FColor = this.FColor;
      m_item.FLineStyle = this.FLineStyle;
      m_item.FWeight = this.FWeight;

      return m_item;
    }

    /// <summary>
    /// Compares self with another
    /// </summary>
    internal bool IsEqual(ExcelBorder item) {
      return this.FColor == item.Color &&
      this.FLineStyle == item.LineStyle &&
      this.FWeight == item.Width;
    }

    /// <summary>
    /// Gets border color
    /// </summary>
    public String Color
    {
      get { return this.FColor; }
      set { this.FColor = value; }
    }
    /// <summary>
    /// Gets border linestyle
    /// </summary>
    public XlLineStyle LineStyle
    {
      get { return this.FLineStyle; }
      set { this.FLineStyle = value; }
    }
    /// <summary>
    /// Gets border width
    /// </summary>
    public XlBorderWidth Width
    {
      get { return this.FWeight; }
      set
      {
        this.FWeight = value;
      }
    }

    /// <summary>
    /// Color is set in the spreadsheet namespace, like LineStyle and Weight.
    /// </summary>
    internal void FillXMLAttribute(XmlElement node) {
      if (this.Color != "") {
        node.SetAttribute("Color", "urn:schemas-microsoft-com:office:spreadsheet", this.Color);
      }
      String S = "";
      switch (this.LineStyle) {
        case XlLineStyle.Continuous:
          S = "Continuous";
          break;
        case XlLineStyle.Dash:
          S = "Dash";
          break;
        case XlLineStyle.DashDot:
          S = "DashDot";
          break;
        case XlLineStyle.DashDotDot:
          S = "DashDotDot";
          break;
        case XlLineStyle.Dot:
          S = "Dot";
          break;
        case XlLineStyle.Double:
          S = "Double";
          break;
        case XlLineStyle.SlantDashDot:
          S = "SlantDashDot";
          break;
          // Any line style not listed, None included, is written as "None".
          default:
          S = "None";
          break;
      }
      node.SetAttribute("LineStyle", "urn:schemas-microsoft-com:office:spreadsheet", S);
      // Weight is written as the enum's number, not its name.
      node.SetAttribute("Weight", "urn:schemas-microsoft-com:office:spreadsheet", ((int)this.FWeight).ToString());
    }

    #region ICloneable
    object ICloneable.Clone() {return this.Clone();}
    #endregion
  }
} 
