using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HelpdeskOLAPStatistics;
using HelpdeskResponder;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The helpdesk's OLAP statistics (003 HelpdeskOLAPStatistics), its main form shown as the
    /// program shows it and its jobs started from its menu, over cases that the helpdesk stand-in
    /// keeps in its SQLite file. The helpdesk program would start it beside its own dll with the
    /// database on the command line; here the form starts without them (nothing loads) and the test
    /// then names the product and loads the database as the start would.
    /// </summary>
    [Collection("003 forms")]
    public class HelpdeskOLAPStatisticsTests : IDisposable
    {
        readonly string folder = Repo.NewTempFolder();
        readonly string db;
        readonly frmMain form = new frmMain();
        readonly Dialogs dialogs;
        /// <summary>How the test answers the dialogs the job at hand opens.</summary>
        Func<Form, bool> answer = f => false;

        public HelpdeskOLAPStatisticsTests()
        {
            // the views folder is under the user's application data
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            db = Path.Combine(folder, "SCO cases.db");
            CaseStore store = new CaseStore(db);
            Case(store, "Ann", "Incident", "Printer", 10, 30, "2023-01-15 10:00:00");
            Case(store, "Ann", "Request", "Mail", 20, 90, "2023-04-20 11:00:00");
            Case(store, "Bob", "Incident", "Mail", 5, 60, "2024-02-03 09:00:00");
            Case(store, "Bob", "Incident", "Printer", 7, 15, "2024-02-10 14:00:00");
            dialogs = new Dialogs(f => answer(f));
            form.Show();
            Dialogs.Pump();
        }

        static void Case(CaseStore store, string technician, string caseType, string problemType, double rate, double minutes, string created)
        {
            store.InsertCase(new Dictionary<string, object> {
                { "Technicians", technician }, { "CaseType", caseType }, { "ProblemCategory", "IT" }, { "ProblemType", problemType },
                { "Status", "Open" }, { "CallerName", "Cy" }, { "CallerEmail", "cy@example.com" }, { "CallerDepartment", "Sales" },
                { "CallerCompany", "Acme" }, { "Author", "Ann" }, { "Origin", "E-mail" }, { "Subject", problemType + " fails" },
                { "ServiceLevel", "Gold" }, { "AssetName", "PC-1" }, { "AssetField2", "Desktop" }, { "Rate", rate }, { "TimeSpent", minutes },
                { "DateCreated", created }, { "DateClosed", created }, { "DueDate", created }, { "DateReceived", created } });
        }

        public void Dispose()
        {
            modGlobal.strProductCode = "";
            dialogs.Dispose();
            if (!form.IsDisposed)
                form.Close();
            form.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>Names the product and loads the cases, as the start does beside the product's dll.</summary>
        void LoadDatabase()
        {
            modGlobal.strProductCode = "SCO";
            form.subLoadDB(db);
            Dialogs.Pump();
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void PredefinedView_ShowsTheCostsOfTheTechniciansByCaseType()
        {
            LoadDatabase();
            answer = f =>
            {
                TreeView tree = Dialogs.All(f).OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes.Find("Technicians2", true).Single();
                Dialogs.Click(f, "Show");
                return true;
            };
            form.PredefinedViewsToolStripMenuItem.PerformClick();
            Assert.Empty(dialogs.Messages);

            Assert.Equal("Technician Name | Case Type | Cost", OlapCells.Layout(form.TolapGrid1));
            Dictionary<string, double?> cells = OlapCells.Values(form.TolapGrid1);
            Assert.Equal(10, cells["Ann/Incident"]);
            Assert.Equal(20, cells["Ann/Request"]);
            Assert.Equal(12, cells["Bob/Incident"]);
            Assert.Null(cells["Bob/Request"]);
            Assert.Equal(42, cells["Grand Total/Grand Total"]);
            Assert.Equal("Case Type | Technician Name | Cost", OlapCells.Layout(form.TolapChart1));
        }
    }
}
