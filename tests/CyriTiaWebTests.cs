using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class CyriTiaWebTests
    {
        // The member captions and the data values of a grid's cells, in the order the page shows them.
        static List<string> Cells(string html)
        {
            List<string> cells = new List<string>();
            foreach (Match m in Regex.Matches(html, "<td>([^<>]+)</td>|<td align=\"right\" svpos=\"\\d+\"[^>]*>([^<>]*)</td>"))
                cells.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
            return cells;
        }

        static void AssertInOrder(List<string> cells, params string[] expected)
        {
            int at = 0;
            foreach (string e in expected)
            {
                at = cells.IndexOf(e, at);
                Assert.True(at >= 0, "\"" + e + "\" missing in order from: " + string.Join(" | ", cells));
                at++;
            }
        }

        // Posts a command of the grid as the page's callback does (the page's fields, the grid's ID, the command).
        static string Callback(WebSite site, CookieContainer session, string page, string command)
        {
            string form = "";
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form += m.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)) + "&";
            form += "__CALLBACKID=OLAPGrid1&__CALLBACKPARAM=" + WebUtility.UrlEncode(command);
            return site.Request("CyriTiaSample/OLAPGrid.aspx", "POST", form, session);
        }

        [Fact]
        public void SampleGridShowsTheCubesTotalsAndADrillCallbackReturnsTheChildren()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                List<string> cells = Cells(page);
                AssertInOrder(cells, "Amount", "North", "30", "South", "75", "Grand Total", "105");
                Assert.DoesNotContain("Apples", cells);

                // North's button that opens the next hierarchy (its products) on the rows
                string north = Regex.Match(page, "OLAPGridCallback\\(5300,&#39;(\\d+)&#39;\\)[^\\n]*</td><td>North</td>").Groups[1].Value;
                Assert.NotEqual("", north);
                string answer = Callback(site, session, page, "drill|h|" + north);
                Assert.DoesNotContain("SydeMex.CyriTia.ERROR", answer);
                AssertInOrder(Cells(answer), "North", "Apples", "10", "Pears", "20", "North Total", "30", "South", "75", "Grand Total", "105");
            }
        }

        [Fact]
        public void HierarchyEditorHidesAMemberAndTheTotalLeavesItOut()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                string editor = Callback(site, session, page, "HIERARCHY|[Region]");
                Assert.Contains("CyriTiaHierarchyEditor", editor);
                string tree = Callback(site, session, page, "HIERARCHY|CHECK|[Region].[Region].[North]|0");
                Assert.Equal(1, Regex.Matches(tree, "checked=\"checked\"").Count);
                List<string> cells = Cells(Callback(site, session, page, "HIERARCHY|OK"));
                Assert.DoesNotContain("North", cells);
                AssertInOrder(cells, "South", "75", "Grand Total", "75");
            }
        }
    }
}
