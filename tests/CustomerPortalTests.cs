using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>The customer portal (001_My/src) served as the README starts it; one server for the class.</summary>
    public sealed class CustomerPortalSite : IDisposable
    {
        public static readonly string Folder = Path.Combine(Repo.Root, "001_My", "src");
        public readonly WebSite Site = new WebSite("My", Folder);

        public void Dispose()
        {
            Site.Dispose();
        }
    }

    /// <summary>
    /// The customer's jobs, done as a browser does them, with the helpdesk stand-in answering the
    /// site's requests from a new case store for each test.
    /// </summary>
    public class CustomerPortalTests : IClassFixture<CustomerPortalSite>, IDisposable
    {
        readonly WebSite site;
        readonly Process responder;
        readonly CookieContainer browser = new CookieContainer();

        public CustomerPortalTests(CustomerPortalSite portal)
        {
            site = portal.Site;
            // replies left by an earlier test or run (CaseStatus never deletes its own) would answer this one
            foreach (string f in Directory.GetFiles(Path.Combine(CustomerPortalSite.Folder, "Temp"), "*.xml"))
                File.Delete(f);
            string db = Path.Combine(Repo.NewTempFolder(), "helpdesk.db");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Repo.Out("HelpdeskResponder", "HelpdeskResponder.exe") + "\" \"" + CustomerPortalSite.Folder + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.EnvironmentVariables["HELPDESK_DB"] = db;
            responder = Process.Start(psi);
        }

        public void Dispose()
        {
            responder.Kill();
            responder.WaitForExit();
        }

        WebPage Open(string page)
        {
            return new WebPage(site, browser, "My/" + page);
        }

        WebPage SubmitSupportRequest(string email, string subject)
        {
            WebPage request = Open("SupportRequest.aspx");
            request.Post("ddlProblemCategory", "", "ddlProblemCategory", "Hardware");
            request.Post("ddlProblemType", "", "ddlProblemType", "Printer");
            request.Post(null, null, "btnSubmit", "Submit", "txtCallerName", "Ann", "txtCallerEmail", email,
                "txtSubject", subject, "oEdit1", "It jams on every page.");
            Answered();
            return request;
        }

        /// <summary>
        /// Waits until the stand-in has taken the requests in Temp, and for the next second: the pages
        /// name their request files by the second, so a second request in one second replaces the first.
        /// </summary>
        static void Answered()
        {
            for (int i = 0; i < 100 && Directory.GetFiles(Path.Combine(CustomerPortalSite.Folder, "Temp"), "SupportRequest_*.xml").Length > 0; i++)
                Thread.Sleep(100);
            Thread.Sleep(1000);
        }

        /// <summary>Logs in, lists my cases and opens the one of the given number.</summary>
        WebPage OpenMyCase(string email, int number)
        {
            WebPage list = Open("login.aspx").Post(null, null, "txtEmail", email, "btnLogin", "Log in").Tick("TimerListAllMyCases", "Please wait");
            list.Post("tvMyCases", list.PostBackArgument("[" + number + "] - Mail bounces"));
            return new WebPage(site, browser, list.Link("hlOpenCase")).Tick("TimerLoadCase", "Please wait");
        }

        [Fact]
        public void SubmittingASupportRequestShowsTheConfirmation()
        {
            WebPage confirmation = SubmitSupportRequest("ann@example.com", "Printer jams");
            Assert.Contains("Your support request has been received", confirmation.Text);
        }

        [Fact]
        public void PickingAProblemTypeListsItsArticlesAndOneShowsTheAnswer()
        {
            WebPage request = Open("SupportRequest.aspx");
            request.Post("ddlProblemCategory", "", "ddlProblemCategory", "Hardware");
            request.Post("ddlProblemType", "", "ddlProblemType", "Printer");
            Assert.DoesNotContain("The monitor shows no picture", request.Text);

            WebPage article = new WebPage(site, browser, request.LinkTo("The printer is shown offline"));
            Assert.Contains("Q. The printer is shown offline", article.Text);
            Assert.Contains("Turn the printer off and on again", article.Text);
        }

        [Fact]
        public void CaseStatusShowsTheCaseAndSaysWhenTheCaseIdIsWrong()
        {
            SubmitSupportRequest("ann@example.com", "Printer jams");

            WebPage status = Open("CaseStatus.aspx");
            status.Post(null, null, "txtEmail", "ann@example.com", "txtCaseID", "1", "btnSubmit", "Submit").Tick("TimerStatus", "Please wait");
            Assert.Contains("Case Status Retrieved!", status.Text);
            Assert.Contains("Printer jams", status.Text);
            Assert.Contains("Ongoing", status.Text);

            status = Open("CaseStatus.aspx");
            status.Post(null, null, "txtEmail", "ann@example.com", "txtCaseID", "2", "btnSubmit", "Submit").Tick("TimerStatus", "Please wait");
            Assert.Contains("The Case ID specified is invalid/does not exist!", status.Text);
            Assert.DoesNotContain("Printer jams", status.Text);
        }

        [Fact]
        public void ALoggedInCustomerOpensListsAddsToReopensAndDeletesACase()
        {
            Open("login.aspx").Post(null, null, "txtEmail", "bob@example.com", "btnLogin", "Log in");
            Answered();
            WebPage newCase = Open("newCase.aspx");
            newCase.Post("ddlProblemCategory", "", "ddlProblemCategory", "Software");
            newCase.Post(null, null, "ddlProblemType", "E-mail", "txtSubject", "Mail bounces", "oEdit1", "Every mail to the sales list bounces.", "btnSubmit", "Submit");
            Assert.Contains("Your new case has been received", newCase.Text);
            Answered();

            WebPage myCase = OpenMyCase("bob@example.com", 1);
            Assert.Contains("Case 1 ( Ongoing )", myCase.Text);
            Assert.Contains("Every mail to the sales list bounces.", myCase.Text);
            myCase.Post(null, null, "oEdit1", "It started on Monday.", "btnSubmit", "Submit");
            Assert.Contains("Case 1 has been submitted successfully", myCase.Text);
            Answered();

            // the technician closes the case, as the technician portal asks the helpdesk to
            File.WriteAllText(Path.Combine(CustomerPortalSite.Folder, "Temp", "SupportRequest_close.xml"),
                "<SupportRequest><Operation>SCO_CASE_CLOSE</Operation><Parameter1>" + EntryId(myCase) + "</Parameter1><Parameter2 /></SupportRequest>");
            Answered();
            myCase = OpenMyCase("bob@example.com", 1);
            Assert.Contains("Case 1 ( Resolved )", myCase.Text);
            Assert.Equal(2, Count(myCase.Html, "Mail bounces [1]"));
            myCase.Post(null, null, "cmdReOpen", "Reopen");
            Assert.Contains("Case 1 is being submitted for re-opening", myCase.Text);
            Answered();

            myCase = OpenMyCase("bob@example.com", 1);
            Assert.Contains("Case 1 ( Ongoing )", myCase.Text);
            myCase.Post(null, null, "cmdDelete", "Delete");
            Assert.Contains("Case 1 is being submitted for support cancellation", myCase.Text);
            Answered();

            WebPage list = Open("MyCases.aspx").Tick("TimerListAllMyCases", "Please wait");
            Assert.Contains("This case list is extracted on", list.Text);
            Assert.DoesNotContain("Mail bounces", list.Text);
        }

        [Fact]
        public void AnEMailOfTheCaseHistoryOpens()
        {
            SubmitSupportRequest("carl@example.com", "Mail bounces");

            WebPage myCase = OpenMyCase("carl@example.com", 1);
            myCase.Post("gvEmailHistory", "Select$0");
            WebPage email = new WebPage(site, browser, myCase.Link("hlEmailHistoryDisplay")).Tick("TimerLoadEmail", "Please wait");
            Assert.Contains("Mail bounces [1]", email.Text);
            Assert.Contains("It jams on every page.", email.Text);
        }

        [Fact]
        public void AnEMailFoundHalfWrittenIsShownOnceWhole()
        {
            // an entry the helpdesk stand-in does not know: it answers nothing and the test writes the reply
            Open("login.aspx").Post(null, null, "txtEmail", "dan@example.com", "btnLogin", "Log in");
            string reply = Path.Combine(CustomerPortalSite.Folder, "Temp", "slow-entry.xml");
            WebPage email = Open("loadmyemail.aspx?entryid=slow-entry");
            File.WriteAllText(reply, "<?xml version=\"1.0\"?><Email><Subject>Mail bounces [1]</Subject><Descr");
            email.Post("TimerLoadEmail", "");
            File.WriteAllText(reply, "<?xml version=\"1.0\"?><Email><Subject>Mail bounces [1]</Subject><Description>It jams on &lt;b&gt;every&lt;/b&gt; page.</Description>" +
                "<Attachments><Attachment>O'Brien notes.txt</Attachment></Attachments></Email>");
            email.Tick("TimerLoadEmail", "Please wait");
            Assert.Contains("It jams on every page.", email.Text);
            Assert.Contains("It jams on <b>every</b> page.", email.Html);
            Assert.Contains("href='Temp\\O&#39;Brien notes.txt'", email.Html);
        }

        [Fact]
        public void ACaseStatusCaseListOrCaseFoundHalfWrittenIsShownOnceWhole()
        {
            SubmitSupportRequest("kim@example.com", "Printer jams");
            WebPage status = Open("CaseStatus.aspx").Post(null, null, "txtEmail", "kim@example.com", "txtCaseID", "1", "btnSubmit", "Submit");
            Answered();
            HalfWrittenThenWhole(status, "CaseStatus_1.xml", "TimerStatus");
            Assert.Contains("Printer jams", status.Text);

            WebPage list = Open("login.aspx").Post(null, null, "txtEmail", "kim@example.com", "btnLogin", "Log in");
            Answered();
            HalfWrittenThenWhole(list, "MyCases_kim@example.com.xml", "TimerListAllMyCases");
            Assert.Contains("[1] - Printer jams", list.Text);

            list.Post("tvMyCases", list.PostBackArgument("[1] - Printer jams"));
            WebPage myCase = new WebPage(site, browser, list.Link("hlOpenCase"));
            Answered();
            HalfWrittenThenWhole(myCase, "1.xml", "TimerLoadCase");
            Assert.Contains("It jams on every page.", myCase.Text);
        }

        [Fact]
        public void ACaseWithoutImportanceOpensAndOneThatCannotBeReadSaysSo()
        {
            SubmitSupportRequest("lou@example.com", "Mail bounces");
            WebPage list = Open("login.aspx").Post(null, null, "txtEmail", "lou@example.com", "btnLogin", "Log in").Tick("TimerListAllMyCases", "Please wait");
            list.Post("tvMyCases", list.PostBackArgument("[1] - Mail bounces"));
            WebPage myCase = new WebPage(site, browser, list.Link("hlOpenCase"));
            Answered();
            string reply = Path.Combine(CustomerPortalSite.Folder, "Temp", "1.xml");
            File.WriteAllText(reply, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(reply), "<Importance>\\d*</Importance>", ""));
            Assert.Contains("It jams on every page.", myCase.Tick("TimerLoadCase", "Please wait").Text);

            myCase = new WebPage(site, browser, list.Link("hlOpenCase"));
            Answered();
            File.WriteAllText(reply, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(reply), "<IsResolved>\\w*</IsResolved>", ""));
            Assert.Contains("Unable to read the case.", myCase.Tick("TimerLoadCase", "Please wait").Text);
        }

        /// <summary>Lets the page's timer find its reply half-written once, then whole.</summary>
        static void HalfWrittenThenWhole(WebPage page, string reply, string timer)
        {
            reply = Path.Combine(CustomerPortalSite.Folder, "Temp", reply);
            string whole = File.ReadAllText(reply);
            File.WriteAllText(reply, whole.Substring(0, whole.Length / 2));
            page.Post(timer, "");
            File.WriteAllText(reply, whole);
            page.Tick(timer, "Please wait");
        }

        [Fact]
        public void RefreshedMyCasesSaysWhenTheListWasExtracted()
        {
            SubmitSupportRequest("gus@example.com", "Printer jams");

            WebPage list = Open("login.aspx").Post(null, null, "txtEmail", "gus@example.com", "btnLogin", "Log in").Tick("TimerListAllMyCases", "Please wait");
            Answered();
            list.Post(null, null, "cmdRefreshMyCases", "Refresh").Tick("TimerListAllMyCases", "Please wait");
            Assert.Contains("Printer jams", list.Text);
            Assert.Contains("This case list is extracted on", list.Text);
        }

        [Fact]
        public void AnotherCustomersCaseDoesNotOpenByItsEntryId()
        {
            SubmitSupportRequest("hal@example.com", "Mail bounces");
            string entryId = EntryId(OpenMyCase("hal@example.com", 1));

            CookieContainer other = new CookieContainer();
            new WebPage(site, other, "My/login.aspx").Post(null, null, "txtEmail", "ivy@example.com", "btnLogin", "Log in");
            WebPage theirCase = new WebPage(site, other, "My/loadmycase.aspx?id=1&entryid=" + entryId).Tick("TimerLoadCase", "Please wait");
            Assert.Contains("Invalid case request!", theirCase.Text);
            Assert.DoesNotContain("It jams on every page.", theirCase.Text);
            Assert.DoesNotContain("cmdDelete", theirCase.Html);
        }

        [Fact]
        public void MarkupInACaseIsShownAsTextOrCleanedFormatting()
        {
            // a case the helpdesk made from a caller's e-mail
            File.WriteAllText(Path.Combine(CustomerPortalSite.Folder, "Temp", "SupportRequest_mail.xml"),
                "<SupportRequest><Operation>SCO_NEWCASE</Operation><CallerEmail>jo@example.com</CallerEmail><Subject>Toner &lt;b&gt;low&lt;/b&gt;</Subject>" +
                "<Description>Pages are &lt;b onclick=\"jam()\"&gt;pale&lt;/b&gt;.</Description></SupportRequest>");
            Answered();

            WebPage list = Open("login.aspx").Post(null, null, "txtEmail", "jo@example.com", "btnLogin", "Log in").Tick("TimerListAllMyCases", "Please wait");
            Assert.Contains("[1] - Toner <b>low</b>", list.Text);
            list.Post("tvMyCases", list.PostBackArgument("[1] - Toner <b>low</b>"));
            WebPage myCase = new WebPage(site, browser, list.Link("hlOpenCase").Replace("?id=1&", "?id=1%26amp%3B&"));
            Assert.Contains("getting case 1&amp;", myCase.Text);
            Answered();
            myCase = new WebPage(site, browser, list.Link("hlOpenCase")).Tick("TimerLoadCase", "Please wait");
            Assert.Contains("Toner <b>low</b>", myCase.Text);
            Assert.Contains("Pages are <b>pale</b>.", myCase.Html);

            WebPage status = Open("CaseStatus.aspx");
            status.Post(null, null, "txtEmail", "jo@example.com", "txtCaseID", "1", "btnSubmit", "Submit").Tick("TimerStatus", "Please wait");
            Assert.Contains("Pages are <b>pale</b>.", status.Html);
        }

        static string EntryId(WebPage myCase)
        {
            string link = myCase.Html.Substring(myCase.Html.IndexOf("entryid=") + 8);
            return link.Substring(0, link.IndexOfAny(new[] { '&', '"' }));
        }

        static int Count(string text, string part)
        {
            return (text.Length - text.Replace(part, "").Length) / part.Length;
        }
    }
}
