/*
 * An ASP.NET image control that swaps its picture to a hover image while the pointer is over it
 * and back on mouse out. The three string properties live in ViewState. OnPreRender turns them
 * into onmouseover/onmouseout attributes, and Render writes a hidden copy of the hover image after
 * the visible tag so the browser fetches it early. Both steps do nothing when HoverImageUrl is
 * empty.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace RadarControls
{
    public class RolloverImage : Image
    {
        public RolloverImage() {}

        [Editor("System.Web.UI.Design.ImageUrlEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)),
        Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        UrlProperty]
        public string HoverImageUrl
        {
            get
            {
                // ViewState holds no entry for a key never set, so null is mapped to an empty
                // string, matching DefaultValue("").
                string s = (string)ViewState["HoverImageUrl"];
                return s == null ? string.Empty : s;
            }
            set
            {
                ViewState["HoverImageUrl"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue("")]
        public string ClientMouseOver
        {
            get
            {
                string s = (string)ViewState["ClientMouseOver"];
                return s == null ? string.Empty : s;
            }
            set
            {
                ViewState["ClientMouseOver"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue("")]
        public string ClientMouseOut
        {
            get
            {
                string s = (string)ViewState["ClientMouseOut"];
                return s == null ? string.Empty : s;
            }
            set
            {
                ViewState["ClientMouseOut"] = value;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Without a hover URL no handlers are added at all, so ClientMouseOver and
            // ClientMouseOut are ignored in that case.
            if (!string.IsNullOrEmpty(HoverImageUrl))
            {
                string s1 = Page.ResolveClientUrl(HoverImageUrl);
                string s2 = Page.ResolveClientUrl(ImageUrl);
                // A non-empty ClientMouseOver replaces the src swap rather than adding to it; the
                // mouse-out default restores ImageUrl.
                Attributes.Add("onmouseover", string.IsNullOrEmpty(ClientMouseOver) ? "this.src='" + JsString(s1) + "'" : ClientMouseOver);
                Attributes.Add("onmouseout", string.IsNullOrEmpty(ClientMouseOut) ? "this.src='" + JsString(s2) + "'" : ClientMouseOut);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);

            // The hidden image is skipped at design time and comes after the base tag.
            if (!string.IsNullOrEmpty(HoverImageUrl) && !DesignMode)
            {
                string s1 = Page.ResolveClientUrl(HoverImageUrl);
                HtmlImage img1 = new HtmlImage();
                img1.Src = s1;
                img1.Style.Add("display", "none");
                img1.RenderControl(writer);
            }
        }

        private static string JsString(string s)
        {
            // Backslashes are doubled first, so those added before quotes are not doubled again;
            // it's becomes it\'s.
            return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private bool IsIE
        {
            get
            {
                try
                {
                    return Page.Request.Browser.Browser == "IE";
                }
                catch
                {
                    return true;
                }
            }
        }
    }
}
