using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using OLAPSenseLite;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The "SupportCalls Reports" program (003 OLAPSenseLite) over the helpdesk stand-in's cases
    /// (HelpdeskCases). Its form is made but never shown here: showing it loads the database named on
    /// the command line, and ends the process when there is none. The test loads the database as the
    /// start does and clicks the report tree's nodes and the tool bar's buttons.
    /// </summary>
    [Collection("003 forms")]
    public class OLAPSenseLiteTests : IDisposable
    {
        readonly string folder = Repo.NewTempFolder();
        readonly frmMain form = new frmMain();
        readonly Dialogs dialogs;
        Func<Form, bool> answer = f => false;
        /// <summary>The user reports' folder, under the user's documents; made by the test when missing.</summary>
        readonly string reports = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SupportCalls Reports");
        readonly bool madeReports;
        readonly string reportName = "Costs " + Guid.NewGuid().ToString("N");

        public OLAPSenseLiteTests()
        {
            string db = Path.Combine(folder, "SCO.mdb");
            HelpdeskCases.Create(db);
            madeReports = !Directory.Exists(reports);
            Directory.CreateDirectory(reports);
            dialogs = new Dialogs(f => answer(f));
            form.subLoadDB(db);
            Dialogs.Pump();
            Assert.Empty(dialogs.Messages);
        }

        public void Dispose()
        {
            dialogs.Dispose();
            form.Dispose();
            File.Delete(Path.Combine(reports, reportName + ".xml"));
            if (madeReports)
                Directory.Delete(reports);
            Directory.Delete(folder, true);
        }

        /// <summary>Clicks the report tree's node with this key, or with this text under the user reports.</summary>
        void ClickReport(string key)
        {
            TreeNode node = form.tvReports.Nodes.Find(key, true).FirstOrDefault()
                ?? form.tvReports.Nodes.Cast<TreeNode>().Last().Nodes.Cast<TreeNode>().Single(n => n.Text == key);
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form.tvReports, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
            Dialogs.Pump();
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void ReportNode_LaysItsPresetOnTheGridAndTheChart()
        {
            ClickReport("Technicians2");

            Assert.Equal("Case Type | Technician Name | Cost", OlapCells.Layout(form.TolapGrid1));
            Dictionary<string, double?> cells = OlapCells.Values(form.TolapGrid1);
            Assert.Equal(10, cells["Incident/Ann"]);
            Assert.Equal(12, cells["Incident/Bob"]);
            Assert.Equal(20, cells["Request/Ann"]);
            Assert.Equal(42, cells["Grand Total/Grand Total"]);
            Assert.Equal("Case Type | Technician Name | Cost", OlapCells.Layout(form.TolapChart1));
        }

        [Fact]
        public void TechniciansCases_CountsTheCases()
        {
            ClickReport("Technicians1");

            Dictionary<string, double?> cells = OlapCells.Values(form.TolapGrid1);
            Assert.Equal(2, cells["Incident/Bob"]);
            Assert.Equal(1, cells["Request/Ann"]);
            Assert.Equal(4, cells["Grand Total/Grand Total"]);
        }

        [Fact]
        public void TechniciansAverageTimeSpent_AveragesTheCases()
        {
            ClickReport("Technicians6");
            Dictionary<string, double?> minutes = OlapCells.Values(form.TolapGrid1);
            ClickReport("Technicians5");
            Dictionary<string, double?> hours = OlapCells.Values(form.TolapGrid1);

            Assert.Equal(37.5, minutes["Incident/Bob"]);
            Assert.Equal(48.75, minutes["Grand Total/Grand Total"]);
            Assert.Equal(0.625, hours["Incident/Bob"]);
        }

        [Fact]
        public void CallersByCompany_HasTheCallersUnderTheirCompany()
        {
            ClickReport("Callers1");

            var callers = form.TolapGrid1.Dimensions.FindHierarchyByDisplayName("Caller by Company");
            Assert.Equal(new[] { "Caller Company", "Caller Name" }, callers.Levels.Select(l => l.DisplayName));
        }

        [Fact]
        public void ClosedDateCases_CountsTheCasesByTheYearClosed()
        {
            ClickReport("Date/Time3");

            Dictionary<string, double?> cells = OlapCells.Values(form.TolapGrid1);
            Assert.Equal(1, cells["Incident/2023"]);
            Assert.Equal(2, cells["Incident/2024"]);
            Assert.Equal(1, cells["Request/2024"]);
            Assert.Equal(1, cells["Grand Total/2023"]);
        }

        [Fact]
        public void UserReport_IsSavedAndOpenedFromTheTree()
        {
            ClickReport("Technicians2");
            answer = f =>
            {
                Dialogs.All(f).OfType<TextBox>().Single().Text = reportName;
                Dialogs.Click(f, "OK");
                return true;
            };
            form.tsSaveReport.PerformClick();
            Assert.Empty(dialogs.Messages);
            Assert.True(File.Exists(Path.Combine(reports, reportName + ".xml")));
            ClickReport("Cases1");
            Assert.Equal("Case Type | Origin | Cases", OlapCells.Layout(form.TolapGrid1));

            ClickReport(reportName);

            Assert.Equal("Case Type | Technician Name | Cost", OlapCells.Layout(form.TolapGrid1));
            Dictionary<string, double?> cells = OlapCells.Values(form.TolapGrid1);
            Assert.Equal(10, cells["Incident/Ann"]);
            Assert.Equal(20, cells["Request/Ann"]);
            Assert.Equal(12, cells["Incident/Bob"]);
            Assert.Equal("Case Type | Technician Name | Cost", OlapCells.Layout(form.TolapChart1));
        }

        [Fact]
        public void SaveToFile_WritesTheReportToTheFileChosen()
        {
            ClickReport("Technicians2");
            string file = Path.Combine(folder, "costs.xml");
            answer = Dialogs.FileDialog(file);

            form.tsSaveToFile.PerformClick();

            Assert.Empty(dialogs.Messages);
            XmlDocument report = new XmlDocument();
            report.Load(file);
            Assert.Equal(new[] { "Case Type", "Technician Name" }, report.SelectNodes("/REPORT/DIMENSIONS/DIMENSION").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(new[] { "Cost" }, report.SelectNodes("/REPORT/MEASURES/MEASURE").Cast<XmlNode>().Select(n => n.InnerText));
        }
    }
}
