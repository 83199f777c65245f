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

        // The page's hidden fields, as its form posts them (the event's target and argument aside).
        static string Fields(string page)
        {
            string form = "";
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                if (!m.Groups[1].Value.StartsWith("__EVENT"))
                    form += m.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)) + "&";
            return form;
        }

        // Posts a command of the grid as the page's callback does (the page's fields, the grid's ID, the command).
        static string Callback(WebSite site, CookieContainer session, string page, string command)
        {
            string form = Fields(page) + "__CALLBACKID=OLAPGrid1&__CALLBACKPARAM=" + WebUtility.UrlEncode(command);
            return site.Request("CyriTiaSample/OLAPGrid.aspx", "POST", form, session);
        }

        // The drill button of a member of the rows (it opens the next hierarchy under the member).
        static string DrillButton(string page, string member)
        {
            return Regex.Match(page, "OLAPGridCallback\\(5300,&#39;(\\d+)&#39;\\)[^\\n]*</td><td>" + member + "</td>").Groups[1].Value;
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
                string north = DrillButton(page, "North");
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

        // The answer of a callback as the page's callback function hands it on (after the event validation field).
        static string Answer(string response)
        {
            int bar = response.IndexOf('|');
            return response.Substring(bar + 1 + int.Parse(response.Substring(0, bar)));
        }

        // Runs the grid's script as the site serves it (CyriTiaGrid_SWF.js) in node, in a document that
        // holds the elements the code puts in `elements` by id, then the code (text(i) reads texts[i]).
        // The page's callback prints what the script sends; the printed lines are returned.
        static string RunGridScript(WebSite site, CookieContainer session, string page, string code, params string[] texts)
        {
            string script = "", folder = Repo.NewTempFolder(), output;
            foreach (Match m in Regex.Matches(page, "<script src=\"/([^\"]*)\""))
            {
                try
                {
                    string s = site.Request(WebUtility.HtmlDecode(m.Groups[1].Value), null, null, session);
                    if (s.Contains("function do_callb("))
                        script = s;
                }
                catch (WebException) { } // the page's other scripts are not this test's business
            }
            for (int i = 0; i < texts.Length; i++)
                File.WriteAllText(Path.Combine(folder, "text" + i), texts[i]);
            File.WriteAllText(Path.Combine(folder, "grid.js"), @"var elements = {}, window = {};
var document = { body: { style: {}, appendChild: function (e) { elements[e.id] = e; } }, createElement: function () { return { style: {} }; },
    getElementById: function (id) { return elements[id] || null; }, getElementsByTagName: function () { return []; }, addEventListener: function () { } };
function provide_cell_data(a, b, arg) { console.log(arg); }
function text(i) { return require('fs').readFileSync(__dirname + '/text' + i, 'utf8'); }
" + script + "\n" + code);
            Assert.True(Repo.Run("node", "\"" + Path.Combine(folder, "grid.js") + "\"", out output) == 0, output);
            return output.Trim();
        }

        [Fact]
        public void AmountSortFlipsOnEachClickAndALaterDrillKeepsIt()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // a click on the Amount column sends "valuesort|<column>", "|" written as the script writes it
                string sort = "valuesort<!$%>" + Regex.Match(page, "OLAPGridCallback\\(this.cellIndex,(\\d+)\\)").Groups[1].Value;
                string answer = Callback(site, session, page, sort);
                AssertInOrder(Cells(answer), "South", "75", "North", "30");
                answer = Callback(site, session, page, "drill<!$%>h<!$%>" + DrillButton(answer, "North"));
                AssertInOrder(Cells(answer), "South", "75", "North", "Pears", "20", "Apples", "10");
                AssertInOrder(Cells(Callback(site, session, page, sort)), "North", "Apples", "10", "Pears", "20", "North Total", "30", "South", "75");
            }
        }

        [Fact]
        public void HierarchyEditorKeepsItsOkButtonWhenABoxIsTicked()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                string editor = Callback(site, session, page, "HIERARCHY<!$%>[Product]");
                string tree = Callback(site, session, page, "HIERARCHY<!$%>CHECK<!$%>[Product].[Product].[Pears]<!$%>0");
                // the page's script puts the editor into the dialog layer, then the ticked tree into the editor's tree
                string dialog = RunGridScript(site, session, page, @"
var layer = elements.CyriTiaDialogLayer = { id: 'CyriTiaDialogLayer', style: {}, innerHTML: '' };
layer.querySelector = function () { return { set innerHTML(v) { layer.innerHTML = layer.innerHTML.replace(/(_HierarchyEditorTree"">)[\s\S]*?<\/ul>/, '$1' + v); } }; };
do_callb(text(0), 'HIERARCHY<!$%>[Product]');
do_callb(text(1), 'HIERARCHY<!$%>CHECK<!$%>[Product].[Product].[Pears]<!$%>0');
console.log(layer.innerHTML);", Answer(editor), Answer(tree));
                Assert.Contains("value=\"OK\"", dialog);
                Assert.Equal(2, Regex.Matches(dialog, "checked=\"checked\"").Count);
                AssertInOrder(Cells(Callback(site, session, page, "HIERARCHY<!$%>OK")), "North", "10", "South", "75", "Grand Total", "85");
            }
        }

        [Fact]
        public void MeasureFilterDialogsOkLeavesTheCellsAboveTheValue()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // the measure's filter button asks for the dialog; its OK, with "Greater than" 50, sends the condition
                string dialog = Answer(Callback(site, session, page, "GMSR<!$%>[Measures].[Amount]"));
                string ok = WebUtility.HtmlDecode(Regex.Match(dialog, "onclick=\"(return FormMeasureFilterConditionOkClick[^\"]*)\"").Groups[1].Value);
                string command = RunGridScript(site, session, page, @"
elements._OperationsCombo = { value: 'fcGreater' }; elements._ed1 = { value: '50' }; elements._Value2 = { value: '' }; elements._rbNo = { checked: false };
(function () { " + ok + "; })();");
                string answer = Callback(site, session, page, command);
                AssertInOrder(Cells(answer), "North", "", "South", "75", "Grand Total", "105");
                // the filter stays: South's products (35, 40) are under it
                List<string> cells = Cells(Callback(site, session, page, "drill<!$%>h<!$%>" + DrillButton(answer, "South")));
                AssertInOrder(cells, "South", "South Total", "75");
                Assert.DoesNotContain("35", cells);
            }
        }

        [Fact]
        public void MeasuresLayoutRadioPutsTheMeasuresOnTheRows()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // the radio "in rows" posts the page back to the grid with its argument
                Match radio = Regex.Match(page, "__doPostBack\\(&#39;(\\w+)&#39;,&#39;(_OlapGrid_MeasuresLayout=0.0)&#39;\\)");
                Assert.True(radio.Success, "no measures-layout radio on the page");
                page = site.Request("CyriTiaSample/OLAPGrid.aspx", "POST", Fields(page) + "__EVENTTARGET=" + radio.Groups[1].Value + "&__EVENTARGUMENT=" + WebUtility.UrlEncode(radio.Groups[2].Value), session);
                AssertInOrder(Cells(page), "North", "Amount", "30", "South", "Amount", "75");
                // a later callback keeps them there
                string answer = Callback(site, session, page, "drill<!$%>h<!$%>" + DrillButton(page, "South"));
                AssertInOrder(Cells(answer), "South", "Apples", "Amount", "35");
            }
        }

        [Fact]
        public void RightClickOnAMemberOpensTheGridsMenuWhoseDrillActs()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // the menus' scripts find their elements when the page loads
                foreach (Match m in Regex.Matches(page, "new Sys.WebForms.Menu \\(\\{ element: '([^']+)'"))
                    Assert.Contains("id=\"" + m.Groups[1].Value + "\"", page);
                // a right click on North calls the page's showmenu with the cell's svpos
                string showmenu = Regex.Match(page, "function showmenu\\(.*?\\);}").Value;
                string north = Regex.Match(page, "svpos=\"(\\d+)\"><table((?!svpos).)*?<td>North</td>", RegexOptions.Singleline).Groups[1].Value;
                string sent = RunGridScript(site, session, page, "window.WebForm_DoCallback = function (id, arg) { console.log(arg); };\n" + showmenu + "\nshowmenu(null, null, '" + north + "');");
                string menu = WebUtility.HtmlDecode(Answer(Callback(site, session, page, sent)));
                // the menu's drill to the next hierarchy opens North's products
                string drill = Regex.Match(menu, "href=\"javascript:(CBFunctionCall\\('drill\\|h\\|[^\"]*)\"").Groups[1].Value;
                Assert.NotEqual("", drill);
                string command = RunGridScript(site, session, page, drill + ";");
                AssertInOrder(Cells(Callback(site, session, page, command)), "North", "Apples", "10", "Pears", "20", "North Total", "30", "South", "75");
            }
        }

        [Fact]
        public void DroppingTheRowsHierarchyOnTheColumnsPivotsIt()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // the name the row area's item gives the hierarchy dragged from it
                string region = Regex.Match(page, "id=\"PivotRowAreaOLAPGrid1\".*?RV.hover\\(&#39;([^&]+)&#39;", RegexOptions.Singleline).Groups[1].Value;
                Assert.Equal("[Region]", region);
                string answer = Callback(site, session, page, "PIVOT|" + region + "|COLUMNS");
                Assert.DoesNotContain("SydeMex.CyriTia.ERROR", answer);
                AssertInOrder(Cells(answer), "North", "South", "Grand Total", "30", "75", "105");
            }
        }

        [Fact]
        public void ToolboxPdfButtonExportsTheGridsCells()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                string answer = Callback(site, session, page, "drill|h|" + DrillButton(page, "North"));
                Callback(site, session, page, "drill|h|" + DrillButton(answer, "South"));

                // the toolbox's PDF button posts the page back to the toolbox with the button's argument
                Match button = Regex.Match(page, "__doPostBack\\(&#39;(\\w+)&#39;,&#39;([^&]+)&#39;\\)\" alt=\"Export OLAP slice to PDF format\"");
                Assert.True(button.Success, "no PDF button on the page");
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "CyriTiaSample/OLAPGrid.aspx");
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.CookieContainer = session;
                using (StreamWriter w = new StreamWriter(req.GetRequestStream()))
                    w.Write(Fields(page) + "__EVENTTARGET=" + button.Groups[1].Value + "&__EVENTARGUMENT=" + button.Groups[2].Value);
                string file = Path.Combine(Repo.NewTempFolder(), "Slice.pdf"), text;
                using (WebResponse resp = req.GetResponse())
                using (FileStream f = File.Create(file))
                {
                    Assert.Equal("attachment; filename=\"Slice.pdf\"", resp.Headers["Content-Disposition"]);
                    resp.GetResponseStream().CopyTo(f);
                }
                Assert.Equal(0, Repo.Run("pdftotext", "-layout \"" + file + "\" -", out text));

                // the export leaves the first data cells blank (TCell), so the values past them are read
                List<string> words = new List<string>(Regex.Split(text, "\\s+"));
                AssertInOrder(words, "Region", "Product", "Amount", "North", "Apples", "Pears", "South", "Apples", "Plums", "40", "75", "Grand", "Total", "105");
            }
        }
    }
}
