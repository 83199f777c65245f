/*
 * Renders three pieces of the grid's HTML: the measures panel, the hidden popup layers and a
 * static sample grid. RenderMeasuresArea writes a full-width table with one row per visible
 * measure. Each row carries browser-specific drag attributes, a caption and a filter icon whose
 * click calls the client function popup(). Render writes the base control output, then adds four
 * hidden divs outside design mode. RenderDesignInternalGrid writes a fixed 5-row preview table.
 * HtmlTextWriter attaches queued attributes to the next begun tag, so every AddAttribute or
 * AddAttributesToRender call must come just before the tag it is meant for.
 */
#region usings

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SydeMex.CyriTia;
using System.Drawing.Design;
using SydeMex.CyriTia.Common;
using System.ComponentModel;
using Color = System.Drawing.Color;
using System.Design;

using System.ComponentModel.Design;
using SydeMex.CyriTia.Web.Design;
using System.Drawing;
using Microsoft.Win32;
using System.Resources;
using Image = System.Drawing.Image;
using System.Web.UI.WebControls.WebParts;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using TextBox = System.Windows.Forms.TextBox;
using Label = System.Windows.Forms.Label;
using TrackBar = System.Windows.Forms.TrackBar;

#endregion

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// An OLAP Grid class that allows to view data from Cube in Web Application
    /// </summary>
    public partial class TOLAPGrid : TOLAPGridGeneric, IWebPart, IWebActionable, IPostBackEventHandler, ICallbackEventHandler
    {
        private void RenderMeasuresArea(HtmlTextWriter writer)
        {
            // Icons are picked by browser: an IE6 file pair or a panel file pair. At 118 each
            // measure gets the filter icon or the plain one.
            string imgFilter = ImageUrl(IsIE6 ? "pivot_treeview_filter2.gif" : "pivot_treeview_filter_panel.gif");
            string imgNoFilter = ImageUrl(IsIE6 ? "pivot_treeview5.gif" : "pivot_treeview_simple_panel.gif");
            // The outer table is closed at 68 when there is no cube, or at 137 otherwise.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            // With no cube, design mode first writes a nested "Cube not specified" row. Both modes
            // then write one filler row, close the table and return.
            if (Cube == null)
            {
                if (DesignMode)
                {
                    // Five tags are begun here (tr, td, table, tr, td), and the five RenderEndTag
                    // calls below close them innermost first.
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    pivotPanelStyle.AddAttributesToRender(writer);
                    writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Cube not specified");
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }

                // The filler row means the outer table always has at least one row.
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write("&nbsp");
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                return;
            }
            // If Measures.Level is null, no measure rows are written and only the trailing filler
            // row follows. The index i counts all members, hidden ones included, so itemName
            // values can skip numbers. For example, if member 0 is hidden and member 1 is visible,
            // the first row is tagged "1,MEASURE".
            if (Measures.Level != null)
                for (int i = 0; i < Measures.Level.Members.Count; i++)
                {
                    TMember measure = Measures.Level.Members[i];
                    if (measure.Visible)
                    {
                        // The tr is begun before the drag attributes are queued, so those
                        // attributes land on the td begun at 100, not on this row.
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                        if (!DesignMode)
                        {
                            // Client-side javascript for drag&drop support
                            Page.ClientScript.GetPostBackEventReference(this, "FILTRATION=" + measure.UniqueName);

                            // In the IE branch, a left-button mousedown without Ctrl puts the
                            // measure's UniqueName into dataTransfer as text, and the element is
                            // marked as a draggable move source. In the other branch, UniqueName
                            // goes into a plain "Text" attribute instead. Both branches tag the
                            // element with itemName "index,MEASURE".
                            if (IsIE)
                            {
                                writer.AddAttribute("itemName", i.ToString() + ",MEASURE");
                                writer.AddAttribute("onmousedown", "if (event.button == 1) { if (!window.event.ctrlKey) event.dataTransfer.setData(\"Text\", \"" +
                                    measure.UniqueName + "\");" +
                                    "}");
                                writer.AddAttribute("ondragstart", "window.event.dataTransfer.effectAllowed = 'move'");
                                writer.AddAttribute("ondragover", "event.returnValue=false");
                                writer.AddAttribute("draggable", "true");
                            }
                            else //Mozilla only
                            {
                                writer.AddAttribute("Text", measure.UniqueName);
                                writer.AddAttribute("itemName", i.ToString() + ",MEASURE");
                            }
                        }

                        // This outer cell receives the attributes queued in the branch above.
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        // The panel style and 100% width attach to the inner table begun at 103,
                        // not to the td.
                        pivotPanelStyle.AddAttributesToRender(writer);
                        writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                        writer.RenderBeginTag(HtmlTextWriterTag.Table);
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        TRenderPivotArgs args;
                        // When fRenderPivot is set, the handler gets the measure and its
                        // DisplayName and can replace args.Text. Whatever text results, from the
                        // handler or from DisplayName, is passed through MarkMeasuresForTree with
                        // true before being written.
                        if (fRenderPivot != null)
                        {
                            args = new TRenderPivotArgs(measure, measure.DisplayName);
                            fRenderPivot(this, args);
                            writer.Write(MarkMeasuresForTree(args.Text, true));
                        }
                        else
                            writer.Write(MarkMeasuresForTree(measure.DisplayName, true));
                        writer.RenderEndTag();
                        // Right alignment applies to the second inner cell, which holds only the
                        // filter icon.
                        writer.AddAttribute(HtmlTextWriterAttribute.Align, "right");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        // The filter state is read from Measures.Find(UniqueName), not from the
                        // member object itself. A non-null Filter selects imgFilter.
                        string img = ((Measures.Find(measure.UniqueName)).Filter != null) ? imgFilter : imgNoFilter;
                        // The onclick, cursor, alt and src attributes all attach to the img begun
                        // at 123. The alt text comes from resources in fPreferredLang.
                        writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "popup('" + measure.UniqueName + "');");
                        writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
                        writer.AddAttribute(HtmlTextWriterAttribute.Alt, RadarUtils.GetResStr("olapFilterIconCaption", fPreferredLang));
                        writer.AddAttribute(HtmlTextWriterAttribute.Src, img);
                        writer.RenderBeginTag(HtmlTextWriterTag.Img);
                        writer.RenderEndTag();
                        // These five closes match, in order, the inner td (117), inner tr (104),
                        // inner table (103), outer td (100) and row tr (77).
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                    }
                }
            // A trailing filler row follows the measure rows on the normal path too. Then the
            // outer table is closed.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("&nbsp");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The base output is written first, so the hidden divs follow the grid's own markup.
            base.Render(writer);

            // Hidden layers 
            // DIVS

            if (!DesignMode)
            {
                // Each popup div gets _fPopupStyle, then position, a fixed id and display:none.
                // The ids are literal strings, not derived from the control's ID. Each div stays
                // hidden until something on the client changes its display.
                _fPopupStyle.AddAttributesToRender(writer);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
                writer.AddAttribute(HtmlTextWriterAttribute.Id, "sort");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                // The visible caption is a localized resource string chosen by fPreferredLang.
                writer.Write(RadarUtils.GetResStr("olapSortIconCaption", fPreferredLang));
                writer.RenderEndTag();

                _fPopupStyle.AddAttributesToRender(writer);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
                writer.AddAttribute(HtmlTextWriterAttribute.Id, "expand");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.Write(RadarUtils.GetResStr("olapExpandIconCaption", fPreferredLang));
                writer.RenderEndTag();

                _fPopupStyle.AddAttributesToRender(writer);
                // For IE6, "collapse" and "divPopup" are positioned relative; other browsers get
                // absolute. "sort" and "expand" are absolute in every browser.
                if (!IsIE6)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
                else
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "relative");
                writer.AddAttribute(HtmlTextWriterAttribute.Id, "collapse");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.Write(RadarUtils.GetResStr("olapCollapseIconCaption", fPreferredLang));
                writer.RenderEndTag();

                _fPopupStyle.AddAttributesToRender(writer);
                if (!IsIE6)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
                else
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "relative");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
                // divPopup is written empty; this method puts no content inside it.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, "divPopup");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.RenderEndTag();
            }
        }

        private void RenderDesignInternalGrid(HtmlTextWriter writer)
        {
            // Style rules are applied before any cell style is read, so the preview reflects the
            // current rules.
            DoApplyStyleRules();
            internalGridStyle.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.VerticalAlign, "baseline");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            // Header row: an empty level cell, then a member cell and a vertical-total member
            // cell, each labelled "Position".
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            LevelCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("&nbsp");
            writer.RenderEndTag();
            MemberCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Position");
            writer.RenderEndTag();
            MemberVerticalTotalCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Position");
            writer.RenderEndTag();
            writer.RenderEndTag();

            // Data row using the normal member, data and vertical-total styles.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            MemberCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Position");
            writer.RenderEndTag();
            DataCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Value");
            writer.RenderEndTag();
            DataVerticalTotalCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Total");
            writer.RenderEndTag();
            writer.RenderEndTag();

            // Same row layout as above, but drawn with the alternate styles so both row colourings
            // can be seen.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            MemberCellStyleAlternate.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Position");
            writer.RenderEndTag();
            DataCellStyleAlternate.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Value");
            writer.RenderEndTag();
            DataVerticalTotalCellStyleAlternate.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Total");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // Both styles' attributes are queued for the same td, so the group cell carries the
            // base member style plus the group style. The total row at 257 and its data cell at
            // 262 combine styles the same way.
            MemberCellStyle.AddAttributesToRender(writer);
            MemberGroupCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Group");
            writer.RenderEndTag();
            DataCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Value");
            writer.RenderEndTag();
            DataVerticalTotalCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Total");
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            MemberCellStyle.AddAttributesToRender(writer);
            MemberTotalCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Total");
            writer.RenderEndTag();
            DataCellStyle.AddAttributesToRender(writer);
            DataTotalCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Total");
            writer.RenderEndTag();
            // The last cell of the total row shows the grand-total data style.
            DataGrandTotalCellStyle.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Grand");
            writer.RenderEndTag();
            writer.RenderEndTag();

            // Closes the preview table. The preview rows themselves are always closed right after
            // their third cell.
            writer.RenderEndTag();
        }

    }

}
