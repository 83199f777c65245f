using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Built-in button that opens the toolbox's MDX window: the query typed there is posted back
    /// ("ClientID_MDX_|query") and run by the MSAS cube (IMSASConnectionInfoProvider.ExecuteMDX).
    /// </summary>
    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class TMDXQueryButton : TCommonToolboxButton
    {
        private static readonly Guid fID = new Guid("5E2B9F07-C3A1-4D68-8B4E-2F1A7C6D0E93");

        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string ButtonID
        {
            get { return fID.ToString(); }
            set { }
        }

        /// <summary>If true, pressing the button shows the toolbox's own MDX window.</summary>
        [DefaultValue(true), NotifyParentProperty(true), Description("If true, pressing the button shows the nested MDX query window")]
        public bool ShowMDXWindow
        {
            get { return (bool?)fState[ButtonID + "_ShowMDX"] ?? true; }
            set
            {
                if (value)
                    fState.Remove(ButtonID + "_ShowMDX");
                else
                    fState[ButtonID + "_ShowMDX"] = false;
            }
        }

        /// <summary>The last query sent from the MDX window.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MDX
        {
            get { return (string)fState[ButtonID + "_MDX"] ?? ""; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    fState.Remove(ButtonID + "_MDX");
                else
                    fState[ButtonID + "_MDX"] = value;
            }
        }

        protected override string RealImage()
        {
            return string.IsNullOrEmpty(Image) ? fOwner.ImageUrl("MDX.gif") : Image;
        }

        protected override string RealTooltip()
        {
            return string.IsNullOrEmpty(Tooltip) ? "MDX query" : Tooltip;
        }

        internal override void RenderContents(HtmlTextWriter writer)
        {
            // With the window on, the button only opens it; the window's OK button posts the query.
            if (ShowMDXWindow && string.IsNullOrEmpty(ClientScript) && !fOwner.IsDesignMode)
                ClientScript = "document.getElementById('" + fOwner.ClientID + "_MDXWindow').style.display='';";
            base.RenderContents(writer);
        }

        /// <summary>The hidden window with the query text and the button that posts it.</summary>
        internal void RenderMDXWindow(HtmlTextWriter writer)
        {
            string textId = fOwner.ClientID + "_MDXText";
            writer.AddAttribute(HtmlTextWriterAttribute.Id, fOwner.ClientID + "_MDXWindow");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, textId);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "6");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "60");
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            writer.Write(HttpUtility.HtmlEncode(MDX));
            writer.RenderEndTag();
            writer.WriteBreak();
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, "OK");
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "__doPostBack('" + fOwner.UniqueID + "', '" + fOwner.ClientID +
                "_MDX_|' + document.getElementById('" + textId + "').value);");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
    }
}
