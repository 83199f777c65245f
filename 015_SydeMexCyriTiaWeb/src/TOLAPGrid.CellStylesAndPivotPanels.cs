/*
 * Exposes the grid's cell and pivot-area styles as get-only properties that the designer persists
 * as inner markup, and draws the pivot panels that list the hierarchies on the row and column
 * axes. RenderRowArea and RenderColumnArea each open a table. If there is no cube and the control
 * is in design mode, they fill it with placeholder panels from RenderDesignPivotPanel; otherwise
 * they add one panel per hierarchy from AxesLayout through RenderPivotPanels. Live panels carry
 * client script hooks for hover, drag and the filter button, which differ between IE and other
 * browsers. Handlers of OnRenderPivotPanel may rewrite a panel's caption. Both panel renderers
 * finish with a spacer row, so the surrounding table is never empty.
 */
using SydeMex.CyriTia;
using SydeMex.CyriTia.Common;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SydeMex.CyriTia.Web.Design;

namespace SydeMex.CyriTia.Web
{
    public partial class TOLAPGrid : TOLAPGridGeneric, IWebPart, IWebActionable, IPostBackEventHandler, ICallbackEventHandler
    {
        /// <summary>
        /// Describes the alternate style of the cells in the caption member area of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the alternate style of the cells in the caption member area of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle MemberCellStyleAlternate
        {
            // Get-only by design: with Content serialization and InnerProperty persistence, page
            // markup sets the subproperties of the returned object instead of assigning a new one,
            // so the backing field itself is what gets configured.
            get { return memberCellStyleAlt; }
        }

        /// <summary>
        /// Describes the style of the group members' caption of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the style of the group members' caption of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle MemberGroupCellStyle
        {
            get { return memberGroupCellStyle; }
        }

        /// <summary>
        /// Describes the cell style in the data area of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the cell style in the data area of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle DataCellStyle
        {
            get { return _dataCellStyle; }
        }

        /// <summary>
        /// Describes the alternate cell style in the data area of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the alternate cell style in the data area of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle DataCellStyleAlternate
        {
            get { return _dataCellStyleAlt; }
        }

        /// <summary>
        /// Describes the style of the total members' caption of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the style of the total members' caption of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle MemberTotalCellStyle
        {
            get { return memberTotalCellStyle; }
        }

        /// <summary>
        /// Describes the style of the vertical total members' caption of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the style of the vertical total members' caption of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle MemberVerticalTotalCellStyle
        {
            get { return memberVertTotalCellStyle; }
        }

        /// <summary>
        /// Describes the style of the vertical total members' caption of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the style of the vertical total members' caption of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle MemberVerticalTotalCellStyleAlternate
        {
            // Returns memberVertTotalCellStyleAlt, the alternate counterpart of the field behind
            // MemberVerticalTotalCellStyle.
            get { return memberVertTotalCellStyleAlt; }
        }

        /// <summary>
        /// Describes the total cell style in the data area of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the total cell style in the data area of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle DataTotalCellStyle
        {
            get { return dataTotalCellStyle; }
        }

        /// <summary>
        /// Describes the grand total cell style in the data area of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the grand total cell style in the data area of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle DataGrandTotalCellStyle
        {
            get { return dataGrandTotalCellStyle; }
        }

        /// <summary>
        /// Describes the vertical total cell style in the data area of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the vertical total cell style in the data area of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle DataVerticalTotalCellStyle
        {
            get { return dataVertTotalCellStyle; }
        }

        /// <summary>
        /// Describes the alternale vertical total cell style in the data area of the current OLAP slice
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the alternale vertical total cell style in the data area of the current OLAP slice"),
        Category("Styles")
        ]
        public TableItemStyle DataVerticalTotalCellStyleAlternate
        {
            get { return dataVertTotalCellStyleAlt; }
        }

