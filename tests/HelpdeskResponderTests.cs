/*
 * Runs the responder executable under mono as its own process, drops request XML files into the
 * site's Temp folder and polls for the reply files. The constructor points HELPDESK_DB into the
 * site folder, so each test instance works on its own database, and Dispose kills the process.
 * Send treats a request file's disappearance as the sign that the responder took it, so requests
 * are handled in order; WaitFor then polls for the named reply.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The helpdesk stand-in, run as its own process on a site folder: requests are dropped into the
    /// site's Temp folder the way the portal pages write them, and the replies are read the way the
    /// pages read them.
    /// </summary>
    public class HelpdeskResponderTests : IDisposable
    {
        readonly string site = Repo.NewTempFolder();
        readonly string temp;
        readonly Process responder;

        public HelpdeskResponderTests()
        {
            temp = Path.Combine(site, "Temp");
            Directory.CreateDirectory(temp);
            // Both paths are quoted so folders with spaces stay one argument each.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Repo.Out("HelpdeskResponder", "HelpdeskResponder.exe") + "\" \"" + site + "\"");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["HELPDESK_DB"] = Path.Combine(site, "helpdesk.db");
            responder = Process.Start(psi);
        }

        public void Dispose()
        {
            // Waiting after Kill makes sure the process has ended before the next test starts its
            // own.
            responder.Kill();
            responder.WaitForExit();
        }

        [Fact]
        public void NewCaseThenMyCasesListsTheNewCase()
        {
            Send("SCO_NEWCASE", "", "", "CaseSource", "Web Form", "ProblemCategory", "Printing", "ProblemType", "Paper jam",
                "CallerEmail", "ann@example.com", "Subject", "Printer jams", "Description", "It jams on every page");
            // For this operation the first parameter carries the caller's e-mail, which also names
            // the reply file.
            Send("SCO_MYCASES", "ann@example.com", "");

            DataSet ds = new DataSet();
            ds.ReadXml(WaitFor("MyCases_ann@example.com.xml"));
            Assert.Equal(1, ds.Tables[0].Rows.Count);
            DataRow row = ds.Tables[0].Rows[0];
            Assert.Equal("Printer jams", row[0]);
            // The new case is the only row, found by its subject in the first column.
            Assert.False(Convert.ToBoolean(row[2]));
            Assert.Equal("[1]", row[4]);
            Assert.NotEqual("", row[3].ToString());
        }

        [Fact]
        public void CaseStatusWithAWrongCaseIdGetsInvalidCaseId()
        {
            Send("SCO_NEWCASE", "", "", "CaseSource", "Web Form", "CallerEmail", "ann@example.com", "Subject", "Printer jams", "Description", "It jams");
            // Only one case exists, so the id 999 matches nothing.
            Send("SCO_CASE_STATUS", "999", "ann@example.com");

            XmlDocument reply = new XmlDocument();
            reply.Load(WaitFor("CaseStatus_999.xml"));
            Assert.Equal("INVALIDCASEID", reply.GetElementsByTagName("ActionFlag").Item(0).InnerText);
        }

        /// <summary>Writes a request as the pages do and waits until the responder has taken it.</summary>
        void Send(string operation, string parameter1, string parameter2, params string[] fields)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateProcessingInstruction("xml", "version=\"1.0\""));
            XmlElement root = doc.CreateElement("SupportRequest");
            // Fields come as flat name and value pairs after the three fixed ones.
            string[] all = new[] { "Operation", operation, "Parameter1", parameter1, "Parameter2", parameter2 }.Concat(fields).ToArray();
            // The i + 1 bound skips a trailing name that has no value.
            for (int i = 0; i + 1 < all.Length; i += 2)
                root.AppendChild(doc.CreateElement(all[i])).InnerText = all[i + 1];
            doc.AppendChild(root);
            // The slashes, colons and spaces of the current date and time are replaced with dots
            // so the file name is valid.
            string file = Path.Combine(temp, "SupportRequest_" + DateTime.Now.ToString().Replace("/", ".").Replace(":", ".").Replace(" ", ".") + ".xml");
            doc.Save(file);
            // The loop polls up to 300 times at 100 ms, about 30 seconds.
            for (int t = 0; t < 300 && File.Exists(file); t++)
                Thread.Sleep(100);
            Assert.False(File.Exists(file), "the responder did not take " + operation);
        }

        string WaitFor(string reply)
        {
            string file = Path.Combine(temp, reply);
            // The loop polls up to 100 times at 100 ms, about 10 seconds.
            for (int t = 0; t < 100 && !File.Exists(file); t++)
                Thread.Sleep(100);
            Assert.True(File.Exists(file), "no reply " + reply);
            return file;
        }
    }
}
