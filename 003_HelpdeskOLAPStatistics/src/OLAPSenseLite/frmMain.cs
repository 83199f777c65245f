/*
 * Loads the helpdesk cases table from a database file into an OLAP cube, defines the cube's
 * measures and hierarchies, and binds it to both a grid and a chart. Form load resizes the report
 * tree, then subLoadDB builds and activates the cube and calls InitializeReports, which rebuilds
 * the tree and fills the user folder through LoadUserReports. Clicking a built-in node sends its
 * Name through subGridreports to a fixed layout applied to the grid and then the chart. Clicking a
 * user node reads saved hierarchy and measure names from XML and lays them out on both views. The
 * save buttons gather the current tab's active hierarchies and visible measures.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SydeMex.WinForms;
using System.Data.OleDb;
using System.Data;
using SydeMex.WinForms.Desktop;
using System.ComponentModel;
using System.Collections.Generic;

namespace OLAPSenseLite
{
    public partial class frmMain
    {
        /// <summary>
        /// Load is hooked before InitializeComponent runs, so frmMain_Load fires once the form is
        /// shown with all controls built.
        /// </summary>
        public frmMain()
        {
            Load += frmMain_Load;
            InitializeComponent();
        }

        /// <summary>
        /// Default database file name, looked for in the application's startup folder when no
        /// command line is given.
        /// </summary>
        const string DB_ACCESS = "SCO.mdb";

        /// <summary>
        /// Tree folder that holds the saved reports. InitializeComponent creates it,
        /// InitializeReports replaces it with a new node, and LoadUserReports refills its children,
        /// so it must be set before LoadUserReports runs.
        /// </summary>
        private System.Windows.Forms.TreeNode objReportFolderNode;

        /// <summary>
        /// Strips one trailing forward or back slash so the folder can be joined with a file name.
        /// For example "C:\App\" becomes "C:\App", while "C:\App\\" loses only its last slash. A
        /// path with no trailing slash, or an empty string, is returned unchanged.
        /// </summary>
        public string fncClearEndSlash (string strPath)
        {
            string fncClearEndSlashRet = default;
            // The VB "|" operator evaluates both comparisons; either match selects the trimming
            // branch.
            if (Strings.Right(strPath, 1) == "/" | Strings.Right(strPath, 1) == @"\")
            {
                // Left keeps every character but the last, which the test above showed to be a
                // slash.
                fncClearEndSlashRet = Strings.Left(strPath, Strings.Len(strPath) - 1);
            }
            else
            {
                fncClearEndSlashRet = strPath;
            }

            return fncClearEndSlashRet;
        }

        /// <summary>
        /// Resizing the container and moving the splitter both refit the report tree to the left
        /// panel.
        /// </summary>
        private void SplitContainer1_Resize(object sender, EventArgs e)
        {
            subResizeReportContainer();
        }

        private void SplitContainer1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            subResizeReportContainer();
        }

        private void SplitContainer1_SplitterMoving(object sender, System.Windows.Forms.SplitterCancelEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the tree inside the left panel with a small margin. With the designer's splitter
        /// at 264 and a form 529 high, the tree becomes 264 - 6 = 258 wide and 529 - 35 - 3 = 491
        /// high, given its top of 35 below the heading label.
        /// </summary>
        public void subResizeReportContainer()
        {
            tvReports.Width = Convert.ToInt32(SplitContainer1.Panel1.Width - 6);
            tvReports.Height = Convert.ToInt32(SplitContainer1.Panel1.Height - tvReports.Top - 3);
        }

        /// <summary>
        /// The tree is sized first, then the cube is loaded. Any command-line text is taken whole
        /// as the database path; otherwise SCO.mdb beside the executable is opened.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            subResizeReportContainer();
            // Interaction.Command returns the arguments after the program name, or an empty string
            // when there are none.
            if (Interaction.Command() != "")
            {
                subLoadDB(Interaction.Command());
            }
            else
            {
                subLoadDB(System.IO.Path.Combine(fncClearEndSlash(System.Windows.Forms.Application.StartupPath), DB_ACCESS));
            }
        }

        /// <summary>
        /// Reads every row of tblCases into a DataTable, defines measures and hierarchies on
        /// TolapCube1, activates it, and then rebuilds the report tree and binds the grid and
        /// chart. Any exception, including a missing table or too few columns, goes to the global
        /// error handler with this method's name.
        /// </summary>
        public void subLoadDB(string strDBPath)
        {
            System.Data.Common.DbConnection objCon;
            TCubeHierarchy CallerHierarchy, ProblemHierarchy, CompanyHierarchy;
            System.Data.Common.DbDataAdapter objDA;
            var objDS = new DataSet();
            DataTable Mytable = new DataTable();

            objCon = null;
            ProjectData.ClearProjectError();

            try
            {
                // When the file is absent the user is told, and the application is ended before a
                // connection is tried.
                if (!My.MyProject.Computer.FileSystem.FileExists(strDBPath))
                {
                    Interaction.MsgBox("The database does not exists!", MsgBoxStyle.OkOnly);
                    ProjectData.EndApp();
                }

                // The Jet 4.0 provider loads only in a 32-bit process; a SQLite file of the helpdesk
                // is read through Mono.Data.Sqlite instead (modDatabase).
                objCon = modDatabase.ForFile(strDBPath, @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDBPath);
                objDA = modDatabase.Adapter("Select * FROM tblCases", objCon);
                // Fill creates the result table in objDS, so the count check below tells whether
                // the query returned a table to build the cube on.
                objDA.Fill(objDS);

                if (objDS.Tables.Count > 0)
                {
                    Mytable = objDS.Tables[0];

                    // The cube takes the whole table as its source; every measure and hierarchy
                    // below names a column of this same table.
                    TolapCube1.DataSource = Mytable;

                    var Cube = TolapCube1;
                    TCubeMeasure Measure;

                    // Creating Measures
                    Cube.AddMeasure(Mytable, "Rate", "Cost");
                    // A calculated measure has no source column. Its per-row values are filled by
                    // TolapCube1_OnCalculateField under the same display name, so the two strings
                    // must stay identical.
                    Measure = Cube.AddCalculatedMeasure(Mytable, typeof(double), "Time Spent (hrs)");
                    Measure.DefaultFormat = "";
                    Measure.AggregateFunction = SydeMex.Common.TFunction.stSum;
                    Measure = Cube.AddMeasure(Mytable, "TimeSpent", "Time Spent (mins)");
                    Measure.DefaultFormat = "";
                    Measure.AggregateFunction = SydeMex.Common.TFunction.stSum;
                    // Importance is averaged rather than summed, so a cell shows the mean
                    // importance of its cases.
                    Measure = Cube.AddMeasure(Mytable, "Importance", "Importance");
                    Measure.DefaultFormat = "";
                    Measure.AggregateFunction = SydeMex.Common.TFunction.stAverage;
                    // CaseNumber holds 1 on every case, so its sum counts the cases (as in HelpdeskOLAPStatistics)
                    Measure = Cube.AddMeasure(Mytable, "CaseNumber", "Cases");
                    Measure.DefaultFormat = "";
                    Measure.AggregateFunction = SydeMex.Common.TFunction.stSum;
                    // Averaged across rows: three cases of 30, 60 and 90 minutes give an average
                    // of 60 minutes, while Time Spent (mins) for the same cell sums to 180.
                    Measure = Cube.AddCalculatedMeasure(Mytable, typeof(double), "Average Time Spent (hrs)");
                    Measure.DefaultFormat = "";
                    Measure.AggregateFunction = SydeMex.Common.TFunction.stAverage;
                    Measure = Cube.AddCalculatedMeasure(Mytable, typeof(double), "Average Time Spent (mins)");
                    Measure.DefaultFormat = "";
                    Measure.AggregateFunction = SydeMex.Common.TFunction.stAverage;

                    // Creating Composite Hierarchy for Problems 
                    ProblemHierarchy = Cube.AddHierarchy("Problems", Mytable, "ProblemType", "", "Problem Type");
                    CallerHierarchy = Cube.AddHierarchy("Problems", Mytable, "ProblemCategory", "", "Problem Category");
                    Cube.MakeUpCompositeHierarchy("Problems", "Category by Type", new TCubeHierarchy[] { CallerHierarchy, ProblemHierarchy });
                    // "Problem Status" is the display name subGridreports uses for the Status
                    // reports.
                    Cube.AddHierarchy("Problems", Mytable, "Status", "", "Problem Status");

                    // Creating Composite Hierarchy for Callers 
                    ProblemHierarchy = Cube.AddHierarchy("Callers", Mytable, "CallerName", "", "Caller Name");
                    Cube.AddHierarchy("Callers", Mytable, "CallerEmail", "", "Caller Email");
                    CallerHierarchy = Cube.AddHierarchy("Callers", Mytable, "CallerDepartment", "", "Caller Department");
                    CompanyHierarchy = Cube.AddHierarchy("Callers", Mytable, "CallerCompany", "", "Caller Company");
                    // Department above Caller Name; the display name "Caller by Department" is
                    // what the Callers3 to Callers6 reports look up.
                    Cube.MakeUpCompositeHierarchy("Callers", "Caller by Department", new TCubeHierarchy[] { CallerHierarchy, ProblemHierarchy });
                    // Levels follow array order: Caller Company above Caller Name.
                    Cube.MakeUpCompositeHierarchy("Callers", "Caller by Company", new TCubeHierarchy[] { CompanyHierarchy, ProblemHierarchy });

                    // Creating Hierarchy for Technician 
                    Cube.AddDimension("Technician");
                    Cube.AddHierarchy("Technician", Mytable, "Technicians", "", "Technician Name");

                    // Creating Hierarchies
                    Cube.AddHierarchy("Case", Mytable, "Author", "", "Created By");
                    Cube.AddHierarchy("Case", Mytable, "Origin", "", "Origin");
                    Cube.AddHierarchy("Case", Mytable, "CaseType", "", "Case Type");
                    Cube.AddHierarchy("Case", Mytable, "Subject", "", "Subject");
                    Cube.AddHierarchy("Case", Mytable, "strImportance", "", "Importance");
                    Cube.AddHierarchy("Case", Mytable, "ServiceLevel", "", "Service Level");
                    CallerHierarchy = Cube.AddHierarchy("Assets", Mytable, "AssetName", "", "Asset Name");
                    // These asset and custom-field hierarchies are named by column position, not
                    // column name. Caption falls back to the column name when none is set, so both
                    // the hierarchy name and its source column come from whatever column of
                    // tblCases sits at indexes 17 to 20 and 24 to 27. A table with fewer columns
                    // raises an exception here.
                    ProblemHierarchy = Cube.AddHierarchy("Assets", Mytable, Mytable.Columns[17].Caption, "", Mytable.Columns[17].Caption);
                    Cube.AddHierarchy("Assets", Mytable, Mytable.Columns[18].Caption, "", Mytable.Columns[18].Caption);
                    Cube.AddHierarchy("Assets", Mytable, Mytable.Columns[19].Caption, "", Mytable.Columns[19].Caption);
                    Cube.AddHierarchy("Assets", Mytable, Mytable.Columns[20].Caption, "", Mytable.Columns[20].Caption);
                    // The column at index 17 forms the upper level and Asset Name the lower; the
                    // Assets reports look this composite up as "Asset by Asset Type".
                    Cube.MakeUpCompositeHierarchy("Assets", "Asset by Asset Type", new TCubeHierarchy[] { ProblemHierarchy, CallerHierarchy});
                    Cube.AddHierarchy("Custom Fields", Mytable, Mytable.Columns[24].Caption, "", Mytable.Columns[24].Caption);
                    Cube.AddHierarchy("Custom Fields", Mytable, Mytable.Columns[25].Caption, "", Mytable.Columns[25].Caption);
                    Cube.AddHierarchy("Custom Fields", Mytable, Mytable.Columns[26].Caption, "", Mytable.Columns[26].Caption);
                    Cube.AddHierarchy("Custom Fields", Mytable, Mytable.Columns[27].Caption, "", Mytable.Columns[27].Caption);

                    // Creating Date Hierarchies
                    Cube.AddBIHierarchy("Date Created", Mytable, "Year", "DateCreated", SydeMex.Common.TBIMembersType.ltTimeYear);
                    Cube.AddBIHierarchy("Date Created", Mytable, "Quarter", "DateCreated", SydeMex.Common.TBIMembersType.ltTimeQuarter);
                    Cube.AddBIHierarchy("Date Created", Mytable, "Month", "DateCreated", SydeMex.Common.TBIMembersType.ltTimeMonthLong);
                    // This overload names the levels by their hierarchy names, so the strings must
                    // match the names given to AddBIHierarchy just above.
                    Cube.MakeUpCompositeHierarchy("Date Created", "Date Created", new[] { "Year", "Quarter", "Month" });
                    // The cube keeps a BI hierarchy's members in a table column named after the hierarchy,
                    // so a second "Year" would show Date Created's years: the later levels carry their dimension's name.
                    Cube.AddBIHierarchy("Date Closed", Mytable, "Year - Date Closed", "DateClosed", SydeMex.Common.TBIMembersType.ltTimeYear);
                    Cube.AddBIHierarchy("Date Closed", Mytable, "Quarter - Date Closed", "DateClosed", SydeMex.Common.TBIMembersType.ltTimeQuarter);
                    Cube.AddBIHierarchy("Date Closed", Mytable, "Month - Date Closed", "DateClosed", SydeMex.Common.TBIMembersType.ltTimeMonthLong);
                    Cube.MakeUpCompositeHierarchy("Date Closed", "Date Closed", new[] { "Year - Date Closed", "Quarter - Date Closed", "Month - Date Closed" });
                    Cube.AddBIHierarchy("Date Due", Mytable, "Year - Date Due", "DueDate", SydeMex.Common.TBIMembersType.ltTimeYear);
                    Cube.AddBIHierarchy("Date Due", Mytable, "Quarter - Date Due", "DueDate", SydeMex.Common.TBIMembersType.ltTimeQuarter);
                    Cube.AddBIHierarchy("Date Due", Mytable, "Month - Date Due", "DueDate", SydeMex.Common.TBIMembersType.ltTimeMonthLong);
                    // Day of the Week, Day of the Year, Week Of the year and Month Number remain
                    // separate hierarchies; only the five names listed in the composite below
                    // become its levels.
                    Cube.AddBIHierarchy("Date Due", Mytable, "Day of the Week", "DueDate", SydeMex.Common.TBIMembersType.ltTimeDayOfWeekLong);
                    Cube.AddBIHierarchy("Date Due", Mytable, "Day of the Month", "DueDate", SydeMex.Common.TBIMembersType.ltTimeDayOfMonth);
                    Cube.AddBIHierarchy("Date Due", Mytable, "Day of the Year", "DueDate", SydeMex.Common.TBIMembersType.ltTimeDayOfYear);
                    Cube.AddBIHierarchy("Date Due", Mytable, "Week Of the year", "DueDate", SydeMex.Common.TBIMembersType.ltTimeWeekOfYear);
                    Cube.AddBIHierarchy("Date Due", Mytable, "Month Number", "DueDate", SydeMex.Common.TBIMembersType.ltTimeMonthNumber);
                    Cube.AddBIHierarchy("Date Due", Mytable, "Hour", "DueDate", SydeMex.Common.TBIMembersType.ltTimeHour);
                    Cube.MakeUpCompositeHierarchy("Date Due", "Date Due", new[] { "Year - Date Due", "Quarter - Date Due", "Month - Date Due", "Day of the Month", "Hour" });
                    // Active is set only after every measure and hierarchy has been defined.
                    Cube.Active = true;
                    Cube = null;
                }

                // Runs whether or not the query returned a table, so the report tree is rebuilt in
                // both cases.
                InitializeReports(ref Mytable);
                // The grid and chart are given the cube only after it has been activated.
                TolapChart1.Cube = TolapCube1;
                TolapGrid1.Cube = TolapCube1;
                TolapGrid1.ShowToolbox = true;
                TolapChart1.ShowToolbox = true;
                objCon.Close();
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex);
                    // Err and Erl are read after SetProjectError so the handler receives the
                    // exception's description and number.
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.subLoadDB");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Fills the calculated measures for one source row. A row with TimeSpent 90 gets Time
        /// Spent (hrs) 1.5, and with CaseNumber 1 its averages are 1.5 hours and 90 minutes.
        /// DivideObject performs VB late-bound division on the boxed column values.
        /// </summary>
        private void TolapCube1_OnCalculateField(object Sender, TCalculateFieldArgs e)
        {
            e.Row["Time Spent (hrs)"] = Convert.ToDouble(Operators.DivideObject(e.Row["TimeSpent"], 60));
            e.Row["Average Time Spent (hrs)"] = Operators.DivideObject(Operators.DivideObject(e.Row["TimeSpent"], 60), e.Row["CaseNumber"]);
            e.Row["Average Time Spent (mins)"] = Operators.DivideObject(e.Row["TimeSpent"], e.Row["CaseNumber"]);
        }

        /// <summary>
        /// Saves the current chart or grid layout as lists of hierarchy and measure display names
        /// under a name the user types, or, from Save to File, to the file the user chooses.
        /// </summary>
        private void tsSaveReport_Click(object sender, EventArgs e)
        {
            // Both dictionaries map a display name to itself; the keys only prevent the same name
            // from being stored twice.
            var colRows = new System.Collections.Generic.Dictionary<string, string>();
            var colColumns = new System.Collections.Generic.Dictionary<string, string>();
            TDimensions DimCollection = null;
            TMeasures MeasureCollection = null;
            string strReportName = "";
            ProjectData.ClearProjectError();
            // ErrSection records the last step reached. SetProjectError passes it as the error
            // line, and Erl then reports it to the handler, so a failure while walking the
            // dimensions is reported as 100 to 190.
            int ErrSection = 10;
            try
            {
                ErrSection = 10;
                // The view is chosen by the tab caption set in the designer, so renaming the
                // "Chart" or "Grid" tab changes which collections are read here.
                if (Operators.CompareString(tcOLAP.SelectedTab.Text, "Chart", false) == 0)
                {
                    ErrSection = 20;
                    DimCollection = TolapChart1.Dimensions;
                    ErrSection = 30;
                    MeasureCollection = TolapChart1.Measures;
                    ErrSection = 40;
                }
                else if (Operators.CompareString(tcOLAP.SelectedTab.Text, "Grid", false) == 0)
                {
                    ErrSection = 50;
                    DimCollection = TolapGrid1.Dimensions;
                    ErrSection = 60;
                    MeasureCollection = TolapGrid1.Measures;
                    ErrSection = 70;
                }

                ErrSection = 100;
                // Saving Dimension
                {
                    var enumerator = DimCollection.GetEnumerator();
                    {
                        while (enumerator.MoveNext())
                        {
                            TDimension dim = enumerator.Current;
                            ErrSection = 110;
                            {
                                var enumerator1 = dim.Hierarchies.GetEnumerator();
                                while (enumerator1.MoveNext())
                                {
                                    THierarchy h = enumerator1.Current;
                                    ErrSection = 120;
                                    // Only hierarchies flagged active, meaning placed in the
                                    // current layout, are saved; the rest of the dimension is
                                    // skipped.
                                    if (h.State.HasFlag(SydeMex.Common.THierarchyState.hsActive))
                                    {
                                        {
                                            ErrSection = 130;
                                            if (!colRows.ContainsKey(h.DisplayName))
                                            {
                                                ErrSection = 140;
                                                colRows.Add(h.DisplayName, h.DisplayName);
                                                ErrSection = 150;
                                            }
                                        }

                                        ErrSection = 170;
                                    }

                                    ErrSection = 180;
                                }
                            }

                            ErrSection = 190;
                        }
                    }
                }

                ErrSection = 200;
                // Saving Measures
                {
                    var enumerator2 = MeasureCollection.GetEnumerator();
                    {
                        while (enumerator2.MoveNext())
                        {
                            TMeasure M = enumerator2.Current;
                            ErrSection = 210;
                            // Only measures currently shown are saved, in the collection's order
                            // with duplicates dropped.
                            if (M.Visible)
                            {
                                {
                                    ErrSection = 230;
                                    if (!colColumns.ContainsKey(M.DisplayName))
                                    {
                                        ErrSection = 240;
                                        colColumns.Add(M.DisplayName, M.DisplayName);
                                        ErrSection = 250;
                                    }
                                }

                                ErrSection = 260;
                            }

                            ErrSection = 270;
                        }
                    }
                }

                ErrSection = 290;
                // A report is written only when it has at least one hierarchy and at least one
                // measure; otherwise the click does nothing further.
                if (colRows.Count > 0 & colColumns.Count > 0)
                {
                    ErrSection = 300;
                    // Save to File (tsSaveToFile_Click) writes the report to the file chosen in a save
                    // dialog instead of under a name in the user folder.
                    if (sender == tsSaveToFile)
                    {
                        // OverwritePrompt asks the user before an existing file is replaced;
                        // Cancel skips the save and the dialog is disposed either way.
                        var dlgSaveFile = new System.Windows.Forms.SaveFileDialog { Filter = "SupportCalls Report (*.xml)|*.xml", OverwritePrompt = true };
                        if (dlgSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            SaveCustomReport("", ref colRows, ref colColumns, dlgSaveFile.FileName);
                        dlgSaveFile.Dispose();
                    }
                    else
                    {
                        // The modal name dialog leaves the typed name in strReportName; an empty
                        // name is treated as cancelled.
                        My.MyProject.Forms.frmReportName.ShowDialog();
                        ErrSection = 310;
                        strReportName = My.MyProject.Forms.frmReportName.strReportName;
                        My.MyProject.Forms.frmReportName.Dispose();
                        if (Operators.CompareString(strReportName, "", false) != 0)
                        {
                            ErrSection = 320;
                            SaveCustomReport(strReportName, ref colRows, ref colColumns);
                            ErrSection = 330;
                            // The tree is refreshed after a named save so the new report appears
                            // under User-Defined Reports. The file-dialog branch does not refresh
                            // it.
                            LoadUserReports();
                        }
                    }

                    ErrSection = 360;
                }

                ErrSection = 390;
                colRows = null;
                ErrSection = 400;
                colColumns = null;
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex, ErrSection);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.tsSaveReport_Click");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole report tree from scratch, replacing the one built in the designer.
        /// Folder nodes get an empty Name, so clicks on them are ignored, while each report node's
        /// Name is the key subGridreports dispatches on. Image keys refer to names set on
        /// ilReports.
        /// </summary>
        public void InitializeReports(ref DataTable Mytable)
        {
            ProjectData.ClearProjectError();
            try
            {
                System.Windows.Forms.TreeNode node;
                var nodes = tvReports.Nodes;
                // Clearing detaches the old User-Defined Reports node, which is why
                // objReportFolderNode is reassigned below before LoadUserReports uses it.
                nodes.Clear();
                node = nodes.Add("", "Assets", "folder");
                node.Nodes.Add("Assets1", "Assets - Time Spents (hrs)", "report", "report");
                node.Nodes.Add("Assets2", "Assets - Time Spents (mins)", "report", "report");
                node.Nodes.Add("Assets3", "Assets - Average Time Spents (hrs)", "report", "report");
                node.Nodes.Add("Assets4", "Assets - Average Time Spents (mins)", "report", "report");
                node.Nodes.Add("Assets5", "Assets - Cases", "report", "report");
                node.Nodes.Add("Assets6", "Assets - Cost", "report", "report");
                node = nodes.Add("", "Cases", "folder");
                node.Nodes.Add("Cases1", "Origin - Cases", "report", "report");
                node.Nodes.Add("Cases2", "Origin - Time Spents (hrs)", "report", "report");
                node.Nodes.Add("Cases3", "Author - Cases", "report", "report");
                node.Nodes.Add("Cases4", "Closed - Cases", "report", "report");
                node.Nodes.Add("Cases5", "Status - Cases", "report", "report");
                node.Nodes.Add("Cases6", "Status - Time Spent (mins)", "report", "report");
                node.Nodes.Add("Cases7", "Importance - Cases", "report", "report");
                node.Nodes.Add("Cases8", "Importance - Time Spent (mins)", "report", "report");
                node.Nodes.Add("Cases9", "Cases - Cost", "report", "report");
                node.Nodes.Add("Cases10", "Cases - Service Level", "report", "report");
                node = nodes.Add("", "Callers", "folder");
                node.Nodes.Add("Callers1", "Callers - Time Spent (hrs)", "report", "report");
                node.Nodes.Add("Callers2", "Callers - Average Time Spent (hrs)", "report", "report");
                node.Nodes.Add("Callers3", "Callers - Time Spent (mins)", "report", "report");
                node.Nodes.Add("Callers4", "Callers - Average Time Spent (mins)", "report", "report");
                node.Nodes.Add("Callers5", "Callers - Cases", "report", "report");
                node.Nodes.Add("Callers6", "Callers - Cost", "report", "report");
                node = nodes.Add("", "Date/Time", "folder");
                node.Nodes.Add("Date/Time1", "Created Date - Cases", "report", "report");
                node.Nodes.Add("Date/Time2", "Due Date - Cases", "report", "report");
                node.Nodes.Add("Date/Time3", "Closed Date - Cases", "report", "report");
                node.Nodes.Add("Date/Time4", "Closed Date - Cost", "report", "report");
                node.Nodes.Add("Date/Time5", "Closed Date - Time Spent (hrs)", "report", "report");
                node.Nodes.Add("Date/Time6", "Closed Date - Time Spent (mins)", "report", "report");
                node.Nodes.Add("Date/Time7", "Closed Date - Average Time Spent (hrs)", "report", "report");
                node.Nodes.Add("Date/Time8", "Closed Date - Average Time Spent (mins)", "report", "report");
                node = nodes.Add("", "Problems", "folder");
                node.Nodes.Add("Problems1", "Problems - Time Spents (hrs)", "report", "report");
                node.Nodes.Add("Problems2", "Problems - Time Spents (mins)", "report", "report");
                node.Nodes.Add("Problems3", "Problems - Cases", "report", "report");
                node.Nodes.Add("Problems4", "Problems - Cost", "report", "report");
                node.Nodes.Add("Problems5", "Problems - Average Time Spent (hrs)", "report", "report");
                node.Nodes.Add("Problems6", "Problems - Average Time Spent (mins)", "report", "report");
                node = nodes.Add("", "Technicians", "folder");
                node.Nodes.Add("Technicians1", "Technicians - Cases", "report", "report");
                node.Nodes.Add("Technicians2", "Technicians - Cost", "report", "report");
                node.Nodes.Add("Technicians3", "Technicians - Time Spents (hrs)", "report", "report");
                node.Nodes.Add("Technicians4", "Technicians - Time Spents (mins)", "report", "report");
                node.Nodes.Add("Technicians5", "Technicians - Average Time Spents (hrs)", "report", "report");
                node.Nodes.Add("Technicians6", "Technicians - Average Time Spents (mins)", "report", "report");
                // The new folder node is stored in the field so LoadUserReports and later saves
                // add to this node.
                objReportFolderNode = nodes.Add("", "User-Defined Reports", "userFolder");
                LoadUserReports();
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.InitializeReports");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Repopulates the User-Defined Reports folder from the "SupportCalls Reports" folder under
        /// the user's Personal folder. If that folder does not exist, GetFiles throws and the
        /// global handler reports it, leaving the folder node empty.
        /// </summary>
        private void LoadUserReports()
        {
            ProjectData.ClearProjectError();
            try
            {
                int intUserReportCount;
                string strFolderPath;
                System.Windows.Forms.TreeNode objNode;
                string strFilePath, strFullName;
                if (objReportFolderNode.Nodes.Count > 0)
                {
                    // The children are copied to an ArrayList first, because Remove changes the
                    // collection being enumerated.
                    foreach (System.Windows.Forms.TreeNode n in new System.Collections.ArrayList(objReportFolderNode.Nodes))
                    {
                        objNode = n;
                        objNode.Remove();
                    }
                }

                strFolderPath = System.IO.Path.Combine(modGetDefaultFolders.GetSpecialFolderPath(modGetDefaultFolders.enuCSIDLPhysical.Personal), "SupportCalls Reports");
                intUserReportCount = 0;
                foreach (var currentStrFilePath in My.MyProject.Computer.FileSystem.GetFiles(strFolderPath))
                {
                    strFilePath = currentStrFilePath;
                    // The last three characters are compared case-insensitively, so "Monthly.XML"
                    // is listed.
                    if (Operators.CompareString(Strings.LCase(Strings.Right(strFilePath, 3)), "xml", false) == 0)
                    {
                        intUserReportCount = intUserReportCount + 1;
                        strFullName = My.MyProject.Computer.FileSystem.GetName(strFilePath);
                        // Nodes are named userReport1, userReport2 and so on, in the order
                        // GetFiles returns the files; the click handler recognises them by that
                        // prefix. The text drops four characters, so "Monthly.xml" shows as
                        // "Monthly", the name OpenCustomReport joins back with ".xml".
                        objReportFolderNode.Nodes.Add("userReport" + Conversions.ToString(intUserReportCount), Strings.Left(strFullName, Strings.Len(strFullName) - 4), "userReport", "userReport");
                    }
                }
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.LoadUserReports");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Routes a click by the node's Name: an empty Name (a folder) does nothing, a Name
        /// containing "userReport" opens the saved file named by the node's Text, and any other
        /// Name is treated as a built-in report key.
        /// </summary>
        private void tvReports_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            ProjectData.ClearProjectError();
            try
            {
                if (Operators.CompareString(e.Node.Name, "", false) != 0)
                {
                    // InStr is 1-based and returns 0 when the text is absent; Binary makes the
                    // match case-sensitive.
                    if (Strings.InStr(e.Node.Name, "userReport", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
                    {
                        OpenCustomReport(e.Node.Text);
                    }
                    else
                    {
                        subGridreports(e.Node.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.tvReports_NodeMouseClick");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Maps each built-in report key to a layout: the first name goes to the columns, the
        /// second to the rows, and the third is the measure shown. For example "Callers1" lays out
        /// Caller by Company across Case Type with Time Spent (hrs). Keys must match the node Names
        /// in InitializeReports and the display names in subLoadDB; an unknown key changes nothing.
        /// </summary>
        public void subGridreports(string strKey)
        {
            ProjectData.ClearProjectError();
            try
            {
                if (strKey == "Callers1")
                {
                    ShowReportGrid2Dimensions1Measure("Caller by Company", "Case Type", "Time Spent (hrs)");
                }
                else if (strKey == "Callers2")
                {
                    ShowReportGrid2Dimensions1Measure("Caller by Company", "Case Type", "Average Time Spent (hrs)");
                }
                else if (strKey == "Callers3")
                {
                    ShowReportGrid2Dimensions1Measure("Caller by Department", "Case Type", "Time Spent (mins)");
                }
                else if (strKey == "Callers4")
                {
                    ShowReportGrid2Dimensions1Measure("Caller by Department", "Case Type", "Average Time Spent (mins)");
                }
                else if (strKey == "Callers5")
                {
                    ShowReportGrid2Dimensions1Measure("Caller by Department", "Case Type", "Cases");
                }
                else if (strKey == "Callers6")
                {
                    ShowReportGrid2Dimensions1Measure("Caller by Department", "Case Type", "Cost");
                }
                else if (strKey == "Date/Time1")
                {
                    ShowReportGrid2Dimensions1Measure("Date Created", "Case Type", "Cases");
                }
                else if (strKey == "Date/Time2")
                {
                    ShowReportGrid2Dimensions1Measure("Date Due", "Case Type", "Cases");
                }
                else if (strKey == "Date/Time3")
                {
                    ShowReportGrid2Dimensions1Measure("Date Closed", "Case Type", "Cases");
                }
                else if (strKey == "Date/Time4")
                {
                    ShowReportGrid2Dimensions1Measure("Date Closed", "Case Type", "Cost");
                }
                else if (strKey == "Date/Time5")
                {
                    ShowReportGrid2Dimensions1Measure("Date Closed", "Case Type", "Time Spent (hrs)");
                }
                else if (strKey == "Date/Time6")
                {
                    ShowReportGrid2Dimensions1Measure("Date Closed", "Case Type", "Time Spent (mins)");
                }
                else if (strKey == "Date/Time7")
                {
                    ShowReportGrid2Dimensions1Measure("Date Closed", "Case Type", "Average Time Spent (hrs)");
                }
                else if (strKey == "Date/Time8")
                {
                    ShowReportGrid2Dimensions1Measure("Date Closed", "Case Type", "Average Time Spent (mins)");
                }
                else if (strKey == "Problems1")
                {
                    ShowReportGrid2Dimensions1Measure("Category by Type", "Case Type", "Time Spent (hrs)");
                }
                else if (strKey == "Problems2")
                {
                    ShowReportGrid2Dimensions1Measure("Category by Type", "Case Type", "Time Spent (mins)");
                }
                else if (strKey == "Problems3")
                {
                    ShowReportGrid2Dimensions1Measure("Category by Type", "Case Type", "Cases");
                }
                else if (strKey == "Problems4")
                {
                    ShowReportGrid2Dimensions1Measure("Category by Type", "Case Type", "Cost");
                }
                else if (strKey == "Problems5")
                {
                    ShowReportGrid2Dimensions1Measure("Category by Type", "Case Type", "Average Time Spent (hrs)");
                }
                else if (strKey == "Problems6")
                {
                    ShowReportGrid2Dimensions1Measure("Category by Type", "Case Type", "Average Time Spent (mins)");
                }
                else if (strKey == "Technicians1")
                {
                    ShowReportGrid2Dimensions1Measure("Technician Name", "Case Type", "Cases");
                }
                else if (strKey == "Technicians2")
                {
                    ShowReportGrid2Dimensions1Measure("Technician Name", "Case Type", "Cost");
                }
                else if (strKey == "Technicians3")
                {
                    ShowReportGrid2Dimensions1Measure("Technician Name", "Case Type", "Time Spent (hrs)");
                }
                else if (strKey == "Technicians4")
                {
                    ShowReportGrid2Dimensions1Measure("Technician Name", "Case Type", "Time Spent (mins)");
                }
                else if (strKey == "Technicians5")
                {
                    ShowReportGrid2Dimensions1Measure("Technician Name", "Case Type", "Average Time Spent (hrs)");
                }
                else if (strKey == "Technicians6")
                {
                    ShowReportGrid2Dimensions1Measure("Technician Name", "Case Type", "Average Time Spent (mins)");
                }
                else if (strKey == "Cases1")
                {
                    ShowReportGrid2Dimensions1Measure("Origin", "Case Type", "Cases");
                }
                else if (strKey == "Cases2")
                {
                    ShowReportGrid2Dimensions1Measure("Origin", "Case Type", "Time Spent (hrs)");
                }
                else if (strKey == "Cases3")
                {
                    ShowReportGrid2Dimensions1Measure("Created By", "Case Type", "Cases");
                }
                else if (strKey == "Cases4")
                {
                    // Reports from Cases4 onward pass an empty second name, meaning a single
                    // hierarchy with nothing asked for the rows.
                    ShowReportGrid2Dimensions1Measure("Case Type", "", "Cases");
                }
                else if (strKey == "Cases5")
                {
                    ShowReportGrid2Dimensions1Measure("Problem Status", "", "Cases");
                }
                else if (strKey == "Cases6")
                {
                    ShowReportGrid2Dimensions1Measure("Problem Status", "", "Time Spent (mins)");
                }
                else if (strKey == "Cases7")
                {
                    ShowReportGrid2Dimensions1Measure("Importance", "", "Cases");
                }
                else if (strKey == "Cases8")
                {
                    ShowReportGrid2Dimensions1Measure("Importance", "", "Time Spent (mins)");
                }
                else if (strKey == "Cases9")
                {
                    ShowReportGrid2Dimensions1Measure("Case Type", "", "Cost");
                }
                else if (strKey == "Cases10")
                {
                    ShowReportGrid2Dimensions1Measure("Service Level", "", "Cases");
                }
                else if (strKey == "Assets1")
                {
                    ShowReportGrid2Dimensions1Measure("Asset by Asset Type", "Case Type", "Time Spent (hrs)");
                }
                else if (strKey == "Assets2")
                {
                    ShowReportGrid2Dimensions1Measure("Asset by Asset Type", "Case Type", "Time Spent (mins)");
                }
                else if (strKey == "Assets3")
                {
                    ShowReportGrid2Dimensions1Measure("Asset by Asset Type", "Case Type", "Average Time Spent (hrs)");
                }
                else if (strKey == "Assets4")
                {
                    ShowReportGrid2Dimensions1Measure("Asset by Asset Type", "Case Type", "Average Time Spent (mins)");
                }
                else if (strKey == "Assets5")
                {
                    ShowReportGrid2Dimensions1Measure("Asset by Asset Type", "Case Type", "Cases");
                }
                else if (strKey == "Assets6")
                {
                    ShowReportGrid2Dimensions1Measure("Asset by Asset Type", "Case Type", "Cost");
                }
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.subGridreports");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Resets the grid, places sDimension2 in the rows and sDimension1 in the columns, and
        /// shows the measure. It then applies the same layout to the chart before ending the grid
        /// update, so one call updates both views. A name the lookup does not find is skipped by
        /// the null checks.
        /// </summary>
        public void ShowReportGrid2Dimensions1Measure(string sDimension1, string sDimension2, string sMeasure)
        {
            ResetGrid();
            ProjectData.ClearProjectError();
            try
            {
                TolapGrid1.BeginUpdate();
                var d = TolapGrid1.Dimensions.FindHierarchyByDisplayName(sDimension2);
                if (d is object)
                {
                    // PivotingLast adds the hierarchy at the end of the given area.
                    TolapGrid1.PivotingLast(d, SydeMex.Common.TLayoutArea.laRow);
                }

                d = TolapGrid1.Dimensions.FindHierarchyByDisplayName(sDimension1);
                if (d is object)
                {
                    TolapGrid1.PivotingLast(d, SydeMex.Common.TLayoutArea.laColumn);
                }

                var m = TolapGrid1.Measures.FindByDisplayName(sMeasure);
                if (m is object)
                {
                    // The measure is only made visible here; the chart version also pivots it into
                    // the rows.
                    m.Visible = true;
                }

                ShowReportChart2Dimensions1Measure(sDimension1, sDimension2, sMeasure);
                TolapGrid1.EndUpdate();
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.ShowReportGrid2Dimensions1Measure");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Same layout as the grid version, applied to TolapChart1 after ResetChart, with the
        /// measure also pivoted into the rows before it is made visible.
        /// </summary>
        public void ShowReportChart2Dimensions1Measure(string sDimension1, string sDimension2, string sMeasure)
        {
            ResetChart();
            ProjectData.ClearProjectError();
            try
            {
                TolapChart1.BeginUpdate();
                var d = TolapChart1.Dimensions.FindHierarchyByDisplayName(sDimension2);
                if (d is object)
                {
                    TolapChart1.PivotingLast(d, SydeMex.Common.TLayoutArea.laRow);
                }

                d = TolapChart1.Dimensions.FindHierarchyByDisplayName(sDimension1);
                if (d is object)
                {
                    TolapChart1.PivotingLast(d, SydeMex.Common.TLayoutArea.laColumn);
                }

                var m = TolapChart1.Measures.FindByDisplayName(sMeasure);
                if (m is object)
                {
                    TolapChart1.Pivoting(m, SydeMex.Common.TLayoutArea.laRow);
                    m.Visible = true;
                }

                TolapChart1.EndUpdate();
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.ShowReportChart2Dimensions1Measure");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Loads a saved report by name from the user's report folder and applies it to the chart
        /// and grid. The text of each child of the first DIMENSIONS element becomes a hierarchy
        /// name, and each child of the first MEASURES element becomes a measure name. A missing
        /// file or a report lacking either list leaves the views as they are.
        /// </summary>
        public void OpenCustomReport(string strReportName)
        {
            var colRows = new System.Collections.Generic.Dictionary<string, string>();
            var colColumns = new System.Collections.Generic.Dictionary<string, string>();
            int i, counter, counter1;
            System.Xml.XmlNode objNode;
            System.Xml.XmlNodeList objDimensionNodes;
            var xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, the XmlDocument does not load external resources referenced by the
            // file.
            xmlDoc.XmlResolver = null;
            ProjectData.ClearProjectError();
            string strPath, strFile;
            int ErrSection = 10;
            try
            {
                ErrSection = 10;
                strPath = System.IO.Path.Combine(modGetDefaultFolders.GetSpecialFolderPath(modGetDefaultFolders.enuCSIDLPhysical.Personal), "SupportCalls Reports");
                ErrSection = 20;
                // The tree node's Text has had ".xml" removed, so it is added back here to find
                // the file.
                strFile = System.IO.Path.Combine(strPath, strReportName + ".xml");
                ErrSection = 30;
                if (My.MyProject.Computer.FileSystem.FileExists(strFile))
                {
                    ErrSection = 40;
                    xmlDoc.Load(strFile);
                    ErrSection = 50;
                    objDimensionNodes = xmlDoc.GetElementsByTagName("DIMENSIONS");
                    ErrSection = 60;
                    if (objDimensionNodes is object)
                    {
                        ErrSection = 70;
                        if (objDimensionNodes.Count > 0)
                        {
                            ErrSection = 80;
                            counter = objDimensionNodes.Item(0).ChildNodes.Count;
                            ErrSection = 90;
                            int loopTo = counter - 1;
                            for (i = 0; i <= loopTo; i++)
                            {
                                ErrSection = 100;
                                objNode = objDimensionNodes.Item(0).ChildNodes.Item(i);
                                ErrSection = 110;
                                if (Operators.CompareString(Strings.Trim(Conversions.ToString(colRows.ContainsKey(objNode.InnerText))), "", false) != 0)
                                {
                                    ErrSection = 120;
                                    // The key is the trimmed text and the value the raw text; the
                                    // layout methods read only the values.
                                    colRows.Add(Strings.Trim(objNode.InnerText), objNode.InnerText);
                                    ErrSection = 130;
                                }
                            }
                        }
                    }

                    ErrSection = 220;
                    objDimensionNodes = xmlDoc.GetElementsByTagName("MEASURES");
                    ErrSection = 230;
                    if (objDimensionNodes is object)
                    {
                        ErrSection = 240;
                        if (objDimensionNodes.Count > 0)
                        {
                            ErrSection = 250;
                            counter1 = objDimensionNodes.Item(0).ChildNodes.Count;
                            ErrSection = 260;
                            int loopTo1 = counter1 - 1;
                            for (i = 0; i <= loopTo1; i++)
                            {
                                ErrSection = 270;
                                objNode = objDimensionNodes.Item(0).ChildNodes.Item(i);
                                ErrSection = 310;
                                if (Operators.CompareString(Strings.Trim(Conversions.ToString(colColumns.ContainsKey(objNode.InnerText))), "", false) != 0)
                                {
                                    ErrSection = 320;
                                    colColumns.Add(Strings.Trim(objNode.InnerText), objNode.InnerText);
                                    ErrSection = 330;
                                }
                            }
                        }
                    }

                    ErrSection = 400;
                    // Both lists must have at least one name before the layout is changed.
                    if (colRows.Count > 0 & colColumns.Count > 0)
                    {
                        ErrSection = 410;
                        ShowReportChartDynamic(colRows, colColumns);
                        ErrSection = 420;
                    }

                    ErrSection = 430;
                }

                ErrSection = 460;
                colRows = null;
                ErrSection = 470;
                colColumns = null;
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex, ErrSection);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.OpenCustomReport");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Rebuilds the chart from name lists, then the grid through ShowReportGridDynamic. Found
        /// hierarchies alternate between rows and columns in the order the dictionary yields them:
        /// with A, B and C, A goes to rows, B to columns and C to rows again. Names not found are
        /// skipped and do not advance the alternation. Measures alternate the same way, starting
        /// again at the rows.
        /// </summary>
        public void ShowReportChartDynamic(System.Collections.Generic.Dictionary<string, string> colHierarchy, System.Collections.Generic.Dictionary<string, string> colMeasure)
        {
            bool blnFirstHierarchy = false;
            ProjectData.ClearProjectError();
            int ErrSection = 100;
            try
            {
                THierarchy objHierarchy;
                string strHierarchy;
                ErrSection = 100;
                ResetChart();
                ErrSection = 110;
                TolapChart1.BeginUpdate();
                ErrSection = 130;
                var enumerator = colHierarchy.Values.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    strHierarchy = enumerator.Current;
                    ErrSection = 140;
                    objHierarchy = TolapChart1.Dimensions.FindHierarchyByDisplayName(strHierarchy);
                    ErrSection = 150;
                    if (objHierarchy is object)
                    {
                        ErrSection = 160;
                        if (!blnFirstHierarchy)
                        {
                            ErrSection = 170;
                            TolapChart1.PivotingLast(objHierarchy, SydeMex.Common.TLayoutArea.laRow);
                            ErrSection = 180;
                            blnFirstHierarchy = true;
                            ErrSection = 190;
                        }
                        else
                        {
                            ErrSection = 200;
                            TolapChart1.PivotingLast(objHierarchy, SydeMex.Common.TLayoutArea.laColumn);
                            ErrSection = 210;
                            blnFirstHierarchy = false;
                            ErrSection = 220;
                        }

                        ErrSection = 230;
                    }

                    ErrSection = 240;
                }

                ErrSection = 260;
                // The flag is reset so the first measure starts in the rows regardless of how the
                // hierarchies ended.
                blnFirstHierarchy = false;
                ErrSection = 270;
                var measure = default(TMeasure);
                var enumerator1 = colMeasure.Values.GetEnumerator();
                while (enumerator1.MoveNext())
                {
                    strHierarchy = enumerator1.Current;
                    ErrSection = 280;
                    measure = TolapChart1.Measures.FindByDisplayName(strHierarchy);
                    ErrSection = 290;
                    if (measure is object)
                    {
                        ErrSection = 300;
                        if (!blnFirstHierarchy)
                        {
                            ErrSection = 310;
                            TolapChart1.Pivoting(measure, SydeMex.Common.TLayoutArea.laRow);
                            ErrSection = 320;
                            blnFirstHierarchy = true;
                            ErrSection = 330;
                        }
                        else
                        {
                            ErrSection = 340;
                            TolapChart1.Pivoting(measure, SydeMex.Common.TLayoutArea.laColumn);
                            ErrSection = 350;
                            blnFirstHierarchy = false;
                            ErrSection = 360;
                        }

                        ErrSection = 370;
                        measure.Visible = true;
                        ErrSection = 380;
                    }

                    ErrSection = 390;
                }

                ErrSection = 400;
                // The grid is laid out before the chart's update is ended, so both views change
                // within one call.
                ShowReportGridDynamic(colHierarchy, colMeasure);
                ErrSection = 420;
                TolapChart1.EndUpdate();
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex, ErrSection);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.ShowReportChartDynamic");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Grid counterpart of ShowReportChartDynamic: the hierarchies alternate rows and columns
        /// in the same way, but measures are only made visible and not pivoted.
        /// </summary>
        public void ShowReportGridDynamic(System.Collections.Generic.Dictionary<string, string> colHierarchy, System.Collections.Generic.Dictionary<string, string> colMeasure)
        {
            bool blnFirstHierarchy = false;
            ProjectData.ClearProjectError();
            int ErrSection = 100;
            try
            {
                THierarchy objHierarchy;
                string strHierarchy;
                ErrSection = 100;
                ResetGrid();
                ErrSection = 110;
                TolapGrid1.BeginUpdate();
                ErrSection = 130;
                var enumerator = colHierarchy.Values.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    strHierarchy = enumerator.Current;
                    ErrSection = 140;
                    objHierarchy = TolapGrid1.Dimensions.FindHierarchyByDisplayName(strHierarchy);
                    ErrSection = 150;
                    if (objHierarchy is object)
                    {
                        ErrSection = 160;
                        if (!blnFirstHierarchy)
                        {
                            ErrSection = 170;
                            TolapGrid1.PivotingLast(objHierarchy, SydeMex.Common.TLayoutArea.laRow);
                            ErrSection = 180;
                            blnFirstHierarchy = true;
                            ErrSection = 190;
                        }
                        else
                        {
                            ErrSection = 200;
                            TolapGrid1.PivotingLast(objHierarchy, SydeMex.Common.TLayoutArea.laColumn);
                            ErrSection = 210;
                            blnFirstHierarchy = false;
                            ErrSection = 220;
                        }

                        ErrSection = 230;
                    }

                    ErrSection = 240;
                }

                ErrSection = 260;
                blnFirstHierarchy = false;
                ErrSection = 270;
                var measure = default(TMeasure);
                var enumerator1 = colMeasure.Values.GetEnumerator();
                while (enumerator1.MoveNext())
                {
                    strHierarchy = enumerator1.Current;
                    ErrSection = 280;
                    measure = TolapGrid1.Measures.FindByDisplayName(strHierarchy);
                    ErrSection = 290;
                    if (measure is object)
                    {
                        ErrSection = 300;
                        measure.Visible = true;
                        ErrSection = 310;
                    }

                    ErrSection = 320;
                }

                ErrSection = 340;
                TolapGrid1.EndUpdate();
            }
            catch (Exception ex)
            {
                {
                    ProjectData.SetProjectError(ex, ErrSection);
                    modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.ShowReportGridDynamic");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Passes its own sender on, which is how tsSaveReport_Click tells a file save apart from a
        /// named save.
        /// </summary>
        private void tsSaveToFile_Click(object sender, EventArgs e)
        {
            tsSaveReport_Click(sender, e);
        }

        private void tvReports_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
        }
    }
}
