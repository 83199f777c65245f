/*
 * Renders one pivot panel of a TOLAPGrid as a standalone web control. The panel shows either the
 * hierarchies on the column, row or page axis, or the visible measures, and each item is a
 * draggable cell holding its caption and a filter picture. At load the control copies its item
 * style from the grid and registers itself in the grid's fPivotControls under its PanelType, so
 * each grid accepts one control per type. RenderContents wraps the panel in a div that carries a
 * fixed id and the drop handlers, then DoRenderContents writes the table of items;
 * CallbackContents writes that same table to a string without the div. Browser checks decide which
 * drag, drop and click scripts go on each tag, and in design mode RenderDesignContents draws
 * placeholder items instead of grid data.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Resources;

using SydeMex.CyriTia;
using SydeMex.CyriTia.Common;
using System.Runtime.InteropServices;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// TPivotControl represents a pivot panel separated from the OLAP Grid control. In general, a Pivot panel is a control which provides an easy drag-and-drop moving of the hierarchies between the Columns axis, the Rows axis, the Page axis, and the left most column of the Grid. It is possible to set individual visibility for each panel.
    /// <para>In addition, it is possible to set the caption style, the width and the alignment of the panel table by means of the <see cref="PivotPanelStyle"/> property.</para>
    /// <para>The control can be dragged from the Toolbox of Visual Studio&#174; panel and placed on a form. After placing it on a form, use the <see cref="GridID"/> property to set the ID of the SydeMex.CyriTia TOLAPGrid component to connect the control with.</para>
    /// <para>Use the <see cref="PanelType"/> property to specifiy the panel this instance represents.</para>
    /// <para><b>Note:</b> if the TOLAPControl property <see cref="TOLAPGrid.ShowFlatOptions"/> is set to <c>True</c>, all pivot panels are set to invisible.</para> 
    /// </summary>
    [ToolboxBitmap(typeof(TPivotControl), "PivotControl.bmp")]
    [Description("Represents a pivot panel separated from the OLAP Grid.")]
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TPivotControl : TGridRelatedControl
    {
        #region Fields

        /// <summary>
        /// Backing delegate for OnRenderPivotPanel; DoRenderContents tests it for null before each
        /// item and, when handlers are attached, lets them rewrite the caption text.
        /// </summary>
        TRenderPivotEvent fOnRenderPivotPanel;
        /// <summary>
        /// Style applied to every per-item nested table; it is created once in the constructor and
        /// exposed read-only through PivotPanelStyle, so markup persistence and OnLoad change its
        /// values in place rather than replacing the instance.
        /// </summary>
        TableStyle fPivotPanelStyle;
        #endregion

        /// <summary>
        /// The constructor.
        /// </summary>
        public TPivotControl()
            : base()
        {
            // Each item's table starts with a 1-pixel outset border, while the control itself gets
            // a 1-pixel inset border; OnLoad later copies the grid's PivotPanelStyle onto the item
            // style, so values set on the grid take over.
            fPivotPanelStyle = new TableStyle();
            fPivotPanelStyle.BorderStyle = BorderStyle.Outset;
            fPivotPanelStyle.BorderWidth = new Unit(1);
            BorderStyle = BorderStyle.Inset;
            BorderWidth = new Unit(1);
        }
        /// <summary>
        /// Gets or sets the orientation of the pivot panel, i.e vertical or horizontal.
        /// </summary>
        [Themeable(false)]
        [Category("Appearance")]
        [DefaultValue(Orientation.Vertical)]
        [Description("Gets or sets the orientation of the pivot panel.")]
        public Orientation Orientation
        {
            get
            {
                // Only the presence of the key matters: the setter stores true for Horizontal and
                // removes the key for Vertical, so the default costs nothing in view state and any
                // stored value reads back as Horizontal.
                if (ViewState["Orientation"] != null)
                    return Orientation.Horizontal;
                else
                    return Orientation.Vertical;
            }
            set
            {
                // Vertical is the default, so it is represented by the absence of the key rather
                // than by a stored value.
                if (value == Orientation.Vertical)
                    ViewState.Remove("Orientation");
                else
                    ViewState["Orientation"] = true;
            }
        }
        /// <summary>
        /// Gets or sets the type of the pivot panel represented by the control.
        /// </summary>
        [Themeable(false)]
        [Category("Behavior")]
        [DefaultValue(PivotPanelType.Undefined)]
        [Description("Defines the type of the pivot panel represented by the control.")]
        public PivotPanelType PanelType
        {
            get
            {
                // Undefined is the default and is never stored; OnLoad refuses it at run time once
                // a grid is attached.
                if (ViewState["PanelType"] != null)
                    return (PivotPanelType)ViewState["PanelType"];
                else
                    return PivotPanelType.Undefined;
            }
            set
            {
                // Removing the key for Undefined keeps the getter's fallback and the stored state
                // in agreement.
                if (value == PivotPanelType.Undefined)
                    ViewState.Remove("PanelType");
                else
                    ViewState["PanelType"] = value;
            }
        }

        /// <summary>
        /// Called when a grid is attached. Only TOLAPGrid supports separate pivot panels, so any
        /// other grid type throws an exception with a resource text, and an accepted grid is
        /// flagged with HasSeparatedPivots.
        /// </summary>
        internal override void DoSetGrid(TOLAPGridGeneric grid)
        {
            if (!(grid is TOLAPGrid))
                throw new Exception(RadarUtils.GetResStr("NotSupportedSeparatedPivotControl"));
            else
                (grid as TOLAPGrid).HasSeparatedPivots = true;
        }
        /// <summary>
        /// Returns reference to the OLAP grid this control belongs to.
        /// </summary>
        internal TOLAPGrid Grid { get { return base.Grid as TOLAPGrid; } }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad runs before the grid checks below. When Grid is null, the validation and
            // registration are skipped, but the style is still registered with the page header.
            base.OnLoad(e);
            if (Grid != null)
            {
                if (!DesignMode)
                {
                    // A panel type must be chosen at run time, because DoRenderContents and the
                    // fixed div ids depend on it; design mode tolerates Undefined and only shows a
                    // warning.
                    if (PanelType == PivotPanelType.Undefined)
                        throw new InvalidOperationException("Set the " + this.ID + ".PanelType property according to the type of the pivot panel this control should represent.");
                }
                // The grid's panel style is copied in on every load, so the properties set on the
                // grid's style replace the ones given in this control's markup.
                fPivotPanelStyle.CopyFrom(Grid.PivotPanelStyle);
                // fPivotControls is keyed by panel type, so at most one control per panel type can
                // attach to a grid; a second one throws here.
                if (Grid.fPivotControls.ContainsKey(PanelType))
                    throw new InvalidOperationException("Can't assign more than one pivot control of type " + GridID + ".PanelType to the Grid OLAPGrid.PivotControls. " + PanelType.ToString() + ". Use OnGenerateLinkedControls event for it.");
                Grid.fPivotControls.Add(PanelType, this);
            }
            // RegisterStyle needs a server-side page header (runat="server"), because Page.Header
            // is null without one; it registers the item style as a CSS rule in the header.
            Page.Header.StyleSheet.RegisterStyle(fPivotPanelStyle, null);

        }

        protected override void OnPreRender(EventArgs e)
        {
            // At run time the grid check runs before the base pre-render; RenderContents repeats
            // the check with false and uses its result to decide whether to render at all.
            if (!DesignMode)
                CheckGridAssigned(true);
            base.OnPreRender(e);
        }

        /// <summary>
        /// Occurs during rendering of the pivot panels, and allows changing the text to be displayed on the panels.
        /// </summary>
        [Description("Raises during the rendering the Pivot panels, and allows changing text displayed on the panels")]
        public event TRenderPivotEvent OnRenderPivotPanel
        {
            // Handlers are kept in fOnRenderPivotPanel and invoked once per rendered hierarchy or
            // visible measure, each time with the HTML-encoded display name as the starting text.
            add { fOnRenderPivotPanel += value; }
            remove { fOnRenderPivotPanel -= value; }
        }
        /// <summary>
        /// Describes the style of the grid pivot panels, i.e the width, and the height.
        /// </summary>
        [DefaultValue((string)null)]
        [Category("Styles")]
        [Description("Describes the style of the grid pivot panels")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public TableStyle PivotPanelStyle
        {
            get
            {
                // There is no setter: the instance made in the constructor is kept, and
                // inner-property persistence fills its values in place.
                return fPivotPanelStyle;
            }
        }

        /// <summary>
        /// Defines whether to turn on or turn off the content wrapping in the pivot-panels. Default is True.
        /// </summary>
        [DefaultValue(true)]
        [Category("Styles")]
        [Description("Defines whether the content wrapping of pivot-panels is possible.")]
        public bool WordWrap
        {
            // Wrapping is the default and is not stored; only false is kept in view state, and the
            // renderers then add white-space:nowrap to each item's caption cell.
            get { return ViewState["WordWrap"] == null; }
            set
            {
                if (value)
                    ViewState.Remove("WordWrap");
                else
                    ViewState["WordWrap"] = false;
            }
        }

        internal string CallbackContents()
        {
            // Renders only the panel table, without the outer div, id and drop handlers that
            // RenderContents adds around it.
            StringWriter sw = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(sw);
            DoRenderContents(writer);
            return sw.ToString().Replace("\r", "r");
        }

        private void DoRenderContents(HtmlTextWriter writer)
        {
            // panelID names the panel in the drag scripts and PanelHierarchies is the grid's axis
            // list; the measures panel leaves both unset and takes the other branch below.
            string panelID = ""; IList<THierarchy> PanelHierarchies = null;
            switch (PanelType)
            {
                case PivotPanelType.ColumnPivotPanel:
                    {
                        panelID = "columnPivotPanel";
                        PanelHierarchies = Grid.AxesLayout.fColumnAxis;
                        break;
                    }
                case PivotPanelType.PagePivotPanel:
                    {
                        panelID = "pagePivotPanel";
                        PanelHierarchies = Grid.AxesLayout.fPageAxis;
                        break;
                    }
                case PivotPanelType.RowPivotPanel:
                    {
                        panelID = "rowPivotPanel";
                        PanelHierarchies = Grid.AxesLayout.fRowAxis;
                        break;
                    }
            }

            // In the outer table, Horizontal orientation puts all items in one shared row and
            // Vertical gives each item its own row; every begin and end call below is paired on
            // the same orientation test, so the tags stay balanced.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table); //higher Table

            // Both filter pictures are resolved once per render, and IE6 gets its own image files.
            string collapseImg = ImageUrl(IsIE6 ? "pp_collapse_button_ie6.gif" : "pp_collapse_button.gif");
            string noFilterImg = ImageUrl(IsIE6 ? "pp_no_filter_button_ie6.gif" : "pp_no_filter_button.gif");

            if (PanelType != PivotPanelType.MeasuresPivotPanel)
            {
                if (Orientation == Orientation.Horizontal)
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                // The loop visits the axis in order; the index i goes into the drag script and the
                // hierarchyid attribute, which tells the client the position of the moved
                // hierarchy.
                for (int i = 0; i < PanelHierarchies.Count; i++)
                {
                    THierarchy Hierarchy = PanelHierarchies[i];
                    if (Orientation == Orientation.Vertical)
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    // Attributes added before RenderBeginTag queue onto the next tag, so valign,
                    // the drag handlers and hierarchyid all land on the item's td opened below.
                    writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                    if (!DesignMode)
                    {
                        if (IsIE)
                        {
                            // panelID goes into the script without quotes, so the client code
                            // receives it as an identifier, not a string; findParentTag('Tr')
                            // passes the item's row as the drag source.
                            writer.AddAttribute("ondragstart", "if (document.selection) document.selection.clear(); pivotControlDrag(this.findParentTag('Tr')," +
                                panelID + "," + i.ToString() + ");");
                            // hierarchyid packs the unique name, panel id and index, separated by
                            // semicolons; for the third hierarchy of the row panel the value ends
                            // in ";rowPivotPanel;2".
                            writer.AddAttribute("hierarchyid", Hierarchy.UniqueName + ";" + panelID + ";" + i.ToString());
                            // The drag handler clears the selection while dragging. Of the two
                            // onMouseOut handlers queued on the same tag, only the later one
                            // reaches the cell.
                            writer.AddAttribute("ondrag", "if (document.all) document.selection.clear();");
                            writer.AddAttribute("onMouseOut", "this.end=false; clearTimeout(this.timer);");
                            writer.AddAttribute("onMouseOut", "this.timer = Timer(this,'handleToolTipMouseOverTable(' + this.event.innerX() + ',' + this.event.innerY() + ',this)'); this.timer();");
                        }
                        else
                        {
                            // Non-IE browsers use the HTML5 draggable attribute and receive the
                            // event object as the first argument of pivotControlDrag.
                            writer.AddAttribute("hierarchyid", Hierarchy.UniqueName + ";" + panelID + ";" + i.ToString());
                            writer.AddAttribute("draggable", "true");
                            writer.AddAttribute("onDragStart", "pivotControlDrag(event,  this," + panelID + "," + i.ToString() + ");");
                        }
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    // Each item is a nested table with two cells, the caption and the filter
                    // picture, styled by the item style and stretched to the full width of the
                    // item cell.
                    fPivotPanelStyle.AddAttributesToRender(writer);
                    writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr); //Two cells - for 
                    // The nowrap style queues onto the caption td opened below, not onto the row.
                    if (!WordWrap)
                        writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");

                    writer.RenderBeginTag(HtmlTextWriterTag.Td); //text content
                    // The handler receives the hierarchy and its HTML-encoded display name;
                    // whatever it leaves in args.Text is written as raw HTML inside the div built
                    // by MarkHierarchiesForTree.
                    if (fOnRenderPivotPanel != null)
                    {
                        TRenderPivotArgs args = new TRenderPivotArgs(Hierarchy, HttpUtility.HtmlEncode(Hierarchy.DisplayName));
                        fOnRenderPivotPanel(this, args);
                        writer.Write(MarkHierarchiesForTree(args.Text, true));
                    }
                    else
                        writer.Write(MarkHierarchiesForTree(HttpUtility.HtmlEncode(Hierarchy.DisplayName), true));
                    writer.RenderEndTag(); // td with text content

                    writer.RenderBeginTag(HtmlTextWriterTag.Td); // the cell width filter picto
                    // A hierarchy filtered by members or by level filters shows the collapse
                    // picture; any other hierarchy shows the no-filter picture.
                    string img = Hierarchy.Filtered || Hierarchy.FilteredByLevelFilters ? collapseImg : noFilterImg;

                    // Only when both filtering and the hierarchy editor are allowed does the
                    // picture get a click handler, a pointer cursor and alt text; otherwise it is
                    // a plain image.
                    if (Hierarchy.AllowFilter && Hierarchy.AllowHierarchyEditor)
                    {
                        // JavaScriptStringEncode escapes the unique name for the single-quoted
                        // script strings below.
                        string jsUniqueName = HttpUtility.JavaScriptStringEncode(Hierarchy.UniqueName);
                        if (IsIE)
                            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "window.external.showHierarchyEditor('" + jsUniqueName + "'); ");
                        else
                        {
                            // On non-IE browsers a click uses window.showHierarchyEditor when the
                            // page defines it, and otherwise falls back to
                            // LoadPanelHierarchyEditor.
                            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "if (window.showHierarchyEditor != undefined){" +
                                    "window.showHierarchyEditor ('" + jsUniqueName + "', true);} else { LoadPanelHierarchyEditor('" + jsUniqueName + "'); }");
                        }
                        writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
                        if (!IsIE)
                            writer.AddAttribute("onMouseOver", "if (MouseSimulator != undefined) { MouseSimulator.init(event); }");
                        // The alt text is looked up in the grid's preferred language.
                        writer.AddAttribute(HtmlTextWriterAttribute.Alt, SydeMex.CyriTia.Common.RadarUtils.GetResStr("hierarchyeditor", Grid.fPreferredLang));
                    }
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, img);
                    writer.RenderBeginTag(HtmlTextWriterTag.Img); // filter img
                    writer.RenderEndTag(); // of img
                    // From here the end tags close, in order, the filter td, the item's row, the
                    // item table and the item's outer td.
                    writer.RenderEndTag();

                    writer.RenderEndTag();
                    writer.RenderEndTag(); //of pivot panel's table

                    writer.RenderEndTag();

                    // In Vertical orientation this closes the row opened for this item; in
                    // Horizontal the shared row stays open for the next item.
                    if (Orientation == Orientation.Vertical)
                        writer.RenderEndTag();
                }
                // After the items, a filler cell holding a non-breaking space takes up the
                // remaining space. In Vertical it sits in a row of its own, and in Horizontal it
                // gets width 100% on the shared row; the end tag after it closes that row in
                // either case.
                if (Orientation == Orientation.Vertical)
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                else
                    writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write("&nbsp;");
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            else
            {
                // The placeholder {PIVOTS} is replaced per measure with ", uniqueName" to finish
                // the event argument inside the quotes, before the closing parenthesis.
                string doPostback = "__doPostBack('__Page', 'MeasPP{PIVOTS}');";
                // Without a measures level, nothing is written inside the outer table.
                if (Grid.Measures.Level != null)
                {
                    if (Orientation == Orientation.Horizontal)
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    // i counts every member, hidden ones included, so the index in measureid and
                    // in the drag script is the position in Members: if member 0 is hidden, the
                    // first rendered measure carries index 1.
                    for (int i = 0; i < Grid.Measures.Level.Members.Count; i++)
                    {
                        TMember Measure = Grid.Measures.Level.Members[i];
                        if (Measure.Visible)
                        {
                            if (Orientation == Orientation.Vertical)
                                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                            if (!DesignMode)
                            {
                                // The returned reference is discarded; the call makes the page
                                // emit its postback script, so __doPostBack exists for the filter
                                // click below.
                                Page.ClientScript.GetPostBackEventReference(this, "MeasPP");
                                if (IsIE)
                                {
                                    // Measures have no panel id, so null is passed in its place,
                                    // and the IE call adds a trailing true that the hierarchy call
                                    // lacks.
                                    writer.AddAttribute("ondragstart", "pivotControlDrag(this.findParentTag('Tr'),  null," + i.ToString() + ",true);");
                                    // measureid follows the hierarchyid layout, with the literal
                                    // null in the panel slot; for the first member it ends in
                                    // ";null;0".
                                    writer.AddAttribute("measureid", Measure.UniqueName + ";null" + ";" + i.ToString());
                                    writer.AddAttribute("ondrag", "if (document.all) document.selection.clear();");
                                    writer.AddAttribute("onMouseOut", "this.end=false; clearTimeout(this.timer);");
                                    writer.AddAttribute("onMouseOut", "this.timer = Timer(this,'handleToolTipMouseOverTable(' + this.event.innerX() + ',' + this.event.innerY() + ',this)'); this.timer();");
                                }
                                else
                                {
                                    writer.AddAttribute("measureid", Measure.UniqueName + ";null;" + i.ToString());
                                    writer.AddAttribute("draggable", "true");
                                    writer.AddAttribute("onDragStart", "pivotControlDrag(event, this, null," + i.ToString() + ");");
                                }
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.Td);
                            fPivotPanelStyle.AddAttributesToRender(writer);
                            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                            writer.RenderBeginTag(HtmlTextWriterTag.Table);
                            writer.RenderBeginTag(HtmlTextWriterTag.Tr); //a row of the pivot panel's table
                            if (!WordWrap)
                                writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
                            writer.RenderBeginTag(HtmlTextWriterTag.Td); //a text content
                            if (fOnRenderPivotPanel != null)
                            {
                                // The handler receives the measure member instead of a hierarchy,
                                // and its text is written raw inside the div built by
                                // MarkMeasuresForTree.
                                TRenderPivotArgs args = new TRenderPivotArgs(Measure, HttpUtility.HtmlEncode(Measure.DisplayName));
                                fOnRenderPivotPanel(this, args);
                                writer.Write(MarkMeasuresForTree(args.Text, true));
                            }
                            else
                                writer.Write(MarkMeasuresForTree(HttpUtility.HtmlEncode(Measure.DisplayName), true));
                            writer.RenderEndTag(); // td with text content
                            // The filter picture cell is right-aligned here, unlike the one on the
                            // axis panels.
                            writer.AddAttribute(HtmlTextWriterAttribute.Align, "right");
                            writer.RenderBeginTag(HtmlTextWriterTag.Td); //a filter picto
                            // The picture shows collapse when the measure found by unique name has
                            // a filter set.
                            string filterImgSrc = Grid.Measures.Find(Measure.UniqueName).Filter != null ? collapseImg : noFilterImg;
                            // The measure's unique name goes into the script unencoded, inside the
                            // quoted event argument.
                            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, doPostback.Replace("{PIVOTS}", ", " + Measure.UniqueName));
                            // Unlike hierarchies, every visible measure's picture gets the click
                            // handler and pointer cursor, with no check of filter or editor
                            // permissions.
                            writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
                            writer.AddAttribute(HtmlTextWriterAttribute.Alt, SydeMex.CyriTia.Common.RadarUtils.GetResStr("measuresfilter", Grid.fPreferredLang));
                            writer.AddAttribute(HtmlTextWriterAttribute.Src, filterImgSrc);
                            writer.RenderBeginTag(HtmlTextWriterTag.Img); // filter img
                            writer.RenderEndTag(); // of img
                            writer.RenderEndTag(); //filter's td
                            writer.RenderEndTag(); // of the row of the table panel
                            writer.RenderEndTag(); // table panel
                            writer.RenderEndTag(); // of <td>
                            if (Orientation == Orientation.Vertical)
                                writer.RenderEndTag(); //</tR>
                        }
                    }
                    // This is the same filler cell as on the axis panels, written only when a
                    // measures level exists.
                    if (Orientation == Orientation.Vertical)
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    else
                        writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("&nbsp;");
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
            }

            // Closes the outer table opened at the start, for every panel type.
            writer.RenderEndTag(); //higher-level Table
        }

        private void RenderDesignContents(HtmlTextWriter writer)
        {
            // Design view has no grid data, so fixed captions stand in: one Measures item, or two
            // numbered items named after the axis.
            List<string> PanelHierarchies = new List<string>();
            if (PanelType == PivotPanelType.MeasuresPivotPanel)
                PanelHierarchies.Add("Measures");
            else
            {
                string Name;
                switch (PanelType)
                {
                    case PivotPanelType.ColumnPivotPanel:
                        Name = "Columns";
                        break;
                    case PivotPanelType.RowPivotPanel:
                        Name = "Rows";
                        break;
                    // Undefined also lands here and is shown as Page items.
                    default:
                        Name = "Page";
                        break;
                }
                PanelHierarchies.Add(Name + " Hierarchy 1");
                PanelHierarchies.Add(Name + " Hierarchy 2");
            }

            // A 100%-wide div wraps the table, taking the place of the div that RenderContents
            // writes at run time.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Div); //higher Table
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table); //higher Table

            // The layout matches DoRenderContents, but every item shows the no-filter picture and
            // carries no scripts.
            string noFilterImg = ImageUrl(IsIE6 ? "pp_no_filter_button_ie6.gif" : "pp_no_filter_button.gif");

            if (Orientation == Orientation.Horizontal)
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (string Hierarchy in PanelHierarchies)
            {
                if (Orientation == Orientation.Vertical)
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);

                fPivotPanelStyle.AddAttributesToRender(writer);
                writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr); //Two cells - for 
                if (!WordWrap)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");

                writer.RenderBeginTag(HtmlTextWriterTag.Td); //text content
                writer.Write(Hierarchy);
                writer.RenderEndTag(); // td with text content

                writer.RenderBeginTag(HtmlTextWriterTag.Td); // the cell width filter picto
                string img = noFilterImg;
                // The alt text uses the resource lookup without a language argument, because no
                // grid supplies a preferred language here.
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, SydeMex.CyriTia.Common.RadarUtils.GetResStr("hierarchyeditor"));
                writer.AddAttribute(HtmlTextWriterAttribute.Src, img);
                writer.RenderBeginTag(HtmlTextWriterTag.Img); // filter img
                writer.RenderEndTag(); // of img
                writer.RenderEndTag();

                writer.RenderEndTag();
                writer.RenderEndTag(); //of pivot panel's table

                writer.RenderEndTag();

                if (Orientation == Orientation.Vertical)
                    writer.RenderEndTag();

            }
            // Filler cell, laid out the same way as at run time.
            if (Orientation == Orientation.Vertical)
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("&nbsp;");
            writer.RenderEndTag();
            writer.RenderEndTag();


            writer.RenderEndTag(); //higher-level Table

            // Closes the wrapping div.
            writer.RenderEndTag();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // In design mode, warnings for a missing GridID or PanelType are written above the
            // placeholder panel, and the run-time path below is not reached.
            if (this.DesignMode)
            {
                if (String.IsNullOrEmpty(GridID))
                    writer.Write("You need to set up the <b>GridID</b> property in order the control to work");
                if (PanelType == PivotPanelType.Undefined)
                    writer.Write("<br /><b>You need to set up the PanelType property in order the control to work</b>");
                RenderDesignContents(writer);
                return;
            }
            else
            {
                // With no grid attached, nothing is rendered.
                if (!CheckGridAssigned(false))
                    return;
            }

            string panelID = "";
            // Each panel type gives the outer div a fixed id, and panelID holds the same text for
            // the drop script; for the measures panel panelID stays empty.
            switch (PanelType)
            {
                case PivotPanelType.ColumnPivotPanel:
                    {
                        panelID = "columnPivotPanel";
                        IList<THierarchy> PanelHierarchies = Grid.AxesLayout.fColumnAxis;
                        writer.AddAttribute(HtmlTextWriterAttribute.Id, "columnPivotPanel");
                        break;
                    }
                case PivotPanelType.PagePivotPanel:
                    {
                        panelID = "pagePivotPanel";
                        IList<THierarchy> PanelHierarchies = Grid.AxesLayout.fPageAxis;
                        writer.AddAttribute(HtmlTextWriterAttribute.Id, "pagePivotPanel");
                        break;
                    }
                case PivotPanelType.RowPivotPanel:
                    {
                        panelID = "rowPivotPanel";
                        IList<THierarchy> PanelHierarchies = Grid.AxesLayout.fRowAxis;
                        writer.AddAttribute(HtmlTextWriterAttribute.Id, "rowPivotPanel");
                        break;
                    }
                case PivotPanelType.MeasuresPivotPanel:
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, "measuresPivotPanel");
                    break;
            }

            if (!DesignMode)
            {
                // IE calls pivotDropMeasures on drop, while other browsers call pivotControlDrop
                // with the event; both then call pivotControlDragEnd.
                if (IsIE)
                {
                    writer.AddAttribute("ondrop", "pivotDropMeasures(" + panelID + "); pivotControlDragEnd();");
                }
                else
                {
                    writer.AddAttribute("onDrop", "pivotControlDrop(event," + panelID + "); pivotControlDragEnd();");
                }
            }
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");

            // IE also ends the drag on the panel's dragend event.
            if (!DesignMode)
                if (IsIE)
                    writer.AddAttribute("ondragend", "pivotControlDragEnd();");

            // The queued id, drop handlers and width all land on this div.
            writer.RenderBeginTag(HtmlTextWriterTag.Div); //higher Table

            DoRenderContents(writer);

            writer.RenderEndTag();
        }

        /// <summary>
        /// Wraps the caption in a div with a small right margin and padding; both callers pass
        /// true, which adds a move cursor over the draggable caption.
        /// </summary>
        private string MarkMeasuresForTree(string displayName, bool IsMoveCursor)
        {
            string StrFontStyle = "";
            if (IsMoveCursor)
                StrFontStyle = "cursor:move; ";

            return "<div style=\"" + StrFontStyle + " margin-right: 1px; padding-right: 3px; \">" + displayName + "</div>";
        }

        /// <summary>
        /// Works like MarkMeasuresForTree, but adds the prettyText class and places the cursor
        /// style after the margin and padding.
        /// </summary>
        private string MarkHierarchiesForTree(string displayName, bool IsMoveCursor)
        {
            string StrFontStyle = "";
            if (IsMoveCursor)
                StrFontStyle = "cursor:move; ";
            return "<div class=\"prettyText\" style=\" margin-right: 1px; padding-right: 3px;" +
                StrFontStyle + "\">" + displayName + "</div>";
        }
    }
}
