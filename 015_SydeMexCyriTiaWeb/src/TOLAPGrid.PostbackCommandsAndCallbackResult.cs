/*
 * Handles the grid's postback commands and builds the text returned for its client callbacks.
 * RaisePostBackEvent splits a pipe-separated argument whose first part names a command, then
 * changes filters, layout, calculated members, pivoting or drillthrough. It records in
 * callbackData what the reply must hold, and keeps any dialog HTML in _filterconditiondlg.
 * GetCallbackResult reads those fields, so it depends on them being set earlier in the request. It
 * renders the matching fragments: grid plus pivot panels joined by marker comments, a popup menu,
 * or the stored dialog. Exceptions in it become an HTML error report; WritePagerText emits page
 * links that send DPAGEF commands back through ExecRenderCallback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia;
using SydeMex.CyriTia.Web.Design;
using Cc = SydeMex.CyriTia.Common.RadarUtils;

namespace SydeMex.CyriTia.Web
{
    public partial class TOLAPGrid : TOLAPGridGeneric, IWebPart, IWebActionable, IPostBackEventHandler, ICallbackEventHandler
    {
        /// <summary>
        /// Passes straight through to the FCurrencyFormatString field; the setter does not check
        /// that the string is a valid numeric format.
        /// </summary>
        [Description("A formatting string for \"Currency\" formatted measures. It must be obeyed general rules of NET's \"Numeric format strings\" described in MSDN."), Category("Localization")]
        public String CurrencyFormatString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FCurrencyFormatString;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FCurrencyFormatString = value;
            }
        }

        /// <summary>
        /// mc must be a T_MemberCell, since its members are read without a null check after the
        /// cast. The pager uses one of three layouts, chosen by page count and current page, and
        /// each link calls ExecRenderCallback with "DPAGEF|page|cellid". The current page is
        /// written as plain text, not as a link.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WritePagerText(HtmlTextWriter writer, IMemberCell mc, string cellid)
        {
            T_MemberCell memberCell = mc as T_MemberCell;
            writer.Write(RadarUtils.GetResStr("strPage", fPreferredLang) + ": ");
            int cnt = memberCell.SiblingsCount;
            int remainder;
            // Page count is (siblings - 1) / LinesInPage + 1 using integer division. For example,
            // 25 siblings at 10 lines per page gives 24 / 10 = 2, plus 1, so 3 pages. With 0
            // siblings, -1 / 10 truncates to 0, so there is still 1 page.
            int pagecount = Math.DivRem(cnt - 1, memberCell.FNode.FLevel.FLevel.PagerSettings.LinesInPage, out remainder) + 1;
            int currpage = memberCell.CurrentPage;
            // The stored page can exceed the count once fewer siblings remain, so the cell is
            // moved back to page 1 before the links are drawn.
            if (currpage > pagecount)
            {
                memberCell.PageTo(1);
                currpage = 1;
            }
            // Fewer than 9 pages: every page number is listed, for example "1 2 3" with the
            // current one unlinked.
            if (pagecount < 9)
            {
                for (int i = 1; i <= pagecount; i++)
                {
                    if (i != currpage)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:ExecRenderCallback('DPAGEF|" + i.ToString() + "|" + cellid + "');");
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                    }
                    writer.Write(i.ToString());
                    if (i != currpage)
                    {
                        writer.RenderEndTag();
                    }
                    writer.Write("&nbsp;");
                }
            }
            else if (currpage > 5 && currpage != pagecount)
            {
                // Current page past 5 and not the last: the layout is first page, an ellipsis, "<"
                // to the previous page, the current number, ">" to the next page, and the last
                // page. For example, 12 pages at page 7 gives "1 ... < 7 > 12".
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:ExecRenderCallback('DPAGEF|1|" + cellid + "');");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write("1");
                writer.RenderEndTag();
                writer.Write("&nbsp;...&nbsp;");
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:ExecRenderCallback('DPAGEF|" + (currpage - 1).ToString() + "|" + cellid + "');");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write("&lt;&nbsp;");
                writer.RenderEndTag();
                writer.Write("&nbsp;");

                writer.Write(currpage.ToString() + "&nbsp;");
                // The ">" link is left out on the second-to-last page, because the last-page link
                // follows directly. For example, 12 pages at page 11 gives "1 ... < 11 12".
                if (currpage != pagecount - 1)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:ExecRenderCallback('DPAGEF|" + (currpage + 1).ToString() + "|" + cellid + "');");
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.Write("&gt;&nbsp;");
                    writer.RenderEndTag();
                    writer.Write("&nbsp;");
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:ExecRenderCallback('DPAGEF|" + pagecount + "|" + cellid + "');");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(pagecount.ToString());
                writer.RenderEndTag();
            }
            else
            {
                // Reached with 9 or more pages when the current page is 5 or less, or is the last
                // page. Pages 1 to 5 are listed, then ">" and the last page number. For example,
                // 12 pages at page 3 gives "1 2 3 4 5 > 12" with 3 unlinked.
                for (int i = 1; i <= 5; i++)
                {
                    if (i != currpage)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:ExecRenderCallback('DPAGEF|" + i.ToString() + "|" + cellid + "');");
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                    }
                    writer.Write(i.ToString());
                    if (i != currpage)
                    {
                        writer.RenderEndTag();
                    }
                    writer.Write("&nbsp;");
                }
                // Here ">" jumps to the last page rather than to the next one.
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:ExecRenderCallback('DPAGEF|" + pagecount + "|" + cellid + "');");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write("&gt;&nbsp;");
                writer.RenderEndTag();
                writer.Write("&nbsp;");
                // On the last page itself, its number is written without a link.
                if (pagecount != currpage)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:ExecRenderCallback('DPAGEF|" + pagecount.ToString() + "|" + cellid + "');");
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                }
                writer.Write(pagecount.ToString());
                if (pagecount != currpage)
                {
                    writer.RenderEndTag();
                }
            }
        }

        /// <summary>
        /// The accessors are marked Synchronized, so adding and removing handlers on fRenderCell
        /// lock the grid instance.
        /// </summary>
        [Description("A given event is called for each grid cell and allows you to handle the rendering style of the displayed cell and to replace the HTML code placed in the cell"), Category("Appearance")]
        public event RenderCellEventHandler OnRenderCell
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                fRenderCell += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                fRenderCell -= value;
            }
        }

        /// <summary>
        /// Depth-first, pre-order search that numbers nodes through the shared counter index. A
        /// node matches when the counter equals RequestedIndex on entry; otherwise the counter is
        /// advanced and the children are tried in order. For example, with index 0 at a root that
        /// has children A and B, and A has one child, the numbering is root 0, A 1, A's child 2, B
        /// 3. A null result means the subtree held fewer numbers, and index has moved past all of
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TreeNode DoFindNode(TreeNode n, ref int index, int RequestedIndex)
        {
            if (index == RequestedIndex)
            {
                return n;
            }
            else
            {
                index++;
                for (int i = 0; i < n.ChildNodes.Count; i++)
                {
                    TreeNode foundnode = DoFindNode(n.ChildNodes[i], ref index, RequestedIndex);
                    if (foundnode != null)
                    {
                        return foundnode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Numbering runs on across all top-level nodes of _FTree, so one integer identifies any
        /// node. For example, if the first root and its descendants take numbers 0 to 3, number 4
        /// is the second root. IsMeasure is true when the match sits under the first root, or under
        /// the second root when any measure is a KPI. If nothing matches, null is returned and
        /// IsMeasure keeps the value set for the last root.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TreeNode FindTreeNode(int RequestedIndex, out bool IsMeasure)
        {
            int index = 0;
            IsMeasure = false;
            bool hasKPIList = false;
            foreach (TMeasure m in Measures)
                if (m.IsKPI)
                {
                    hasKPIList = true;
                    break;
                }
            for (int i = 0; i < _FTree.Nodes.Count; i++)
            {
                IsMeasure = i == 0 || (hasKPIList && (i == 1));
                TreeNode result = DoFindNode(_FTree.Nodes[i], ref index, RequestedIndex);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// A true value is stored as an absent view-state key, so the default true needs no entry.
        /// Only false is written, and any stored value reads back as false.
        /// </summary>
        [DefaultValue(true), Description("Defines mode of pivoting elements in the Cube Structure Tree. If set to False, then pivoting is performed by drag&dropping, otherwise by clicking the checkbox of the appropriate tree element."), Category("Appearance")]
        public bool UseCheckboxesInTree
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ViewState["usecheckboxtree"] == null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value)
                {
                    ViewState.Remove("usecheckboxtree");
                }
                else
                {
                    ViewState["usecheckboxtree"] = false;
                }
            }
        }

        /// <summary>
        /// This grid always reports false here.
        /// </summary>
        internal override bool IsRia
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The argument is first restored and callbackData is reset to Nothing. Then either the
        /// empty-argument case runs, or the data and pivot handlers get first try before the string
        /// is split into commands. Commands that do not set callbackData, such as the layout radios
        /// and GLVO, leave the callback reply empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IPostBackEventHandler.RaisePostBackEvent(String eventArgument)
        {
            // Double quotes arrive encoded as &quot; and are restored before any part is compared.
            eventArgument = eventArgument.Replace("&quot;", "\"");
            callbackData = CallbackData.Nothing;
            if (eventArgument == "")
            {
                // An empty argument drops the hierarchy editor saved in the session, which
                // requires that a session exists.
                if (SessionState == null)
                {
                    throw (new Exception("You should call the OLAP session object in event OnInit of the report using its CreateSession method or in event OnPreInit for complex reports."));
                }
                SessionState.Delete(TSessionKey.olapgrid_heditor);
            }
            else
            {
                // A true result from either handler ends processing, so the commands below only
                // see arguments neither handler took.
                if (HandleDataCallback(eventArgument))
                {
                    return;
                }
                if (HandlePivotCallback(eventArgument, null))
                {
                    return;
                }

                string[] partsA = eventArgument.Split(new[] { '|' });
                // "GLVL|level|type|condition|measure|..." opens the filter dialog of a level; an
                // unknown level gives an empty reply.
                if (partsA[0] == "GLVL")
                {
                    TLevel level = Dimensions.FindLevel(partsA[1]);
                    if (level != null)
                    {
                        TFilter f;
                        TMeasure m = null;
                        // The level's current filter is reused only when both its type and its
                        // condition equal the requested ones. Enum.Parse throws on a name it does
                        // not know.
                        if ((level.Filter != null) && (level.Filter.FilterCondition == (TOLAPFilterCondition)Enum.Parse(typeof(TOLAPFilterCondition), partsA[3])) &&
                            (level.Filter.FilterType == (TOLAPFilterType)Enum.Parse(typeof(TOLAPFilterType), partsA[2])))
                        {
                            f = level.Filter;
                        }
                        else
                        {
                            // The measure part is read only when more than five parts arrived;
                            // otherwise the new filter gets a null measure and an empty value.
                            if (partsA.Length > 5)
                            {
                                m = Measures.Find(partsA[4]);
                            }
                            f = new TFilter(level,
                                            (TOLAPFilterType)Enum.Parse(typeof(TOLAPFilterType), partsA[2]),
                                           m,
                                           (TOLAPFilterCondition)Enum.Parse(typeof(TOLAPFilterCondition), partsA[3]),
                                            "",
                                            null);
                        }

                        // The dialog HTML is kept for GetCallbackResult, which returns it for
                        // FilterSettings.
                        _filterconditiondlg = TFilterConditionDialog.MakeHTML(f);
                        callbackData = CallbackData.FilterSettings;
                    }
                    else
                    {
                        callbackData = CallbackData.Nothing;
                        return;
                    }
                }
                else if (partsA[0] == "GMSR")
                {
                    // "GMSR|measure" opens the measure filter dialog. A measure without a filter
                    // gets a new one with the default condition and an empty value, which is not
                    // assigned to the measure.
                    TMeasure m = Measures.Find(partsA[1]);
                    if (m != null)
                    {
                        TMeasureFilter f;
                        if (m.Filter == null)
                        {
                            f = new TMeasureFilter(m, default(TOLAPFilterCondition), "", null);
                        }
                        else
                        {
                            f = m.Filter;
                        }
                        _filterconditiondlg = TFilterConditionDialog.MakeHTML(f);
                        callbackData = CallbackData.FilterSettings;
                    }
                    else
                    {
                        callbackData = CallbackData.Nothing;
                        return;
                    }
                }
                else if (partsA[0] == "cmfilter" || partsA[0] == "resetcmfilter")
                {
                    // The measure filter dialog's OK sends "cmfilter|measure|condition|first value|
                    // second value|1 for the fact rows, 0 for the aggregated values", its Cancel and
                    // the menu's reset "resetcmfilter|measure": the measure's filter is set or cleared.
                    TMeasure m = Measures.Find(partsA[1]);
                    // f stays null for the reset command, so the assignment below clears the
                    // measure's filter.
                    TMeasureFilter f = null;
                    if (partsA[0] == "cmfilter")
                    {
                        f = new TMeasureFilter(m, (TOLAPFilterCondition)Enum.Parse(typeof(TOLAPFilterCondition), partsA[2]), partsA[3], partsA[4]);
                        // Any value other than "1" leaves RestrictsTo as the new filter's
                        // constructor set it.
                        if (partsA[5] == "1")
                            f.RestrictsTo = TMeasureFilterRestriction.mfrFactTable;
                    }
                    m.Filter = f;
                    callbackData = CallbackData.PivotAndData;
                }
                else if (partsA[0] == "cfilter")
                {
                    // The level filter dialog's OK sends "cfilter|level|type|condition|first value|
                    // measure|second value": the level's filter is set (the engine leaves out the
                    // captions it refuses); a filter on value hides the level's members whose value
                    // of the measure (the first shown one when none) fails the condition.
                    TLevel l = Dimensions.FindLevel(partsA[1]);
                    l.Filter = new TFilter(l, (TOLAPFilterType)Enum.Parse(typeof(TOLAPFilterType), partsA[2]), Measures.Find(partsA[5]) ?? CellSet.DefaultMeasure,
                        (TOLAPFilterCondition)Enum.Parse(typeof(TOLAPFilterCondition), partsA[3]), partsA[4], partsA[6]);
                    l.Hierarchy.BeginUpdate();
                    if (l.Filter.FilterType == TOLAPFilterType.ftOnValue)
                        foreach (TMember member in l.Members)
                        {
                            object v;
                            // Each member's value is read at the address of the filter's measure
                            // and that member. The level filter's condition and values are wrapped
                            // in a temporary TMeasureFilter so MeetsMeasureFilter can test them.
                            // Failing members are hidden; members that pass are not made visible
                            // again here.
                            Engine.GetCellValue(new ICubeAddress(this, l.Filter.AppliesTo, member), out v);
                            if (!Info.MeetsMeasureFilter(v, null, new TMeasureFilter(l.Filter.AppliesTo, l.Filter.FilterCondition, l.Filter.FirstValue, l.Filter.SecondValue)))
                                member.Visible = false;
                        }
                    l.Hierarchy.EndUpdate();
                    callbackData = CallbackData.PivotAndData;
                }
                else if (partsA[0] == "resetfilter")
                {
                    // The menu's reset filter of a level ("resetfilter|level") shows its hierarchy's
                    // members again and drops its level filters.
                    Dimensions.FindLevel(partsA[1]).Hierarchy.ResetFilter();
                    callbackData = CallbackData.PivotAndData;
                }
                else if (partsA[0] == "_OlapGrid_MeasuresLayout=0.0" || partsA[0] == "_OlapGrid_MeasuresLayout=1.0")
                {
                    // The measures-layout radios: the measures on the rows (0) or the columns (1).
                    AxesLayout.MeasureLayout = partsA[0].EndsWith("0.0") ? TLayoutArea.laRow : TLayoutArea.laColumn;
                }
                else if (partsA[0] == "_OlapGrid_MeasuresPosition=0.0" || partsA[0] == "_OlapGrid_MeasuresPosition=1.0")
                {
                    // The measures-position radios: the measures before (0) or after (1) the hierarchies of their axis.
                    AxesLayout.MeasurePosition = partsA[0].EndsWith("0.0") ? TMeasurePosition.mpFirst : TMeasurePosition.mpLast;
                }
                else if (partsA[0] == "DCREATEMEMBER")
                {
                    // "DCREATEMEMBER|level" builds the calculated-member dialog with no existing
                    // member, and an unknown level gives an empty reply.
                    TLevel l = Dimensions.FindLevel(partsA[1]);
                    if (l == null)
                    {
                        callbackData = CallbackData.Nothing;
                        return;
                    }
                    _filterconditiondlg = TMakeCalculated.MakeHTMLMember(this, l, null);
                    callbackData = CallbackData.FilterSettings;
                }
                else if (partsA[0] == "DEDITMEMBER")
                {
                    // "DEDITMEMBER|level|member" needs the level to exist and the named member to
                    // be a TCalculatedMember; anything else gives an empty reply.
                    TLevel l = Dimensions.FindLevel(partsA[1]);
                    TCalculatedMember cm = null;
                    if (l != null)
                    {
                        cm = l.FindMember(partsA[2]) as TCalculatedMember;
                    }
                    if ((l == null) || (cm == null))
                    {
                        callbackData = CallbackData.Nothing;
                        return;
                    }
                    _filterconditiondlg = TMakeCalculated.MakeHTMLMember(this, l, cm);
                    callbackData = CallbackData.FilterSettings;
                }
                else if (partsA[0] == "DCREATECALC")
                {
                    // "DCREATECALC" builds the calculated-measure dialog with no measure.
                    _filterconditiondlg = TMakeCalculated.MakeHTML(this, null);
                    callbackData = CallbackData.FilterSettings;
                }
                else if (partsA[0] == "DEDITCALC")
                {
                    // An unknown measure name passes null, the same argument DCREATECALC uses.
                    TMeasure m = Measures.Find(partsA[1]);
                    _filterconditiondlg = TMakeCalculated.MakeHTML(this, m);
                    callbackData = CallbackData.FilterSettings;
                }
                else if (partsA[0] == "DRILLTHROUGH")
                {
                    // The cell's column and row are read from the session keys, written elsewhere.
                    // partsA[1] indexes that cell's CubeActions, whose Expression the engine runs
                    // to fill the table. The method returns with callbackData left as Nothing.
                    ICell cell = CellSet.Cells(Convert.ToInt32(SessionState.ReadObject(TSessionKey.olapgrid_cellcoordcol)), Convert.ToInt32(SessionState.ReadObject(TSessionKey.olapgrid_cellcoordrow)));
                    TCubeAction action = cell.CubeActions[Convert.ToInt32(partsA[1])];
                    System.Data.DataSet ds = new System.Data.DataSet();
                    System.Data.DataTable tableDrillthrough = new System.Data.DataTable();
                    ds.Tables.Add(tableDrillthrough);
                    FEngine.Drillthrough(tableDrillthrough, action.Expression);
                    DoDrillthrough(ds);
                    return;
                }
                else if (partsA[0] == "dodrillthrough2")
                {
                    // A data cell's menu item Drillthrough ("dodrillthrough2|column|row") posts the
                    // page back: the cell's fact rows go to DoDrillthrough, so the page's
                    // OnDrillthrough handler can show them on the page it renders.
                    IDataCell dc = (IDataCell)CellSet[Convert.ToInt32(partsA[1]), Convert.ToInt32(partsA[2])];
                    System.Data.DataSet ds = new System.Data.DataSet();
                    System.Data.DataTable tableDrillthrough = new System.Data.DataTable();
                    ds.Tables.Add(tableDrillthrough);
                    dc.Drillthrough(tableDrillthrough, 0, TDrillThroughMethod.PureFactTable);
                    DoDrillthrough(ds);
                    return;
                }
                else if (partsA[0] == "GLVO")
                {
                    // "GLVO|item" forwards the clicked item to RaiseContextMenuClick, and the
                    // callback reply stays empty.
                    RaiseContextMenuClick(partsA[1]);
                }
                else if (partsA[0] == "GLVM")
                {
                    if (partsA[1] == null)
                    {
                        throw (new Exception("Wrong request by level"));
                    }
                    // "GLVM|id|area|position" pivots a cube-tree node. Its number is the digits
                    // after the last 't' in the id, with one trailing 'i' dropped. For example, an
                    // id ending in "t12i" gives 12.
                    if (partsA[1].StartsWith("GLVMitem"))
                    {
                        callbackData = CallbackData.PivotAndData;
                        // FillTree runs before FindTreeNode searches _FTree by that number.
                        FillTree();
                        string stemp = partsA[1].Substring(partsA[1].LastIndexOf('t') + 1);
                        if (stemp[stemp.Length - 1] == 'i')
                            stemp = stemp.Substring(0, stemp.Length - 1);

                        int inode = Convert.ToInt32(stemp);
                        bool IsMeasure;
                        TreeNode fn = FindTreeNode(inode, out IsMeasure);
                        // A node under the measures root only makes that measure visible, found by
                        // the node's Value. Area and position are ignored here.
                        if (IsMeasure)
                        {
                            if (Measures == null)
                            {
                                throw (new Exception("Error: there is no any measure in this cube structure"));
                            }
                            TMeasure ms = Measures.Find(fn.Value);
                            ms.Visible = true;
                        }
                        else
                        {
                            if (Dimensions == null)
                            {
                                throw (new Exception("Error: there is no any dimension in this cube structure"));
                            }
                            // The hierarchy is found by the node's Value and placed at the
                            // position partsA[3]. An empty area sends date hierarchies to columns
                            // and the others to rows. An area text matching none of the four cases
                            // pivots nothing.
                            THierarchy h = Dimensions.FindHierarchy(fn.Value);
                            if (partsA[2] == "ROWS")
                            {
                                Pivoting(h, TLayoutArea.laRow, Convert.ToInt16(partsA[3]));
                            }
                            if (partsA[2] == "")
                            {
                                TLayoutArea Area = h.IsDate ? TLayoutArea.laColumn : TLayoutArea.laRow;
                                Pivoting(h, Area, Convert.ToInt16(partsA[3]));
                            }
                            if (partsA[2] == "COLUMNS")
                            {
                                Pivoting(h, TLayoutArea.laColumn, Convert.ToInt16(partsA[3]));
                            }
                            if (partsA[2] == "PAGES")
                            {
                                Pivoting(h, TLayoutArea.laPage, Convert.ToInt16(partsA[3]));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The report starts with the error marker comment, then the message with only double
        /// quotes replaced, then the line-end marker. After that come the support text, a product
        /// label, the HTML-encoded message and stack trace, and each callbackExceptionData entry,
        /// with null values written as "empty". If building fails partway, a fallback sentence is
        /// appended to what was built so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String CreateErrorReport(Exception E)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<!--SydeMex.CyriTia.ERROR-->");
            try
            {
                if (E.Message != null)
                {
                    sb.Append(E.Message.Replace("\"", "&quot;"));
                }
                sb.Append("<!--ERROR_LINE_END-->");
                sb.Append("<!--SUGGESTION_BEGIN-->");
                sb.Append("<div><FONT style=\'COLOR: #ff0000\'><b>If you see this information please send the following data by e-mail " + SupportEMail + " to report this error. Thank you for understanding.</b></FONT></div>");
                // This label stays when there is no cube or its product id matches neither known
                // id.
                string noproduct = "No product info";
                if (Cube != null)
                {
                    if (Cube.GetProductID() == RadarUtils.rsAspNetDesktop)
                    {
                        noproduct = "CyriTia Web";
                    }
                    if (Cube.GetProductID() == RadarUtils.rsAspNetMSAS)
                    {
                        noproduct = "CyriTia WebMDX";
                    }
                }
                sb.Append(Page.Server.HtmlEncode(noproduct));
                sb.Append("<PRE>");
                sb.Append(Page.Server.HtmlEncode((E.Message + E.StackTrace)));
                sb.Append("</PRE></div>");
                sb.Append("<TABLE class=clsReportTable style=\"FONT-SIZE: x-small; BORDER: 1px outset gray; BORDER-BOTTOM: gray 3px ridge; BORDER-LEFT: gray 3px ridge; WIDTH: 50%\">");
                if (E.StackTrace != null)
                {
                    sb.Append("<TR><TD>Exception details</TD></TR><TR><TD> <SPAN class=clserrhead>Stack Trace:</SPAN><br><PRE class=clserrorDetails>");
                    sb.Append(Page.Server.HtmlEncode(E.StackTrace).Replace("\n", "<br>"));
                }
                if (callbackExceptionData != null)
                {
                    sb.Append("</PRE>");
                    foreach (var item in callbackExceptionData)
                    {
                        sb.Append(item.Key + ": </span><br><PRE class=clserrorDetails>");
                        if (item.Value != null)
                        {
                            sb.Append(Page.Server.HtmlEncode(item.Value).Replace("\r\n", "<br>"));
                        }
                        else
                        {
                            sb.Append("empty");
                        }
                    }
                }
            }
            catch
            {
                sb.Append("No additional error data");
            }
            return sb.ToString();
        }

        /// <summary>
        /// A stored callbackException wins over everything. ClientError returns its string prefixed
        /// with "RADARERROR", and Nothing returns an empty string. Otherwise fEventHandler fires
        /// before rendering, and the branch for callbackData writes the reply. Values matched by no
        /// branch give an empty string. Exceptions while rendering come back as an error report
        /// instead of being thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        String ICallbackEventHandler.GetCallbackResult()
        {
            if (callbackException != null)
            {
                return CreateErrorReport(callbackException);
            }
            try
            {
                if (callbackData == CallbackData.ClientError)
                {
                    return "RADARERROR" + _callbackClientErrorString;
                }
                if (callbackData == CallbackData.Nothing)
                {
                    return "";
                }
                if (fEventHandler != null)
                {
                    fEventHandler(this, new EventArgs());
                }
                System.IO.StringWriter sw = new System.IO.StringWriter();

                HtmlTextWriter writer = new HtmlTextWriter(sw);
                if (callbackData == CallbackData.HierarchyEditor)
                {
                    // After rendering, the editor is written back to the session so a later
                    // request can find it.
                    heditor.Render(writer);
                    SessionState.Write(heditor, TSessionKey.olapgrid_heditor);
                    return sw.ToString();
                }
                else if (callbackData == CallbackData.HierarchyEditorTree)
                {
                    heditor.DoRenderTree(writer);
                    SessionState.Write(heditor, TSessionKey.olapgrid_heditor);
                    return sw.ToString();
                }
                else if (callbackData == CallbackData.Data)
                {
                    // InitSessionData runs after the grid is rendered.
                    RenderInternalGrid(writer);
                    InitSessionData();
                    return sw.ToString();
                }
                else if (callbackData == CallbackData.PivotAndData)
                {
                    RenderInternalGrid(writer);
                    // Each fragment is rendered into its own writer and its leading marker
                    // removed. Without the fresh writer, the pivot text would be appended to the
                    // grid text.
                    string stgr = sw.ToString().Replace("<!--SydeMex.CyriTia.CGRID-->", "");
                    sw = new System.IO.StringWriter(); writer = new HtmlTextWriter(sw);
                    RenderPivot(writer);
                    InitSessionData();
                    string stpiv = sw.ToString().Replace("<!--SydeMex.CyriTia.CPIVOT-->", "");
                    string stfilter = "";
                    // Without a filter control, the filter part stays empty but its marker is
                    // still sent.
                    if (fFilter != null)
                    {
                        sw = new System.IO.StringWriter();
                        writer = new HtmlTextWriter(sw);
                        fFilter.DoRenderContents(writer);
                        stfilter = sw.ToString().Replace("<!--SydeMex.CyriTia.CFILTER-->", "");
                    }
                    TPivotControl tpp;
                    string stpagepivot = "", strowpivot = "", stcolumnpivot = "", stmeasurespivot = "";
                    // Panels missing from fPivotControls contribute empty strings, so all seven
                    // markers are always present.
                    if (fPivotControls.TryGetValue(PivotPanelType.PagePivotPanel, out tpp))
                    {
                        stpagepivot = tpp.CallbackContents();
                    }
                    if (fPivotControls.TryGetValue(PivotPanelType.RowPivotPanel, out tpp))
                    {
                        strowpivot = tpp.CallbackContents();
                    }
                    if (fPivotControls.TryGetValue(PivotPanelType.ColumnPivotPanel, out tpp))
                    {
                        stcolumnpivot = tpp.CallbackContents();
                    }
                    if (fPivotControls.TryGetValue(PivotPanelType.MeasuresPivotPanel, out tpp))
                    {
                        stmeasurespivot = tpp.CallbackContents();
                    }
                    // The parts are joined in a fixed order: grid, cell tree, filter, then the
                    // page, row, column and measures panels. Each part after the grid follows its
                    // own marker comment, and the receiving side must split on the same markers.
                    return stgr + "<!--SydeMex.CyriTia.C_CELLTREE-->" + stpiv + "<!--SydeMex.CyriTia.C_FILTER-->" + stfilter + "<!--SydeMex.CyriTia.CPPAGE-->" + stpagepivot + "<!--SydeMex.CyriTia.CPROW-->" + strowpivot + "<!--SydeMex.CyriTia.CPCOL-->" + stcolumnpivot + "<!--SydeMex.CyriTia.CPMEASURE-->" + stmeasurespivot;
                }
                else if (callbackData == CallbackData.Popup)
                {
                    // The popup is built for the cell at icol and irow. The menu is cleared first,
                    // so items from an earlier popup do not remain.
                    ICell cell = CellSet.Cells(icol, irow);
                    mnu.Items.Clear();
                    mnu.SkipLinkText = "";
                    mnu.StaticDisplayLevels = 1;
                    // Default items are added only in standard mode. The ShowContextMenu handler
                    // then sees the menu and can change its items or its Visible flag.
                    if (fMode == OLAPGridMode.gmStandard)
                    {
                        MakeMenu(cell);
                    }
                    if (fShowContextMenu != null)
                    {
                        ShowContextMenuEventArgs e = new ShowContextMenuEventArgs(cell, mnu);
                        fShowContextMenu(this, e);
                    }
                    // An empty or hidden menu returns an empty string, so no popup is shown.
                    if ((mnu.Items.Count == 0) || (!mnu.Visible))
                    {
                        return "";
                    }

                    mnu.StaticMenuStyle.CopyFrom(_fPopupStyle);
                    mnu.DynamicMenuStyle.CopyFrom(_fPopupStyle);
                    mnu.StaticHoverStyle.CopyFrom(_fPopupHoverStyle);
                    mnu.DynamicHoverStyle.CopyFrom(_fPopupHoverStyle);
                    mnu.ControlStyle.CopyFrom(_fPopupStyle);
                    // The popup and hover styles are copied onto the menu before
                    // UpdateMenuRecursive is applied to each top-level item and its children.
                    foreach (MenuItem item in mnu.Items)
                    {
                        UpdateMenuRecursive(item);
                    }

                    mnu.RenderControl(writer);
                    return sw.ToString();
                }
                else if (callbackData == CallbackData.FilterSettings)
                {
                    // The dialog HTML stored by RaisePostBackEvent is returned as it is.
                    return _filterconditiondlg;
                }
            }
            catch (Exception E)
            {
                return CreateErrorReport(E);
            }
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ConvertGenericMenu(TGenericMenu genericMenu, Object realMenu)
        {
            // With no target menu given, the items go into the grid's popup menu mnu.
            if (realMenu == null)
            {
                realMenu = mnu;
            }
            MenuItem lastmenuitem = null;
            // Items are converted in order. Each call receives the MenuItem returned by the call
            // before it, or null for the first.
            foreach (TGenericMenuItem item in genericMenu)
            {
                lastmenuitem = DoConvertGenericMenu(realMenu, lastmenuitem, item);
            }
        }
    }
}
