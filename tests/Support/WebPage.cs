using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// An ASP.NET WebForms page as a browser holds it: it posts the page's form back (hidden state
    /// such as __VIEWSTATE and __EVENTVALIDATION, text boxes, chosen list entries) with an event
    /// target, the way __doPostBack does, or with a pressed button. A session's pages share cookies.
    /// </summary>
    public class WebPage
    {
        readonly WebSite site;
        readonly CookieContainer cookies;
        string path;
        public string Html { get; private set; }

        public WebPage(WebSite site, CookieContainer cookies, string path)
        {
            this.site = site;
            this.cookies = cookies;
            this.path = path;
            Html = site.Request(path, null, null, cookies);
        }

        /// <summary>The page's text without markup and scripts, white space folded.</summary>
        public string Text
        {
            get
            {
                string s = Regex.Replace(Html, "(?s)<script.*?</script>", " ");
                s = WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", " "));
                return Regex.Replace(s, @"\s+", " ");
            }
        }

        /// <summary>
        /// Posts the form back; fields are name, value pairs that the user typed or chose, or a
        /// button's name and caption.
        /// </summary>
        public WebPage Post(string eventTarget, string eventArgument, params string[] fields)
        {
            Dictionary<string, string> form = Fields();
            form["__EVENTTARGET"] = eventTarget ?? "";
            form["__EVENTARGUMENT"] = eventArgument ?? "";
            for (int i = 0; i + 1 < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> f in form)
                body.Append(body.Length == 0 ? "" : "&").Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            path = path.Substring(0, path.LastIndexOf('/') + 1) + (action.StartsWith("./") ? action.Substring(2) : action);
            Html = site.Request(path, "POST", body.ToString(), cookies);
            return this;
        }

        /// <summary>
        /// Fires an ASP.NET AJAX timer until the page no longer shows the waiting text. The pages count
        /// their ticks to give up, so the ticks slow down to the timers' own pace (5 s) as a browser's are.
        /// </summary>
        public WebPage Tick(string timer, string waiting)
        {
            for (int i = 0; i < 60 && Text.Contains(waiting); i++)
            {
                Thread.Sleep(Math.Min(500 << Math.Min(i, 4), 5000));
                Post(timer, "");
            }
            return this;
        }

        /// <summary>The address of the link with the given id, as the browser resolves it beside this page.</summary>
        public string Link(string id)
        {
            string a = Regex.Match(Html, "<a[^>]*id=\"" + id + "\"[^>]*>").Value;
            return Href(Regex.Match(a, "href=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>The address of the link whose text is given.</summary>
        public string LinkTo(string text)
        {
            Match m = Regex.Match(Html, "href=['\"]([^'\"]*)['\"][^>]*>" + Regex.Escape(text) + "</a>");
            return Href(m.Groups[1].Value);
        }

        /// <summary>The argument of the __doPostBack call of the link whose text is given.</summary>
        public string PostBackArgument(string text)
        {
            Match m = Regex.Match(WebUtility.HtmlDecode(Html), @"__doPostBack\('[^']*','([^']*)'\)""[^>]*>" + Regex.Escape(text) + "</a>");
            return m.Groups[1].Value;
        }

        string Href(string href)
        {
            return path.Substring(0, path.LastIndexOf('/') + 1) + WebUtility.HtmlDecode(href).Trim();
        }

        Dictionary<string, string> Fields()
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
            {
                string type = Attribute(input.Value, "type") ?? "text", name = Attribute(input.Value, "name");
                if (name != null && (type == "text" || type == "hidden" || type == "password"))
                    form[name] = WebUtility.HtmlDecode(Attribute(input.Value, "value") ?? "");
            }
            foreach (Match select in Regex.Matches(Html, "(?s)<select([^>]*)>(.*?)</select>"))
            {
                MatchCollection options = Regex.Matches(select.Groups[2].Value, "<option[^>]*>");
                string value = options.Count > 0 ? Attribute(options[0].Value, "value") : "";
                foreach (Match option in options)
                    if (option.Value.Contains("selected="))
                        value = Attribute(option.Value, "value");
                form[Attribute(select.Groups[1].Value, "name")] = WebUtility.HtmlDecode(value);
            }
            foreach (Match area in Regex.Matches(Html, "(?s)<textarea([^>]*)>(.*?)</textarea>"))
                form[Attribute(area.Groups[1].Value, "name")] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
            return form;
        }

        static string Attribute(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
