/*
 * Hosts a Silverlight application on an ASP.NET page by writing an inline script that calls
 * Silverlight.createObjectEx. OnLoad registers the embedded Silverlight.js resource that defines
 * that function. Render then builds the call from the control's properties and places the plugin
 * inside the parent control's element. GetAlt supplies the install-prompt markup used as the alt
 * content.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;

[assembly: WebResource("SydeMex.CyriTia.Web.Silverlight.js", "application/x-javascript")]

namespace SydeMex.CyriTia.Web
{
    [DefaultProperty("Source")]
    public class RiaHost : WebControl
    {
        private string _SlVersion = "4.0.60531.0";
        private string _InitParameters;
        private string _Source;
        private bool _Windowless;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                if (Page != null)
                {
                    // Registration happens only outside design mode, so that at run time the page
                    // references the embedded script defining Silverlight.createObjectEx.
                    Page.ClientScript.RegisterClientScriptResource(this.GetType(), "SydeMex.CyriTia.Web.Silverlight.js");
                }
            }
        }

        protected override void Render(System.Web.UI.HtmlTextWriter output)
        {
            // Doubled braces are literal braces for string.Format, and single braces are
            // placeholders filled by the Format call below.
            string code = @"<script type=""text/javascript"">Silverlight.createObjectEx({{source: '{0}', parentElement: document.getElementById('{1}'), id: '{2}', properties: {{width: '{3}', height: '{4}', ";
            if (!this.BackColor.IsEmpty)
            {
                // Placeholder {5} is present only when a back colour is set; otherwise the
                // formatted colour argument is passed but unused.
                code += "background: '{5}', ";
            }
            code += "alt: '{6}', windowless: '{10}', version: '{7}'}}, events: {{onError: onSLError}},initParams: '{8}', context: '{9}' }});</script>";

            // A Windowless value of true is written as "true" to match the JavaScript literal, and
            // context is always empty.
            code = string.Format(code, Page.ResolveClientUrl(Source), this.Parent.ClientID, ClientID, Width, Height, System.Drawing.ColorTranslator.ToHtml(BackColor), GetAlt(), SlVersion, InitParameters, "", Windowless.ToString().ToLower());
            output.Write(code);
        }

        private string GetAlt()
        {

            string url = string.Format("javascript:Silverlight.getSilverlight(\"{0}\");", SlVersion);
            string img = "http://go.microsoft.com/fwlink/?LinkId=161376";
            string altText = "Get Microsoft Silverlight";
            string alt = "<a href='{0}' style='text-decoration: none;'><img src='{1}' alt='{2}' style='border-style: none'/></a>";
            // Single quotes are escaped because this markup goes into a single-quoted JavaScript
            // string.
            alt = string.Format(alt, url, img, altText).Replace("'", "\\'");

            return alt;

        }

        public string InitParameters
        {
            get { return _InitParameters; }
            set { _InitParameters = value; }
        }

        public string Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        public bool Windowless
        {
            get { return _Windowless; }
            set { _Windowless = value; }
        }

        public string SlVersion
        {
            get { return _SlVersion; }
            set { _SlVersion = value; }
        }
    }
}
