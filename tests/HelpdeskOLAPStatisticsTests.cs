using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HelpdeskOLAPStatistics;
using Microsoft.Win32;
using SydeMex.WinForms;
using SydeMex.WinForms.GridChart;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The helpdesk's OLAP statistics (003 HelpdeskOLAPStatistics), its main form shown as the
    /// program shows it and its jobs started from its menu, over cases that the helpdesk stand-in
    /// keeps in its SQLite file. The helpdesk program would start it beside its own dll with the
    /// database on the command line; here the form starts without them (nothing loads) and the test
    /// then names the product and loads the database as the start would. The cases: HelpdeskCases.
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
            HelpdeskCases.Create(db);
            dialogs = new Dialogs(f => answer(f));
            form.Show();
            Dialogs.Pump();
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

        /// <summary>Picks the predefined view with this key in the views dialog.</summary>
        void PredefinedView(string key)
        {
            answer = f =>
            {
                TreeView tree = Dialogs.All(f).OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes.Find(key, true).Single();
                Dialogs.Click(f, "Show");
                return true;
            };
            form.PredefinedViewsToolStripMenuItem.PerformClick();
            Dialogs.Pump();
            Assert.Empty(dialogs.Messages);
        }

        /// <summary>The grid shows the costs (the sums of the cases' rates) of the technicians by case type.</summary>
        void AssertCostsOfTechniciansByCaseType()
        {
            Assert.Equal("Technician Name | Case Type | Cost", OlapCells.Layout(form.TolapGrid1));
            Dictionary<string, double?> cells = OlapCells.Values(form.TolapGrid1);
            Assert.Equal(10, cells["Ann/Incident"]);
            Assert.Equal(20, cells["Ann/Request"]);
            Assert.Equal(12, cells["Bob/Incident"]);
            Assert.Null(cells["Bob/Request"]);
            Assert.Equal(42, cells["Grand Total/Grand Total"]);
        }

        [Fact]
        public void StartedWithoutTheHelpdeskProduct_LoadsNothing()
        {
            Assert.Equal("", modGlobal.strProductCode);
            Assert.False(form.TolapCube1.Active);
            Assert.Null(form.TolapGrid1.Cube);
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void TheBuild_PutsTheHelpdeskProductsDllBesideTheProgram()
        {
            // the README's start line loads the cases only beside it (frmMain.Load)
            Assert.True(File.Exists(Repo.Out("HelpdeskOLAPStatistics", "TeamHelpdeskManager.dll")));
        }

        [Fact]
        public void LoadingTheDatabase_MakesTheCubeOfTheCases()
        {
            LoadDatabase();

            Assert.True(form.TolapCube1.Active);
            Assert.Same(form.TolapCube1, form.TolapChart1.Cube);
            Assert.Equal(new[] { "Ann", "Bob" }, Members("Technician Name"));
            Assert.Equal(new[] { "Incident", "Request" }, Members("Case Type"));
            Assert.Equal(new[] { "2023", "2024" }, Members("Year - Date Created"));
            Assert.Equal(15, form.TolapGrid1.Measures.Count);
            Assert.NotNull(form.TolapGrid1.Measures.FindByDisplayName("Average Time Spent (mins)"));
        }

        [Fact]
        public void CallersByCompany_HasTheCallersUnderTheirCompany()
        {
            LoadDatabase();

            THierarchy callers = form.TolapGrid1.Dimensions.FindHierarchyByDisplayName("Caller by Company");
            Assert.Equal(new[] { "Caller Company", "Caller Name" }, callers.Levels.Select(l => l.DisplayName));
        }

        string[] Members(string hierarchy)
        {
            THierarchy h = form.TolapGrid1.Dimensions.FindHierarchyByDisplayName(hierarchy);
            return h.Levels[0].Members.Select(m => m.DisplayName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void PredefinedView_ShowsTheCostsOfTheTechniciansByCaseType()
        {
            LoadDatabase();
            PredefinedView("Technicians2");

            AssertCostsOfTechniciansByCaseType();
            Assert.Equal("Case Type | Technician Name | Cost", OlapCells.Layout(form.TolapChart1));
        }

        [Fact]
        public void PredefinedViewOfAssets_CountsTheCasesOfEachAssetTypeByCaseType()
        {
            LoadDatabase();
            PredefinedView("Assets5");

            Assert.Equal("Asset by Type | Case Type | Cases", OlapCells.Layout(form.TolapGrid1));
            Dictionary<string, double?> cells = OlapCells.Values(form.TolapGrid1);
            Assert.Equal(1, cells["Desktop/Incident"]);
            Assert.Equal(1, cells["Desktop/Request"]);
            Assert.Equal(2, cells["Printer/Incident"]);
            Assert.Null(cells["Printer/Request"]);
            Assert.Equal(4, cells["Grand Total/Grand Total"]);
        }

        [Fact]
        public void PredefinedViewOfTimeSpent_ShowsTheTotalTime_AndImportanceIsAveraged()
        {
            LoadDatabase();
            PredefinedView("Technicians4");

            Assert.Equal("Technician Name | Case Type | Time Spent (mins)", OlapCells.Layout(form.TolapGrid1));
            Dictionary<string, double?> cells = OlapCells.Values(form.TolapGrid1);
            Assert.Equal(75, cells["Bob/Incident"]);
            Assert.Equal(195, cells["Grand Total/Grand Total"]);

            // the user shows the cases' importance (1 on each) instead
            form.TolapGrid1.BeginUpdate();
            form.TolapGrid1.Measures.FindByDisplayName("Time Spent (mins)").Visible = false;
            form.TolapGrid1.Measures.FindByDisplayName("Importance").Visible = true;
            form.TolapGrid1.EndUpdate();
            Assert.Equal(1, OlapCells.Values(form.TolapGrid1)["Grand Total/Grand Total"]);
        }

        [Fact]
        public void ViewSavedAsAFile_IsLoadedBackFromTheFile()
        {
            LoadDatabase();
            PredefinedView("Technicians2");
            string file = Path.Combine(folder, "costs.olapreport");
            answer = Dialogs.FileDialog(file);
            form.SaveOLAPViewAsToolStripMenuItem.PerformClick();
            Assert.Empty(dialogs.Messages);
            Assert.True(File.Exists(file));
            form.EmptyChartGridToolStripMenuItem.PerformClick();
            Assert.Equal(" |  | ", OlapCells.Layout(form.TolapGrid1));

            form.LoadReportViewFromFileToolStripMenuItem.PerformClick();

            Assert.Empty(dialogs.Messages);
            AssertCostsOfTechniciansByCaseType();
        }

        [Fact]
        public void SavedView_OpensFromTheListOfViews()
        {
            LoadDatabase();
            PredefinedView("Technicians2");
            answer = f =>
            {
                Dialogs.All(f).OfType<TextBox>().Single().Text = "Costs";
                Dialogs.Click(f, "OK");
                return true;
            };
            form.SaveOLAPViewToolStripMenuItem.PerformClick();
            Assert.True(File.Exists(Path.Combine(modGlobal.GetViewsFolder(), "Costs.olapreport")));
            form.EmptyChartGridToolStripMenuItem.PerformClick();
            Assert.Equal(" |  | ", OlapCells.Layout(form.TolapChart1));

            answer = f =>
            {
                ListBox views = Dialogs.All(f).OfType<ListBox>().Single();
                views.SelectedItem = "Costs";
                Dialogs.Click(f, "Open");
                return true;
            };
            form.OpenOLAPViewToolStripMenuItem.PerformClick();

            Assert.Empty(dialogs.Messages);
            AssertCostsOfTechniciansByCaseType();
        }

        [Fact]
        public void ViewSavedOnTheChartTab_OpensWithTheChartsHierarchiesOnTheirAxes()
        {
            LoadDatabase();
            PredefinedView("Technicians2");
            form.SynchronizeChartGridToolStripMenuItem.PerformClick();
            Assert.Equal(1, form.tcOLAP.SelectedIndex);
            answer = f =>
            {
                Dialogs.All(f).OfType<TextBox>().Single().Text = "ChartCosts";
                Dialogs.Click(f, "OK");
                return true;
            };
            form.SaveOLAPViewToolStripMenuItem.PerformClick();
            form.EmptyChartGridToolStripMenuItem.PerformClick();
            answer = f =>
            {
                Dialogs.All(f).OfType<ListBox>().Single().SelectedItem = "ChartCosts";
                Dialogs.Click(f, "Open");
                return true;
            };

            form.OpenOLAPViewToolStripMenuItem.PerformClick();

            Assert.Empty(dialogs.Messages);
            Assert.Equal("Case Type | Technician Name | Cost", OlapCells.Layout(form.TolapChart1));
            AssertCostsOfTechniciansByCaseType();
        }

        [Fact]
        public void SaveViewCancelled_SavesNoView()
        {
            LoadDatabase();
            PredefinedView("Technicians2");
            answer = f => { Dialogs.Click(f, "Cancel"); return true; };

            form.SaveOLAPViewToolStripMenuItem.PerformClick();

            Assert.Empty(dialogs.Messages);
            Assert.Empty(Directory.GetFiles(modGlobal.GetViewsFolder()));
        }

        [Fact]
        public void SaveViewAsCancelled_LeavesTheFileLastChosenAsItWas()
        {
            LoadDatabase();
            string file = Path.Combine(folder, "cases.offlinecube");
            answer = Dialogs.FileDialog(file);
            form.GenerateOfflineCubeToolStripMenuItem.PerformClick();
            byte[] cube = File.ReadAllBytes(file);
            PredefinedView("Technicians2");

            // the same file dialog again: answered by a new Dialogs (the first has seen it)
            using (new Dialogs(f => { Dialogs.Click(f, "Cancel"); return true; }))
                form.SaveOLAPViewAsToolStripMenuItem.PerformClick();

            Assert.Empty(dialogs.Messages);
            Assert.Equal(cube, File.ReadAllBytes(file));
        }

        [Fact]
        public void ViewAfterAViewOfCases_ChartsItsOwnMeasureOnly()
        {
            LoadDatabase();
            PredefinedView("Technicians1");
            PredefinedView("Technicians2");

            Assert.Equal(new[] { "Cost" }, form.TolapChart1.AxesLayout.YAxis.SelectMany(g => g).Select(m => m.DisplayName));
            form.EmptyChartGridToolStripMenuItem.PerformClick();
            Assert.Empty(form.TolapChart1.AxesLayout.YAxis);
        }

        [Fact]
        public void Synchronizing_LaysTheChartsViewOnTheGrid()
        {
            LoadDatabase();
            PredefinedView("Technicians2");
            // the user puts the problem type in the case type's place on the chart
            TOLAPChart chart = form.TolapChart1;
            chart.PivotingOut(chart.Dimensions.FindHierarchyByDisplayName("Case Type"), null);
            chart.PivotingLast(chart.Dimensions.FindHierarchyByDisplayName("Problem Type"), SydeMex.Common.TLayoutArea.laRow);
            form.tcOLAP.SelectedIndex = 1;

            form.SynchronizeChartGridToolStripMenuItem.PerformClick();

            Assert.Empty(dialogs.Messages);
            Assert.Equal(0, form.tcOLAP.SelectedIndex);
            Assert.Equal("Technician Name | Problem Type | Cost", OlapCells.Layout(form.TolapGrid1));
            Dictionary<string, double?> cells = OlapCells.Values(form.TolapGrid1);
            Assert.Equal(10, cells["Ann/Printer"]);
            Assert.Equal(20, cells["Ann/Mail"]);
            Assert.Equal(5, cells["Bob/Mail"]);
            Assert.Equal(7, cells["Bob/Printer"]);
        }

        [Fact]
        public void OfflineCube_IsSavedAndLoadedAfterTheCubeIsClosed()
        {
            LoadDatabase();
            string file = Path.Combine(folder, "cases.offlinecube");
            answer = Dialogs.FileDialog(file);
            form.GenerateOfflineCubeToolStripMenuItem.PerformClick();
            Assert.Empty(dialogs.Messages);
            Assert.True(File.Exists(file));
            PredefinedView("Technicians2");

            form.CloseCubeToolStripMenuItem.PerformClick();
            Assert.False(form.TolapCube1.Active);
            Assert.Equal(" |  | ", OlapCells.Layout(form.TolapGrid1));

            answer = Dialogs.FileDialog(file);
            form.tsOpenSchema.PerformClick();
            Assert.Empty(dialogs.Messages);
            Assert.True(form.TolapCube1.Active);
            PredefinedView("Technicians2");
            AssertCostsOfTechniciansByCaseType();
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void OfflineCubeLoadedOverAView_OpensWithAnEmptyGridAndChart()
        {
            LoadDatabase();
            string file = Path.Combine(folder, "cases.offlinecube");
            answer = Dialogs.FileDialog(file);
            form.GenerateOfflineCubeToolStripMenuItem.PerformClick();
            PredefinedView("Technicians2");
            answer = Dialogs.FileDialog(file);

            form.tsOpenSchema.PerformClick();

            Assert.Empty(dialogs.Messages);
            Assert.True(form.TolapCube1.Active);
            Assert.Equal(" |  | ", OlapCells.Layout(form.TolapGrid1));
            Assert.Equal(" |  | ", OlapCells.Layout(form.TolapChart1));
        }

        [Fact]
        public void Exit_ClosesTheProgramAndKeepsTheWindowsPlace()
        {
            LoadDatabase();
            form.Bounds = new System.Drawing.Rectangle(20, 30, 700, 500);
            Dialogs.Pump();
            try
            {
                form.ExitToolStripMenuItem.PerformClick();

                Assert.True(form.IsDisposed);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\PeldeNor\SCO\UISettings"))
                    Assert.Equal("20,30,700,500", key.GetValue("Bounds"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\PeldeNor\SCO", false);
            }
        }

        [Fact]
        public void Restarted_OpensWhereItWasClosed()
        {
            LoadDatabase();
            form.Bounds = new System.Drawing.Rectangle(20, 30, 700, 500);
            Dialogs.Pump();
            try
            {
                form.ExitToolStripMenuItem.PerformClick();
                modGlobal.strProductCode = "";
                using (frmMain again = new frmMain())
                {
                    // as the start beside the product's dll names the product and restores the window in Load
                    again.Load += delegate
                    {
                        modGlobal.strProductCode = "SCO";
                        typeof(frmMain).GetMethod("OpenUISettings", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(again, null);
                    };
                    again.Show();
                    Dialogs.Pump();

                    Assert.Equal(new System.Drawing.Rectangle(20, 30, 700, 500), again.Bounds);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\PeldeNor\SCO", false);
            }
        }
    }
}
