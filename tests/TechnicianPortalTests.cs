using System;
using System.Diagnostics;
using System.IO;
using System.Net;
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
            psi.RedirectStandardInput = true; // Mono programs left on the test's stdin would read it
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
        readonly CookieContainer browser = new CookieContainer();

        public TechnicianPortalTests(TechnicianPortal portal)
        {
            this.portal = portal;
        }

        WebPage Open(string path)
        {
            return new WebPage(portal.Site, browser, path);
        }

        WebPage SignIn()
        {
            WebPage page = Open("Technicians/default.aspx");
            Assert.Contains("Technician e-mail", page.Text);
            return page.Post("", "", "txtEmail", "tech@example.com", "cmdLogin", "Sign in");
        }

        /// <summary>The markup of the element with this id: an input's tag, a list or label with its content.</summary>
        static string Element(WebPage page, string id)
        {
            return Regex.Match(page.Html, "<(\\w+) [^>]*\\bid=\"" + id + "\"[^>]*?(/>|>.*?</\\1>)", RegexOptions.Singleline).Value;
        }

        /// <summary>Searches cases with the given search type and field value, as the search page lists them.</summary>
        WebPage Search(string type, string field, string value)
        {
            WebPage page = Open("Technicians/OtherCases.aspx");
            if (!Element(page, "ddlSelectCasesType").Contains("selected=\"selected\" value=\"" + type + "\""))
                page.Post("ddlSelectCasesType", "", "ddlSelectCasesType", type);
            return page.Post("", "", field, value, "cmdLoadList", "Load List").Tick("TimerListAllMyCases", "Please wait");
        }

        /// <summary>Opens the case with this subject from a keyword search, by the link the search page shows for it.</summary>
        WebPage OpenCase(string subject)
        {
            WebPage page = Search("Select by keyword", "txtKeyword", subject);
            string node = Regex.Match(page.Text, "\\[\\d+\\] - " + Regex.Escape(subject)).Value;
            page.Post("tvMyCases", page.PostBackArgument(node));
            Assert.Contains("Open Case #", page.Text);
            page = Open(page.Link("hlOpenCase")).Tick("TimerLoadCase", "Please wait");
            Assert.Contains("loaded from SupportCalls folder", page.Text);
            return page;
        }

        [Fact]
        public void SignsInAndSeesTheHomePage()
        {
            WebPage page = SignIn();
            Assert.Contains("Signed in as tech@example.com", page.Text);
            Assert.Equal("Technicians/OtherCases.aspx", page.LinkTo("Search cases"));
        }

        [Fact]
        public void ConfirmationPageGivesUpAfterTwoMinutesWithoutAnAnswer()
        {
            SignIn();
            WebPage page = Open("Technicians/Confirmation.aspx");
            Assert.Contains("checking for case allotment confirmation", page.Text);
            // the page counts its timer's 5 s ticks: the 26th is past two minutes
            for (int i = 0; i < 30 && !page.Text.Contains("did not answer"); i++)
                page.Post("TimerConfirmation", "");
            Assert.Contains("The helpdesk did not answer within two minutes.", page.Text);
        }

        [Fact]
        public void SearchesCasesByCallerTechnicianNumberAndKeyword()
        {
            portal.NewCase("Scanner feeds two sheets", "bob@example.com", "anna.tech@example.com");
            SignIn();
            string number = Regex.Match(Search("Select by keyword", "txtKeyword", "two sheets").Text, "\\[(\\d+)\\] - Scanner feeds two sheets").Groups[1].Value;
            Assert.NotEqual("", number);

            string node = "[" + number + "] - Scanner feeds two sheets";
            Assert.Contains(node, Search("Select by caller email address", "ddlCallerEmail", "bob@example.com").Text);
            Assert.Contains(node, Search("Select by technician's email address", "ddlTechnicians", "anna.tech@example.com").Text);
            Assert.Contains(node, Search("Select by case number", "txtCaseID", number).Text);
            WebPage none = Search("Select by keyword", "txtKeyword", "no such words");
            Assert.DoesNotContain(node, none.Text);
            Assert.Contains("No cases found that matches your search!", none.Text);
        }

        [Fact]
        public void ACaseListFoundHalfWrittenIsReadAgainAndOneWithoutItsColumnsIsReported()
        {
            portal.NewCase("Fan rattles", "dora@example.com");
            SignIn();
            string list = Path.Combine(portal.Folder, "Temp", "OtherCases_tech@example.com.xml");
            WebPage page = Open("Technicians/OtherCases.aspx");
            page.Post("ddlSelectCasesType", "", "ddlSelectCasesType", "Select by keyword");
            page.Post("", "", "txtKeyword", "Fan rattles", "cmdLoadList", "Load List");
            portal.WaitForHelpdesk();
            string whole = File.ReadAllText(list);
            File.WriteAllText(list, whole.Substring(0, whole.Length / 2));
            page.Post("TimerListAllMyCases", "");
            File.WriteAllText(list, whole);
            Assert.Contains("] - Fan rattles", page.Tick("TimerListAllMyCases", "Please wait").Text);

            page.Post("", "", "cmdLoadList", "Load List");
            portal.WaitForHelpdesk();
            File.WriteAllText(list, "<Cases><Case><Subject>Fan rattles</Subject></Case></Cases>");
            Assert.Contains("Unable to read the case list.", page.Tick("TimerListAllMyCases", "Please wait").Text);
        }

        [Fact]
        public void OpensACaseChangesItsFieldsAndSubmits()
        {
            portal.NewCase("Monitor flickers", "alice@example.com");
            SignIn();
            WebPage page = OpenCase("Monitor flickers");
            Assert.Contains("value=\"Alice Smith\"", Element(page, "txtCallerName"));
            page.Post("ddlProblemCategory", "", "ddlProblemCategory", "Software");
            page.Post("", "", "txtSubject", "Monitor flickers after update", "ddlProblemType", "Crash", "ddlStatus", "In progress",
                "ddlTechnicians", "tech@example.com", "txtAddTimeSpent", "20", "txtNoteAdd", "Rolled back the driver", "btnSubmit", "Submit");
            Assert.Contains("submitted to SupportCalls folder", page.Text);
            portal.WaitForHelpdesk();

            page = OpenCase("Monitor flickers after update");
            Assert.Contains("selected=\"selected\" value=\"Software\"", Element(page, "ddlProblemCategory"));
            Assert.Contains("selected=\"selected\" value=\"Crash\"", Element(page, "ddlProblemType"));
            Assert.Contains("selected=\"selected\" value=\"In progress\"", Element(page, "ddlStatus"));
            Assert.Contains("selected=\"selected\" value=\"tech@example.com\"", Element(page, "ddlTechnicians"));
            Assert.Contains(">20</span>", Element(page, "lblTotalTimeSpent"));
            Assert.Contains("Rolled back the driver", Element(page, "txtNotes"));
        }

        [Fact]
        public void ChoosingANewAssetKeepsTheCaller()
        {
            portal.NewCase("Projector has no picture", "alice@example.com");
            SignIn();
            WebPage page = OpenCase("Projector has no picture").Post("ddlAsset", "", "ddlAsset", "New asset");
            Assert.Contains("selected=\"selected\" value=\"alice@example.com\"", Element(page, "ddlCallerEmail"));
            Assert.Contains("value=\"Alice Smith\"", Element(page, "txtCallerName"));
        }

        [Fact]
        public void SubmitsANewAssetByTheNameTyped()
        {
            portal.NewCase("Desk phone crackles", "bob@example.com");
            portal.NewCase("Desk phone echoes", "bob@example.com");
            SignIn();
            foreach (string subject in new[] { "Desk phone crackles", "Desk phone echoes" })
            {
                OpenCase(subject).Post("ddlAsset", "", "ddlAsset", "New asset").Post("", "", "txtAssetName", "PHN-077", "btnSubmit", "Submit");
                portal.WaitForHelpdesk();
            }
            Assert.Contains("Desk phone crackles", Element(OpenCase("Desk phone echoes"), "gvAssetCases"));
        }

        [Fact]
        public void OpensACaseWithATechnicianNotListedOrWithoutDueDateAndImportanceAndSaysWhenItCannot()
        {
            SignIn();
            portal.NewCase("Badge reader beeps", "alice@example.com", "carl.tech@example.com");
            Assert.Contains("id=\"TableCase\"", OpenCase("Badge reader beeps").Html);

            portal.NewCase("Badge reader blinks", "alice@example.com");
            WebPage search = Search("Select by keyword", "txtKeyword", "Badge reader blinks");
            string number = Regex.Match(search.Text, "\\[(\\d+)\\] - Badge reader blinks").Groups[1].Value;
            search.Post("tvMyCases", search.PostBackArgument("[" + number + "] - Badge reader blinks"));
            WebPage page = Open(search.Link("hlOpenCase"));
            portal.WaitForHelpdesk();
            string reply = Path.Combine(portal.Folder, "Temp", number + ".xml");
            File.WriteAllText(reply, Regex.Replace(File.ReadAllText(reply), "<(DueDate|Importance)>[^<]*</\\1>", ""));
            Assert.Contains("id=\"TableCase\"", page.Tick("TimerLoadCase", "Please wait").Html);

            page = Open(search.Link("hlOpenCase"));
            portal.WaitForHelpdesk();
            File.WriteAllText(reply, Regex.Replace(File.ReadAllText(reply), "<IsResolved>[^<]*</IsResolved>", ""));
            Assert.Contains("Unable to read the case.", page.Tick("TimerLoadCase", "Please wait").Text);
        }

        [Fact]
        public void RefreshedCaseListsEachChoiceOnce()
        {
            portal.NewCase("Docking station not charging", "alice@example.com");
            SignIn();
            WebPage page = OpenCase("Docking station not charging").Post("", "", "cmdRefreshCase", "Refresh").Tick("TimerLoadCase", "Please wait");
            Assert.Contains("loaded from SupportCalls folder", page.Text);
            Assert.Single(Regex.Matches(Element(page, "ddlProblemCategory"), "value=\"Software\""));
            Assert.Single(Regex.Matches(Element(page, "ddlTechnicians"), "value=\"tech@example.com\""));
        }

        /// <summary>Marks the opened case complete: once without the mandatory Contract number, then with it.</summary>
        void MarkComplete(WebPage page)
        {
            page.Post("", "", "ddlTechnicians", "tech@example.com", "txtAddTimeSpent", "15", "cmdMarkAsComplete", "Mark as complete");
            Assert.Contains("Contract number field is required!", page.Text);
            page.Post("", "", "ddlTechnicians", "tech@example.com", "txtAddTimeSpent", "15", "txtMyField1", "C-1001", "cmdMarkAsComplete", "Mark as complete");
            Assert.Contains("is marked as resolved", page.Text);
            portal.WaitForHelpdesk();
        }

        [Fact]
        public void MarksACaseCompleteOnlyWithItsMandatoryFields()
        {
            portal.NewCase("Keyboard missing keys", "alice@example.com");
            SignIn();
            WebPage page = OpenCase("Keyboard missing keys");
            Assert.Contains(">Ongoing</span>", Element(page, "lblCaseType"));
            MarkComplete(page);

            page = OpenCase("Keyboard missing keys");
            Assert.Contains(">Resolved</span>", Element(page, "lblCaseType"));
            Assert.Contains("value=\"C-1001\"", Element(page, "txtMyField1"));
            Assert.Contains("value=", Element(page, "txtDateClosed"));
        }

        [Fact]
        public void ReopensAResolvedCase()
        {
            portal.NewCase("Mouse double clicks", "alice@example.com");
            SignIn();
            MarkComplete(OpenCase("Mouse double clicks"));
            WebPage page = OpenCase("Mouse double clicks").Post("", "", "cmdReOpen", "Reopen");
            Assert.Contains("submitted for re-opening", page.Text);
            portal.WaitForHelpdesk();

            page = OpenCase("Mouse double clicks");
            Assert.Contains(">Ongoing</span>", Element(page, "lblCaseType"));
            Assert.Contains("Mark as complete", Element(page, "cmdMarkAsComplete"));
        }

        [Fact]
        public void DeletesACase()
        {
            portal.NewCase("Old laptop to retire", "alice@example.com");
            SignIn();
            WebPage page = OpenCase("Old laptop to retire");
            string number = Regex.Match(Element(page, "lblCaseNumber"), ">(\\d+)<").Groups[1].Value;
            Assert.Contains("confirm(", Element(page, "cmdDelete"));
            page.Post("", "", "cmdDelete", "Delete");
            Assert.Contains("submitted for deletion", page.Text);
            portal.WaitForHelpdesk();

            Assert.Contains("No cases found that matches your search!", Search("Select by case number", "txtCaseID", number).Text);
        }

        [Fact]
        public void MarkupInACaseNumberOrSubjectIsShownAsText()
        {
            SignIn();
            portal.NewCase("Toner &lt;b&gt;low&lt;/b&gt;", "alice@example.com");
            Assert.Contains("] - Toner <b>low</b>", Search("Select by keyword", "txtKeyword", "Toner").Text);
            Assert.Contains("getting case 7&amp;", Open("Technicians/loadcase.aspx?id=7%26amp%3B&entryid=none").Text);
        }

        [Fact]
        public void DisplaysAnEmailOfTheHistoryRepliesForwardsAndSends()
        {
            portal.NewCase("Phone has no dial tone", "alice@example.com");
            SignIn();
            WebPage page = OpenCase("Phone has no dial tone");
            string subject = "Phone has no dial tone [" + Regex.Match(Element(page, "lblCaseNumber"), ">(\\d+)<").Groups[1].Value + "]";
            page.Post("linkButtonEmailHistory", "");
            page.Post("gvEmailHistory", page.PostBackArgument("Select"));
            string forward = page.Link("hlEmailHistoryForward");

            WebPage email = Open(page.Link("hlEmailHistoryDisplay"));
            Assert.Contains("getting email", email.Text);
            email.Tick("TimerLoadEmail", "Please wait");
            Assert.Contains("value=\"alice@example.com\"", Element(email, "txtFrom"));
            Assert.Contains("value=\"" + subject + "\"", Element(email, "txtSubject"));
            Assert.Contains("It stops after the first page.", email.Text);

            email.Post("", "", "cmdReply", "Reply");
            Assert.Contains("value=\"alice@example.com\"", Element(email, "txtTo"));
            email.Post("", "", "oEdit1", "Please plug the cable into the wall socket.", "cmdSent", "Send");
            Assert.Contains("Email sent to alice@example.com successfully!", email.Text);
            portal.WaitForHelpdesk();

            email = Open(forward).Tick("TimerLoadEmail", "Please wait");
            Assert.DoesNotContain("value=", Element(email, "txtTo"));
            email.Post("", "", "txtTo", "bob@example.com", "cmdSent", "Send");
            Assert.Contains("Email sent to bob@example.com successfully!", email.Text);
            portal.WaitForHelpdesk();

            page = OpenCase("Phone has no dial tone");
            page.Post("linkButtonEmailHistory", "");
            Assert.Equal(3, Regex.Matches(page.Html, Regex.Escape(subject) + "</td>").Count);
        }
    }
}
