/*
 * Builds the HTML for the popup form that creates or edits a calculated measure or a calculated
 * member, and returns it as a string. Both methods write through one HtmlTextWriter over a
 * StringWriter. Each method fills the form from the given item, or from fixed defaults when the
 * item is null. A null item means a new one, so the form adds a caption input; for an existing
 * item the header shows its encoded display name instead. The OK button passes the unique name to
 * the grid's client-side component, and Cancel only closes the popup.
 */
namespace SydeMex.CyriTia.Web
{
  internal class TMakeCalculated {
    /// <summary>
    /// Produces the measure form. Its rows are a header, a caption row only when measure is null,
    /// the format string, the expression and the buttons. grid must not be null, because its
    /// preferred language and ClientID are read unconditionally.
    /// </summary>
    internal static string MakeHTML(TOLAPGrid grid, TMeasure measure) {
      string UniqueName, DisplayName, Expression, DefaultFormat;
      // Defaults for a new measure: "Measures" becomes both the OK argument and the caption's
      // initial text, while format and expression start empty.
      if (measure == null) {
        UniqueName = "Measures";
        DisplayName = "Measures";
        Expression = "";
        DefaultFormat = "";
      }
      else {
        UniqueName = measure.UniqueName;
        DisplayName = measure.DisplayName;
        Expression = measure.Expression;
        DefaultFormat = measure.DefaultFormat;
      }
      // The HtmlTextWriter writes into the StringWriter, whose text becomes the return value once
      // every tag opened below has been closed.
      System.IO.StringWriter oTOLAPStringWriter = new System.IO.StringWriter();
      System.Web.UI.HtmlTextWriter oHtmlTextWriter = new System.Web.UI.HtmlTextWriter(oTOLAPStringWriter);
      // Attributes and styles added before RenderBeginTag are written onto the next tag opened, so
      // each Add call must come right before the tag it belongs to.
      oHtmlTextWriter.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Width, "100%");
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Table);
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      // Border width "0 0 1px 0" follows the top, right, bottom, left order, so the header cell
      // gets only a 1px bottom rule.
      oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.FontWeight, "bold");
      oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.BorderStyle, "solid");
      oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.BorderWidth, "0 0 1px 0");
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      // The literal "Measures" is written raw. A real display name is HTML-encoded, so markup
      // characters in it show as text and do not become tags.
      if (measure == null)
        oHtmlTextWriter.Write("Measures");
      else
        oHtmlTextWriter.Write("<table><tr><td>" + System.Web.HttpUtility.HtmlEncode(measure.DisplayName) + "</td></tr></table>");
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      // An existing measure keeps its caption, so the editable caption row appears only for a new
      // one.
      if (measure == null) {
        oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
        oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
        oHtmlTextWriter.Write(SydeMex.CyriTia.Common.RadarUtils.GetResStr("rsCaption", grid.fPreferredLang) + ":");
        oHtmlTextWriter.RenderEndTag();
        oHtmlTextWriter.RenderEndTag();
        oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
        oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.PaddingLeft, "10px");
        oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
        // The control renders its own input element at the writer's current position, with the
        // default display name already filled in.
        System.Web.UI.HtmlControls.HtmlInputText oTextBoxCaption = new System.Web.UI.HtmlControls.HtmlInputText();
        oTextBoxCaption.Style.Add("width", "247px");
        oTextBoxCaption.ID = "calctxtDisplayName";
        oTextBoxCaption.Value = DisplayName;
        oTextBoxCaption.RenderControl(oHtmlTextWriter);
        oHtmlTextWriter.RenderEndTag();
        oHtmlTextWriter.RenderEndTag();
      }
      // The format input, then the expression text area, each under its label.
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      oHtmlTextWriter.Write(SydeMex.CyriTia.Common.RadarUtils.GetResStr("rsFormatString", grid.fPreferredLang) + ":");
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.PaddingLeft, "10px");
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      // The text box shares its width of 247px with the caption box, and its ID is fixed so the
      // form's fields can be found by name.
      System.Web.UI.HtmlControls.HtmlInputText oTextBoxFormat = new System.Web.UI.HtmlControls.HtmlInputText();
      oTextBoxFormat.Style.Add("width", "247px");
      oTextBoxFormat.ID = "calctxtDefaultFormat";
      oTextBoxFormat.Value = DefaultFormat;
      oTextBoxFormat.RenderControl(oHtmlTextWriter);
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      oHtmlTextWriter.Write(SydeMex.CyriTia.Common.RadarUtils.GetResStr("rsExpression", grid.fPreferredLang) + ":");
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.PaddingLeft, "10px");
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      // The text area is 243px by 88px and starts with the measure's current expression, which is
      // empty for a new measure.
      System.Web.UI.HtmlControls.HtmlTextArea oMemoExpression = new System.Web.UI.HtmlControls.HtmlTextArea();
      oMemoExpression.Style.Add("width", "243px");
      oMemoExpression.Style.Add("height", "88px");
      oMemoExpression.ID = "calcmemoExpression";
      oMemoExpression.Value = Expression;
      oMemoExpression.RenderControl(oHtmlTextWriter);
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      // The right alignment places OK and Cancel at the right edge of the last row.
      oHtmlTextWriter.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Align, "right");
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      System.Web.UI.HtmlControls.HtmlButton oBtnOk = new System.Web.UI.HtmlControls.HtmlButton();
      oBtnOk.Style.Add("width", "80px");
      oBtnOk.InnerText = SydeMex.CyriTia.Common.RadarUtils.GetResStr("rsOK", grid.fPreferredLang);
      // $find looks up the client component by the grid's ClientID, and UpdateMeasureCalc receives
      // the unique name. JavaScriptStringEncode escapes quotes and backslashes, so a name like
      // O'Neil cannot end the single-quoted argument early.
      oBtnOk.Attributes.Add("onclick", "$find('" + grid.ClientID + "').UpdateMeasureCalc('" + System.Web.HttpUtility.JavaScriptStringEncode(UniqueName) + "')");
      oBtnOk.RenderControl(oHtmlTextWriter);
      System.Web.UI.HtmlControls.HtmlButton oBtnCancel = new System.Web.UI.HtmlControls.HtmlButton();
      oBtnCancel.InnerText = SydeMex.CyriTia.Common.RadarUtils.GetResStr("rsCancel", grid.fPreferredLang);
      // Cancel calls ClosePopup on the same component and sends no form values.
      oBtnCancel.Attributes.Add("onclick", "$find('" + grid.ClientID + "').ClosePopup()");
      oBtnCancel.RenderControl(oHtmlTextWriter);
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      // This closes the outer table. Every row and cell above was already closed in reverse order
      // of opening.
      oHtmlTextWriter.RenderEndTag();
      return (oTOLAPStringWriter.ToString());
    }

    /// <summary>
    /// Produces the calculated-member form, laid out like the measure form but with no format row.
    /// level must not be null, since its UniqueName is read for the OK handler even when member is
    /// null.
    /// </summary>
    internal static string MakeHTMLMember(TOLAPGrid grid, TLevel level, TCalculatedMember member) {
      string UniqueName, DisplayName, Expression;
      // Defaults for a new member: the unique name "[]" goes to the OK handler and "Members"
      // prefills the caption box.
      if (member == null) {
        UniqueName = "[]";
        DisplayName = "Members";
        Expression = "";
      }
      else {
        UniqueName = member.UniqueName;
        DisplayName = member.DisplayName;
        Expression = member.Expression;
      }
      System.IO.StringWriter oTOLAPStringWriter = new System.IO.StringWriter();
      System.Web.UI.HtmlTextWriter oHtmlTextWriter = new System.Web.UI.HtmlTextWriter(oTOLAPStringWriter);
      oHtmlTextWriter.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Width, "100%");
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Table);
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.FontWeight, "bold");
      oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.BorderStyle, "solid");
      oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.BorderWidth, "0 0 1px 0");
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      // The header follows the same rule as the measure form: a raw literal for a new member, and
      // the encoded display name otherwise.
      if (member == null)
        oHtmlTextWriter.Write("Members");
      else
        oHtmlTextWriter.Write("<table><tr><td>" + System.Web.HttpUtility.HtmlEncode(member.DisplayName) + "</td></tr></table>");
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      // The caption row appears only for a new member and reuses the calctxtDisplayName ID from
      // the measure form.
      if (member == null) {
        oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
        oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
        oHtmlTextWriter.Write(SydeMex.CyriTia.Common.RadarUtils.GetResStr("rsCaption", grid.fPreferredLang) + ":");
        oHtmlTextWriter.RenderEndTag();
        oHtmlTextWriter.RenderEndTag();
        oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
        oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.PaddingLeft, "10px");
        oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
        System.Web.UI.HtmlControls.HtmlInputText oTextBoxCaption = new System.Web.UI.HtmlControls.HtmlInputText();
        oTextBoxCaption.Style.Add("width", "247px");
        oTextBoxCaption.ID = "calctxtDisplayName";
        oTextBoxCaption.Value = DisplayName;
        oTextBoxCaption.RenderControl(oHtmlTextWriter);
        oHtmlTextWriter.RenderEndTag();
        oHtmlTextWriter.RenderEndTag();
      }
      // The member form goes straight from the caption to the expression, and its text area keeps
      // the calcmemoExpression ID.
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      oHtmlTextWriter.Write(SydeMex.CyriTia.Common.RadarUtils.GetResStr("rsExpression", grid.fPreferredLang) + ":");
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      oHtmlTextWriter.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.PaddingLeft, "10px");
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      System.Web.UI.HtmlControls.HtmlTextArea oMemoExpression = new System.Web.UI.HtmlControls.HtmlTextArea();
      oMemoExpression.Style.Add("width", "243px");
      oMemoExpression.Style.Add("height", "88px");
      oMemoExpression.ID = "calcmemoExpression";
      oMemoExpression.Value = Expression;
      oMemoExpression.RenderControl(oHtmlTextWriter);
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
      oHtmlTextWriter.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Align, "right");
      oHtmlTextWriter.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
      System.Web.UI.HtmlControls.HtmlButton oBtnOk = new System.Web.UI.HtmlControls.HtmlButton();
      oBtnOk.Style.Add("width", "80px");
      oBtnOk.InnerText = SydeMex.CyriTia.Common.RadarUtils.GetResStr("rsOK", grid.fPreferredLang);
      // UpdateMemberCalc receives two escaped strings, the level's unique name first and then the
      // member's. For a new member under level [Time].[Year], the call is
      // UpdateMemberCalc('[Time].[Year]', '[]').
      oBtnOk.Attributes.Add("onclick", "$find('" + grid.ClientID + "').UpdateMemberCalc('" + System.Web.HttpUtility.JavaScriptStringEncode(level.UniqueName) + "', '" + System.Web.HttpUtility.JavaScriptStringEncode(UniqueName) + "')");
      oBtnOk.RenderControl(oHtmlTextWriter);
      System.Web.UI.HtmlControls.HtmlButton oBtnCancel = new System.Web.UI.HtmlControls.HtmlButton();
      oBtnCancel.InnerText = SydeMex.CyriTia.Common.RadarUtils.GetResStr("rsCancel", grid.fPreferredLang);
      oBtnCancel.Attributes.Add("onclick", "$find('" + grid.ClientID + "').ClosePopup()");
      oBtnCancel.RenderControl(oHtmlTextWriter);
      oHtmlTextWriter.RenderEndTag();
      oHtmlTextWriter.RenderEndTag();
      // Closing the outer table completes the markup before the buffered text is returned.
      oHtmlTextWriter.RenderEndTag();
      return (oTOLAPStringWriter.ToString());
    }
  }
}
