using System;
using System.Drawing;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using SydeMex.CyriTia.Common;
using System.Web;

#if !RSDEMO
namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Represents a button that allows to load a grid's Layout from a file. When a user clicks this button, an HTML INPUT element 
    /// appears in the toolbox allowing to specify the name of Layout file.
    /// </summary>
    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class TLoadLayoutButton : TCommonToolboxButton
    {
        static Guid fID = new Guid("B7A6F3F4-0A70-418a-8668-F18BCA4CDC94");
        const string _FileNamePrompt = "Select the Grid Layout file:";
        internal HtmlInputFile fFile;

        /// <summary>
        /// [This property is not supported by the LoadLayoutButton toolbox control]
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override String ButtonID
        {
            get
            {
                return fID.ToString();
            }
            set
            {
            }
        }

        internal TLoadLayoutButton()
            : base()
        {
            fFile = new HtmlInputFile();
            fFile.ID = "RSFileSelect";
        }

        /// <summary>
        /// Gets the file that a user specified an a file prompt INPUT element.
        /// </summary>
        public HttpPostedFile File
        {
            get
            {
                return fFile.PostedFile;
            }
        }

        /// <summary>
        /// [This property is not supported by the LoadLayoutButton toolbox control]
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override string PressedImage
        {
            get
            {
                return base.PressedImage;
            }
            set
            {
                base.PressedImage = value;
            }
        }

        /// <summary>
        ///[This property is not supported by the LoadLayoutButton toolbox control]
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool IsPressed
        {
            get
            {
                return base.IsPressed;
            }
            set
            {
                base.IsPressed = value;
            }
        }

        /// <summary>
        /// Specifies the text displayed as a prompt in the "File name" INPUT element.
        /// </summary>
        [Description("The \"File name\" prompt"),
        DefaultValue(_FileNamePrompt),
        NotifyParentProperty(true)]
        public string FileNamePrompt
        {
            get
            {
                return (string)(fState[ButtonID + "_FilePrompt"] ?? _FileNamePrompt);
            }
            set
            {
                if (String.IsNullOrEmpty(value) || (value == _FileNamePrompt))
                    fState.Remove(ButtonID + "_FilePrompt");
                else
                    fState[ButtonID + "_FilePrompt"] = value;
            }
        }

        /// <summary>
        /// Specifies how the button's click is handled.
        /// </summary>
        [DefaultValue(TClientActionHandlingType.ClientOnly)]
        public override TClientActionHandlingType HandlingType
        {
            get
            {
                return (TClientActionHandlingType?)(fState[ButtonID + "_HT"])
                    ?? TClientActionHandlingType.ClientOnly;
            }
            set
            {
                if (value == TClientActionHandlingType.ClientOnly)
                    fState.Remove(ButtonID + "_HT");
                else
                    fState[ButtonID + "_HT"] = value;
            }
        }

        string RealImage
        {
            get
            {
                if (String.IsNullOrEmpty(Image))
                    return fOwner.ImageUrl(@"Images\RsLoadLayout.png");
                else
                    return fOwner.ResolveClientUrl(Image);
            }
        }

        internal override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, fOwner.ToolboxSettings.BgPath);
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "17");
            writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            string script;
            // By default the button only opens its upload window (RenderUploadWindow).
            if ((HandlingType == TClientActionHandlingType.ClientOnly) && String.IsNullOrEmpty(ClientScript))
                script = "LoadLayoutQuery.style.display = '';";
            else
                script = GeneratePushScript();
            if (script != "")
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, script);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
            }
            if (Tooltip != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, Tooltip);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, RealImage);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();
            fOwner.RenderSeparator(writer);
        }

        internal void RenderUploadWindow(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, "LoadLayoutQuery");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "3");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(FileNamePrompt);
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            fFile.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Align, "right");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            HtmlButton b = new HtmlButton();
            b.InnerText = RadarUtils.GetResStr("LoadFileBtn", fOwner.Grid != null ? fOwner.Grid.fPreferredLang : TCustomOLAPGrid.__PREFERRED_LANG);
            b.Style.Add("width", "100px");
            String handler = fOwner.Page.ClientScript.GetPostBackEventReference(fOwner, fOwner.ClientID + "_Upload");
            handler = handler.Replace("javascript:", "");
            b.Attributes.Add("onclick", handler);
            b.RenderControl(writer);

            b = new HtmlButton();
            b.InnerText = RadarUtils.GetResStr("CancelBtn", fOwner.Grid != null ? fOwner.Grid.fPreferredLang : TCustomOLAPGrid.__PREFERRED_LANG);
            b.Style.Add("width", "100px");
            b.Attributes.Add("onclick", "LoadLayoutQuery.style.display = 'none'; return false;");
            b.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderEndTag();
            writer.RenderEndTag();
        }
    }
}
#endif
