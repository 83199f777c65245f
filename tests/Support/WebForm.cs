using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Tests
{
    /// <summary>
    /// A browser's part in an ASP.NET WebForms site served by <see cref="WebSite"/>: keeps the session
    /// cookie, opens pages and posts their form back as a browser does (hidden fields such as __VIEWSTATE
    /// and __EVENTVALIDATION, the current value of every field, the button pressed or the __EVENTTARGET
    /// of a link, a drop-down's AutoPostBack or a timer's tick).
    /// </summary>
    public sealed class WebForm
    {
        readonly WebSite site;
        readonly CookieContainer cookies = new CookieContainer();
        string folder = "";

        public string Html { get; private set; }

        public WebForm(WebSite site)
        {
            this.site = site;
        }

        /// <summary>GETs a page (a path under the site, such as "App/page.aspx?id=1").</summary>
        public WebForm Open(string path)
        {
            folder = path.Substring(0, path.LastIndexOf('/') + 1);
            Html = site.Request(path, null, null, cookies);
            return this;
        }

        /// <summary>Posts the form as it stands after the given "name", "value" changes; a button's name and
        /// text among them presses it, while a non-empty eventTarget posts for that control as __doPostBack does.</summary>
        public WebForm Post(string eventTarget, string eventArgument, params string[] nameValues)
        {
            Dictionary<string, string> fields = Fields();
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                fields[nameValues[i]] = nameValues[i + 1];
            fields["__EVENTTARGET"] = eventTarget;
            fields["__EVENTARGUMENT"] = eventArgument;
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> f in fields)
                body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            Html = site.Request(folder + action.TrimStart('.', '/'), "POST", body.ToString(), cookies);
            return this;
        }

        /// <summary>Presses a submit button, after the given "name", "value" changes.</summary>
        public WebForm Click(string button, params string[] nameValues)
        {
            string value = Attributes(Regex.Match(Html, "<input [^>]*name=\"" + button + "\"[^>]*>").Value)["value"];
            List<string> all = new List<string>(nameValues) { button, value };
            return Post("", "", all.ToArray());
        }

        /// <summary>The inner text of the element with this id, tags removed and entities decoded ("" when it is not shown).</summary>
        public string Text(string id)
        {
            Match m = Regex.Match(Html, "<(\\w+)[^>]*\\bid=\"" + id + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")).Trim();
        }

        /// <summary>The value that the form would post for this field, or null when the page does not show it.</summary>
        public string Value(string name)
        {
            string value;
            return Fields().TryGetValue(name, out value) ? value : null;
        }

        /// <summary>The href of the link with this id ("" when it has none).</summary>
        public string Link(string id)
        {
            Dictionary<string, string> a = Attributes(Regex.Match(Html, "<a [^>]*\\bid=\"" + id + "\"[^>]*>").Value);
            return a.ContainsKey("href") ? a["href"] : "";
        }

        /// <summary>The fields a browser posts: every shown input, text area and list with its current value.</summary>
        Dictionary<string, string> Fields()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input [^>]*>"))
            {
                Dictionary<string, string> a = Attributes(m.Value);
                string type = a.ContainsKey("type") ? a["type"] : "text";
                if (!a.ContainsKey("name") || a.ContainsKey("disabled") || type == "submit" || type == "button" || type == "image"
                    || ((type == "checkbox" || type == "radio") && !a.ContainsKey("checked")))
                    continue;
                fields[a["name"]] = a.ContainsKey("value") ? a["value"] : (type == "checkbox" || type == "radio" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, "<textarea ([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            {
                Dictionary<string, string> a = Attributes(m.Groups[1].Value);
                if (!a.ContainsKey("disabled"))
                    fields[a["name"]] = WebUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
            }
            foreach (Match m in Regex.Matches(Html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                Dictionary<string, string> a = Attributes(m.Groups[1].Value);
                MatchCollection options = Regex.Matches(m.Groups[2].Value, "<option [^>]*>");
                if (a.ContainsKey("disabled") || options.Count == 0)
                    continue;
                string value = Attributes(options[0].Value)["value"];
                foreach (Match o in options)
                    if (o.Value.Contains("selected=\"selected\""))
                        value = Attributes(o.Value)["value"];
                fields[a["name"]] = value;
            }
            return fields;
        }

        static Dictionary<string, string> Attributes(string tag)
        {
            Dictionary<string, string> a = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(tag, "([\\w:-]+)=\"([^\"]*)\""))
                a[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            return a;
        }
    }
}
