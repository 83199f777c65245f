/*
 * Renders the grid's outer HTML table and sets its defaults. Several appearance settings live in
 * view state, and each setter drops its key when given the default, so only non-default values are
 * persisted. RenderBeginTag and RenderEndTag wrap the table inside the element rendered by the
 * base class. OnPreRender rethrows any stored callback error and registers the client script
 * variables. When no separate structure tree exists, it styles and fills the grid's own tree; the
 * tree helpers prepend rendered checkbox markup to node text.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

using System.Collections.Generic;
using SydeMex.CyriTia.Common;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Drawing;
using System.Drawing.Design;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;


namespace SydeMex.CyriTia.Web
{
  public partial class TOLAPGrid : TOLAPGridGeneric, IWebPart, IWebActionable, IPostBackEventHandler, ICallbackEventHandler
  {
    #region Properties

    #region UseFixedHeaders ...

    /// <summary>
    /// If True, then Grid headers are being fixed during the scrolling
    /// </summary>
    [DefaultValue(true),
    Category("Behavior"),
    Description("If True, then Grid headers are being fixed during the scrolling. It's recommended to set this property in False, if fixing of Grid headers is not required, or for some reason Grid is rendered incorrect on a Web-page.")]
    public bool UseFixedHeaders
    {
      // Backed by the field FUseFixedHeaders rather than view state; the constructor sets it to
      // true to match the DefaultValue attribute.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FUseFixedHeaders; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FUseFixedHeaders = value; }
    }

    #endregion

    #region BackImageUrl ...

    /// <summary>
    /// Gets or sets the URL of the background image to display it behind the TOLAPGrid control
    /// </summary>
    [UrlProperty,
    DefaultValue(""),
    Description("Gets or sets the URL of the background image to display it behind the TOLAPGrid control"),
    Editor("System.Web.UI.Design.ImageUrlEditor", typeof(UITypeEditor)),
    Category("Appearance")]
    public string BackImageUrl
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // A missing key means the default empty string, which is why the setter removes the key
        // instead of storing "".
        string s = (string)ViewState["BackImageUrl"];
        if (s == null)
          return "";
        return s;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (value == "")
        {
          ViewState.Remove("BackImageUrl");
          return;
        }
        ViewState["BackImageUrl"] = value;
      }
    }

    #endregion

    #region GridLines ...

    /// <summary>
    /// Gets or sets a value that specifies whether the border between the cells of the table is displayed
    /// </summary>
    [Category("Appearance"),
    DefaultValue(GridLines.Both),
    Description("Gets or sets a value that specifies whether the border between the cells of the table, such TOLAPGrid elements as \"Cube Structure tree\", \"Pivot Areas\" and \"Internal Grid\" serve as its cells")]
    public GridLines GridLines
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // An absent key reads as Both, and the setter removes the key for Both, so the default
        // never occupies view state.
        if (ViewState["GridLines"] == null)
          return GridLines.Both;
        return (GridLines)ViewState["GridLines"];
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (value == GridLines.Both)
        {
          ViewState.Remove("GridLines");
          return;
        }
        ViewState["GridLines"] = value;
      }
    }

    #endregion

    #region StructureTreeWidth ...

    /// <summary>
    /// The width of the Cube Structure Tree (in pixels)
    /// </summary>
    [Description("The width of the Cube Structure Tree (in pixels)"),
    DefaultValue(typeof(Unit), "250px"),
    Category("Layout")]
    public Unit StructureTreeWidth
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The width is stored as its string form, for example "300px", and rebuilt with the
        // Unit(string) constructor.
        if (ViewState["StructureTreeWidth"] == null)
          return new Unit("250px");
        return new Unit((string)ViewState["StructureTreeWidth"]);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Both "250px" and Unit.Empty clear the key, so setting Unit.Empty reads back as 250px,
        // not as an empty unit.
        if ((value.ToString() == "250px") || (value == Unit.Empty))
        {
          ViewState.Remove("StructureTreeWidth");
          return;
        }
        ViewState["StructureTreeWidth"] = value.ToString();
      }
    }

    #endregion

    #region HasSeparatedControls ...

    /// <summary>
    /// True when the pivot panels or the structure tree are separate; OnPreRender writes it to the
    /// page as a lowercase JavaScript boolean.
    /// </summary>
    private bool HasSeparatedControls
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return HasSeparatedPivots || (fSeparatedTree != null); }
    }

    #endregion

    #endregion Properties
    #region Methods

    #region AddCheckbox(System.Web.UI.WebControls.TreeNode,SydeMex.CyriTia.Base.TMeasure) ...

    /// <summary>
    /// A TreeNode carries only text, so the checkbox is rendered to a string and prepended to the
    /// node text. Its state mirrors m.Visible, and a click calls postBackAlt with the measure's
    /// unique name and true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddCheckbox(TreeNode n, TMeasure m)
    {
      HtmlInputCheckBox c = new HtmlInputCheckBox();
      c.Checked = m.Visible;
      c.Attributes.Add("onclick",
                       "postBackAlt('" + m.UniqueName +
                       "',true);");
      c.Style.Add("float", "left");

      StringWriter sw = new StringWriter();
      HtmlTextWriter vWriter = new HtmlTextWriter(sw);
      c.RenderControl(vWriter);

      n.Text = sw.ToString() + n.Text;
    }

    #endregion

    #region AddCheckbox(System.Web.UI.WebControls.TreeNode,SydeMex.CyriTia.Base.THierarchy) ...

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddCheckbox(TreeNode n, THierarchy h)
    {
      HtmlInputCheckBox c = new HtmlInputCheckBox();
      // State is tested bitwise, so the box is checked whenever the hsActive flag is set, whatever
      // other flags are present.
      c.Checked = (h.State & THierarchyState.hsActive) == THierarchyState.hsActive;
      c.Attributes.Add("onclick",
                       "postBackAlt('" + h.UniqueName +
                       "',false);");
      c.Style.Add("float", "left");

      StringWriter sw = new StringWriter();
      HtmlTextWriter vWriter = new HtmlTextWriter(sw);
      c.RenderControl(vWriter);

      n.Text = sw.ToString() + n.Text;
    }

    #endregion
      
    #region FindChildNodes(string,System.Web.UI.WebControls.TreeNode) ...

    /// <summary>
    /// Scans only the direct children, comparing whole node text exactly, and returns the first
    /// match or null when none matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private TreeNode FindChildNodes(string name, TreeNode parent)
    {
      foreach (TreeNode n in parent.ChildNodes)
        if (n.Text == name)
          return n;

      return null;
    }

    #endregion
      
    #region MarkMeasuresForTree(string,bool) ...

    /// <summary>
    /// The span carries the measures CSS class only when IsMoveCursor is true; otherwise it is a
    /// bare span.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string MarkMeasuresForTree(string displayName, bool IsMoveCursor)
    {
      string st = "";
      if (IsMoveCursor)
        st = " class='rscMainTree_LinkAxisMeasures' ";

      return "<span" + st + ">" + displayName + "</span>";
    }

    #endregion

    #region MarkHierarchiesForTree(string,bool) ...

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string MarkHierarchiesForTree(string displayName, bool IsMoveCursor)
    {
      string st = "";
      if (IsMoveCursor)
        st = " class='rscMainTree_LinkAxisHierarchies' ";

      return "<span" + st + ">" + displayName + "</span>";
    }

    #endregion

    #region RenderBeginTag(System.Web.UI.HtmlTextWriter) ...

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RenderBeginTag(HtmlTextWriter writer)
    {
      // Emits an HTML comment carrying the assembly version ahead of the control's markup.
      writer.Write("\n<!-- CyriTia OLAP Grid for ASP.NET, v" +
        typeof(TOLAPGrid).Assembly.GetName().Version.ToString() + ", http://www.olap-grid.example -->\n");

      // Overflow is hidden only on axes with an explicit size. With both sizes set, a single
      // Overflow style covers both axes.
      if ((Width != Unit.Empty) && (Height != Unit.Empty))
        writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "hidden");
      else
      {
        if (Width != Unit.Empty)
          writer.AddStyleAttribute(HtmlTextWriterStyle.OverflowX, "hidden");
        if (Height != Unit.Empty)
          writer.AddStyleAttribute(HtmlTextWriterStyle.OverflowY, "hidden");
      }

      // Style attributes added before this call are consumed by the base outer element. Everything
      // added afterwards applies to the table.
      base.RenderBeginTag(writer);

      // Outside design mode, the table starts hidden when the browser is IE.
      if (!(DesignMode) && (IsIE))
        writer.AddAttribute("VISIBILITY", "hidden");

      // A negative padding or spacing leaves the attribute off, so the browser default applies.
      if (CellPadding >= 0)
        writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, CellPadding.ToString());

      if (CellSpacing >= 0)
        writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, CellSpacing.ToString());

      // Zero spacing also collapses the borders, so adjacent cell borders merge.
      if (CellSpacing == 0)
        writer.AddStyleAttribute(HtmlTextWriterStyle.BorderCollapse, "collapse");

      // Maps GridLines to the HTML rules attribute: Horizontal gives "rows", Vertical gives "cols"
      // and Both gives "all". None writes no rules attribute.
      if (GridLines != GridLines.None)
      {
        string ss = String.Empty;
        switch (GridLines)
        {
          case GridLines.Horizontal:
            ss = "rows";
            break;
          case GridLines.Vertical:
            ss = "cols";
            break;
          case GridLines.Both:
            ss = "all";
            break;
        }
        writer.AddAttribute(HtmlTextWriterAttribute.Rules, ss);
      }

      string back = BackImageUrl;
      if (back != "")
        writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, back);

      if (Height != Unit.Empty)
        writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());

      // The table always fills the width of the outer element, while height is written only when
      // one is set.
      writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");

      // For browsers other than IE with grid lines, the table's own border is set to 0.
      if (!(DesignMode) && !(IsIE) && (GridLines != GridLines.None))
        writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");

      writer.RenderBeginTag(HtmlTextWriterTag.Table);
    }

    #endregion

    #region RenderEndTag(System.Web.UI.HtmlTextWriter) ...

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RenderEndTag(HtmlTextWriter writer)
    {
      // Closes the table first, then lets the base class close the outer element, mirroring the
      // nesting in RenderBeginTag.
      writer.RenderEndTag();

      base.RenderEndTag(writer);
    }

    #endregion

    #region AddAttributesToRender(System.Web.UI.HtmlTextWriter) ...

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AddAttributesToRender(HtmlTextWriter writer)
    {
      base.AddAttributesToRender(writer);

      // The border defaults to "1" and is always written, even when the control style was never
      // created.
      string s = "1";

      if (ControlStyleCreated)
      {
        if (writer is Html32TextWriter)
        {
          // A bordercolor attribute is added only for HTML 3.2 writers and only when a color is
          // set.
          Color c = BorderColor;
          if (!c.IsEmpty)
          {
            writer.AddAttribute(HtmlTextWriterAttribute.Bordercolor,
              ColorTranslator.ToHtml(c));
          }
        }

        Unit borderWidth = BorderWidth;
        if (GridLines != GridLines.None)
        {
          // Only a pixel width is used, truncated to an integer: 2.5px gives "2", while 2em or an
          // empty width gives "1".
          if (borderWidth.IsEmpty || (borderWidth.Type != UnitType.Pixel))
            s = "1";
          else
            s = ((int)borderWidth.Value).ToString();
        }
      }

      writer.AddAttribute(HtmlTextWriterAttribute.Border, s);
    }

    #endregion

    #region OnPreRender(System.EventArgs) ...

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPreRender(EventArgs e)
    {
      base.OnPreRender(e);

      if (!(DesignMode))
      {
        // An exception saved during an earlier callback is rethrown on the next normal request, so
        // it surfaces instead of being lost.
        if (!(Page.IsCallback) && (callbackException != null))
          throw callbackException;

        // The width and height (as strings: a unit such as "100%" is part of them) are written into
        // the array twice, together with the client ID, for use by the browser scripts. The "jsENV"
        // key registers the block once per page; it holds its own script tags.
        Page.ClientScript.RegisterClientScriptBlock(typeof(TOLAPGrid), "jsENV",
          @"<script type=""text/javascript"">
                    CyriTia_jsVariables = [true, '" + Width.ToString() + "', '" + Height.ToString() + @"', '" +
          Width.ToString() + "', '" + Height.ToString() + "', '" + ClientID + @"'];
                    </script>", false);

        // The grid styles its own tree only when no separate tree control is attached.
        if (fSeparatedTree == null)
          _cubestructurestyle.UpdateTreeStyles(_FTree);
        // bool.ToString gives "True" or "False", so it is lowercased to form a valid JavaScript
        // literal.
        Page.ClientScript.RegisterClientScriptBlock(typeof(TOLAPGrid), "HasSeparatedControls", @"<script type=""text/javascript"">HasSeparatedControls = " + HasSeparatedControls.ToString().ToLower() + ";</script>", false);

        // Session data is initialized before FillTree, and only when the grid is Active.
        if (Active)
          InitSessionData();

        if (fSeparatedTree == null)
          FillTree();
      }
    }
    #endregion

    #region TOLAPGrid() ...
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TOLAPGrid()
    {
      // Initial capacity for four pivot panel types.
      fPivotControls = new Dictionary<PivotPanelType, TPivotControl>(4);
      fHierarchyEditorStyle = new THierarchyEditorStyle();
      _cubestructurestyle = new TCubeStructureStyle();
      _fPopupStyle = new Style();
      _fPopupHoverStyle = new Style();

      // The axes layout receives this control as its owner.
      FLayout = new TAxesLayout(this);
      FUseFixedHeaders = true;

      fHideDimensionNameIfPossible = true;

      pivotPanelStyle = new TableStyle();
      internalGridStyle = new TableStyle();

      internalGridStyle.HorizontalAlign = HorizontalAlign.Left;

      internalGridStyle.CellPadding = 1;

      fDraggedItemStyle = new Style();

      levelCellStyle = new TableItemStyle2();
      memberCellStyle = new TableItemStyle2();
      memberCellStyleAlt = new TableItemStyle2();
      memberGroupCellStyle = new TableItemStyle2();
      _dataCellStyle = new TableItemStyle2();
      _dataCellStyleAlt = new TableItemStyle2();
      memberTotalCellStyle = new TableItemStyle2();
      memberVertTotalCellStyle = new TableItemStyle2();
      memberVertTotalCellStyleAlt = new TableItemStyle2();
      dataTotalCellStyle = new TableItemStyle2();
      dataGrandTotalCellStyle = new TableItemStyle2();
      dataVertTotalCellStyle = new TableItemStyle2();
      dataVertTotalCellStyleAlt = new TableItemStyle2();
      pivotAreaStyle = new TableItemStyle2();
      // Data cells default to right alignment, unlike the left-aligned internal grid.
      _dataCellStyle.HorizontalAlign = HorizontalAlign.Right;

      // With both sizes defaulting to 100%, RenderBeginTag emits overflow hidden unless a size is
      // cleared.
      Width = new Unit("100%");
      Height = new Unit("100%");
      internalGridStyle.BackColor = Color.White;

      icol = -1;
      irow = -1;

      // Pivot areas get an inset one-pixel border and pivot panels an outset one, so the two
      // render differently.
      pivotAreaStyle.BorderStyle = BorderStyle.Inset;
      pivotAreaStyle.BorderWidth = new Unit("1px");

      PivotPanelStyle.BorderStyle = BorderStyle.Outset;
      PivotPanelStyle.BorderWidth = new Unit("1px");

      PopupMenuStyle.BorderStyle = BorderStyle.Outset;
      PopupMenuStyle.BorderWidth = new Unit("1px");
      PopupMenuStyle.BackColor = Color.White;
      DataCellStyle.Wrap = false;

      // The dragged item defaults to a pale background with a solid one-pixel black border.
      fDraggedItemStyle.BackColor = Color.LemonChiffon;
      fDraggedItemStyle.BorderColor = Color.Black;
      fDraggedItemStyle.BorderStyle = BorderStyle.Solid;
      fDraggedItemStyle.BorderWidth = new Unit(1, UnitType.Pixel);
    }
    #endregion
    
    #endregion Methods
  }
}