        /// <summary>
        /// Describes the style of the grid pivot areas
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Description("Describes the style of the grid pivot areas"),
        Category("Styles")
        ]
        public TableItemStyle PivotAreaStyle
        {
            // The panels drawn below take their attributes from pivotPanelStyle, a separate field
            // from the one returned here.
            get { return pivotAreaStyle; }
        }

        /// <summary>
        /// Writes one table row per hierarchy in list, so it must be called inside an open table
        /// element. The index n is the hierarchy's position in list, and together with area it
        /// tells the client drag handler which axis slot is being dragged. An empty list produces
        /// only the trailing spacer row.
        /// </summary>
        private void RenderPivotPanels(HtmlTextWriter writer, IList<THierarchy> list, String area)
        {
            // IE6 gets GIF icons and other browsers PNG; image2 is the variant shown for filtered
            // hierarchies.
            string image = ImageUrl(IsIE6 ? "chl.gif" : "chl.png");
            string image2 = ImageUrl(IsIE6 ? "chlfl.gif" : "chlfl.png");

            for (int n = 0; n < list.Count; n++)
            {
                THierarchy hier = list[n];
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                // Attributes added after a RenderBeginTag attach to the next tag opened, so the
                // valign and every handler below land on the Td at the next RenderBeginTag, not on
                // this Tr.
                writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                // Design mode gets no script hooks, so the designer surface shows inert panels.
                if (!DesignMode)
                {
                    // IE uses mouseenter/mouseleave for hover, a separate mouseout to hide the
                    // submenu, and suppresses the context menu; other browsers combine hover and
                    // submenu hiding in one mouseout and need draggable="true" for HTML5 drag.
                    if (IsIE)
                    {
                        writer.AddAttribute("ondragStart", @"RV.onDragging('" + area + "' ," + n.ToString() + " , this);");
                        writer.AddAttribute("onmouseenter", @"RV.hover('" + hier.UniqueName + @"' , event);");
                        writer.AddAttribute("onmouseleave", @"RV.hover(-1 , event);");
                        writer.AddAttribute("onmouseout", @"RV.hideSubMenu(this,event);");
                        writer.AddAttribute("oncontextmenu", @"return false");
                    }
                    else
                    {
                        writer.AddAttribute("onmouseover", @"RV.hover('" + hier.UniqueName + @"' , event);");
                        writer.AddAttribute("onmouseout", @"RV.hover(-1 , event);RV.hideSubMenu(this,event);");
                        writer.AddAttribute("draggable", @"true");
                        writer.AddAttribute("ondragStart", @"RV.onDragging('" + area + "' ," + n.ToString() + " , this);");
                    }
                }

                writer.RenderBeginTag(HtmlTextWriterTag.Td);

                // These style attributes and the 100% width attach to the inner Table opened next,
                // making each panel fill the outer cell.
                pivotPanelStyle.AddAttributesToRender(writer);
                writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                TRenderPivotArgs e;
                // With handlers attached, they receive the display name in TRenderPivotArgs and
                // may replace e.Text; whatever e.Text holds afterwards is written instead of
                // DisplayName.
                if (fRenderPivot != null)
                {
                    e = new TRenderPivotArgs(hier, hier.DisplayName);
                    fRenderPivot(this, e);
                    writer.Write(MarkHierarchiesForTree(e.Text, true));
                }
                else
                {
                    writer.Write(MarkHierarchiesForTree(hier.DisplayName, true));
                }
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);

                // Either kind of filter selects the filtered icon; for example, Filtered false
                // with FilteredByLevelFilters true still shows image2.
                String image3 = hier.Filtered || hier.FilteredByLevelFilters ? image2 : image;

                // The icon becomes a clickable button only when both AllowFilter and
                // AllowHierarchyEditor are true; otherwise it is a plain image with no handler,
                // cursor or alt text. Both browser branches write the same click handler.
                if (hier.AllowFilter && (hier.AllowHierarchyEditor))
                {
                    if (IsIE)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Onclick, @"return RV.clickedFilterButton('" + hier.UniqueName + @"' , event);");
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Onclick, @"return RV.clickedFilterButton('" + hier.UniqueName +
                            @"' , event);");
                    }
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
                    // Keeps the icon out of the HTML5 drag that the surrounding cell enables in
                    // non-IE browsers.
                    if (!IsIE)
                        writer.AddAttribute("draggable", "false");
                    // Alt text is the msgFilterSet resource in the preferred language.
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, RadarUtils.GetResStr("msgFilterSet", fPreferredLang));
                }

                writer.AddAttribute(HtmlTextWriterAttribute.Src, image3);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();

                // Closes, in order, the icon cell, the inner row and the inner table; the next two
                // close the outer cell and the row opened for this hierarchy, balancing every tag
                // opened in the loop.
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                writer.RenderEndTag();
                writer.RenderEndTag();
            }

            // Spacer row holding a non-breaking space so the cell has content; it is written even
            // when list is empty.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("&nbsp;");
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Raises during the rendering the Pivot panels, and allows changing text displayed on the panels
        /// </summary>
        [
        Description("Raises during the rendering the Pivot panels, and allows changing text displayed on the panels")
        ]
        public event TRenderPivotEvent OnRenderPivotPanel
        {
            // Synchronized locks on the control instance, so concurrent add and remove calls
            // cannot lose a handler while fRenderPivot is being recombined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { fRenderPivot += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { fRenderPivot -= value; }
        }

        private void RenderDesignPivotPanel(HtmlTextWriter writer, params String[] caption)
        {
            string image = ImageUrl("chl.gif");

            foreach (String str in caption)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);

                pivotPanelStyle.AddAttributesToRender(writer);
                writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);

                writer.AddAttribute(HtmlTextWriterAttribute.Src, image);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();

                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write(str);
                writer.RenderEndTag();

                // Closes the inner row; the next three close the inner table, the outer cell and
                // the outer row, mirroring the nesting used by live panels.
                writer.RenderEndTag();

                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
            }

            // Same spacer row as in RenderPivotPanels, so design and live layouts match.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("&nbsp;");
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private void RenderRowArea(HtmlTextWriter writer)
        {
            // Rowspan, vertical alignment and the 1px width all attach to the table opened next,
            // which lets it shrink to its content.
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Rowspan, "3");
            writer.AddStyleAttribute(HtmlTextWriterStyle.VerticalAlign, "top");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "1px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            // Placeholders are used only when both conditions hold; outside design mode, the live
            // path runs even without a cube.
            if (Cube == null && DesignMode)
            {
                RenderDesignPivotPanel(writer, "msgDesignPivotRow");
            }
            else
            {
                // "row" is the area name the client drag handler receives for these panels.
                RenderPivotPanels(writer, AxesLayout.fRowAxis, "row");
            }
            writer.RenderEndTag();
        }

        private void RenderColumnArea(HtmlTextWriter writer)
        {
            // Asking for a postback reference makes the page include its client postback script;
            // only that side effect matters here, since the returned string is discarded.
            Page.ClientScript.GetPostBackEventReference(this, "clickFilterBtn");

            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%;");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            if (Cube == null && DesignMode)
            {
                // The column area shows two placeholder panels where the row area shows one.
                RenderDesignPivotPanel(writer, "msgDesignPivotCol1", "msgDesignPivotCol2");
            }
            else
            {
                // "column" is the area name the client drag handler receives for these panels.
                RenderPivotPanels(writer, AxesLayout.fColumnAxis, "column");
            }
            writer.RenderEndTag();
        }
    }
}
