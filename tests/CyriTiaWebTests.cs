using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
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

        // Posts a command of the grid as the page's callback does (the page's fields, the grid's ID, the
        // command with its "|" written "<!$%>", as Scripts/CyriTiaGrid_SWF.js sends it).
        static string Callback(WebSite site, CookieContainer session, string page, string command, string path = "CyriTiaSample/OLAPGrid.aspx")
        {
            string form = Fields(page) + "__CALLBACKID=OLAPGrid1&__CALLBACKPARAM=" + WebUtility.UrlEncode(command.Replace("|", "<!$%>"));
            return site.Request(path, "POST", form, session);
        }

        // The drill button of a member of the rows (it opens the next hierarchy under the member).
        static string DrillButton(string page, string member)
        {
            return Regex.Match(page, "OLAPGridCallback\\(5300,&#39;(\\d+)&#39;\\)[^\\n]*</td><td>" + member + "</td>").Groups[1].Value;
        }

        static string Sample
        {
            get { return Path.Combine(Repo.Root, "samples", "CyriTiaSample"); }
        }

        [Fact]
        public void EveryScriptOfTheSamplePageParses()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                string page = site.Get("CyriTiaSample/OLAPGrid.aspx"), dir = Repo.NewTempFolder(), output;
                MatchCollection scripts = Regex.Matches(page, "<script([^>]*)>(.*?)</script>", RegexOptions.Singleline);
                for (int i = 0; i < scripts.Count; i++)
                {
                    // a script resource as the browser fetches it (a missing one fails the request)
                    Match src = Regex.Match(scripts[i].Groups[1].Value, "src=\"/([^\"]+)\"");
                    string code = src.Success ? site.Get(WebUtility.HtmlDecode(src.Groups[1].Value)) : scripts[i].Groups[2].Value;
                    string file = Path.Combine(dir, i + ".js");
                    File.WriteAllText(file, code);
                    Assert.True(Repo.Run("node", "--check \"" + file + "\"", out output) == 0, output + code);
                }
                Assert.Contains("function provide_cell_data(", page);
                Assert.DoesNotContain("showgrid()", Regex.Replace(page, "<script.*?</script>", "", RegexOptions.Singleline));
            }
        }

        [Fact]
        public void SamplePageCaptionsReadAsWords()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                string text = new WebPage(site, new CookieContainer(), "CyriTiaSample/OLAPGrid.aspx").Text;
                foreach (string caption in new[] { "Page area", "Column area", "Row area", "Measures layout", "Measures first", "Load file", "Cancel" })
                    Assert.Contains(caption, text);
                Assert.DoesNotContain("Pn ", text);
            }
        }

        [Fact]
        public void ToolboxDrillAndFilterButtonsAreButtonSized()
        {
            // ~/Temp keeps the images the library wrote on an earlier run: the page writes them anew
            if (Directory.Exists(Path.Combine(Sample, "Temp")))
                Directory.Delete(Path.Combine(Sample, "Temp"), true);
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            using (WebClient web = new WebClient())
            {
                string page = site.Get("CyriTiaSample/OLAPGrid.aspx");
                // the Load layout and CSV buttons, North's drill button, the funnel of the regions' level
                foreach (string pattern in new[] { "RsLoadLayout.png", "e_csv.gif", "OLAPGridCallback\\(5300", "OLAPGridCallback\\(1300" })
                {
                    string img = Regex.Match(page, "<img[^>]*" + pattern + "[^>]*>").Value;
                    Match src = Regex.Match(img, "src=\"/([^\"]+)\""), width = Regex.Match(img, "width=\"(\\d+)\""), height = Regex.Match(img, "height=\"(\\d+)\"");
                    // drawn at its own size, or at the size the page gives it
                    string expected = (width.Success ? width.Groups[1].Value : "16") + "x" + (height.Success ? height.Groups[1].Value : "16");
                    using (System.Drawing.Image picture = System.Drawing.Image.FromStream(new MemoryStream(web.DownloadData(site.BaseUrl + WebUtility.HtmlDecode(src.Groups[1].Value)))))
                        Assert.Equal(pattern + " " + expected, pattern + " " + picture.Width + "x" + picture.Height);
                }
            }
        }

        [Fact]
        public void LoadLayoutButtonOpensItsWindowWhoseFileLaysTheGridOut()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                // a layout saved by the toolbox's Save button, with the regions on the columns
                CookieContainer saving = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, saving);
                Callback(site, saving, page, "PIVOT|[Region]|COLUMNS");
                Match save = Regex.Match(page, "__doPostBack\\(&#39;(\\w+)&#39;,&#39;([^&]+)&#39;\\)\" alt=\"Save the grid layout\"");
                byte[] layout = Encoding.UTF8.GetBytes(site.Request("CyriTiaSample/OLAPGrid.aspx", "POST",
                    Fields(page) + "__EVENTTARGET=" + save.Groups[1].Value + "&__EVENTARGUMENT=" + save.Groups[2].Value, saving));

                // a new visitor: the Load layout button shows the window with the file box and its Load button
                CookieContainer session = new CookieContainer();
                page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                Match window = Regex.Match(page, "<div id=\"(\\w+)\"[^>]*>(?:(?!<div).)*name=\"RSFileSelect\"", RegexOptions.Singleline);
                Assert.Matches("<img onclick=\"[^\"]*" + window.Groups[1].Value + "[^\"]*\"[^>]*RsLoadLayout.png", page);
                Match load = Regex.Match(page.Substring(window.Index), "<button[^>]*onclick=\"__doPostBack\\(&#39;(\\w+)&#39;,&#39;([^&]+)&#39;\\)\">");
                using (HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = session }))
                using (MultipartFormDataContent form = new MultipartFormDataContent())
                {
                    foreach (Match field in Regex.Matches(page, "<input type=\"hidden\" name=\"(__VIEWSTATE\\w*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                        form.Add(new StringContent(WebUtility.HtmlDecode(field.Groups[2].Value)), field.Groups[1].Value);
                    form.Add(new StringContent(load.Groups[1].Value), "__EVENTTARGET");
                    form.Add(new StringContent(load.Groups[2].Value), "__EVENTARGUMENT");
                    form.Add(new ByteArrayContent(layout), "RSFileSelect", "Layout.xml");
                    string answer = http.PostAsync(site.BaseUrl + "CyriTiaSample/OLAPGrid.aspx", form).Result.Content.ReadAsStringAsync().Result;
                    AssertInOrder(Cells(answer), "Apples", "10", "35", "45", "Pears", "20", "20", "Plums", "40", "40");
                }
            }
        }

        [Fact]
        public void SampleGridShowsTheCubesTotalsAndADrillCallbackReturnsTheChildren()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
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
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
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

        [Fact]
        public void OnlyAFilteredHierarchysPivotPanelShowsTheFilteredIcon()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                Assert.Matches("\\[Region\\][^>]*/chl.png", page);
                Callback(site, session, page, "HIERARCHY|[Region]");
                Callback(site, session, page, "HIERARCHY|CHECK|[Region].[Region].[North]|0");
                string answer = Callback(site, session, page, "HIERARCHY|OK");
                Assert.Matches("\\[Region\\][^>]*/chlfl.png", answer);
                Assert.Matches("\\[Product\\][^>]*/chl.png", answer);
            }
        }

        // The answer of a callback as the page's callback function hands it on (after the event validation field).
        static string Answer(string response)
        {
            int bar = response.IndexOf('|');
            return response.Substring(bar + 1 + int.Parse(response.Substring(0, bar)));
        }

        // Runs the grid's script as the site serves it (CyriTiaGrid_SWF.js) in node, in a document that
        // holds the elements the code puts in `elements` by id (the script's document listeners are in
        // `listeners` by event), then the code (text(i) reads texts[i]).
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
            File.WriteAllText(Path.Combine(folder, "grid.js"), @"var elements = {}, window = {}, listeners = {};
var document = { body: { style: {}, appendChild: function (e) { elements[e.id] = e; } }, createElement: function () { return { style: {} }; },
    getElementById: function (id) { return elements[id] || null; }, getElementsByTagName: function () { return []; },
    addEventListener: function (type, f) { (listeners[type] = listeners[type] || []).push(f); } };
function provide_cell_data(a, b, arg) { console.log(arg); }
function text(i) { return require('fs').readFileSync(__dirname + '/text' + i, 'utf8'); }
" + script + "\n" + code);
            Assert.True(Repo.Run("node", "\"" + Path.Combine(folder, "grid.js") + "\"", out output) == 0, output);
            return output.Trim();
        }

        [Fact]
        public void AmountSortFlipsOnEachClickAndALaterDrillKeepsIt()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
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
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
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
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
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
        public void MeasureFilterDialogsNoAndYesAreOneChoice()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request(PivotPage, null, null, session);
                // "Apply the filter to the aggregated values too?": a browser unticks one radio when the
                // other is ticked only when both carry one name (with none, No once ticked stayed ticked)
                string dialog = Answer(Callback(site, session, page, "GMSR<!$%>[Measures].[Amount]", PivotPage));
                string no = Regex.Match(dialog, "<input value=\"_rbNo\"[^>]* name=\"([^\"]*)\"").Groups[1].Value;
                Assert.NotEqual("", no);
                Assert.Equal(no, Regex.Match(dialog, "<input value=\"_rbYes\"[^>]* name=\"([^\"]*)\"").Groups[1].Value);
            }
        }

        [Fact]
        public void MeasuresLayoutRadioPutsTheMeasuresOnTheRows()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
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
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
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
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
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
        public void AToolboxDownloadLeavesTheGridsNextCallbackToTheGrid()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                // Save layout, then Region dropped on the columns; the CSV export, then North's drill
                foreach (string button in new[] { "Save the grid layout", "Export OLAP slice to CSV format" })
                {
                    CookieContainer session = new CookieContainer();
                    string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                    bool save = button.StartsWith("Save");
                    string command = save ? "PIVOT<!$%>[Region]<!$%>COLUMNS" : "drill<!$%>h<!$%>" + DrillButton(page, "North");
                    Match press = Regex.Match(page, "onclick=\"(__doPostBack\\(&#39;(\\w+)&#39;,&#39;([^&]+)&#39;\\))\" alt=\"" + button + "\"");
                    string file = site.Request("CyriTiaSample/OLAPGrid.aspx", "POST", Fields(page) + "__EVENTTARGET=" + press.Groups[2].Value + "&__EVENTARGUMENT=" + press.Groups[3].Value, session);
                    Assert.Contains(save ? "<RowAxis>" : ";Measures;Amount", file);

                    // the page stays: its scripts up to the callback fix run, the button's __doPostBack
                    // (the download above) sets the form's fields, then the grid's callback is sent
                    List<string> scripts = new List<string> { page };
                    foreach (Match s in Regex.Matches(page, "<script[^>]*?(?: src=\"/([^\"]*)\"[^>]*)?>(.*?)</script>", RegexOptions.Singleline))
                        if (!scripts[scripts.Count - 1].Contains("doCallback = WebForm_DoCallback"))
                            scripts.Add(s.Groups[1].Success ? site.Request(WebUtility.HtmlDecode(s.Groups[1].Value), null, null, session) : s.Groups[2].Value);
                    string sent = RunGridScript(site, session, page, @"
var form = elements.form1 = { elements: [], action: 'OLAPGrid.aspx', submit: function () { } };
text(0).replace(/<input type=""hidden"" name=""([^""]+)"" id=""[^""]*"" value=""([^""]*)""/g, function (m, name, value) {
    form.elements.push(form[name] = { tagName: 'INPUT', type: 'hidden', name: name, value: value }); });
window = global.window = global; global.document = document;
XMLHttpRequest = function () { this.open = this.setRequestHeader = function () { }; this.send = function (qs) { console.log(qs); }; };
for (var i = 1; i < " + scripts.Count + @"; i++) (0, eval)(text(i));
WebForm_InitCallback();
" + WebUtility.HtmlDecode(press.Groups[1].Value) + @";
WebForm_DoCallback('OLAPGrid1', '" + command + "', null, null, null, false);", scripts.ToArray());
                    AssertInOrder(Cells(site.Request("CyriTiaSample/OLAPGrid.aspx", "POST", sent, session)),
                        save ? new[] { "Apples", "10", "35", "45", "Pears", "20", "20", "Plums", "40", "40" } : new[] { "North", "Apples", "10", "Pears", "20", "North Total", "30" });
                }
            }
        }

        // The second sample page: the cube structure tree and the pivot controls beside the grid.
        const string PivotPage = "CyriTiaSample/OLAPPivot.aspx";

        [Fact]
        public void TickingAHierarchyInTheCubeStructureTreePutsItOnTheGrid()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request(PivotPage, null, null, session);
                // the tree's box of Product; ticked, it sends what postBackAlt sends (the page's script writes | as <!$%>)
                string product = Regex.Match(page, "postBackAlt\\(&#39;([^&]+)&#39;,false\\);\"[^>]*/><span>Product</span>").Groups[1].Value;
                Assert.Equal("[Product]", product);
                string answer = Callback(site, session, page, "PIVOT<!$%>" + product + "<!$%>ROWS", PivotPage);
                Assert.DoesNotContain("SydeMex.CyriTia.ERROR", answer);
                Assert.Matches("<td width=\"100%\">Region</td>(?s:.*)<td width=\"100%\">Product</td>(?s:.*)C_CELLTREE", answer);
            }
        }

        [Fact]
        public void DraggingAHierarchyBetweenThePivotControlsPivotsTheGrid()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request(PivotPage, null, null, session);
                // the rows control's item: the browser drags it, and the script takes the name before the first ';'
                Match item = Regex.Match(page, "<td valign=\"top\" hierarchyid=\"([^;]+);rowPivotPanel;0\" draggable=\"true\"");
                Assert.True(item.Success, "no draggable item in the rows pivot control");
                string answer = Callback(site, session, page, "PIVOT<!$%>" + item.Groups[1].Value + "<!$%>COLUMNS", PivotPage);
                Assert.DoesNotContain("SydeMex.CyriTia.ERROR", answer);
                AssertInOrder(Cells(answer), "North", "South", "Grand Total", "30", "75", "105");
                // the answer's parts for the rows and columns controls show the move
                Assert.Matches("CPROW-->(?:(?!\\[Region\\]).)*<!--SydeMex.CyriTia.CPCOL-->.*hierarchyid=\"\\[Region\\];columnPivotPanel;0\"", answer.Replace("\n", " "));
            }
        }

        [Fact]
        public void ToolboxPdfButtonExportsTheGridsCells()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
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
                AssertInOrder(words, "Amount", "Region", "Product", "North", "Apples", "Pears", "South", "Apples", "Plums", "40", "75", "Grand", "Total", "105");
            }
        }

        [Fact]
        public void ToolboxHtmlButtonExportsATableWhoseCellsCloseOnce()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                Match button = Regex.Match(page, "__doPostBack\\(&#39;(\\w+)&#39;,&#39;([^&]+)&#39;\\)\" alt=\"Export OLAP slice to HTML format\"");
                string file = site.Request("CyriTiaSample/OLAPGrid.aspx", "POST", Fields(page) + "__EVENTTARGET=" + button.Groups[1].Value + "&__EVENTARGUMENT=" + button.Groups[2].Value, session);
                // each cell is one <td>...</td> (a second </td> followed each)
                Assert.Equal(Regex.Matches(file, "<td[ >]").Count, Regex.Matches(file, "</td>").Count);
                AssertInOrder(new List<string>(Regex.Split(Regex.Replace(file, "<[^>]*>", "\n"), "\\s*\n\\s*")), "Measures", "Amount", "Region", "Product", "North", "South", "Grand Total");
            }
        }

        // The place (svpos) of the grid's cell that shows the text.
        static string Svpos(string html, string text)
        {
            return Regex.Match(html, "svpos=\"(\\d+)\"[^>]*>(?:<table(?:(?!svpos).)*?<td(?: width=\"100%\")?>)?" + Regex.Escape(text) + "</td>", RegexOptions.Singleline).Groups[1].Value;
        }

        // The menu of the grid's cell showing the text, as the page's showmenu asks for it on a right click.
        static string Menu(WebSite site, CookieContainer session, string page, string html, string cell)
        {
            string showmenu = Regex.Match(page, "function showmenu\\(.*?\\);}").Value;
            string sent = RunGridScript(site, session, page, "window.WebForm_DoCallback = function (id, arg) { console.log(arg); };\n" + showmenu + "\nshowmenu(null, null, '" + Svpos(html, cell) + "');");
            string menu = WebUtility.HtmlDecode(Answer(Callback(site, session, page, sent)));
            Assert.DoesNotContain("SydeMex.CyriTia.ERROR", menu);
            return menu;
        }

        // What the grid gets when the user right-clicks the cell showing the text and chooses the item
        // of the cell's menu whose command begins so: the page's showmenu asks for the menu, the item's
        // link runs in the page's script (a prompt it shows is answered), and the command it sends goes.
        static string ChooseFromMenu(WebSite site, CookieContainer session, string page, string html, string cell, string command, string answer = "")
        {
            string menu = Menu(site, session, page, html, cell), item = Regex.Match(menu, "href=\"javascript:([^\"]*" + Regex.Escape(command) + "[^\"]*)\"").Groups[1].Value;
            Assert.True(item != "", "no " + command + " in the menu of " + cell + ": " + menu);
            string chosen = RunGridScript(site, session, page, "window.prompt = function () { return '" + answer + "'; };\n" + item + ";");
            return Callback(site, session, page, chosen);
        }

        [Fact]
        public void DataCellsMenuSortsItsColumnByValue()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // the menu of North's 30 (it began with a separator, which failed the menu's making)
                string answer = ChooseFromMenu(site, session, page, page, "30", "valuesort|2|1");
                AssertInOrder(Cells(answer), "South", "75", "North", "30");
                AssertInOrder(Cells(ChooseFromMenu(site, session, page, answer, "30", "valuesort|2|0")), "North", "30", "South", "75");
            }
        }

        [Fact]
        public void DataCellsDrillthroughListsTheCellsFactRowsOnThePage()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // North's 30 › Drillthrough posts the page back to the grid (it answered the callback with nothing)
                Match item = Regex.Match(Menu(site, session, page, page, "30"), "href=\"javascript:__doPostBack\\('(\\w+)','(dodrillthrough2[^']*)'\\)\"");
                Assert.True(item.Success, "no Drillthrough that posts the page back in North's menu");
                page = site.Request("CyriTiaSample/OLAPGrid.aspx", "POST", Fields(page) + "__EVENTTARGET=" + item.Groups[1].Value + "&__EVENTARGUMENT=" + WebUtility.UrlEncode(item.Groups[2].Value), session);
                // the grid as it was, then the rows the page's OnDrillthrough lists
                List<string> cells = Cells(page);
                AssertInOrder(cells, "North", "30", "South", "75", "Grand Total", "105", "North", "Apples", "10", "North", "Pears", "20");
                Assert.DoesNotContain("Plums", cells);
            }
        }

        [Fact]
        public void LevelFilterDialogsOpenFromAMembersMenuAndTheirOkFiltersTheLevel()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                // Filters on caption, begins with S; Filters on value, greater than 50
                foreach (string[] c in new[] { new[] { "ftOnCaption|fcStartsWith", "S" }, new[] { "ftOnValue|fcGreater", "50" } })
                {
                    CookieContainer session = new CookieContainer();
                    string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                    string dialog = Answer(ChooseFromMenu(site, session, page, page, "North", c[0]));
                    Assert.Matches("Filter.* Region</td>", dialog);
                    string ok = WebUtility.HtmlDecode(Regex.Match(dialog, "onclick=\"(return FormFilterConditionOkClick[^\"]*)\"").Groups[1].Value);
                    string command = RunGridScript(site, session, page, "elements._ed1 = { value: '" + c[1] + "' };\n(function () { " + ok + "; })();");
                    string answer = Callback(site, session, page, command);
                    AssertInOrder(Cells(answer), "South", "75", "Grand Total", "75");
                    Assert.DoesNotContain("North", Cells(answer));
                    // the filter stays
                    AssertInOrder(Cells(Callback(site, session, page, "drill|h|" + DrillButton(answer, "South"))), "South", "Apples", "35", "Grand Total", "75");
                }
            }
        }

        [Fact]
        public void LevelFilterDialogClosesEachCellRowAndTable()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // Filters on caption, begins with: a condition other than first ten left a cell open
                string dialog = Answer(ChooseFromMenu(site, session, page, page, "North", "ftOnCaption|fcStartsWith"));
                foreach (string tag in new[] { "td", "tr", "table" })
                    Assert.Equal(Regex.Matches(dialog, "<" + tag + "[ >]").Count, Regex.Matches(dialog, "</" + tag + ">").Count);
            }
        }

        [Fact]
        public void HideAndShowOnlyCommandsOfAMemberLeaveTheMembersTheySay()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                // the command, the member whose menu gives it, the member left; Show only top, Other... asks the count
                foreach (string[] c in new[] { new[] { "('hidethis|", "North", "South" }, new[] { "('hideexcept|", "North", "North" },
                    new[] { "('hideabove|", "South", "South" }, new[] { "('hidebelow|", "North", "North" }, new[] { "showtop|1|", "North", "South" },
                    new[] { "showbottom|1|", "North", "North" }, new[] { "customThreshold('Show only top'", "North", "South" } })
                {
                    CookieContainer session = new CookieContainer();
                    string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                    List<string> cells = Cells(ChooseFromMenu(site, session, page, page, c[1], c[0], "1"));
                    string total = c[2] == "North" ? "30" : "75";
                    AssertInOrder(cells, c[2], total, "Grand Total", total);
                    Assert.DoesNotContain(c[2] == "North" ? "South" : "North", cells);
                }
            }
        }

        [Fact]
        public void HideMeasureTakesTheMeasureOffTheGrid()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                string answer = ChooseFromMenu(site, session, page, page, "Amount", "hidemeasure|[Measures].[Amount]");
                List<string> cells = Cells(answer.Substring(0, answer.IndexOf("C_CELLTREE")));
                AssertInOrder(cells, "North", "South", "Grand Total");
                Assert.DoesNotContain("Amount", cells);
                Assert.DoesNotContain("105", cells);
            }
        }

        [Fact]
        public void CommentsAreKeptAndShownOnTheirCells()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                ChooseFromMenu(site, session, page, page, "North", "modifyComment", "hello");
                // Grand Total has a menu: the comment of its cell
                string answer = ChooseFromMenu(site, session, page, page, "Grand Total", "modifyComment", "all");
                Assert.Matches("(?s)title=\"hello\"(?:(?!</tr>).)*North", answer);
                // a later callback keeps them
                answer = Callback(site, session, page, "drill|h|" + DrillButton(answer, "South"));
                Assert.Matches("(?s)title=\"hello\"(?:(?!</tr>).)*North", answer);
                Assert.Matches("(?s)title=\"all\"(?:(?!</tr>).)*Grand Total", answer);
            }
        }

        [Fact]
        public void ANewGroupHoldsTheMemberItWasMadeFrom()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                string answer = ChooseFromMenu(site, session, page, page, "North", "createGroup", "G1");
                AssertInOrder(Cells(answer), "G1", "30", "South", "75", "Grand Total", "105");
                Assert.DoesNotContain("North", Cells(answer));
                // a later callback keeps the group, and the group's children are North
                answer = Callback(site, session, page, "drill|h|" + DrillButton(answer, "South"));
                AssertInOrder(Cells(ChooseFromMenu(site, session, page, answer, "G1", "drill|p|")), "G1", "30", "North", "30", "South", "Apples", "35");
            }
        }

        [Fact]
        public void MoveAllToGroupPutsTheLevelsMembersInTheGroup()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                string answer = ChooseFromMenu(site, session, page, page, "North", "createGroup", "G1");
                // South, the last member, moves all (itself too) into G1
                List<string> cells = Cells(ChooseFromMenu(site, session, page, answer, "South", "groupall|[Region].[G1]|"));
                AssertInOrder(cells, "G1", "105", "Grand Total", "105");
                Assert.DoesNotContain("South", cells);
            }
        }

        [Fact]
        public void RenameGroupGivesTheGroupTheNameTyped()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                string answer = ChooseFromMenu(site, session, page, page, "North", "createGroup", "G1");
                List<string> cells = Cells(ChooseFromMenu(site, session, page, answer, "G1", "renameGroup", "G2"));
                AssertInOrder(cells, "G2", "30", "South", "75");
                Assert.DoesNotContain("G1", cells);
            }
        }

        [Fact]
        public void CalculatedMeasureAndMemberDialogsOkAddThem()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session), answer = null;
                // the Measures caption's Create calc measure, the Region caption's Create calculated member; their OK
                foreach (string[] c in new[] { new[] { "Measures", "DCREATECALC", "Double", "[Amount]*2" },
                    new[] { "Region", "createcalculatedmember", "Both", "[Region].[Region].[North]+[Region].[Region].[South]" } })
                {
                    string dialog = Answer(ChooseFromMenu(site, session, page, answer ?? page, c[0], c[1] == "DCREATECALC" ? "'createcalculatedmeasure'" : c[1]));
                    string ok = WebUtility.HtmlDecode(Regex.Match(dialog, "<button[^>]*onclick=\"([^\"]*)\"").Groups[1].Value);
                    answer = Callback(site, session, page, RunGridScript(site, session, page, "elements.calctxtDisplayName = { value: '" + c[2] + "' }; elements.calctxtDefaultFormat = { value: '' };\n" +
                        "elements.calcmemoExpression = { value: '" + c[3] + "' };\n" + ok + ";"));
                }
                // a later callback shows both
                List<string> cells = Cells(Callback(site, session, page, "drill|h|" + DrillButton(answer, "North")));
                AssertInOrder(cells, "Amount", "Double", "North", "Apples", "10", "20", "North Total", "30", "60", "South", "75", "150", "Both", "105", "210", "Grand Total", "105", "210");
            }
        }

        // the Measures caption's Create calc measure, its fields filled and its OK: the grid's answer
        static string CreateCalculatedMeasure(WebSite site, CookieContainer session, string page, string name, string expression)
        {
            string dialog = Answer(ChooseFromMenu(site, session, page, page, "Measures", "'createcalculatedmeasure'"));
            string ok = WebUtility.HtmlDecode(Regex.Match(dialog, "<button[^>]*onclick=\"([^\"]*)\"").Groups[1].Value);
            return Callback(site, session, page, RunGridScript(site, session, page, "elements.calctxtDisplayName = { value: '" + name + "' }; elements.calctxtDefaultFormat = { value: '' };\n" +
                "elements.calcmemoExpression = { value: '" + expression + "' };\n" + ok + ";"));
        }

        [Fact]
        public void DeleteCalculatedMeasureTakesItOffTheGridAndTheMeasures()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // the Measures caption's Create calc measure, its OK; then Double's Delete calculated measure
                string answer = CreateCalculatedMeasure(site, session, page, "Double", "[Amount]*2");
                AssertInOrder(Cells(answer), "Amount", "Double", "North", "30", "60");
                answer = ChooseFromMenu(site, session, page, answer, "Double", "deletecalculatedmeasure|[Measures].[Double]");
                AssertInOrder(Cells(answer), "Amount", "North", "30", "South", "75", "Grand Total", "105");
                Assert.DoesNotContain("Double", answer);
            }
        }

        [Fact]
        public void ACalculatedMeasuresCoalesceEmpty_OfAnEmptyCell_GivesItsSecondValue()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // North sold no plums: its Plums cell is empty (the drill shows it)
                string answer = CreateCalculatedMeasure(site, session, page, "North or -1", "CoalesceEmpty(([Region].[Region].[North], [Measures].[Amount]), -1)");
                List<string> cells = Cells(Callback(site, session, page, "drill|h|" + DrillButton(answer, "North")));
                AssertInOrder(cells, "Amount", "North or -1", "North", "Apples", "10", "10", "Pears", "20", "20", "Plums", "", "-1", "North Total", "30", "30");
            }
        }

        [Fact]
        public void DropOnAnItemOfTheRowAreaPutsTheHierarchyInItsPlace()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // Product, dragged from the row area, is dropped on Region's item there
                Match region = Regex.Match(page, "id=\"(PivotRowArea\\w+)\"(?:(?!</table>).)*?RV.hover\\(&#39;\\[Region\\]&#39;[^>]*ondragStart=\"([^\"]*)\"", RegexOptions.Singleline);
                Match product = Regex.Match(page, "RV.hover\\(&#39;\\[Product\\]&#39;[^>]*ondragStart=\"([^\"]*)\"");
                string sent = RunGridScript(site, session, page, @"var area = { id: text(0), getAttribute: function () { return null; } };
var item = { parentNode: area, getAttribute: function (a) { return a == 'ondragstart' ? text(1) : null; } };
RV.hover('[Product]', null);
(function () { " + WebUtility.HtmlDecode(product.Groups[1].Value) + @" }).call(null);
listeners.drop.forEach(function (f) { f({ target: item, preventDefault: function () { } }); });",
                    region.Groups[1].Value, WebUtility.HtmlDecode(region.Groups[2].Value));
                Assert.EndsWith("<!$%>0", sent);
                // the products first, each with the sum of its regions
                AssertInOrder(Cells(Callback(site, session, page, sent)), "Apples", "45", "Pears", "20", "Plums", "40", "Grand Total", "105");
            }
        }

        [Fact]
        public void TickedMenuItemsShowATick()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Sample))
            using (WebClient web = new WebClient())
            {
                CookieContainer session = new CookieContainer();
                string page = site.Request("CyriTiaSample/OLAPGrid.aspx", null, null, session);
                // Region's caption: Show subtotals last is ticked, Show subtotals first is not
                string menu = Menu(site, session, page, page, "Region");
                string ticked = Regex.Match(menu, "<img src=\"/([^\"]+)\"[^>]*/>Show subtotals last</a>").Groups[1].Value;
                Assert.NotEqual(Regex.Match(menu, "<img src=\"/([^\"]+)\"[^>]*/>Show subtotals first</a>").Groups[1].Value, ticked);
                // the site serves the tick, which has something to see
                using (System.Drawing.Bitmap tick = new System.Drawing.Bitmap(new MemoryStream(web.DownloadData(site.BaseUrl + ticked))))
                {
                    int seen = 0;
                    for (int x = 0; x < tick.Width; x++)
                        for (int y = 0; y < tick.Height; y++)
                            if (tick.GetPixel(x, y).A > 0) seen++;
                    Assert.True(seen > 0, "the tick " + ticked + " is blank");
                }
            }
        }
    }
}
