using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>The technician portal (021_part/src) served with the helpdesk stand-in answering it.</summary>
    public sealed class TechnicianPortal : IDisposable
    {
        public readonly string Folder;
        public readonly WebSite Site;
        readonly Process helpdesk;

        public TechnicianPortal()
        {
            string run = Repo.NewTempFolder();
            Folder = Path.Combine(run, "Technicians");
            Copy(Path.Combine(Repo.Root, "021_part", "src"), Folder);
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Repo.Out("HelpdeskResponder", "HelpdeskResponder.exe") + "\" \"" + Folder + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.EnvironmentVariables["HELPDESK_DB"] = Path.Combine(run, "SCO.db");
            helpdesk = Process.Start(psi);
            helpdesk.OutputDataReceived += delegate { };
            helpdesk.BeginOutputReadLine();
            Site = new WebSite("Technicians", Folder);
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
                if (Path.GetFileName(d) != "Temp")
                    Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>A caller's new case as the helpdesk receives it, assigned to a technician; waits until the helpdesk took it.</summary>
        public void NewCase(string subject, string caller, string technician = "")
        {
            File.WriteAllText(Path.Combine(Folder, "Temp", "SupportRequest_test" + Guid.NewGuid().ToString("N") + ".xml"),
                "<?xml version=\"1.0\"?><SupportRequest><Operation>SCO_NEWCASE</Operation><Parameter1>" + caller + "</Parameter1><Parameter2 />" +
                "<Subject>" + subject + "</Subject><CallerEmail>" + caller + "</CallerEmail><CallerName>Alice Smith</CallerName>" +
                "<ProblemCategory>Hardware</ProblemCategory><ProblemType>No power</ProblemType><Priority>1</Priority><Technicians>" + technician + "</Technicians>" +
                "<Description>It stops after the first page.</Description></SupportRequest>");
            WaitForHelpdesk();
        }

        /// <summary>Waits until the helpdesk has taken every request the pages wrote (the pages name them by the second).</summary>
        public void WaitForHelpdesk()
        {
            for (int i = 0; i < 100 && Directory.GetFiles(Path.Combine(Folder, "Temp"), "SupportRequest_*").Length > 0; i++)
                Thread.Sleep(100);
            Thread.Sleep(1000);
        }

        public void Dispose()
        {
            Site.Dispose();
            try { helpdesk.Kill(); } catch (InvalidOperationException) { }
        }
    }

    public class TechnicianPortalTests : IClassFixture<TechnicianPortal>
    {
        readonly TechnicianPortal portal;

        public TechnicianPortalTests(TechnicianPortal portal)
        {
            this.portal = portal;
        }

        WebForm SignIn()
        {
            WebForm page = new WebForm(portal.Site).Open("Technicians/default.aspx");
            Assert.Contains("Technician e-mail", page.Html);
            return page.Click("cmdLogin", "txtEmail", "tech@example.com");
        }

        /// <summary>Posts the timer's tick, as the page's script does, until the text shows.</summary>
        static WebForm Tick(WebForm page, string timer, string until)
        {
            for (int i = 0; i < 40 && !page.Html.Contains(until); i++)
            {
                Thread.Sleep(500);
                page.Post(timer, "");
            }
            Assert.Contains(until, page.Html);
            return page;
        }

        /// <summary>Searches cases with the given search type and field value; returns the page with the result tree.</summary>
        WebForm Search(WebForm page, string type, string field, string value)
        {
            page.Open("Technicians/OtherCases.aspx");
            if (type != page.Value("ddlSelectCasesType"))
                page.Post("ddlSelectCasesType", "", "ddlSelectCasesType", type);
            page.Click("cmdLoadList", field, value);
            return Tick(page, "TimerListAllMyCases", "This case list is extracted on");
        }

        /// <summary>Opens the case with this subject from a keyword search, as the search page links it.</summary>
        WebForm OpenCase(WebForm page, string subject)
        {
            Search(page, "Select by keyword", "txtKeyword", subject);
            string node = Regex.Match(page.Html, "__doPostBack\\(&#39;tvMyCases&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>\\[\\d+\\] - " + Regex.Escape(subject) + "<").Groups[1].Value;
            page.Post("tvMyCases", node);
            Assert.StartsWith("Open Case #", page.Text("hlOpenCase"));
            page.Open("Technicians/" + page.Link("hlOpenCase"));
            return Tick(page, "TimerLoadCase", "loaded from SupportCalls folder");
        }

        [Fact]
        public void SignsInAndSeesTheHomePage()
        {
            WebForm page = SignIn();
            Assert.Equal("tech@example.com", page.Text("lblTechnicianEmail"));
            Assert.Contains("href=\"OtherCases.aspx\"", page.Html);
        }

        [Fact]
        public void SearchesCasesByCallerTechnicianNumberAndKeyword()
        {
            portal.NewCase("Scanner feeds two sheets", "bob@example.com", "anna.tech@example.com");
            WebForm page = SignIn();
            Search(page, "Select by keyword", "txtKeyword", "two sheets");
            string number = Regex.Match(page.Html, "\\[(\\d+)\\] - Scanner feeds two sheets").Groups[1].Value;

            string node = "[" + number + "] - Scanner feeds two sheets";
            Assert.Contains(node, Search(page, "Select by caller email address", "ddlCallerEmail", "bob@example.com").Html);
            Assert.Contains(node, Search(page, "Select by technician's email address", "ddlTechnicians", "anna.tech@example.com").Html);
            Assert.Contains(node, Search(page, "Select by case number", "txtCaseID", number).Html);
            Assert.DoesNotContain(node, Search(page, "Select by keyword", "txtKeyword", "no such words").Html);
            Assert.Equal("No cases found that matches your search!", page.Text("lblMessage"));
        }

        [Fact]
        public void OpensACaseChangesItsFieldsAndSubmits()
        {
            portal.NewCase("Monitor flickers", "alice@example.com");
            WebForm page = OpenCase(SignIn(), "Monitor flickers");
            Assert.Equal("Alice Smith", page.Value("txtCallerName"));
            page.Post("ddlProblemCategory", "", "ddlProblemCategory", "Software");
            page.Click("btnSubmit", "txtSubject", "Monitor flickers after update", "ddlProblemType", "Crash", "ddlStatus", "In progress",
                "ddlTechnicians", "tech@example.com", "txtAddTimeSpent", "20", "txtNoteAdd", "Rolled back the driver");
            Assert.Contains("submitted to SupportCalls folder", page.Text("lblCaseWarning"));
            portal.WaitForHelpdesk();

            page = OpenCase(page, "Monitor flickers after update");
            Assert.Equal("Software", page.Value("ddlProblemCategory"));
            Assert.Equal("Crash", page.Value("ddlProblemType"));
            Assert.Equal("In progress", page.Value("ddlStatus"));
            Assert.Equal("tech@example.com", page.Value("ddlTechnicians"));
            Assert.Equal("20", page.Text("lblTotalTimeSpent"));
            Assert.Contains("Rolled back the driver", page.Value("txtNotes"));
        }

        /// <summary>Marks the opened case complete: once without the mandatory Contract number, then with it.</summary>
        void MarkComplete(WebForm page)
        {
            page.Click("cmdMarkAsComplete", "ddlTechnicians", "tech@example.com", "txtAddTimeSpent", "15");
            Assert.Equal("Contract number field is required!", page.Text("lblCaseWarning"));
            page.Click("cmdMarkAsComplete", "ddlTechnicians", "tech@example.com", "txtAddTimeSpent", "15", "txtMyField1", "C-1001");
            Assert.Contains("is marked as resolved", page.Text("lblCaseWarning"));
            portal.WaitForHelpdesk();
        }

        [Fact]
        public void MarksACaseCompleteOnlyWithItsMandatoryFields()
        {
            portal.NewCase("Keyboard missing keys", "alice@example.com");
            WebForm page = OpenCase(SignIn(), "Keyboard missing keys");
            Assert.Equal("Ongoing", page.Text("lblCaseType"));
            MarkComplete(page);

            page = OpenCase(page, "Keyboard missing keys");
            Assert.Equal("Resolved", page.Text("lblCaseType"));
            Assert.Equal("C-1001", page.Value("txtMyField1"));
            Assert.NotEqual("", page.Value("txtDateClosed"));
        }

        [Fact]
        public void ReopensAResolvedCase()
        {
            portal.NewCase("Mouse double clicks", "alice@example.com");
            WebForm page = OpenCase(SignIn(), "Mouse double clicks");
            MarkComplete(page);
            page = OpenCase(page, "Mouse double clicks");
            page.Click("cmdReOpen");
            Assert.Contains("submitted for re-opening", page.Text("lblCaseWarning"));
            portal.WaitForHelpdesk();

            page = OpenCase(page, "Mouse double clicks");
            Assert.Equal("Ongoing", page.Text("lblCaseType"));
            Assert.Contains("name=\"cmdMarkAsComplete\"", page.Html);
        }

        [Fact]
        public void DeletesACase()
        {
            portal.NewCase("Old laptop to retire", "alice@example.com");
            WebForm page = OpenCase(SignIn(), "Old laptop to retire");
            string number = page.Text("lblCaseNumber");
            Assert.Contains("confirm(", Regex.Match(page.Html, "<input [^>]*name=\"cmdDelete\"[^>]*>").Value);
            page.Click("cmdDelete");
            Assert.Contains("submitted for deletion", page.Text("lblCaseWarning"));
            portal.WaitForHelpdesk();

            Search(page, "Select by case number", "txtCaseID", number);
            Assert.Equal("No cases found that matches your search!", page.Text("lblMessage"));
        }

        [Fact]
        public void DisplaysAnEmailOfTheHistoryRepliesForwardsAndSends()
        {
            portal.NewCase("Phone has no dial tone", "alice@example.com");
            WebForm page = OpenCase(SignIn(), "Phone has no dial tone");
            string number = page.Text("lblCaseNumber");
            page.Post("linkButtonEmailHistory", "");
            page.Post("gvEmailHistory", "Select$0");
            string display = page.Link("hlEmailHistoryDisplay"), forward = page.Link("hlEmailHistoryForward");
            Assert.StartsWith("loademail.aspx?action=display&entryid=", display);

            WebForm email = page.Open("Technicians/" + display);
            Assert.Contains("getting email", email.Html);
            Tick(email, "TimerLoadEmail", "Email loaded");
            Assert.Equal("alice@example.com", email.Value("txtFrom"));
            Assert.Equal("Phone has no dial tone [" + number + "]", email.Value("txtSubject"));
            Assert.Contains("It stops after the first page.", email.Value("oEdit1"));

            email.Click("cmdReply");
            Assert.Equal("alice@example.com", email.Value("txtTo"));
            email.Click("cmdSent", "oEdit1", "Please plug the cable into the wall socket.");
            Assert.Contains("Email sent to alice@example.com successfully!", email.Text("lblMessage"));
            portal.WaitForHelpdesk();

            email.Open("Technicians/" + forward);
            Tick(email, "TimerLoadEmail", "Email loaded");
            Assert.Equal("", email.Value("txtTo"));
            email.Click("cmdSent", "txtTo", "bob@example.com");
            Assert.Contains("Email sent to bob@example.com successfully!", email.Text("lblMessage"));
            portal.WaitForHelpdesk();

            page = OpenCase(email, "Phone has no dial tone");
            page.Post("linkButtonEmailHistory", "");
            Assert.Equal(3, Regex.Matches(page.Html, "Phone has no dial tone \\[" + number + "\\]</td>").Count);
        }
    }
}
