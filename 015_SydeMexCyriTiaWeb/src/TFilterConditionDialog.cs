/*
 * Renders the body of a filter-condition dialog as an HTML string, for either a level filter
 * (TFilter) or a measure filter (TMeasureFilter). Each overload writes through an HtmlTextWriter
 * into a StringWriter and builds one outer table with three parts: a bold header row, a fieldset
 * holding one row of input controls prefilled from the filter, and a row of buttons whose onclick
 * attributes call client-side script functions. All visible text comes from RadarUtils.GetResStr
 * in the grid's fPreferredLang. The controls use fixed IDs such as _ed1, _ed2, _Value2 and
 * _rbAlso, which the client handlers must use to read the user's input back. The two methods share
 * no state, and each call returns a complete, closed table.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Static HTML builders only; nothing here keeps per-instance state.
    /// </summary>
    class TFilterConditionDialog
    {	
        /// <summary>
        /// Layout depends on the filter's condition and type. fcFirstTen gives bracket selectors
        /// and a count box; other conditions give a caption cell and a value box, plus a second box
        /// for Between and NotBetween. An ftOnCaption filter also gets a measure picker placed
        /// before the condition controls.
        /// </summary>
        internal static string MakeHTML(TFilter filter)
        {
            // The grid supplies the language used for every resource lookup below.
            TCustomOLAPGrid grid = filter.Level.Grid;
            StringWriter sw = new StringWriter();
            HtmlTextWriter tw = new HtmlTextWriter( sw ); 
        
            // AddAttribute and AddStyleAttribute queue values that the next RenderBeginTag
            // consumes, so each one must come directly before the tag it targets.
            tw.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            tw.RenderBeginTag(HtmlTextWriterTag.Table);

            tw.RenderBeginTag(HtmlTextWriterTag.Tr);
            // These styles land on the Td below, not on the Tr that was already opened, so only
            // the title cell gets the bold text and bottom border.
            tw.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
            tw.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "solid");
            tw.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, "0px 0px 1px 0px");
            tw.RenderBeginTag(HtmlTextWriterTag.Td);

            // The header wording differs for caption filters and hierarchy filters. Both resource
            // strings are format strings that receive the level's display name as {0}.
            string key = filter.FilterType == TOLAPFilterType.ftOnCaption ? "rs_SetLevelAttributesFilter" : "rs_Filters_LevelHierarchyFilter";
            tw.Write(string.Format(RadarUtils.GetResStr(key, grid.fPreferredLang), filter.Level.DisplayName));
            
            tw.RenderEndTag();

            tw.RenderEndTag();

            tw.RenderBeginTag(HtmlTextWriterTag.Tr);
            tw.RenderBeginTag(HtmlTextWriterTag.Td);

            tw.RenderBeginTag(HtmlTextWriterTag.Fieldset);

            tw.RenderBeginTag(HtmlTextWriterTag.Legend);
            tw.Write(RadarUtils.GetResStr("rs_FilterCondition", grid.fPreferredLang));
            tw.RenderEndTag();

            tw.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            tw.RenderBeginTag(HtmlTextWriterTag.Table);

            // Every control for the condition shares this single table row, which is closed near
            // the end of the method.
            tw.RenderBeginTag(HtmlTextWriterTag.Tr);
            
            // For fcFirstTen the row holds a first bracket selector, a numeric box and a second
            // bracket selector, followed by an "and" label.
            if (filter.FilterCondition == TOLAPFilterCondition.fcFirstTen)
            {
                tw.RenderBeginTag(HtmlTextWriterTag.Td);
                HtmlSelect sel1 = new HtmlSelect();
                sel1.ID = "_s1";
                ListItem lit = new ListItem(RadarUtils.GetResStr("rs_Brackets_Open", grid.fPreferredLang), "(");
                sel1.Items.Add(lit);
                lit = new ListItem(RadarUtils.GetResStr("rs_Brackets_Close", grid.fPreferredLang), ")");
                sel1.Items.Add(lit);
                // The second item is chosen only when SecondValue is non-empty and starts with
                // "("; a null or empty SecondValue selects index 0.
                sel1.SelectedIndex = string.IsNullOrEmpty(filter.SecondValue) || !filter.SecondValue.StartsWith("(") ? 0 : 1;
                sel1.RenderControl(tw);
                tw.RenderEndTag();

                tw.RenderBeginTag(HtmlTextWriterTag.Td);
                HtmlInputText ed1 = new HtmlInputText();
                ed1.ID = "_ed1";
                // An empty FirstValue is shown as "0", and MaxLength caps the entry at five
                // characters.
                ed1.Value = string.IsNullOrEmpty(filter.FirstValue) ? "0" : filter.FirstValue;
                ed1.MaxLength = 5;
                ed1.RenderControl(tw);
                tw.RenderEndTag();

                tw.RenderBeginTag(HtmlTextWriterTag.Td);
                HtmlSelect sel2 = new HtmlSelect();
                sel2.ID = "_s2";
                lit = new ListItem(RadarUtils.GetResStr("rs_Brackets_Open", grid.fPreferredLang), "(");
                sel2.Items.Add(lit);
                lit = new ListItem(RadarUtils.GetResStr("rs_Brackets_Close", grid.fPreferredLang), ")");
                sel2.Items.Add(lit);
                lit = new ListItem(RadarUtils.GetResStr("rs_Brackets_Both", grid.fPreferredLang), "()");
                sel2.Items.Add(lit);
                // Index 0 is the default. A SecondValue ending in ")" selects the second item.
                sel2.SelectedIndex = 0;
                if (!string.IsNullOrEmpty(filter.SecondValue))
                {
                	if (filter.SecondValue.EndsWith(")"))
                        sel2.SelectedIndex = 1;
                    else if(filter.SecondValue.EndsWith("()"))
                        sel2.SelectedIndex = 2;                
                }
                sel2.RenderControl(tw);
                tw.RenderEndTag();
                
                tw.RenderBeginTag(HtmlTextWriterTag.Td);
                tw.Write(RadarUtils.GetResStr("rs_And", grid.fPreferredLang));
                tw.RenderEndTag();
            }

            // For caption filters, a dropdown lists every measure of the grid, showing its display
            // name and posting its unique name.
            if (filter.FilterType == TOLAPFilterType.ftOnCaption)
            {
                tw.AddAttribute(HtmlTextWriterAttribute.Width, "30%");
                tw.RenderBeginTag(HtmlTextWriterTag.Td);

                HtmlSelect sAttrs = new HtmlSelect();
                // The explicit name attribute is kept alongside the ID below, so the client can
                // look up the control by either one.
                sAttrs.Attributes.Add("name", "_AttrsNameCombo");
            
                sAttrs.ID = "_AttrsName";
                foreach (TMeasure m in grid.Measures)
                {
                    ListItem li = new ListItem();
                    li.Text = m.DisplayName;
                    li.Value = m.UniqueName;
                    
                    sAttrs.Items.Add(li);
                    
                    // The measure that the filter already applies to is preselected. If no measure
                    // matches, no SelectedIndex is set here.
                    if (filter.AppliesTo == m)
                        sAttrs.SelectedIndex = sAttrs.Items.IndexOf(li);
                }
                sAttrs.RenderControl(tw);
                tw.RenderEndTag();
            }

            // This branch excludes fcFirstTen, so only one control with the ID _ed1 is ever
            // rendered per dialog.
            if (filter.FilterCondition != TOLAPFilterCondition.fcFirstTen)
            {
                tw.AddAttribute(HtmlTextWriterAttribute.Nowrap, "true");
                tw.RenderBeginTag(HtmlTextWriterTag.Td);
                // The caption comes from a resource key built from the enum name. For fcBetween
                // the key is "TOLAPFilterCondition_fcBetween".
                tw.Write(RadarUtils.GetResStr("TOLAPFilterCondition_" + filter.FilterCondition.ToString(), grid.fPreferredLang));
                tw.RenderEndTag();


                // Two-value conditions give the first box 75% of the width so it can share the row
                // with the second box, which gets 25%. All other conditions give it 40%.
                bool cond1 = filter.FilterCondition == TOLAPFilterCondition.fcBetween || filter.FilterCondition == TOLAPFilterCondition.fcNotBetween;
                tw.AddAttribute(HtmlTextWriterAttribute.Width, cond1 ? "75%" : "40%"); 
                tw.RenderBeginTag(HtmlTextWriterTag.Td);                
                HtmlInputText ed1 = new HtmlInputText();
                ed1.Style.Add("width", "100%");
                ed1.ID = "_ed1";
                if (!string.IsNullOrEmpty(filter.FirstValue))
                    ed1.Value = filter.FirstValue;
                ed1.RenderControl(tw);
                tw.RenderEndTag();
            }
            
            // Only fcBetween and fcNotBetween render the separator text and the second value box,
            // _ed2.
            if (filter.FilterCondition == TOLAPFilterCondition.fcNotBetween || filter.FilterCondition == TOLAPFilterCondition.fcBetween)
            {
                tw.AddAttribute(HtmlTextWriterAttribute.Align, "center");
                tw.RenderBeginTag(HtmlTextWriterTag.Td);
                tw.Write(RadarUtils.GetResStr("rs_Period", grid.fPreferredLang));
                tw.RenderEndTag();

                tw.AddAttribute(HtmlTextWriterAttribute.Width, "25%");
                tw.RenderBeginTag(HtmlTextWriterTag.Td);
                HtmlInputText ed2 = new HtmlInputText();
                ed2.Style.Add("width", "100%");
                ed2.ID = "_ed2";
                if (!string.IsNullOrEmpty(filter.SecondValue))
                    ed2.Value = filter.SecondValue;
                ed2.RenderControl(tw);
                tw.RenderEndTag();
            }
            
            // The closing tags unwind in reverse order: the inner Tr, the inner Table, the
            // Fieldset, and then the Td and Tr of the outer row.
            tw.RenderEndTag();

            tw.RenderEndTag();
            tw.RenderEndTag();
            tw.RenderEndTag();
            tw.RenderEndTag();

            // The button row starts here. The queued Align attribute centres its single cell.
            tw.RenderBeginTag(HtmlTextWriterTag.Tr);
            tw.AddAttribute(HtmlTextWriterAttribute.Align, "center");
            tw.RenderBeginTag(HtmlTextWriterTag.Td);

            HtmlButton bOK = new HtmlButton();
            bOK.Style.Add("width", "100px");
            bOK.InnerText = RadarUtils.GetResStr("rs_OK", grid.fPreferredLang);

            // The handler receives the level name, the filter type and the condition (their enum
            // names, for example ftOnCaption and fcStartsWith) as quoted strings.
            bOK.Attributes.Add("onclick", "return FormFilterConditionOkClick('" + filter.MDXLevelName + "', '" + filter.FilterType + "', '" + filter.FilterCondition + "')"); 
            bOK.RenderControl(tw);

            HtmlButton bCancel = new HtmlButton();
            bCancel.InnerText = RadarUtils.GetResStr("rs_Cancel", grid.fPreferredLang);
            // The Cancel button calls a parameterless handler, unlike OK, which passes identifying
            // values for the filter.
            bCancel.Attributes.Add("onclick", "return FormFilterConditionCancelClick()");
            bCancel.RenderControl(tw);

            tw.RenderEndTag();
            tw.RenderEndTag();

            // Closes the outer table opened at the top, so the returned string is balanced.
            tw.RenderEndTag();

            return sw.ToString();

        }

        /// <summary>
        /// The measure dialog lets the user pick the comparison from a dropdown instead of having
        /// it fixed. It keeps the second value box and the "and" label in the page even when they
        /// are hidden. For one product ID it adds a choice that maps to the filter's RestrictsTo
        /// setting.
        /// </summary>
        internal static string MakeHTML(TMeasureFilter filter)
        {
            TCustomOLAPGrid grid = filter.Measure.Grid;
            StringWriter sw = new StringWriter();
            HtmlTextWriter tw = new HtmlTextWriter(sw);

            tw.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            tw.RenderBeginTag(HtmlTextWriterTag.Table);

            tw.RenderBeginTag(HtmlTextWriterTag.Tr);
            tw.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
            tw.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "solid");
            tw.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, "0px 0px 1px 0px");
            tw.RenderBeginTag(HtmlTextWriterTag.Td);

            // The header uses a format string with the measure's display name as {0}.
            tw.Write(string.Format(RadarUtils.GetResStr("rs_SetMeasureFilter", grid.fPreferredLang), filter.Measure.DisplayName));

            tw.RenderEndTag();

            tw.RenderEndTag();

            tw.RenderBeginTag(HtmlTextWriterTag.Tr);
            tw.RenderBeginTag(HtmlTextWriterTag.Td);

            tw.RenderBeginTag(HtmlTextWriterTag.Fieldset);

            tw.RenderBeginTag(HtmlTextWriterTag.Legend);
            tw.Write(RadarUtils.GetResStr("rs_FilterCondition", grid.fPreferredLang));
            tw.RenderEndTag();

            tw.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            tw.RenderBeginTag(HtmlTextWriterTag.Table);

            tw.RenderBeginTag(HtmlTextWriterTag.Tr);
            // Nowrap and the width are both queued here, so both end up on the Td opened next.
            tw.AddAttribute(HtmlTextWriterAttribute.Nowrap, "true");

            tw.AddAttribute(HtmlTextWriterAttribute.Width, "30%");
            tw.RenderBeginTag(HtmlTextWriterTag.Td);

            HtmlSelect sOperations = new HtmlSelect();
            sOperations.ID = "_OperationsCombo";

            // These are the eight comparisons offered, in display order. Each option posts its
            // enum name, for example "fcNotLess", and shows the localized caption looked up under
            // the matching key.
            TOLAPFilterCondition[] fOps = new TOLAPFilterCondition[] { TOLAPFilterCondition.fcEqual, TOLAPFilterCondition.fcNotEqual,
				TOLAPFilterCondition.fcGreater, TOLAPFilterCondition.fcLess, TOLAPFilterCondition.fcNotLess,
				TOLAPFilterCondition.fcNotGreater, TOLAPFilterCondition.fcBetween, TOLAPFilterCondition.fcNotBetween };

            foreach (TOLAPFilterCondition op in fOps)
            {
                ListItem li = new ListItem(RadarUtils.GetResStr("TOLAPFilterCondition_" + op.ToString(), grid.fPreferredLang), op.ToString());
                // The option for the current condition is marked as selected. If the condition is
                // not one of the eight, no option is marked.
                if (op == filter.FilterCondition)
                    li.Selected = true;
                sOperations.Items.Add(li);
            }

            // On change, the script receives the combo and the ID of the second value box,
            // _Value2.
            sOperations.Attributes.Add("onchange", "rsFilterOpChanged(_OperationsCombo, '_Value2')");
            sOperations.RenderControl(tw);
            tw.RenderEndTag();

            tw.AddAttribute(HtmlTextWriterAttribute.Width, "70%");
            tw.RenderBeginTag(HtmlTextWriterTag.Td);

            {
                HtmlInputText ed1 = new HtmlInputText();
                ed1.Style.Add("width", "100%");
                ed1.ID = "_ed1";
                if (!string.IsNullOrEmpty(filter.FirstValue))
                    ed1.Value = filter.FirstValue;
                ed1.RenderControl(tw);
                // Closes the 70% cell that holds the first value box.
                tw.RenderEndTag();

                tw.AddAttribute(HtmlTextWriterAttribute.Align, "center");
                tw.RenderBeginTag(HtmlTextWriterTag.Td);
                // The "and" label and the second box are hidden with display:none unless the
                // condition is Between or NotBetween. Both are still always written, with the IDs
                // _Cell1 and _Value2.
                bool matches = filter.FilterCondition == TOLAPFilterCondition.fcBetween || filter.FilterCondition == TOLAPFilterCondition.fcNotBetween;
                if (!matches)
                    tw.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
                // The hidden style and the ID go on the Span, not on the centred Td that was
                // opened above.
                tw.AddAttribute(HtmlTextWriterAttribute.Id, "_Cell1");
                tw.RenderBeginTag(HtmlTextWriterTag.Span);
                tw.Write(RadarUtils.GetResStr("rs_And", grid.fPreferredLang));
                tw.RenderEndTag();

                tw.RenderEndTag();

                tw.AddAttribute(HtmlTextWriterAttribute.Width, "70%");
                tw.RenderBeginTag(HtmlTextWriterTag.Td);

                HtmlInputText ed2 = new HtmlInputText();
                ed2.Style.Add("width", "100%");
                if (!matches)
                    ed2.Style.Add("display", "none");
                ed2.ID = "_Value2";
                if (!string.IsNullOrEmpty(filter.SecondValue))
                    ed2.Value = filter.SecondValue;
                ed2.RenderControl(tw);
                tw.RenderEndTag();
                // Closes the row holding the comparison controls.
                tw.RenderEndTag();

                
                // The extra row appears only when the cube reports the rsAspNetDesktop product ID.
                if (grid.Cube.GetProductID() == RadarUtils.rsAspNetDesktop)
                {
                    tw.RenderBeginTag(HtmlTextWriterTag.Tr);

                    // Spanning two columns lets the question and its radio buttons run across the
                    // row below the comparison controls.
                    tw.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    tw.RenderBeginTag(HtmlTextWriterTag.Td);

                    // The question text is written straight into the cell, before the indented Div
                    // that holds the radio buttons.
                    tw.Write(RadarUtils.GetResStr("rs_AildEditCanditate", grid.fPreferredLang));
                    tw.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, "48px");
                    tw.RenderBeginTag(HtmlTextWriterTag.Div);

                    HtmlInputRadioButton rbNoAlso = new HtmlInputRadioButton();
                    rbNoAlso.ID = "_rbNo";
                    // Both radio buttons share the name _rbAlso, so the browser allows only one of
                    // them to be checked. mfrFactTable checks "No", mfrAggregatedValues checks
                    // "Yes", and any other value leaves both unchecked.
                    rbNoAlso.Name = "_rbAlso";
                    if (filter.RestrictsTo == TMeasureFilterRestriction.mfrFactTable)
                        rbNoAlso.Checked = true;

                    rbNoAlso.RenderControl(tw);
                    tw.Write(RadarUtils.GetResStr("rs_No", grid.fPreferredLang));
                    tw.WriteBreak();

                    HtmlInputRadioButton rbYesAlso = new HtmlInputRadioButton();
                    rbYesAlso.ID = "_rbYes";
                    rbYesAlso.Name = "_rbAlso";
                    if (filter.RestrictsTo == TMeasureFilterRestriction.mfrAggregatedValues)
                        rbYesAlso.Checked = true;
                    rbYesAlso.RenderControl(tw);
                    tw.Write(RadarUtils.GetResStr("rs_Yes", grid.fPreferredLang));

                    // Closes the Div, the Td and the Tr of the optional row, in that order.
                    tw.RenderEndTag();
                    tw.RenderEndTag();
                    tw.RenderEndTag();
                }
            }
            // Closes the inner Table, the Fieldset, and then the outer Td and Tr opened before the
            // fieldset.
            tw.RenderEndTag();

            tw.RenderEndTag();
            tw.RenderEndTag();
            tw.RenderEndTag();

            tw.RenderBeginTag(HtmlTextWriterTag.Tr);
            tw.AddAttribute(HtmlTextWriterAttribute.Align, "center");
            tw.RenderBeginTag(HtmlTextWriterTag.Td);

            HtmlButton bOK = new HtmlButton();
            bOK.Style.Add("width", "100px");
            bOK.InnerText = RadarUtils.GetResStr("rs_OK", grid.fPreferredLang);

            // OK and Cancel both pass the measure's unique name, so the client can tell which
            // measure the dialog belongs to.
            bOK.Attributes.Add("onclick", "return FormMeasureFilterConditionOkClick('" + filter.Measure.UniqueName + "')");
            bOK.RenderControl(tw);

            HtmlButton bCancel = new HtmlButton();
            bCancel.Style.Add("width", "100px");
            bCancel.InnerText = RadarUtils.GetResStr("rs_Cancel", grid.fPreferredLang);

            bCancel.Attributes.Add("onclick", "return FormMeasureFilterConditionCancelClick('" + filter.Measure.UniqueName + "')");
            bCancel.RenderControl(tw);

            HtmlButton bClose = new HtmlButton();
            bClose.InnerText = RadarUtils.GetResStr("rs_Close", grid.fPreferredLang);
            // Close calls the same parameterless handler that the level dialog's Cancel button
            // uses.
            bClose.Attributes.Add("onclick", "return FormFilterConditionCancelClick()");
            bClose.RenderControl(tw);

            tw.RenderEndTag();
            tw.RenderEndTag();

            // Closes the outer table, which balances the RenderBeginTag at the top of the method.
            tw.RenderEndTag();

            return sw.ToString();

        }

    }

}
