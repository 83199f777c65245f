/*
 * Renders one pivot area of a TOLAPGrid as a standalone HTML table: the column, row or page area,
 * or the measures area. Each item in the area gets drag-and-drop hooks and a filter icon. In
 * OnLoad the control registers itself in the grid's fPivotControls dictionary, keyed by PanelType,
 * so each grid accepts at most one control per panel type. DoSetGrid switches the grid into
 * HasSeparatedPivots mode. RenderContents wraps the table in a div that carries an area id and a
 * whole-area drop handler, while DoRenderContents builds the table itself and is reused by
 * CallbackContents to return the same markup as a string. In the designer, RenderDesignContents
 * draws placeholder items and never reads the grid.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.IO;
using System.Drawing;
using SydeMex.CyriTia;
using SydeMex.WebGrid.Common;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Represents a pivot panel separated from the OLAP Grid. <br/>
    /// To use the TPivotControl and the TOLAPGrid on the same page, the TOLAPGrid.HasSeparatedPivots property must be set to <b>true</b>.
    /// </summary>
    /// <seealso>SydeMex.CyriTia.TOLAPGrid</seealso>
    [ParseChildren(true), PersistChildren(false), ToolboxBitmap(typeof(TPivotControl), "PivotControl.bmp"), ToolboxItem(false), Description("Represents a pivot panel separated from the OLAP Grid."), Browsable(false)]
    public class TPivotControl : TGridRelatedControl
    {
        /// <summary>
        /// Gives each item's inner table an outset 1px border and the control itself an inset 1px
        /// border, so the items look raised inside a sunken panel.
        /// </summary>
        public TPivotControl()
        {
            PivotPanelStyle.BorderStyle = BorderStyle.Outset;
            PivotPanelStyle.BorderWidth = new Unit("1px");
            BorderStyle = BorderStyle.Inset;
            BorderWidth = new Unit("1px");
        }


        /// <summary>Sets or returns the [<see cref="SydeMex.CyriTia.Web.TPivotControl">TPivotControl</see>] orientation.</summary>
        /// <returns>Orientation orientation</returns>
        [Description("Gets or sets the orientation of the pivot panel."), Themeable(false), Category("Appearance"), DefaultValue(Orientation.Vertical)]
        public Orientation Orientation
        {
            // Only the presence of the key is tested and the stored value is ignored: any entry
            // means Horizontal, and no entry means Vertical.
            get
            {
                object v = ViewState["Orientation"];
                if (v != null)
                    return Orientation.Horizontal;
                else
                    return Orientation.Vertical;
            }
            set
            {
                // Vertical is the default, so it is stored by removing the key, and only
                // Horizontal leaves an entry in ViewState.
                if (value == Orientation.Vertical)
                    ViewState.Remove("Orientation");
                else
                    ViewState["Orientation"] = true;
            }
        }

        /// <summary>Sets or returns the panel type represented by the pivot control.</summary>
        /// <returns>PivotPanelType panel type.</returns>
        [Description("Defines the type of the pivot panel represented by the control."), DefaultValue(PivotPanelType.Undefined), Category("Behavior"), Themeable(false)]
        public PivotPanelType PanelType
        {
            // Casts the stored value back to the enum; when no key is present the result is
            // Undefined, which matches the DefaultValue attribute.
            get
            {
                var v = ViewState["PanelType"];
                if (v != null)
                    return (PivotPanelType)v;
                else
                    return PivotPanelType.Undefined;
            }
            set
            {
                // Undefined is stored by removing the key rather than by saving the value, which
                // mirrors the getter's fallback.
                if (value == PivotPanelType.Undefined)
                    ViewState.Remove("PanelType");
                else
                    ViewState["PanelType"] = value;
            }
        }

        /// <summary>
        /// Runs when the control is bound to a grid and accepts only a TOLAPGrid; any other grid
        /// type throws. Setting HasSeparatedPivots tells the grid that its pivot areas are drawn by
        /// separate controls.
        /// </summary>
        internal override void DoSetGrid(TOLAPGridGeneric grid)
        {
            if (grid is TOLAPGrid)
                ((TOLAPGrid)grid).HasSeparatedPivots = true;
            else
                throw new Exception("This control can be connected to the TOLAPGrid instance only");
        }

        /// <summary>
        /// Typed view of the base grid. It is null when no grid is bound or the bound grid is not a
        /// TOLAPGrid, so OnLoad tests it before use.
        /// </summary>
        internal TOLAPGrid Grid
        {
            get
            {
                return base.Grid as TOLAPGrid;
            }
        }

        /// <summary>Performs some actions needed before showing the control.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Registration with the grid happens only when a TOLAPGrid is bound; with no grid the
            // control still registers its style below.
            if (Grid != null)
            {
                // Outside the designer an undefined role throws, because both the dictionary key
                // and the rendered area depend on PanelType.
                if (!DesignMode)
                    if (PanelType == PivotPanelType.Undefined)
                        throw new InvalidOperationException("The role of the " + this.ID + " control is undefined. Please specify it by setting the PanelType property.");
                // Because the dictionary key is the panel type, a second control of the same type
                // on the same grid throws here instead of silently replacing the first.
                if ( Grid.fPivotControls.ContainsKey(PanelType))
                    throw new InvalidOperationException("The TOLAPGrid control (" + GridID + ") doesn't let more than one TPivotControl of the same type (" + PanelType + ") to be connected.");
                // The ContainsKey check just above guarantees that this Add never meets a
                // duplicate key.
                Grid.fPivotControls.Add(PanelType, this);
            }

            // Registers the shared item style in the page header's stylesheet, so Page.Header must
            // exist, which requires a head element marked runat=server. After registration,
            // AddAttributesToRender emits the generated CSS class for this style.
            Page.Header.StyleSheet.RegisterStyle(pivotPanelStyle, null);
        }

        /// <summary>
        /// Outside the designer the grid check runs with true before base prerendering.
        /// RenderContents repeats the check with false and simply skips output when it fails.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            if (!DesignMode)
                CheckGridAssigned(true);
            base.OnPreRender(e);
        }

        /// <summary>
        /// Raised once per rendered hierarchy or measure with its HTML-encoded display name.
        /// Whatever Text the handler leaves is written as-is, with no further encoding.
        /// </summary>
        [Description("Raises during the rendering the Pivot panels, and allows changing text displayed on the panels")]
        public event TRenderPivotEvent OnRenderPivotPanel;

        /// <summary>
        /// A single style instance is shared by every item's inner table, in both live and design
        /// rendering, and by the stylesheet registration in OnLoad.
        /// </summary>
        private TableStyle pivotPanelStyle = new TableStyle();
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Styles"), Description("Describes the style of the grid pivot panels"), DefaultValue(null), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public TableStyle PivotPanelStyle
        {
            get { return pivotPanelStyle; }
        }

        [Description("Defines whether the content wrapping of pivot-panels is possible."), DefaultValue(true), Category("Styles")]
        public bool WordWrap
        {
            // Defaults to true when nothing is stored; only false is kept in ViewState, and it
            // makes each item's text cell nowrap.
            get { return ViewState["WordWrap"] == null; }
            set
            {
                if (value)
                    ViewState.Remove("WordWrap");
                else
                    ViewState["WordWrap"] = false;
            }
        }

        // Uses for the callbacks
        internal string CallbackContents()
        {
            // Renders only the inner table into a string, without the outer div, area id or
            // whole-area drop handler that RenderContents adds.
            var tw = new StringWriter(); HtmlTextWriter writer = new HtmlTextWriter(tw);
            DoRenderContents(writer);
            return tw.ToString();
        }

        private void DoRenderContents(HtmlTextWriter writer)
        {
            // pt is the axis token passed to the client pivoting script, and hs holds that axis's
            // hierarchies. The measures panel leaves both unset, because its branch reads members
            // from Grid.Measures instead.
            string pt = ""; List<THierarchy> hs = null;
            switch (PanelType)
            {
                case (PivotPanelType.ColumnPivotPanel):
                    pt = "col";
                    hs = Grid.AxesLayout.fColumnAxis;
                    break;
                case (PivotPanelType.PagePivotPanel):
                    pt = "page";
                    hs = Grid.AxesLayout.fPageAxis;
                    break;
                case (PivotPanelType.RowPivotPanel):
                    pt = "row";
                    hs = Grid.AxesLayout.fRowAxis;
                    break;
            }

            // The outer table takes the full width of the control. Every item and the trailing
            // filler cell are rendered inside it.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            // IE6 gets the .gif-suffixed image names. Both URLs are computed once, before the item
            // loop.
            var filteredName = ImageUrl(IsIE6 ? "Filtered.png.gif" : "Filtered.png");
            var filterMenuName = ImageUrl(IsIE6 ? "FilteredMenu.png.gif" : "FilteredMenu.png");

            if (PanelType != PivotPanelType.MeasuresPivotPanel)
            {
                // In horizontal layout one row is opened before the loop and every item becomes a
                // cell in it. In vertical layout each item opens its own row.
                if (Orientation == Orientation.Horizontal)
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                // i is the hierarchy's position in the axis list, and it is passed to the pivoting
                // script as the drop index for that item.
                for (int i = 0; i < hs.Count; i++)
                {
                    THierarchy h = hs[i];
                    // The name is JavaScript-encoded because it is placed inside single-quoted
                    // string literals in the handlers below.
                    string hName = HttpUtility.JavaScriptStringEncode(h.UniqueName);
                    if (Orientation == Orientation.Vertical)
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    // Attributes added before RenderBeginTag apply to the next tag opened, which
                    // here is the item's outer cell, so the drag handlers land on that cell.
                    writer.AddAttribute(HtmlTextWriterAttribute.Valign, "center");
                    if (!DesignMode)
                    {
                        // IE uses native HTML drag events. Other browsers simulate dragging with
                        // mousedown and mouseup together with the global olapgrid_dragged.
                        if (IsIE)
                        {
                            writer.AddAttribute("ondrop", "olapgrid_manager.pivoting(olapgrid_dragged, '" + pt + "'," + i.ToString() + "); event.cancelBubble = true;");
                            writer.AddAttribute("ondragstart", "return olapgrid_manager.startDrag('" + hName + "')");
                            writer.AddAttribute("ondrag", "olapgrid_manager.drag(event)");
                            writer.AddAttribute("ondragend", "olapgrid_manager.dragEnd(event)");
                            writer.AddAttribute("onselectstart", "event.srcElement.dragDrop(); return false;");
                        }
                        else
                        {
                            // Checking olapgrid_stopdragging keeps a press that starts on the
                            // filter icon from also starting a drag, since the icon's mousedown
                            // handler sets that flag.
                            writer.AddAttribute("onmousedown", "if (olapgrid_stopdragging) return; olapgrid_manager.startDrag('" + hName + "', event)");
                            writer.AddAttribute("onmouseup", "if (olapgrid_stopdragging) return; if (olapgrid_dragged != null) { olapgrid_manager.pivoting(olapgrid_dragged, '" + pt + "'," + i.ToString() + "); olapgrid_manager.dragEnd(event); event.preventDefault(); event.stopPropagation();}");
                        }
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    // Applies the shared style, including its registered class, to each item's
                    // inner table.
                    pivotPanelStyle.AddAttributesToRender(writer);
                    writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    if (!WordWrap)
                        writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    if (OnRenderPivotPanel != null)
                    {
                        // The handler receives the hierarchy and its encoded name. Its result is
                        // wrapped in the hierarchy marker span exactly as it returns it.
                        TRenderPivotArgs p_args = new TRenderPivotArgs(h, HttpUtility.HtmlEncode(h.DisplayName));
                        OnRenderPivotPanel(this, p_args);
                        writer.Write(MarkHierarchiesForTree(p_args.Text, true));
                    }
                    else
                    {
                        writer.Write(MarkHierarchiesForTree(HttpUtility.HtmlEncode(h.DisplayName), true));
                    }
                    writer.RenderEndTag();
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);


                    // The filtered image is shown when the hierarchy has a member filter or a
                    // level filter; otherwise the plain filter-menu image is used.
                    string imageFiltered = h.Filtered || h.FilteredByLevelFilters ? filteredName : filterMenuName;
                    // The icon is always rendered, but its click handler, pointer cursor and alt
                    // text are added only when both AllowFilter and AllowHierarchyEditor are true.
                    if (h.AllowFilter)
                        if (h.AllowHierarchyEditor)
                        {
                            // A new HEditorManager opens only when no editor is open and
                            // olapgrid_callbackvaRia is null. The non-IE version also passes the
                            // event.
                            if (IsIE)
                                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "if ((olapgrid_heditor == null) && (olapgrid_callbackvaRia == null)) olapgrid_heditor = new HEditorManager('" + hName + "');");
                            else
                                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "if ((olapgrid_heditor == null) && (olapgrid_callbackvaRia == null)) olapgrid_heditor = new HEditorManager('" + hName + "', event);");
                            writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
                            if (!IsIE)
                                writer.AddAttribute("onmousedown", "olapgrid_stopdragging = true; event.stopPropagation();");
                            writer.AddAttribute(HtmlTextWriterAttribute.Alt, RadarUtils.GetResStr("rsFilter", Grid.fPreferredLang));
                        }
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, imageFiltered);
                    writer.RenderBeginTag(HtmlTextWriterTag.Img);
                    writer.RenderEndTag();

                    writer.RenderEndTag(); // td
                    writer.RenderEndTag(); // tr
                    writer.RenderEndTag(); // table
                    writer.RenderEndTag(); // td

                    if (Orientation == Orientation.Vertical)
                        writer.RenderEndTag(); // tr
                }
                // A trailing filler cell follows the items. In vertical layout it gets its own
                // row; in horizontal layout the width attribute lands on the filler cell, which
                // then takes the leftover space and pushes the items to the left.
                if (Orientation == Orientation.Vertical)
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                else
                    writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write("&nbsp;");
                writer.RenderEndTag(); // td
                // In vertical layout this closes the filler row. In horizontal layout it closes
                // the single row opened before the loop.
                writer.RenderEndTag(); // tr
            }
            // Measures pivot panel
            else
            {
                #region
                // The *** placeholder is replaced for each measure with showmfiltersettings and
                // the measure's encoded name.
                string scriptFilter = "olapgrid_manager.showDialog('***')";
                // When there is no measures level, the outer table is rendered empty.
                if (Grid.Measures.Level != null)
                {
                    if (Orientation == Orientation.Horizontal)
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    // i counts hidden members as well, so the drop index is the position in
                    // Members, not the position among visible measures.
                    for (int i = 0; i < Grid.Measures.Level.Members.Count; i++)
                    {
                        TMember m = Grid.Measures.Level.Members[i];
                        // Hidden measures produce no markup at all, not even an empty cell.
                        if (m.Visible)
                        {
                            string mName = HttpUtility.JavaScriptStringEncode(m.UniqueName);
                            if (Orientation == Orientation.Vertical)
                                writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                            if (!DesignMode)
                            {
                                Page.ClientScript.GetPostBackEventReference(this, "*****");
                                
                                if (IsIE)
                                {
                                    // An empty axis token tells the client pivoting call that the
                                    // drop target is the measures area.
                                    writer.AddAttribute("ondrop", "olapgrid_manager.pivoting(olapgrid_dragged, '', " + i.ToString() + "); event.cancelBubble = true;");
                                    writer.AddAttribute("ondragstart", "return olapgrid_manager.startDrag('" + mName + "')");
                                    writer.AddAttribute("ondrag", "olapgrid_manager.drag(event)");
                                    writer.AddAttribute("ondragend", "olapgrid_manager.dragEnd(event)");
                                    writer.AddAttribute("onselectstart", "event.srcElement.dragDrop(); return false;");
                                } else {
                                    writer.AddAttribute("onmousedown", "olapgrid_manager.startDrag('" + mName + "', event)");
                                    writer.AddAttribute("onmouseup", "if (olapgrid_dragged != null) { olapgrid_manager.pivoting(olapgrid_dragged, '', " + i.ToString() + "); olapgrid_manager.dragEnd(event); event.preventDefault(); event.stopPropagation(); }");
                                }
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.Td);

                            pivotPanelStyle.AddAttributesToRender(writer);
                            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                            writer.RenderBeginTag(HtmlTextWriterTag.Table);
                            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                            if (!WordWrap)
                                writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
                            writer.RenderBeginTag(HtmlTextWriterTag.Td);
                            if (OnRenderPivotPanel != null)
                            {
                                TRenderPivotArgs p_args = new TRenderPivotArgs(m, HttpUtility.HtmlEncode(m.DisplayName));
                                OnRenderPivotPanel(this, p_args);
                                writer.Write(MarkMeasuresForTree(p_args.Text, true));
                            }
                            else
                            {
                                writer.Write(MarkMeasuresForTree(HttpUtility.HtmlEncode(m.DisplayName), true));
                            }
                            writer.RenderEndTag();
                            // The measure's filter icon cell is right-aligned, unlike the
                            // hierarchy icon cell.
                            writer.AddAttribute(HtmlTextWriterAttribute.Align, "right");
                            writer.RenderBeginTag(HtmlTextWriterTag.Td);
                            // The measure's filter state is looked up through Grid.Measures.Find
                            // by unique name rather than read from the member itself.
                            string imageFiltered = Grid.Measures.Find(m.UniqueName).Filter != null ? filteredName : filterMenuName;
                            // Unlike the hierarchy icon, the measure filter click handler is
                            // attached unconditionally, with no permission check.
                            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, scriptFilter.Replace("***", "showmfiltersettings|" + mName));
                            writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
                            writer.AddAttribute(HtmlTextWriterAttribute.Alt, RadarUtils.GetResStr("rsFilter", Grid.fPreferredLang));
                            writer.AddAttribute(HtmlTextWriterAttribute.Src, imageFiltered);
                            writer.RenderBeginTag(HtmlTextWriterTag.Img);
                            writer.RenderEndTag();

                            writer.RenderEndTag(); // td
                            writer.RenderEndTag(); // tr
                            writer.RenderEndTag(); // table
                            writer.RenderEndTag(); // td

                            if (Orientation == Orientation.Vertical)
                                writer.RenderEndTag(); // tr
                        }
                    }
                    if (Orientation == Orientation.Vertical)
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    else
                        writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("&nbsp;");
                    writer.RenderEndTag(); // td
                    writer.RenderEndTag(); // tr
                }
                #endregion
            }

            // Closes the outer table opened before either branch.
            writer.RenderEndTag();
        }

        /// <summary>
        /// Builds designer-only placeholder items without touching the grid. The measures panel
        /// shows one item; every other type shows two, and Undefined falls through to the "Page"
        /// label.
        /// </summary>
        private void RenderDesignContents(HtmlTextWriter writer)
        {
            List<string> texts = new List<string>();
            if (PanelType == PivotPanelType.MeasuresPivotPanel)
                texts.Add("Measure 1");
            else
            {
                string lt;
                switch (PanelType)
                {
                    case PivotPanelType.ColumnPivotPanel:
                        lt = "Column";
                        break;
                    case PivotPanelType.RowPivotPanel:
                        lt = "Row";
                        break;
                    default:
                        lt = "Page";
                        break;
                }
            	
                texts.Add(lt + " Hierarchy 1");
                texts.Add(lt + " Hierarchy 2");
            }

            // Wraps the placeholder table in a full-width div, matching the wrapper that
            // RenderContents emits at run time.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            string filterMenuName = ImageUrl(IsIE6 ? "FilteredMenu.png.gif" : "FilteredMenu.png");

            if (Orientation == Orientation.Horizontal)
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            string t, image;
            foreach (var txt in texts)
            {
                if (Orientation == Orientation.Vertical)
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddAttribute(HtmlTextWriterAttribute.Valign, "center");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);

                pivotPanelStyle.AddAttributesToRender(writer);
                writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                if (!WordWrap)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write(txt);
                writer.RenderEndTag(); // td
                writer.RenderBeginTag(HtmlTextWriterTag.Td);


                // Placeholders always show the unfiltered menu icon and get no click or drag
                // handlers.
                image = filterMenuName;

                t = image;
                // Here the resource string is fetched without the grid's preferred language, since
                // no grid is read in design mode.
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, RadarUtils.GetResStr("rsFilter"));
                writer.AddAttribute(HtmlTextWriterAttribute.Src, t);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag(); // img

                writer.RenderEndTag(); // td
                writer.RenderEndTag(); // tr
                writer.RenderEndTag(); // table
                writer.RenderEndTag(); // td

                if (Orientation == Orientation.Vertical)
                    writer.RenderEndTag(); // tr
            }
            if (Orientation == Orientation.Vertical)
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("&nbsp;");
            writer.RenderEndTag(); // td
            writer.RenderEndTag(); // tr

            // The first call closes the table and the second closes the div.
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // In the designer, warnings for a missing GridID or PanelType are written above the
            // placeholders. The method returns before any grid property is read.
            if (DesignMode)
            {
                // RenderDesignContents
                if (string.IsNullOrEmpty(GridID))
                    writer.Write("Please specify the GridID property.<br />");
                if (PanelType == PivotPanelType.Undefined)
                    writer.Write("Please specify the role of the control by setting the PanelType property.<br />");
                RenderDesignContents(writer);
                return;
            }

            // When no grid is assigned, nothing is rendered at all.
            if (!CheckGridAssigned(false))
                return;

            // This switch sets the outer div's id for each area and the axis token for the
            // whole-area drop handler. The measures area gets an id but keeps an empty token.
            string pt = "";
            List<THierarchy> hs = null;
            switch (PanelType)
            {
                case (PivotPanelType.ColumnPivotPanel):
                    pt = "col";
                    hs = Grid.AxesLayout.fColumnAxis;
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, "pivot_columnarea");
                    break;
                case (PivotPanelType.PagePivotPanel):
                    pt = "page";
                    hs = Grid.AxesLayout.fPageAxis;
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, "pivot_filterarea");
                    break;
                case (PivotPanelType.RowPivotPanel):
                    pt = "row";
                    hs = Grid.AxesLayout.fRowAxis;
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, "pivot_rowarea");
                    break;
                case (PivotPanelType.MeasuresPivotPanel):
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, "pivot_valuearea");
                    break;
            }

            // The whole-area handler passes a fixed index instead of an item position and catches
            // drops on the area outside any item. Item handlers cancel bubbling, so a drop on an
            // item is not handled twice.
            if (!DesignMode)
            {
                if (IsIE)
                    writer.AddAttribute("ondrop", "olapgrid_manager.pivoting(olapgrid_dragged, '" + pt + "', 999); event.cancelBubble = true;");
                else
                    writer.AddAttribute("onmouseup", "if (olapgrid_dragged != null) { olapgrid_manager.pivoting(olapgrid_dragged, '" + pt + "', 99); olapgrid_manager.dragEnd(event); event.preventDefault(); event.stopPropagation();}");
            }

            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            // Only IE gets an ondragover handler on the wrapper, matching the native drag events
            // used for IE items.
            if (!DesignMode && IsIE)
                writer.AddAttribute("ondragover", "olapgrid_manager.dragOver()");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            // Emits the same inner table that CallbackContents returns, so a callback can replace
            // the area's contents with fresh markup.
            DoRenderContents(writer);

            writer.RenderEndTag();
        }

        /// <summary>
        /// Wraps a measure's display text in a span marked with a bare ms attribute, adding a move
        /// cursor when the flag is set. Both callers pass true, and the text is inserted unencoded.
        /// </summary>
        private string MarkMeasuresForTree(string displayName, bool IsMoveCursor)
        {        	
            string mv = "";
            if (IsMoveCursor)
                mv = " style=\"cursor: move\"";
            return "<span ms" + mv + ">" + displayName + "</span>";
        }

        /// <summary>
        /// Same as MarkMeasuresForTree, but marks the span with hr for hierarchies. The text is
        /// again inserted as given.
        /// </summary>
        private string MarkHierarchiesForTree(string displayName, bool IsMoveCursor)
        {
            string mv = "";
            if (IsMoveCursor)
                mv = " style=\"cursor: move\"";
            return "<span hr" + mv + ">" + displayName + "</span>";
        }
    }
}
