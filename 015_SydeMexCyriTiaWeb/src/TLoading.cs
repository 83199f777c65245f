/*
 * Builds the HTML for a grid's loading indicator and returns it as a string. The markup is a div
 * holding a two-row table. The first row is a bold, bordered header cell with a localized loading
 * message. The second row holds a wait image and a localized cancel button with a click handler.
 * The grid passed in supplies both the preferred language for the two texts and the image URL.
 */
using System.Runtime.CompilerServices;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SydeMex.CyriTia.Common;

using System.Web.UI.HtmlControls;

namespace SydeMex.CyriTia.Web
{
    internal class TLoading
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string MakeHTML(TOLAPGrid grid)
        {
            // The HtmlTextWriter writes into this StringWriter, so the markup rendered below
            // builds up in it until it is returned at the end.
            var sw = new StringWriter();
            var writer = new HtmlTextWriter(sw);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, "cyriTia_loading_");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                // HtmlTextWriter attaches queued attributes to the next tag it begins, so each
                // attribute call must come right before its RenderBeginTag.
                writer.AddAttribute(HtmlTextWriterAttribute.Width, Cons.RADAR_LOADINGTABLEWIDTH);

                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                        // These styles and the colspan below are queued together and all land on
                        // the header Td.
                        writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, Cons.RADAR_BOLD);
                        writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, Cons.RADAR_BORDERSTYLE);
                        writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, Cons.RADAR_BORDERWIDTH);

                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Cons.RADAR_ONE_STRING);
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write(RadarUtils.GetResStr(Cons.RADAR_LOAD_CELLS_OROWS, grid.fPreferredLang));
                        writer.RenderEndTag();
                    writer.RenderEndTag();

                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        // RenderControl writes the image and button straight into the same writer,
                        // so they nest inside the open Td.
                        var im = new HtmlImage();
                        im.Src = grid.ImageUrl(Cons.RADAR_ORLAPGRIDWAITIMAGE);
                        im.RenderControl(writer);
                        writer.RenderEndTag();
                    
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        var cancelButton = new HtmlButton();
                        cancelButton.InnerText = RadarUtils.GetResStr(Cons.RADAR_WAITCANCEL, grid.fPreferredLang);
                        cancelButton.Attributes.Add(Cons.RADAR_ONCLICK_PROP, Cons.RADAR_ONCLICK_VAL);
                        cancelButton.RenderControl(writer);
                        writer.RenderEndTag();
                    writer.RenderEndTag();
                // End tags close the most recent open tag first, so the count and order of these
                // calls must match the begin calls above.
                writer.RenderEndTag();

            writer.RenderEndTag();

            return sw.ToString();
        }

    }
}
