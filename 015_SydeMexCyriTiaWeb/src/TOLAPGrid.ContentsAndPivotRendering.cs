/*
 * Renders the grid's body as one table row: a left cell holding the cube structure tree and the
 * pivot panel, then a cell holding the internal grid with the current slice. ShowAreasMode decides
 * the left cell: rsAll renders tree and pivot, rsPivot renders only the pivot, and any other value
 * omits the left cell. RenderPivot lays out the page, column, row and measures areas through their
 * own render methods, then adds radio buttons whose clicks post back argument strings for measure
 * layout and position. In design mode every script handler and postback reference is skipped, and
 * placeholder content stands in for real cube data. The remaining members are field-backed
 * properties for the tree's expansion settings and for the styles used when rendering.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using SydeMex.CyriTia.Common;

using System.Windows.Forms.Design;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI.Design;
using System.Web.Script.Serialization;
using SydeMex.CyriTia.Web.Design;

namespace SydeMex.CyriTia.Web
{
    #region TOLAPGrid
    /// <summary>
    /// The class for displaying and manipulating the cube structure and the data of the current OLAP slice
    /// </summary>
    public partial class TOLAPGrid : TOLAPGridGeneric, IWebPart, IWebActionable, IPostBackEventHandler, ICallbackEventHandler
    {
        /// <summary>
        /// Writes a single tr. AddAttribute and AddStyleAttribute only queue values for the next
        /// RenderBeginTag, so every attribute block below must come directly before the tag it
        /// belongs to. Each RenderBeginTag is paired with a RenderEndTag.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // rsAll and rsPivot are checked in separate ifs, but ShowAreasMode holds one value, so
            // at most one of the two left-cell blocks runs.
            if (ShowAreasMode == TrsShowAreasOLAPGrid.rsAll)
            {
				writer.AddAttribute(HtmlTextWriterAttribute.Valign,"top");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                
                // cube structure and pivot

                if (!DesignMode && !UseCheckboxesInTree)
                {
                    // The returned string is discarded. The call is made for its side effect: the
                    // page emits its postback script, which the tree's links can then call.
                    Page.ClientScript.GetPostBackEventReference(this, "");
                    // On IE, a double-click whose target is not a link stops bubbling. On other
                    // browsers, a mouse-down with a click count (event.detail) above 1 cancels the
                    // default action, which keeps a double-click from selecting text. Both
                    // attributes attach to the div rendered below.
                    if (IsIE)
                        writer.AddAttribute("onDblClick", "if (window.event.target.tagName != 'A') window.event.cancelBubble = true;");
                    else
                        writer.AddAttribute("onMouseDown", "if (event.detail > 1) event.preventDefault();");
                }

								
                writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
                // The pivot div uses the same width, so the tree and the pivot line up in the left
                // column.
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, StructureTreeWidth.ToString());
                // The tree's scroll scripts further down look this id up by name, so the two
                // strings must stay in step.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, "PanelID" + UniqueTableID + "StructureTree");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                
                // In design mode the tree's styles are refreshed from _cubestructurestyle before
                // rendering, so the designer preview reflects style edits.
                if (DesignMode) _cubestructurestyle.UpdateTreeStyles(_FTree);

                _FTree.ShowLines = false;
                _FTree.NodeStyle.HorizontalPadding = 2;
                // Without checkboxes, leaf nodes get an empty CSS class and lose any class they
                // would otherwise carry.
                if (!UseCheckboxesInTree)
                    _FTree.LeafNodeStyle.CssClass = "";

                // Design mode fills a placeholder tree. At run time the scroll scripts are
                // attached only when checkboxes are off; with checkboxes, neither branch runs.
                if (DesignMode)
                    FillDesignTree();
                else if (!UseCheckboxesInTree)
                {
                    if (IsIE)
                    {
                        // Each handler copies a horizontal scroll offset into the panel's
                        // scrollLeft. On IE the source is the document's scroll, applied on
                        // context menu, click, double-click and mouse-over. On other browsers it
                        // is the scroll of the tree's parent element, applied on click only.
                        _FTree.Attributes.Add("oncontextmenu", "document.getElementById('PanelID" + UniqueTableID + "StructureTree').scrollLeft = document.documentElement.scrollLeft;");
                        _FTree.Attributes.Add("onclick", "document.getElementById('PanelID" + UniqueTableID + "StructureTree').scrollLeft = document.documentElement.scrollLeft;");
                        _FTree.Attributes.Add("onDblClick", "document.getElementById('PanelID" + UniqueTableID + "StructureTree').scrollLeft = document.documentElement.scrollLeft;");
                        _FTree.Attributes.Add("onMouseOver", "document.getElementById('PanelID" + UniqueTableID + "StructureTree').scrollLeft = document.documentElement.scrollLeft;");
                    }
                    else
                    {
                        _FTree.Attributes.Add("onclick", "document.getElementById('PanelID" + UniqueTableID + "StructureTree').scrollLeft = this.parentNode.scrollLeft;");
                    }
                }

                // The tree renders inside the structure-tree div opened above, so it scrolls
                // within that panel.
                _FTree.RenderControl(writer);

                writer.RenderEndTag(); //panel div

                // This id matches the one built in the rsPivot branch; because only one branch
                // runs, the page gets one element with it.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, "PanelID" + UniqueTableID + "Pivot");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, StructureTreeWidth.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                RenderPivot(writer);
                writer.RenderEndTag(); // div
                writer.RenderEndTag(); // td
            }


            // Pivot-only mode renders the same pivot div as in rsAll mode, with no structure tree
            // above it.
            if (ShowAreasMode == TrsShowAreasOLAPGrid.rsPivot)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddAttribute(HtmlTextWriterAttribute.Id, "PanelID" + UniqueTableID + "Pivot");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, StructureTreeWidth.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                RenderPivot(writer);
                writer.RenderEndTag(); // div
                writer.RenderEndTag(); // td
            }
            

            // internal grid with o/s slice
            
            writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
            // At 100% width, the grid cell takes up whatever width the left cell leaves free.
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            if (!DesignMode)
            {
                // The handlers here are the reverse of the pivot cells': IE gets the multi-click
                // mouse-down guard, while other browsers clear the current selection after a
                // double-click.
                if (IsIE)
                    writer.AddAttribute("onMouseDown", "if (event.detail > 1) event.preventDefault();");
                else
                    writer.AddAttribute("onDblClick", "getSelection().empty();");

            }
            
            writer.RenderBeginTag(HtmlTextWriterTag.Td);    
            // With overflow set to scroll, the grid div shows scrollbars even when the slice fits.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "scroll");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, "PanelID" + UniqueTableID + "InternalGrid");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderInternalGrid(writer);
            writer.RenderEndTag(); // div
            // The context menus' scripts (registered when they prerender) look for their elements
            // when the page loads; an empty menu writes none, so their places are written here.
            if (!DesignMode)
                foreach (Control m in new Control[] { mnu, mnu_cf })
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, m.ClientID);
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.RenderEndTag();
                }
            writer.RenderEndTag(); // td

            // Closes the tr opened at the start of the method.
            writer.RenderEndTag();
        }

        /// <summary>
        /// If true, the 'Measures' node in the Cube Structure tree will be expanded by default
        /// </summary>
        [Description("If true, the 'Measures' node in the Cube Structure tree will be expanded by default")]
        [DefaultValue(false)]
        [Category("Cube Structure Tree")]
        public bool ExpandMeasuresNode
        {
            // The DefaultValue attribute only informs the designer and markup serialization; it
            // does not assign the backing field.
            get { return fExpandMeasuresNode; }
            set { fExpandMeasuresNode = value; }
        }

        /// <summary>
        /// If true, all the 'Dimensions' nodes in the Cube Structure tree will be expanded by default
        /// </summary>
        [Description("If true, all the 'Dimensions' nodes in the Cube Structure tree will be expanded by default")]
        [DefaultValue(false)]
        [Category("Cube Structure Tree")]
        public bool ExpandDimensionsNode
        {
            get { return fExpandDimensionsNode; }
            set { fExpandDimensionsNode = value; }
        }

        /// <summary>
        /// If true, the dimension names will be hidden for the dimensions containing the only one hierarchy.
        /// </summary>
        [Description("If true, the dimension names will be hidden for the dimensions containing the only one hierarchy.")]
        [DefaultValue(true)]
        [Category("Cube Structure Tree")]
        public bool HideDimensionNameIfPossible
        {
            // As with the other tree settings, DefaultValue(true) does not set
            // fHideDimensionNameIfPossible; the field holds whatever it was given.
            get { return fHideDimensionNameIfPossible; }
            set { fHideDimensionNameIfPossible = value; }
        }

        /// <summary>
        /// Builds a two-column table. A caption row (page, column) comes first, then their area
        /// cells, then a caption row (row, measures), then their area cells, and last a row holding
        /// the measure layout and position radios. When FilterAreaVisible is false, the page
        /// caption and area cells are left out and the next cell gets colspan 2, so the column
        /// caption and area span the whole width.
        /// </summary>
        private void RenderPivot(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");

            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            //header
            if (FilterAreaVisible)
                {
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                // Captions are resource strings looked up by key in fPreferredLang.
                writer.Write(Common.RadarUtils.GetResStr("pnPage", fPreferredLang));
                writer.RenderEndTag(); //td
            }
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(Common.RadarUtils.GetResStr("pnCol", fPreferredLang));
            writer.RenderEndTag(); // td

            writer.RenderEndTag(); // tr

            //page area and column area

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            if (FilterAreaVisible)
            {
                // The style's attributes, the valign and the handlers are all queued for the
                // page-area td below, not for the tr that is already open.
                pivotAreaStyle.AddAttributesToRender(writer);
                writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                if (!DesignMode)
                {
                    // As in RenderContents, this is called only so the postback script is emitted.
                    Page.ClientScript.GetPostBackEventReference(this, "");
                    if (IsIE)
                        writer.AddAttribute("onDblClick", "if (window.event.target.tagName != 'A') window.event.cancelBubble = true;");
                    else
                        writer.AddAttribute("onMouseDown", "if (event.detail > 1) event.preventDefault();");
                }
                // Each area cell gets its own id made from a fixed prefix plus UniqueTableID.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, "PivotPageArea" + UniqueTableID);
                writer.RenderBeginTag(HtmlTextWriterTag.Td); // outer table - td
                RenderPageArea(writer);
                writer.RenderEndTag();//td
            }
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");


            // When the filter area is hidden, these attributes join the colspan queued above on
            // the column-area td.
            pivotAreaStyle.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
            

            if (!DesignMode)
            {
                if (IsIE)
                    writer.AddAttribute("onDblClick", "if (window.event.target.tagName != 'A') window.event.cancelBubble = true;");
                else
                    writer.AddAttribute("onMouseDown", "if (event.detail > 1) event.preventDefault();");
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Id, "PivotColumnArea" + UniqueTableID);
            writer.RenderBeginTag(HtmlTextWriterTag.Td); // outer table - td
            RenderColumnArea(writer);
            writer.RenderEndTag();//td

            writer.RenderEndTag(); //tr


            //captions
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            // The second caption row has no FilterAreaVisible check, so its row and measures
            // captions always occupy two cells.
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(Common.RadarUtils.GetResStr("pnRow", fPreferredLang));
            writer.RenderEndTag(); //td

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(Common.RadarUtils.GetResStr("pnMeasures", fPreferredLang));
            writer.RenderEndTag(); // td

            writer.RenderEndTag(); // tr


            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // These attributes come after the tr has begun, so they apply to the row-area td, not
            // to the row.
            pivotAreaStyle.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");


            if (!DesignMode)
            {
                if (IsIE)
                    writer.AddAttribute("onDblClick", "if (window.event.target.tagName != 'A') window.event.cancelBubble = true;");
                else
                    writer.AddAttribute("onMouseDown", "if (event.detail > 1) event.preventDefault();");
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Id, "PivotRowArea" + UniqueTableID);
            writer.RenderBeginTag(HtmlTextWriterTag.Td); // outer table - td
            RenderRowArea(writer);
            writer.RenderEndTag(); //td


            pivotAreaStyle.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");


            if (!DesignMode)
            {
                if (IsIE)
                    writer.AddAttribute("onDblClick", "if (window.event.target.tagName != 'A') window.event.cancelBubble = true;");
                else
                    writer.AddAttribute("onMouseDown", "if (event.detail > 1) event.preventDefault();");
            }

            // The measures-area cell pairs with the row-area cell in the same row, under the row
            // and measures captions.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, "PivotMeasuresArea" + UniqueTableID);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);// outer table - td
            RenderMeasuresArea(writer);
            writer.RenderEndTag(); //td
            writer.RenderEndTag(); //tr - body

            // measures layout table

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);

            #region Расположение измерений, мер, позиция мер

            // The inner table has a caption row spanning both columns. Below it is one row of two
            // cells: the left holds the in-rows and in-columns radios, the right holds the
            // measures-first and measures-last radios.
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(Common.RadarUtils.GetResStr("pnMeasuresLayout", fPreferredLang));
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Clicking the radio posts back the argument string, which reaches this control's
            // RaisePostBackEvent through IPostBackEventHandler. The value after "=" tells the
            // choices apart: 0.0 for rows and 1.0 for columns.
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
            if (!DesignMode)
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, "_OlapGrid_MeasuresLayout=0.0"));

            // The checked state mirrors FLayout. laRow checks this radio and laColumn checks the
            // next one; any other value leaves both unchecked.
            if (FLayout.MeasureLayout == TLayoutArea.laRow)
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "1");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.Write(Common.RadarUtils.GetResStr("pnInRows", fPreferredLang));
            writer.WriteBreak();

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
            if (!DesignMode)
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, "_OlapGrid_MeasuresLayout=1.0"));

            if (FLayout.MeasureLayout == TLayoutArea.laColumn)
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "1");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.Write(Common.RadarUtils.GetResStr("pnInColumns", fPreferredLang));
            // Closes the left cell; the next td holds the position radios.
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
            if (!DesignMode)
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, "_OlapGrid_MeasuresPosition=0.0"));

            // mpFirst checks this radio and mpLast checks the next one.
            if (FLayout.MeasurePosition == TMeasurePosition.mpFirst)
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "1");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.Write(Common.RadarUtils.GetResStr("pnMeasFirst", fPreferredLang));
            writer.WriteBreak();

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
            if (!DesignMode)
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, "_OlapGrid_MeasuresPosition=1.0"));

            if (FLayout.MeasurePosition == TMeasurePosition.mpLast)
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "1");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.Write(Common.RadarUtils.GetResStr("pnMeasLast", fPreferredLang));
            // These three end tags close the inner td, tr and table, in that order.
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            #endregion

            // Closes the outer colspan cell, its row and the pivot table opened at the top of the
            // method.
            writer.RenderEndTag(); // td
            writer.RenderEndTag(); // tr
            writer.RenderEndTag(); // table
        }

        /// <summary>
        /// Wraps the filter (page) panels in a full-width table.
        /// </summary>
        private void RenderPageArea(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            
            writer.RenderBeginTag(HtmlTextWriterTag.Table);      

            // A placeholder panel is drawn only when there is no Cube in design mode. At run time
            // RenderPivotPanels is called even when Cube is null, with the page axis from
            // AxesLayout and the same drop-area label.
            if (Cube == null && DesignMode)
                RenderDesignPivotPanel(writer, new string[] { "Filter drop area" });
			else
                RenderPivotPanels(writer, AxesLayout.fPageAxis, "Filter drop area");

            writer.RenderEndTag();
        }

        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(null)]
        [Category("Styles")]
        [Description("Describes the style of the grid pivot panels")]
        public TableStyle PivotPanelStyle
        {
            // The style properties are get-only. InnerProperty persistence writes them as nested
            // elements in markup, and Content serialization saves the style object's values rather
            // than replacing the object.
            get { return pivotPanelStyle; }
        }

        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(null)]
        [Category("Styles")]
        [Description("Describes the style of the \"Internal Grid\" table where the current OLAP slice is displayed")]
        public TableStyle InternalGridStyle
        {
            get { return internalGridStyle; }
        }


        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(null)]
        [Category("Styles")]
        [Description("Describes the style of dragged items")]
        public Style DraggedItemStyle
        {
            // The Style returned here governs how dragged items look.
            get { return fDraggedItemStyle; }
        }

        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(null)]
        [Category("Styles")]
        [Description("Describes the style of the cells in the caption level area of the current OLAP slice")]
        public TableItemStyle LevelCellStyle
        {
            // Level-caption cells and member-caption cells in the slice have separate styles,
            // exposed by this property and the next.
            get { return levelCellStyle; }
        }

        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(null)]
        [Category("Styles")]
        [Description("Describes the style of the cells in the caption member area of the current OLAP slice")]
        public TableItemStyle MemberCellStyle
        {
            get { return memberCellStyle; }
        }
    }
    #endregion

}
