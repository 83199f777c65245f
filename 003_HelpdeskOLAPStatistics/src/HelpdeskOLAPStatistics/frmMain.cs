/*
 * Builds an OLAP cube from a helpdesk case table and shows it in a pivot grid and a pivot chart,
 * with views that can be saved, reopened, synchronized between the two controls or picked from a
 * fixed list. On load the command line names the database file, and subLoadDB reads tblCases into
 * TolapCube1, defines its measures and dimensions, and binds both controls to that one cube. A
 * view travels as two cViewFields lists, one of hierarchies and one of measures. SaveOLAPViewFile
 * and SynchronizeView read these lists off the visible tab, OpenCustomReport fills them from an
 * XML view file, and ShowReportGridDynamic and ShowReportChartDynamic lay them out again.
 * Predefined views go through subGridreports to two helpers that find hierarchies and measures by
 * the display names subLoadDB gives them. Offline cubes are saved from or loaded into the same
 * TolapCube1, and most handlers catch their exceptions and pass them to modErrorHandling instead
 * of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;
using System.Xml;
using System.Drawing;
using SydeMex.Common;
using SydeMex.WinForms;
using SydeMex.WinForms.Desktop;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.GridChart;


namespace HelpdeskOLAPStatistics
{
    [DesignerGenerated()]
    public partial class frmMain : System.Windows.Forms.Form
    {

        private const string DB_ACCESS = "HelpdeskOLAP.mdb";
        #region UI Event Handlers

        /// <summary>
        /// A database is loaded only when the command line is not empty and a product code can be
        /// set. Otherwise the form opens with an empty, inactive cube, and the user can still load
        /// an offline cube or a view from the menu.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            string strCmndLn = "";
            try
            {
                // find out which product the OLAP is being used for..
                strCmndLn = Interaction.Command();
                
                // Interaction.Command returns everything after the program name as one string, so
                // the whole string is taken as the database path. A path with spaces is expected
                // with each space written as *_*, which keeps it a single token; it is decoded
                // before use below.
                if ((strCmndLn ?? "") != "")
                {
                    // The product code depends on which of two DLLs sits in the startup folder.
                    // The first one is checked first and wins; the second is checked only when the
                    // first is missing.
                    string filePath = System.IO.Path.Combine(fncClearEndSlash(Application.StartupPath), "TeamHelpdeskManager.dll");
                    if (My.MyProject.Computer.FileSystem.FileExists(filePath))
                    {
                        // The product code is part of every registry path built by the Read and
                        // Write settings methods, so the two products keep separate grid and chart
                        // settings.
                        modGlobal.strProductCode = "SCO";
                    }
                    else
                    {
                        filePath = System.IO.Path.Combine(fncClearEndSlash(Application.StartupPath), "PersonalHelpdesk.dll");
                        if (My.MyProject.Computer.FileSystem.FileExists(filePath))
                        {
                            modGlobal.strProductCode = "SCOSU";
                        }
                    }


                    // With neither DLL present the code keeps whatever value it had, and when that
                    // is empty nothing is read or loaded. UI and registry settings are read before
                    // subLoadDB builds the cube.
                    if ((modGlobal.strProductCode ?? "") != "")
                    {
                        // open UI settings
                        OpenUISettings();
                        ReadSettingsFromRegistry(); // Read Registry Settings
                        // DecodeParameterFriendly turns each *_* back into a space, so
                        // C:\Help*_*Desk\cases.mdb becomes C:\Help Desk\cases.mdb before it is
                        // opened.
                        subLoadDB(DecodeParameterFriendly(strCmndLn));
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The VB error object is filled from ex so that Err().Description and Number can
                // be handed on. No line number is supplied here, so Erl() reports 0.
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.Load");
                ProjectData.ClearProjectError();
            }

        }
        /// <summary>
        /// Settings are saved on every close, whether or not a database or product code was loaded:
        /// UI settings first, then the registry values. No handler wraps these calls, so an
        /// exception here leaves the FormClosing event.
        /// </summary>
        private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Called when the main form is about to be closed
            // Save the UI Info
            SaveUISettings();

            // save view and ui settings 
            SaveSettingsToRegistry();

        }
        /// <summary>
        ///  To get rip off the Cmnd Ln \ mess up without overloading one function each time
        /// </summary>
        /// <param name="strDBPath"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string EncodeParameterFriendly(string strDBPath)
        {
            string strEncodedPath;

            // Every space is replaced: start 1 and count -1 mean all occurrences, with a binary,
            // case-sensitive compare. Because * cannot appear in a Windows file name, the marker
            // cannot clash with a real path character. Example: C:\Help Desk\a.mdb becomes
            // C:\Help*_*Desk\a.mdb.
            string newstring = Strings.Replace(strDBPath, " ", "*_*", 1, -1, CompareMethod.Binary);

            strEncodedPath = newstring;

            return strEncodedPath;
        }

        /// <summary>
        ///  Convert the *_* into normal readable Form 
        /// </summary>
        /// <param name="strRawPath"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string DecodeParameterFriendly(string strRawPath)
        {
            string strDecodedPath;

            // Reverses EncodeParameterFriendly by turning every *_* into a single space. Any other
            // text passes through unchanged.
            string newstring = Strings.Replace(strRawPath, "*_*", " ", 1, -1, CompareMethod.Binary);

            strDecodedPath = newstring;
            return strDecodedPath;
        }
        /// <summary>
        /// Load the database into the view
        /// </summary>
        /// <param name="strDBPath"></param>
        /// <remarks></remarks>
        public void subLoadDB(string strDBPath)
        {
            System.Data.Common.DbConnection Conn = null;
            DataSet MyDataSet = new DataSet();
            DataTable Mytable = new DataTable();
            try
            {
                // The grid and chart are emptied before the cube is deactivated and its measures
                // and dimensions are cleared. A second load therefore starts from an empty
                // definition instead of adding to the previous one.
                ResetGrid();
                ResetChart();
                // reset cube
                TolapCube1.Active = false;
                TolapCube1.Measures.Clear();
                TolapCube1.Dimensions.Clear();

                // A .mdb is opened through the Jet 4.0 OLE DB provider, which limits the process
                // to 32-bit; a SQLite file of the helpdesk through Mono.Data.Sqlite (modDatabase).
                Conn = modDatabase.ForFile(strDBPath, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDBPath);

                // Every column of tblCases is read. The Assets and Custom Fields dimensions below
                // pick columns by position (16 to 20 and 24 to 27), so they depend on the table's
                // column order and need at least 28 columns. With fewer columns, Columns[...]
                // throws, the handler reports it, and the cube stays inactive and unbound.
                var SQL = "Select * FROM tblCases";
                // modDatabase.Adapter returns an adapter for this query on Conn. If Conn is not
                // open, DbDataAdapter.Fill opens it for the read and closes it again afterwards.
                var MyCommand = modDatabase.Adapter(SQL, Conn);
                MyCommand.Fill(MyDataSet);

                // Creation of Multidimensionality. i.e. TolapCube1

                if (MyDataSet.Tables.Count > 0)
                {
                    // Only the first table of the set is used. It becomes the cube's DataSource
                    // and the source table of every measure and hierarchy.
                    Mytable = MyDataSet.Tables[0];
                    TolapCube1.DataSource = Mytable;
                    var cube = TolapCube1;
                    // Measures
                    cube.AddMeasure(Mytable, "Rate", "Cost");
                    TCubeMeasure measure;
                    // AddMeasure takes the source column and the display name. The display name is
                    // what the grid, chart, saved views and subGridreports search for. "##.##"
                    // shows at most two decimals, so 12.345 appears as 12.35 and 2.5 as 2.5;
                    // "####" shows a whole number, so 95.6 appears as 96.
                    measure = cube.AddMeasure(Mytable, "OpenDurationHr", "Open Duration (Hrs)");
                    measure.DefaultFormat = "##.##";
                    measure = cube.AddMeasure(Mytable, "OpenDuration", "Open Duration (Mins)");
                    measure.DefaultFormat = "####";
                    measure = cube.AddMeasure(Mytable, "ResolutionDurationHr", "Resolution Duration (Hrs)");
                    measure.DefaultFormat = "##.##";
                    measure = cube.AddMeasure(Mytable, "ResolutionDuration", "Resolution Duration (Mins)");
                    measure.DefaultFormat = "####";
                    measure = cube.AddMeasure(Mytable, "ElapsedDurationHr", "Elapsed Duration (Hrs)");
                    measure.DefaultFormat = "##.##";
                    measure = cube.AddMeasure(Mytable, "ElapsedDuration", "Elapsed Duration (Mins)");
                    measure.DefaultFormat = "####";
                    measure = cube.AddMeasure(Mytable, "ResponseDurationHr", "Response Duration (Hrs)");
                    measure.DefaultFormat = "##.##";
                    measure = cube.AddMeasure(Mytable, "ResponseDuration", "Response Duration (Mins)");
                    measure.DefaultFormat = "####";
                    // A calculated measure has no source column. Its values come from the cube's
                    // OnCalculateField event, which the TolapCube1 property in the designer file
                    // hooks to TolapCube1_OnCalculateField whenever a cube is assigned.
                    measure = cube.AddCalculatedMeasure(Mytable, typeof(double), "Time Spent (hrs)");
                    measure.DefaultFormat = "";
                    // The time spent is summed (the Average Time Spent measures average it), the
                    // importance averaged. The plain column measures added without an
                    // AggregateFunction keep the cube's default.
                    measure.AggregateFunction = TFunction.stSum;
                    // The minutes measure comes straight from the TimeSpent column and is summed,
                    // like the hours measure above.
                    measure = cube.AddMeasure(Mytable, "TimeSpent", "Time Spent (mins)");
                    measure.DefaultFormat = "";
                    measure.AggregateFunction = TFunction.stSum;
                    measure = cube.AddMeasure(Mytable, "Importance", "Importance");
                    measure.DefaultFormat = "";
                    measure.AggregateFunction = TFunction.stAverage;
                    // Cases is the sum of the CaseNumber column over the rows that fall in each
                    // cell.
                    measure = cube.AddMeasure(Mytable, "CaseNumber", "Cases");
                    measure.DefaultFormat = "";
                    measure.AggregateFunction = TFunction.stSum;
                    // These two calculated measures are averaged, while Time Spent (hrs) above is
                    // summed. This makes the Average and plain Time Spent views in subGridreports
                    // differ only in the aggregate.
                    measure = cube.AddCalculatedMeasure(Mytable, typeof(double), "Average Time Spent (hrs)");
                    measure.DefaultFormat = "";
                    measure.AggregateFunction = TFunction.stAverage;
                    measure = cube.AddCalculatedMeasure(Mytable, typeof(double), "Average Time Spent (mins)");
                    measure.DefaultFormat = "";
                    measure.AggregateFunction = TFunction.stAverage;

                    // Dimensions

                    // Dimension "Problems"
                    TCubeHierarchy lvl2 = cube.AddHierarchy("Problems", Mytable, "ProblemType", "", "Problem Type");
                    // lvl2 holds Problem Type and lvl1 holds Problem Category. A composite lists
                    // its levels from the top down, as AddDateHierarchy's Year to Hour list shows,
                    // so Category by Type has categories above their problem types. The same two
                    // variables are reused for the Callers and Assets composites.
                    var lvl1 = cube.AddHierarchy("Problems", Mytable, "ProblemCategory", "", "Problem Category");
                    cube.MakeUpCompositeHierarchy("Problems", "Category by Type", new[] { lvl1, lvl2 });
                    // Problem Status is a flat hierarchy of its own. The Cases5 and Cases6
                    // predefined views ask for it by this name.
                    cube.AddHierarchy("Problems", Mytable, "Status", "", "Problem Status");

                    // Dimension "Callers"
                    lvl2 = cube.AddHierarchy("Callers", Mytable, "CallerName", "", "Caller Name");
                    // Caller Email is added as a flat hierarchy only and takes part in neither
                    // caller composite.
                    cube.AddHierarchy("Callers", Mytable, "CallerEmail", "", "Caller Email");
                    lvl1 = cube.AddHierarchy("Callers", Mytable, "CallerDepartment", "", "Caller Department");
                    var lvl22 = cube.AddHierarchy("Callers", Mytable, "CallerCompany", "", "Caller Company");
                    // Both caller composites have Caller Name (lvl2) under their top level, Caller
                    // Department (lvl1) or Caller Company (lvl22), so these two lines must stay
                    // after those are assigned.
                    cube.MakeUpCompositeHierarchy("Callers", "Caller by Department", new[] { lvl1, lvl2 });
                    cube.MakeUpCompositeHierarchy("Callers", "Caller by Company", new[] { lvl22, lvl2 });

                    // Dimension "Technician"
                    cube.AddDimension("Technician");
                    // Technician is the only dimension created with AddDimension before its
                    // hierarchy is added. The other dimensions are named directly in their
                    // AddHierarchy calls.
                    cube.AddHierarchy("Technician", Mytable, "Technicians", "", "Technician Name");

                    // Dimension "Case"
                    cube.AddHierarchy("Case", Mytable, "Author", "", "Created By");
                    cube.AddHierarchy("Case", Mytable, "Origin", "", "Origin");
                    cube.AddHierarchy("Case", Mytable, "CaseType", "", "Case Type");
                    cube.AddHierarchy("Case", Mytable, "Subject", "", "Subject");
                    // Importance exists twice: as a measure from the numeric Importance column and
                    // as this hierarchy from strImportance. Hierarchies are looked up in
                    // Dimensions and measures in Measures, so the Cases7 and Cases8 views find the
                    // hierarchy by this name.
                    cube.AddHierarchy("Case", Mytable, "strImportance", "", "Importance");
                    cube.AddHierarchy("Case", Mytable, "ServiceLevel", "", "Service Level");

                    // Dimension "Assets"
                    lvl2 = cube.AddHierarchy("Assets", Mytable, Mytable.Columns[16].Caption, "", Mytable.Columns[16].Caption);
                    lvl1 = cube.AddHierarchy("Assets", Mytable, Mytable.Columns[17].Caption, "", Mytable.Columns[17].Caption);
                    cube.AddHierarchy("Assets", Mytable, Mytable.Columns[18].Caption, "", Mytable.Columns[18].Caption);
                    cube.AddHierarchy("Assets", Mytable, Mytable.Columns[19].Caption, "", Mytable.Columns[19].Caption);
                    cube.AddHierarchy("Assets", Mytable, Mytable.Columns[20].Caption, "", Mytable.Columns[20].Caption);
                    // Each asset hierarchy uses the column caption as both its source column and
                    // its display name. The composite name is "Asset by " plus the caption of
                    // column 17, so it equals "Asset by Type", the name every Assets predefined
                    // view asks for, only when that caption is Type.
                    cube.MakeUpCompositeHierarchy("Assets", "Asset by " + Mytable.Columns[17].Caption, new[] { lvl1, lvl2 });

                    // Dimension "Custom Fields"
                    cube.AddHierarchy("Custom Fields", Mytable, Mytable.Columns[24].Caption, "", Mytable.Columns[24].Caption);
                    // Columns 24 to 27 become flat hierarchies named after their captions. No
                    // composite is made for them.
                    cube.AddHierarchy("Custom Fields", Mytable, Mytable.Columns[25].Caption, "", Mytable.Columns[25].Caption);
                    cube.AddHierarchy("Custom Fields", Mytable, Mytable.Columns[26].Caption, "", Mytable.Columns[26].Caption);
                    cube.AddHierarchy("Custom Fields", Mytable, Mytable.Columns[27].Caption, "", Mytable.Columns[27].Caption);


                    // Dimention "Date/Time"
                    AddDateHierarchy("DateCreated", "Date Created", ref Mytable);
                    // Each date column becomes a dimension named after its caption, holding nine
                    // time hierarchies and a composite with the same name. The predefined views
                    // ask for Date Created, Date Due and Date Closed and get that composite.
                    AddDateHierarchy("DateClosed", "Date Closed", ref Mytable);
                    AddDateHierarchy("DueDate", "Date Due", ref Mytable);
                    AddDateHierarchy("DateReceived", "Date Received", ref Mytable);

                    // The cube is activated only after every measure and dimension has been added.
                    TolapCube1.Active = true;
                    cube = null;
                }

                // The controls are bound even when no table came back, and in that case the cube
                // stays inactive. An exception anywhere above skips this binding and the Close
                // call and goes to the handler.
                TolapChart1.Cube = TolapCube1;
                TolapGrid1.Cube = TolapCube1;
                TolapGrid1.ShowToolbox = true;
                TolapChart1.ShowToolbox = true;
                Conn.Close();
            }
            catch (System.Exception ex)
            {
                // Errors are reported, not rethrown, so a failed load leaves the form open with
                // whatever state was reached before the failure.
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.LoadDB");
                ProjectData.ClearProjectError();
            }

        }
        /// <summary>
        /// Adds nine BI hierarchies of one date column to a dimension named strFieldCaption, each
        /// named "&lt;part&gt; - &lt;caption&gt;". For example, DueDate with the caption Date Due
        /// gives "Month - Date Due". Mytable is passed by ref but is never reassigned.
        /// </summary>
        private void AddDateHierarchy(string strFieldName, string strFieldCaption, ref DataTable Mytable)
        {
            var cube = TolapCube1;
            cube.AddBIHierarchy(strFieldCaption, Mytable, "Year - " + strFieldCaption, strFieldName, TBIMembersType.ltTimeYear);
            cube.AddBIHierarchy(strFieldCaption, Mytable, "Quarter - " + strFieldCaption, strFieldName, TBIMembersType.ltTimeQuarter);
            cube.AddBIHierarchy(strFieldCaption, Mytable, "Month - " + strFieldCaption, strFieldName, TBIMembersType.ltTimeMonthLong);
            cube.AddBIHierarchy(strFieldCaption, Mytable, "Day of the Week - " + strFieldCaption, strFieldName, TBIMembersType.ltTimeDayOfWeekLong);
            cube.AddBIHierarchy(strFieldCaption, Mytable, "Day of the Month - " + strFieldCaption, strFieldName, TBIMembersType.ltTimeDayOfMonth);
            cube.AddBIHierarchy(strFieldCaption, Mytable, "Day of the Year - " + strFieldCaption, strFieldName, TBIMembersType.ltTimeDayOfYear);
            cube.AddBIHierarchy(strFieldCaption, Mytable, "Week Of the year - " + strFieldCaption, strFieldName, TBIMembersType.ltTimeWeekOfYear);
            cube.AddBIHierarchy(strFieldCaption, Mytable, "Month Number - " + strFieldCaption, strFieldName, TBIMembersType.ltTimeMonthNumber);
            cube.AddBIHierarchy(strFieldCaption, Mytable, "Hour - " + strFieldCaption, strFieldName, TBIMembersType.ltTimeHour);
            // The composite picks five of the hierarchies by the names built above, going Year,
            // Quarter, Month, Day of the Month, Hour from top to bottom. The strings must match
            // those names exactly. Day of the Week, Day of the Year, Week Of the year and Month
            // Number stay standalone.
            cube.MakeUpCompositeHierarchy(strFieldCaption, strFieldCaption, new[] { "Year - " + strFieldCaption, "Quarter - " + strFieldCaption, "Month - " + strFieldCaption, "Day of the Month - " + strFieldCaption, "Hour - " + strFieldCaption });
            cube = null;
        }

        /// <summary>
        /// Shows the Dynamic report in Chart Object
        /// </summary>
        /// <param name="colHierarchy">Collection of Hierarchies</param>
        /// <param name="colMeasure">Collection of Measures</param>
        /// <param name="blnChartMode">True for Chart and False for Grid Mode</param>
        /// <remarks></remarks>
        public void ShowReportChartDynamic(cViewFields colHierarchy, cViewFields colMeasure, bool blnChartMode)
        {
            try
            {
                THierarchy h;
                cViewField objField;
                // ResetChart clears the previous layout first, so only fields named in the two
                // collections end up placed. All pivoting happens between BeginUpdate and
                // EndUpdate.
                ResetChart();
                TolapChart1.BeginUpdate();
                foreach (var oField in colHierarchy.dicList)
                {
                    objField = (cViewField)oField;
                    if (objField != null)
                    {
                        // Hierarchies are found by display name in the chart's own dimensions. A
                        // name the current cube lacks, for example one from a view saved against
                        // another cube, is skipped.
                        h = TolapChart1.Dimensions.FindHierarchyByDisplayName(objField.DisplayName);
                        if (h != null)
                        {
                            // From a chart view the saved axes are kept: row fields go last on the
                            // row area, and column fields go first on the column area. From a grid
                            // view they are swapped, matching the predefined layouts. For example,
                            // Case Type on the grid's columns lands on the chart's rows.
                            if (blnChartMode)
                            {
                                if (objField.IsColumnField == false)
                                {
                                    TolapChart1.PivotingLast(h, TLayoutArea.laRow);
                                }
                                else
                                {
                                    TolapChart1.PivotingFirst(h, TLayoutArea.laColumn);
                                }
                            }
                            else
                            {
                                // If it is in Grid mode then the measures are positioned based on the chart type.
                                // If measure is in Row in Chart format, that measure will be placed in same place in Grid format also
                                if (objField.IsColumnField)
                                {
                                    TolapChart1.PivotingLast(h, TLayoutArea.laRow);
                                }
                                else
                                {
                                    TolapChart1.PivotingFirst(h, TLayoutArea.laColumn);
                                }


                            }

                        }

                    }
                }



                foreach (var oField in colMeasure.dicList)
                {
                    objField = (cViewField)oField;
                    TMeasure myMeasure = TolapChart1.Measures.FindByDisplayName(objField.DisplayName);
                    if (myMeasure != null)
                    {
                        // From a chart view, a measure saved with IsColumnField false goes to the
                        // column area, and one saved with true goes to the row area.
                        // SaveOLAPViewFile sets true only for measures that were not Visible. From
                        // a grid view, every measure goes to the row area.
                        if (blnChartMode)
                        {
                            if (objField.IsColumnField == false)
                            {
                                TolapChart1.Pivoting(myMeasure, TLayoutArea.laColumn);
                            }
                            else
                            {
                                TolapChart1.Pivoting(myMeasure, TLayoutArea.laRow);
                            }
                        }
                        else
                        {
                            TolapChart1.Pivoting(myMeasure, TLayoutArea.laRow);
                        }

                        // MeasurePosition was stored as an int and is cast back to
                        // TMeasurePosition. It is set on the chart's axes layout, which all
                        // measures share, and every measure saved from one view carries the same
                        // value. The measure is then made visible even if it was hidden when
                        // saved.
                        myMeasure.Grid.AxesLayout.MeasurePosition = (TMeasurePosition)objField.MeasurePosition;
                        myMeasure.Visible = true;
                    }
                }

                TolapChart1.EndUpdate();

            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.ShowReportChartDynamic");
                ProjectData.ClearProjectError();
            }



        }


        /// <summary>
        /// Shows the Dynamic report in Grid Object
        /// </summary>
        /// <param name="colHierarchy">Collection of Hierarchies</param>
        /// <param name="colMeasure">Collection of Measures</param>
        /// <param name="blnChartMode">True for Chart and False for Grid Mode</param>
        /// <remarks></remarks>
        public void ShowReportGridDynamic(cViewFields colHierarchy, cViewFields colMeasure, bool blnChartMode)
        {
            try
            {
                THierarchy h;
                cViewField objField;
                // ResetGrid clears the previous layout so only listed fields are placed. Unlike
                // the chart version, this loop does not check for null entries.
                ResetGrid();
                TolapGrid1.BeginUpdate();
                foreach (var oField in colHierarchy.dicList)
                {
                    objField = (cViewField)oField;

                    // Hierarchies missing from the grid's cube are skipped.
                    h = TolapGrid1.Dimensions.FindHierarchyByDisplayName(objField.DisplayName);
                    if (h != null)
                    {

                        // If it is in Grid mode then the measures are placed in same place as dimesnison where it is placed.
                        if (blnChartMode == false)
                        {
                            // From a grid view, each hierarchy returns to its saved axis at its
                            // saved IndexNumber, cast to short as the position. From a chart view,
                            // rows and columns swap, the inverse of the swap in
                            // ShowReportChartDynamic. For example, Origin at index 0 of the
                            // chart's columns goes to position 0 of the grid's rows.
                            if (objField.IsColumnField == false)
                            {
                                TolapGrid1.Pivoting(h, TLayoutArea.laRow, (short)objField.IndexNumber);
                            }
                            else
                            {
                                TolapGrid1.Pivoting(h, TLayoutArea.laColumn, (short)objField.IndexNumber);
                            }
                        }
                        else
                        {
                            // If the mode is in Chart, then the position of dimensions are reversed
                            if (objField.IsColumnField)
                            {
                                TolapGrid1.Pivoting(h, TLayoutArea.laRow, (short)objField.IndexNumber);
                            }
                            else
                            {
                                TolapGrid1.Pivoting(h, TLayoutArea.laColumn, (short)objField.IndexNumber);
                            }
                        }

                    }

                }

                // Measures are not pivoted here; each one is only given the saved position and
                // made visible. Neither Show method reads a measure's IndexNumber.
                foreach (var oField in colMeasure.dicList)
                {
                    objField = (cViewField)oField;
                    TMeasure myMeasure = TolapGrid1.Measures.FindByDisplayName(objField.DisplayName);
                    if (myMeasure != null)
                    {
                        myMeasure.Grid.AxesLayout.MeasurePosition = (TMeasurePosition)objField.MeasurePosition;
                        myMeasure.Visible = true;
                    }
                }

                TolapGrid1.EndUpdate();

            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.ShowReportGridDynamic");
                ProjectData.ClearProjectError();
            }



        }


        /// <summary>
        /// Reads an XML view file with a CHARTMODE element and DIMENSIONS and MEASURES elements,
        /// whose children each hold one cViewField in text form. Only the first element of each tag
        /// name is read. Nothing changes when the file is missing or when either list ends up
        /// empty.
        /// </summary>
        public void OpenCustomReport(string strFullReportPath)
        {
            bool blnChartMode = false;
            var oDimensionList = new cViewFields();
            var oMeasureList = new cViewFields();
            string strChartType = "";
            string strComment = "";
            int iCount;
            XmlNode oNode;
            XmlNodeList oNameList;
            var oApp = new XmlDocument();
            try
            {

                // If File exists
                if (My.MyProject.Computer.FileSystem.FileExists(strFullReportPath))
                {
                    oApp.Load(strFullReportPath);
                    // The mode of the tab the view was saved on; a view without it is a grid's
                    oNameList = oApp.GetElementsByTagName("CHARTMODE");
                    // Conversions.ToBoolean accepts True or False text as well as numbers, where
                    // any non-zero value counts as true.
                    if (oNameList.Count > 0)
                        blnChartMode = Conversions.ToBoolean(oNameList.Item(0).InnerText);

                    // Nodes from Dimension List
                    oNameList = oApp.GetElementsByTagName("DIMENSIONS");
                    if (oNameList != null)
                    {
                        if (oNameList.Count > 0)
                        {
                            // Each child's inner text is parsed by cViewField.FromText and added
                            // with its display name as the collection key.
                            iCount = oNameList.Item(0).ChildNodes.Count;
                            for (int I = 0, loopTo = iCount - 1; I <= loopTo; I++)
                            {
                                oNode = oNameList.Item(0).ChildNodes.Item(I);
                                var objsField = new cViewField();
                                objsField.FromText(oNode.InnerText);

                                // Check whether it is a duplicated Key\Dimension name
                                if ((Strings.Trim(Conversions.ToString(oDimensionList.dicList.Contains(objsField.DisplayName))) ?? "") != "")
                                {
                                    oDimensionList.dicList.Add(objsField, objsField.DisplayName);
                                }
                            }
                        }
                    }


                    // Nodes from Measures List
                    oNameList = oApp.GetElementsByTagName("MEASURES");
                    if (oNameList != null)
                    {
                        if (oNameList.Count > 0)
                        {
                            // Measures are read the same way as dimensions, from the children of
                            // the first MEASURES element.
                            iCount = oNameList.Item(0).ChildNodes.Count;
                            for (int I = 0, loopTo1 = iCount - 1; I <= loopTo1; I++)
                            {
                                oNode = oNameList.Item(0).ChildNodes.Item(I);
                                var objsField = new cViewField();
                                objsField.FromText(oNode.InnerText);

                                // Check whether it is a duplicated Key\Dimension name
                                if ((Strings.Trim(Conversions.ToString(oMeasureList.dicList.Contains(objsField.DisplayName))) ?? "") != "")
                                {
                                    oMeasureList.dicList.Add(objsField, objsField.DisplayName);
                                }
                            }
                        }
                    }

                    oApp = null;


                    // Both lists must have at least one entry. The grid is laid out before the
                    // chart, both from the same lists and the same mode, so the two tabs show
                    // matching views.
                    if ((oDimensionList.dicList.Count > 0) & (oMeasureList.dicList.Count > 0))
                    {
                        // Show the view in both Chart and Grid Format
                        ShowReportGridDynamic(oDimensionList, oMeasureList, blnChartMode);
                        ShowReportChartDynamic(oDimensionList, oMeasureList, blnChartMode);
                    }
                }
                oDimensionList = null;
                oMeasureList = null;
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.OpenCustomReport");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Save the current view in a OLAP View File
        /// </summary>
        /// <param name="blnSaveAsInFile"></param>
        /// <remarks></remarks>
        private void SaveOLAPViewFile(bool blnSaveAsInFile)
        {
            bool blnIsChartMode = false;
            var oDimensionList = new cViewFields();
            var oMeasureList = new cViewFields();
            TDimensions olapDimensions = null;
            TMeasures olapMeasures = null;

            string strFileName = "", strViewName = "";
            try
            {
                // The tab caption decides which control's layout is saved and which CHARTMODE flag
                // goes with it. Grid and Chart are the captions set in InitializeComponent, so
                // renaming a tab there changes this test.
                if (tcOLAP.SelectedTab.Text == "Chart")
                {
                    // If Selected Tab is Chart then the Measure position and Dimension positions are taken from Chart
                    olapDimensions = TolapChart1.Dimensions;
                    olapMeasures = TolapChart1.Measures;
                    blnIsChartMode = true;
                }
                else if (tcOLAP.SelectedTab.Text == "Grid")
                {
                    // Hence if Selected Tab is Grid then the Measure position and Dimension positions are taken from Grid
                    olapDimensions = TolapGrid1.Dimensions;
                    olapMeasures = TolapGrid1.Measures;
                    blnIsChartMode = false;
                }

                // For Each Dimension In the OLAP.
                foreach (SydeMex.WinForms.TDimension oOLAPDimension in olapDimensions)
                {
                    // For Each Hierarchy in the OLAP that 
                    foreach (var hItem in oOLAPDimension.Hierarchies)
                    {
                        // Only active hierarchies on the row or column axis are kept; those on the
                        // page axis are left out. IndexNumber is the hierarchy's position on its
                        // axis, so the second row hierarchy gets 1.
                        if (hItem.State.HasFlag(THierarchyState.hsActive) & !oOLAPDimension.Grid.AxesLayout.PageAxis.Contains(hItem))
                        {
                            var objField = new cViewField();
                            objField.DisplayName = hItem.DisplayName;
                            if (oOLAPDimension.Grid.AxesLayout.ColumnAxis.Contains(hItem))
                            {
                                objField.IsColumnField = true;
                                objField.IndexNumber = oOLAPDimension.Grid.AxesLayout.ColumnAxis.IndexOf(hItem);
                            }
                            else if (oOLAPDimension.Grid.AxesLayout.RowAxis.Contains(hItem))
                            {
                                objField.IsColumnField = false;
                                objField.IndexNumber = oOLAPDimension.Grid.AxesLayout.RowAxis.IndexOf(hItem);
                            }
                            // The display name is the collection key, so a hierarchy met a second
                            // time is saved only once.
                            if (oDimensionList.dicList.Contains(objField.DisplayName) == false)
                            {
                                oDimensionList.dicList.Add(objField, objField.DisplayName);
                            }
                        }
                    }
                }
                // For each measures in the OLAP 
                foreach (SydeMex.WinForms.TMeasure oMeasure in olapMeasures)
                {

                    // Only active measures are saved. For measures, IsColumnField records
                    // visibility, and true means the measure was hidden. IndexNumber is the
                    // measure's place in the control's Measures collection.
                    if (oMeasure.IsActive)
                    {
                        // MeasurePosition is read from the control's shared axes layout, so every
                        // measure saved from one view gets the same value.
                        int iMeasurePosition = (int)oMeasure.Grid.AxesLayout.MeasurePosition;
                        var objField = new cViewField();
                        objField.DisplayName = oMeasure.DisplayName;
                        objField.MeasurePosition = iMeasurePosition;
                        if (oMeasure.Visible == false)
                        {
                            objField.IsColumnField = true;
                        }
                        else
                        {
                            objField.IsColumnField = false;
                        }
                        if (blnIsChartMode)
                        {
                            objField.IndexNumber = TolapChart1.Measures.IndexOf(oMeasure);
                        }
                        else
                        {
                            objField.IndexNumber = TolapGrid1.Measures.IndexOf(oMeasure);
                        }
                        if (oMeasureList.dicList.Contains(objField.DisplayName) == false)
                        {
                            oMeasureList.dicList.Add(objField, objField.DisplayName);
                        }
                    }
                }

                // Check if there is atleast one dimensions and one Measure
                if (oDimensionList.dicList.Count > 0 & oMeasureList.dicList.Count > 0)
                {
                    // Save As asks for any path through SaveFileDialog1. Plain Save asks only for
                    // a name in frmReportName, writes into the views folder, and deletes an
                    // existing file of that name first without asking.
                    if (blnSaveAsInFile)
                    { strFileName = ShowSaveReportViewToFile(); }
                    else
                    {
                        // frmReportName is a My.Forms default instance. Disposing it after
                        // strReportName is read makes the next access create a fresh form with an
                        // empty name.
                        My.MyProject.Forms.frmReportName.ShowDialog();
                        strViewName = My.MyProject.Forms.frmReportName.strReportName;
                        My.MyProject.Forms.frmReportName.Dispose();
                        // The file name is the folder, the name and ".olapreport". For example, a
                        // view named "Weekly" becomes "<views folder>Weekly.olapreport". The
                        // folder string must end with a separator. Cancel leaves the name empty: nothing is saved.
                        if (strViewName != "")
                            strFileName = modGlobal.GetViewsFolder() + strViewName + ".olapreport";

                        if (My.MyProject.Computer.FileSystem.FileExists(strFileName))
                        {
                            My.MyProject.Computer.FileSystem.DeleteFile(strFileName);
                        }
                    }

                    // ShowSaveReportViewToFile can return null or empty, and both skip the save.
                    // SaveCustomReport receives both lists and the mode read above.
                    if ((strFileName ?? "") != "")
                    {
                        SaveCustomReport(strFileName, ref oDimensionList, ref oMeasureList, blnIsChartMode);
                    }
                }

                oDimensionList = null;
                oMeasureList = null;
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.SaveOLAPViewFile");
                ProjectData.ClearProjectError();

            }
        }


        private void ExitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Exit Project
            SubEnd();
        }

        /// <summary>
        /// The Open OLAP View menu item and the Open View toolbar button share OpenOLAPViewFile.
        /// </summary>
        private void OpenOLAPViewToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenOLAPViewFile();
        }
        private void tsOpenView_Click(object sender, System.EventArgs e)
        {
            OpenOLAPViewFile();
        }


        /// <summary>
        /// Save OLAP View and the Save View toolbar button both pass false, which saves by name
        /// into the views folder. Only Save As passes true and asks for a path.
        /// </summary>
        private void SaveOLAPViewToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SaveOLAPViewFile(false);
        }

        private void SaveOLAPViewAsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SaveOLAPViewFile(true);
        }

        /// <summary>
        /// Empty Chart and Grid and the Empty toolbar button both call EmptyGridChartReset.
        /// </summary>
        private void EmptyChartGridToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            EmptyGridChartReset();
        }

        private void tsSaveView_Click(object sender, System.EventArgs e)
        {
            SaveOLAPViewFile(false);
        }

        /// <summary>
        /// The Synchronize menu item and toolbar button both call SynchronizeView.
        /// </summary>
        private void SynchronizeChartGridToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SynchronizeView();
        }
        private void tsSyncChartGrid_Click(object sender, System.EventArgs e)
        {
            SynchronizeView();
        }

        /// <summary>
        /// Open the OLAP File in the view
        /// </summary>
        /// <remarks></remarks>
        private void OpenOLAPViewFile()
        {
            try
            {
                string p;
                // frmViews is shown modally and ViewFieldPath is read before its My.Forms instance
                // is set to null. That disposes the form, so the next open starts without the
                // previous path. An empty path means nothing was chosen.
                My.MyProject.Forms.frmViews.ShowDialog();
                p = My.MyProject.Forms.frmViews.ViewFieldPath;
                My.MyProject.Forms.frmViews = null;
                if ((p ?? "") != "")
                {
                    OpenCustomReport(p);
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.OpenOLAPViewFile");
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// Synchronize the Grid and Chart View
        /// </summary>
        /// <remarks></remarks>
        private void SynchronizeView()
        {
            bool blnIsChartMode = false;
            var oDimensionList = new cViewFields();
            var oMeasureList = new cViewFields();
            TDimensions olapDimensions = null;
            TMeasures olapMeasures = null;
            try
            {
                // Captures the layout of the visible tab with the same rules as SaveOLAPViewFile:
                // active, non-page hierarchies by axis and index, and active measures with
                // visibility and position. The result is applied to the other control instead of
                // being written to a file.
                if (tcOLAP.SelectedTab.Text == "Chart")
                {
                    olapDimensions = TolapChart1.Dimensions;
                    olapMeasures = TolapChart1.Measures;
                    blnIsChartMode = true;
                }
                else if (tcOLAP.SelectedTab.Text == "Grid")
                {
                    olapDimensions = TolapGrid1.Dimensions;
                    olapMeasures = TolapGrid1.Measures;
                    blnIsChartMode = false;
                }
                foreach (SydeMex.WinForms.TDimension oOLAPDimension in olapDimensions)
                {

                    foreach (var hItem in oOLAPDimension.Hierarchies)
                    {
                        if (hItem.State.HasFlag(THierarchyState.hsActive) & !oOLAPDimension.Grid.AxesLayout.PageAxis.Contains(hItem))
                        {
                            var objField = new cViewField();
                            objField.DisplayName = hItem.DisplayName;
                            if (oOLAPDimension.Grid.AxesLayout.ColumnAxis.Contains(hItem))
                            {
                                objField.IsColumnField = true;
                                objField.IndexNumber = oOLAPDimension.Grid.AxesLayout.ColumnAxis.IndexOf(hItem);
                            }
                            else if (oOLAPDimension.Grid.AxesLayout.RowAxis.Contains(hItem))
                            {
                                objField.IsColumnField = false;
                                objField.IndexNumber = oOLAPDimension.Grid.AxesLayout.RowAxis.IndexOf(hItem);
                            }
                            if (oDimensionList.dicList.Contains(objField.DisplayName) == false)
                            {
                                oDimensionList.dicList.Add(objField, objField.DisplayName);
                            }
                        }
                    }
                }
                foreach (SydeMex.WinForms.TMeasure oMeasure in olapMeasures)
                {

                    if (oMeasure.IsActive)
                    {
                        int iMeasurePosition = (int)oMeasure.Grid.AxesLayout.MeasurePosition;

                        var objField = new cViewField();
                        objField.DisplayName = oMeasure.DisplayName;
                        objField.MeasurePosition = iMeasurePosition;
                        if (oMeasure.Visible == false)
                        {
                            objField.IsColumnField = true;
                        }
                        else
                        {
                            objField.IsColumnField = false;
                        }
                        if (blnIsChartMode)
                        {
                            objField.IndexNumber = TolapChart1.Measures.IndexOf(oMeasure);
                        }
                        else
                        {
                            objField.IndexNumber = TolapGrid1.Measures.IndexOf(oMeasure);
                        }

                        if (oMeasureList.dicList.Contains(objField.DisplayName) == false)
                        {
                            oMeasureList.dicList.Add(objField, objField.DisplayName);
                        }
                    }
                }
                if ((oDimensionList.dicList.Count > 0) & (oMeasureList.dicList.Count > 0))
                {
                    // From the chart, the grid is rebuilt and tab 0 (Grid) is selected; from the
                    // grid, the chart is rebuilt and tab 1 (Chart) is selected. These indexes
                    // follow the order the tabs are added in InitializeComponent. Nothing happens
                    // unless at least one hierarchy and one measure were captured.
                    if (blnIsChartMode)
                    {
                        ShowReportGridDynamic(oDimensionList, oMeasureList, blnIsChartMode);
                        tcOLAP.SelectedIndex = 0;
                    }
                    else
                    {
                        ShowReportChartDynamic(oDimensionList, oMeasureList, blnIsChartMode);
                        tcOLAP.SelectedIndex = 1;
                    }
                }
                oDimensionList = null;
                oMeasureList = null;
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.SynchronizeView");
                ProjectData.ClearProjectError();
            }
        }

        #endregion

        #region Constructor and Resize
        public frmMain()
        {
            // The handlers are attached before InitializeComponent. Load fires only when the form
            // is first shown, so frmMain_Load runs after all controls exist.
            Resize += frmMain_Resize;
            FormClosing += frmMain_FormClosing;
            Load += frmMain_Load;
            InitializeComponent();
        }
        // close view & open schema file
        private void tsResetChartGrid_Click(object sender, System.EventArgs e)
        {
            EmptyGridChartReset();
        }
        private void tsOpenSchema_Click(object sender, System.EventArgs e)
        {

            // An empty path makes ShowOpenOfflineCubeFile ask with the open dialog. The Load
            // Offline Cube menu item does the same.
            ShowOpenOfflineCubeFile("");
        }
        private void LoadOfflineCubeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            ShowOpenOfflineCubeFile("");
        }
        private void LoadReportViewFromFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            // The chosen view file is opened with OpenCustomReport against the cube that is loaded
            // now.
            ShowOpenReportViewFromFile();
        }
        private void GenerateOfflineCubeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            // Generate Offline Cube saves compressed, and Save Cube Uncompressed passes true. Both
            // ignore the returned path.
            ShowSaveOfflineCubeToFile(false);
        }
        private void SaveCubeUncompressedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            ShowSaveOfflineCubeToFile(true);
        }

        /// <summary>
        /// Popup the SaveFileDialog to save the Offline Cube
        /// </summary>
        /// <param name="blnUnCompressed"></param>
        /// <returns>FilePath</returns>
        /// <remarks></remarks>
        private string ShowSaveOfflineCubeToFile(bool blnUnCompressed = false)
        {
            string strCubeFilePath = default;
            try
            {
                // With no active cube there is nothing to save, so the dialog is not shown and an
                // empty path is returned.
                if (TolapCube1.Active == false)
                {
                    strCubeFilePath = "";
                    return strCubeFilePath;
                }

                string strFilePath = "";
                SaveFileDialog diaOfflineCube = SaveFileDialog1;
                // Both filters use the .offlinecube extension and differ only in their label. The
                // file format is chosen by blnUnCompressed, not by the filter.
                if (blnUnCompressed)
                { diaOfflineCube.Filter = "Offline Uncompressed Cube file (*.offlinecube)|*.offlinecube"; }
                else
                { diaOfflineCube.Filter = "Offline Compressed Cube file (*.offlinecube)|*.offlinecube"; }
                diaOfflineCube.FilterIndex = 0;
                diaOfflineCube.OverwritePrompt = true;
                // Cancel leaves FileName at its previous value (the dialog instance is shared), so
                // nothing is saved then.
                if (diaOfflineCube.ShowDialog() != DialogResult.OK)
                    return "";
                strFilePath = diaOfflineCube.FileName;
                diaOfflineCube = null;
                // The chosen path is what the method returns.
                strCubeFilePath = strFilePath;
                if ((strFilePath ?? "") != "")
                {
                    // Save the offline Cube Format without UI because UI is handled
                    if (!blnUnCompressed)
                    {
                        TolapCube1.SaveCompressed(strFilePath);
                    }
                    else
                    {
                        TolapCube1.SaveUncompressed(strFilePath);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.ShowSaveOfflineCubeToFile");
                ProjectData.ClearProjectError();
            }
            return strCubeFilePath;
        }

        /// <summary>
        /// Popup the OpenFileDialog to Open a Offline Cube to Load it in Grid and Chart View
        /// </summary>
        /// <param name="strCubeFilePath"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool ShowOpenOfflineCubeFile(string strCubeFilePath = "")
        {
            // Returns true only after a file that exists has been loaded and bound. A cancelled
            // dialog, a missing file or an exception returns false.
            bool blnIsCubeLoaded = default;
            try
            {
                string strFilePath;
                System.Windows.Forms.OpenFileDialog diaOfflineCube;
                // When a path is given, the dialog is skipped. Both callers in this file pass an
                // empty path, so they always ask.
                if ((strCubeFilePath ?? "") == "")
                {
                    diaOfflineCube = OpenFileDialog1;
                    diaOfflineCube.Filter = "Offline Cube file (*.offlinecube)|*.offlinecube";
                    diaOfflineCube.FilterIndex = 0;
                    diaOfflineCube.Multiselect = false;
                    if (diaOfflineCube.ShowDialog() != DialogResult.OK)
                        return false;
                    strFilePath = diaOfflineCube.FileName;
                    diaOfflineCube = null;
                }
                else
                {
                    strFilePath = strCubeFilePath;
                }
                blnIsCubeLoaded = false;
                if ((strFilePath ?? "") != "")
                {
                    if (My.MyProject.Computer.FileSystem.FileExists(strFilePath))
                    {
                        // First Clear the Grid and Chart View Object
                        ResetGrid();
                        // The grid and chart are reset before the cube is deactivated and loaded,
                        // the same order subLoadDB uses. The cube's definition comes from the
                        // file; none of subLoadDB's measures or dimensions are added on this path.
                        ResetChart();

                        // Load the Cube Here
                        TolapCube1.Active = false;


                        TolapCube1.Load(strFilePath);
                        TolapCube1.Active = true;

                        // Both controls are rebound to the reloaded cube and refreshed.
                        TolapGrid1.Cube = TolapCube1;
                        TolapGrid1.Refresh();

                        TolapChart1.Cube = TolapCube1;
                        TolapChart1.Refresh();

                        blnIsCubeLoaded = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.ShowOpenOfflineCubeFile");
                ProjectData.ClearProjectError();
            }
            return blnIsCubeLoaded;
        }



        private void ShowOpenReportViewFromFile()
        {
            try
            {
                string strFilePath;
                // Reuses OpenFileDialog1, the dialog the offline cube open also uses, and resets
                // its filter to view files. OpenCustomReport checks again that the file exists.
                System.Windows.Forms.OpenFileDialog diaOfflineCube = OpenFileDialog1;
                diaOfflineCube.Filter = "OLAP Report View (*.olapreport)|*.olapreport";
                diaOfflineCube.FilterIndex = 0;
                diaOfflineCube.Multiselect = false;
                if (diaOfflineCube.ShowDialog() != DialogResult.OK)
                    return;
                strFilePath = diaOfflineCube.FileName;
                diaOfflineCube = null;
                if ((strFilePath ?? "") != "")
                {
                    if (My.MyProject.Computer.FileSystem.FileExists(strFilePath))
                    {
                        OpenCustomReport(strFilePath);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.ShowOpenReportViewFromFile");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// This returns the chosen path, an empty one on cancel, or null when an exception
        /// is caught. Callers treat null and empty alike.
        /// </summary>
        private string ShowSaveReportViewToFile()
        {
            try
            {
                string strFilePath;
                // Uses the same SaveFileDialog1 as the offline cube save, so the filter and
                // overwrite prompt are set again on every call.
                System.Windows.Forms.SaveFileDialog diaOfflineCube = SaveFileDialog1;
                diaOfflineCube.Filter = "OLAP Report View (*.olapreport)|*.olapreport";
                diaOfflineCube.FilterIndex = 0;
                diaOfflineCube.OverwritePrompt = true;
                if (diaOfflineCube.ShowDialog() != DialogResult.OK)
                    return "";
                strFilePath = diaOfflineCube.FileName;
                diaOfflineCube = null;
                return strFilePath;
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.ShowSaveReportViewToFile");
                ProjectData.ClearProjectError();
            }
            return default;
        }


        private void WriteGridSettings(string strFieldName, string strValue)
        {
            // Values go under HKEY_CURRENT_USER, in a GridSettings subkey below the product code.
            // With the code SCO, for example, the path ends in \SCO\GridSettings.
            mRegistry.WriteToRegistry(Microsoft.Win32.RegistryHive.CurrentUser, @"Software\PeldeNor\" + modGlobal.strProductCode + @"\GridSettings", strFieldName, strValue);
        }

        private void WriteChartSettings(string strFieldName, string strValue)
        {
            // Same layout as the grid settings, with the ChartSettings subkey below the product
            // code.
            mRegistry.WriteToRegistry(Microsoft.Win32.RegistryHive.CurrentUser, @"Software\PeldeNor\" + modGlobal.strProductCode + @"\ChartSettings", strFieldName, strValue);
        }

        private object ReadGridSettings(string strRegField)
        {
            string sE = @"Software\PeldeNor\" + modGlobal.strProductCode + @"\GridSettings";

            string path = "";
            // ReadFromRegistry returns the value as an object. The empty string passed by ref is
            // part of mRegistry's signature.
            return mRegistry.ReadFromRegistry(Microsoft.Win32.RegistryHive.CurrentUser, sE, strRegField, ref path);
        }

        private object ReadChartSettings(string strRegField)
        {
            string sE = @"Software\PeldeNor\" + modGlobal.strProductCode + @"\ChartSettings";

            string path = "";
            return mRegistry.ReadFromRegistry(Microsoft.Win32.RegistryHive.CurrentUser, sE, strRegField, ref path);
        }

        private string FontToString(System.Drawing.Font oFont)
        {
            string strFontString;
            // Writes the family, the size in points, the FontStyle and the GraphicsUnit as
            // numbers, separated by commas. For example, a bold 9.75-point font measured in points
            // gives "<family>,9.75,1,3", since Bold is 1 and Point is 3. GetFontFromString reads
            // the same four fields in this order.
            strFontString = oFont.FontFamily.Name + "," + Conversions.ToString(oFont.SizeInPoints) + "," + Conversions.ToString((int)oFont.Style) + "," + Conversions.ToString((int)oFont.Unit);
            return strFontString;
        }

        private Font GetFontFromString(string strFontString)
        {
            Font orgFont;
            // The string is split on commas and fields 0 to 3 are read. A string with fewer than
            // four fields makes GetValue throw, and nothing here catches it.
            object FontValues = Strings.Split(strFontString, ",");

            string FontName = Conversions.ToString(((Array)FontValues).GetValue(0));
            float FontSize = Conversions.ToInteger(((Array)FontValues).GetValue(1));
            FontStyle FontStyles = (FontStyle)Conversions.ToInteger(((Array)FontValues).GetValue(2));
            GraphicsUnit FontUnits = (GraphicsUnit)Conversions.ToInteger(((Array)FontValues).GetValue(3));
            orgFont = new Font(FontName, FontSize, FontStyles, FontUnits);
            return orgFont;
        }

        public void subGridreports(string strKey)
        {
            try
            {
                // Maps a key from frmPredefinedViews to one fixed layout: one measure over one or
                // two hierarchies, built on both controls. The names must equal display names in
                // the current cube, as defined in subLoadDB. A name that is not found leaves that
                // axis or measure out, and an unknown key changes nothing.
                switch (strKey ?? "")
                {
                    case "Assets1":
                        {
                            // Grid and chart get their hierarchies swapped: Case Type goes on the
                            // grid's columns and the chart's rows, and Asset by Type on the grid's
                            // rows and the chart's columns. The final true puts the measure in the
                            // chart's row area.
                            ShowReportGrid2Dimensions1Measure("Case Type", "Asset by Type", "Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Asset by Type", "Case Type", "Time Spent (hrs)", true);
                            break;
                        }

                    case "Assets2":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Asset by Type", "Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Asset by Type", "Case Type", "Time Spent (mins)", true);
                            break;
                        }

                    case "Assets3":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Asset by Type", "Average Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Asset by Type", "Case Type", "Average Time Spent (hrs)", true);
                            break;
                        }

                    case "Assets4":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Asset by Type", "Average Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Asset by Type", "Case Type", "Average Time Spent (mins)", true);
                            break;
                        }

                    case "Assets5":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Asset by Type", "Cases");
                            ShowReportChart2Dimensions1Measure("Asset by Type", "Case Type", "Cases", true);
                            break;
                        }

                    case "Assets6":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Asset by Type", "Cost");
                            ShowReportChart2Dimensions1Measure("Asset by Type", "Case Type", "Cost", true);
                            break;
                        }

                    case "Cases1":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Origin", "Cases");
                            ShowReportChart2Dimensions1Measure("Origin", "Case Type", "Cases", true);
                            break;
                        }

                    case "Cases2":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Origin", "Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Origin", "Case Type", "Time Spent (hrs)", true);
                            break;
                        }

                    case "Cases3":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Created By", "Cases");
                            ShowReportChart2Dimensions1Measure("Created By", "Case Type", "Cases", true);
                            break;
                        }

                    case "Cases4":
                        {
                            // With an empty column name, only Case Type is placed, on the grid's
                            // rows and the chart's columns, unless some hierarchy has an empty
                            // display name.
                            ShowReportGrid2Dimensions1Measure("", "Case Type", "Cases");
                            ShowReportChart2Dimensions1Measure("Case Type", "", "Cases", true);
                            break;
                        }

                    case "Cases5":
                        {
                            ShowReportGrid2Dimensions1Measure("", "Problem Status", "Cases");
                            ShowReportChart2Dimensions1Measure("Problem Status", "", "Cases", true);
                            break;
                        }

                    case "Cases6":
                        {
                            ShowReportGrid2Dimensions1Measure("", "Problem Status", "Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Problem Status", "", "Time Spent (mins)", true);
                            break;
                        }

                    case "Cases7":
                        {
                            // Importance here is the hierarchy built from strImportance, not the
                            // measure of the same name.
                            ShowReportGrid2Dimensions1Measure("", "Importance", "Cases");
                            ShowReportChart2Dimensions1Measure("Importance", "", "Cases", true);
                            break;
                        }

                    case "Cases8":
                        {
                            ShowReportGrid2Dimensions1Measure("", "Importance", "Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Importance", "", "Time Spent (mins)", true);
                            break;
                        }

                    case "Cases9":
                        {
                            ShowReportGrid2Dimensions1Measure("", "Case Type", "Cost");
                            ShowReportChart2Dimensions1Measure("Case Type", "", "Cost", true);
                            break;
                        }

                    case "Cases10":
                        {
                            ShowReportGrid2Dimensions1Measure("", "Service Level", "Cases");
                            ShowReportChart2Dimensions1Measure("Service Level", "", "Cases", true);
                            break;
                        }

                    case "Callers1":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Caller by Company", "Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Caller by Company", "Case Type", "Time Spent (hrs)", true);
                            break;
                        }

                    case "Callers2":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Caller by Company", "Average Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Caller by Company", "Case Type", "Average Time Spent (hrs)", true);
                            break;
                        }

                    case "Callers3":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Caller by Department", "Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Caller by Department", "Case Type", "Time Spent (mins)", true);
                            break;
                        }

                    case "Callers4":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Caller by Department", "Average Time Spent (mins)");
                            // The chart receives the same order as the grid and no fourth
                            // argument. Case Type is therefore on the chart's columns, Caller by
                            // Department on its rows, and the measure in the column area.
                            ShowReportChart2Dimensions1Measure("Case Type", "Caller by Department", "Average Time Spent (mins)");
                            break;
                        }

                    case "Callers5":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Caller by Department", "Cases");
                            ShowReportChart2Dimensions1Measure("Case Type", "Caller by Department", "Cases");
                            break;
                        }

                    case "Callers6":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Caller by Department", "Cost");
                            ShowReportChart2Dimensions1Measure("Caller by Department", "Case Type", "Cost", true);
                            break;
                        }

                    case "Date/Time1":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Date Created", "Cases");
                            // The Date/Time views pass no fourth argument, so the measure goes to
                            // the chart's column area. Date Created is the composite built by
                            // AddDateHierarchy, whose top level is Year.
                            ShowReportChart2Dimensions1Measure("Date Created", "Case Type", "Cases");
                            break;
                        }

                    case "Date/Time2":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Date Due", "Cases");
                            ShowReportChart2Dimensions1Measure("Date Due", "Case Type", "Cases");
                            break;
                        }

                    case "Date/Time3":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Date Closed", "Cases");
                            ShowReportChart2Dimensions1Measure("Date Closed", "Case Type", "Cases");
                            break;
                        }

                    case "Date/Time4":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Date Closed", "Cost");
                            ShowReportChart2Dimensions1Measure("Date Closed", "Case Type", "Cost");
                            break;
                        }

                    case "Date/Time5":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Date Closed", "Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Date Closed", "Case Type", "Time Spent (hrs)");
                            break;
                        }

                    case "Date/Time6":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Date Closed", "Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Date Closed", "Case Type", "Time Spent (mins)");
                            break;
                        }

                    case "Date/Time7":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Date Closed", "Average Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Date Closed", "Case Type", "Average Time Spent (hrs)");
                            break;
                        }

                    case "Date/Time8":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Date Closed", "Average Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Date Closed", "Case Type", "Average Time Spent (mins)");
                            break;
                        }

                    case "Problems1":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Category by Type", "Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Category by Type", "Case Type", "Time Spent (hrs)", true);
                            break;
                        }

                    case "Problems2":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Category by Type", "Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Category by Type", "Case Type", "Time Spent (mins)", true);
                            break;
                        }

                    case "Problems3":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Category by Type", "Cases");
                            ShowReportChart2Dimensions1Measure("Category by Type", "Case Type", "Cases", true);
                            break;
                        }

                    case "Problems4":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Category by Type", "Cost");
                            ShowReportChart2Dimensions1Measure("Category by Type", "Case Type", "Cost", true);
                            break;
                        }

                    case "Problems5":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Category by Type", "Average Time Spent (hrs)");
                            // The chart receives the grid's order here, so Case Type is on the
                            // chart's columns and Category by Type on its rows.
                            ShowReportChart2Dimensions1Measure("Case Type", "Category by Type", "Average Time Spent (hrs)", true);
                            break;
                        }

                    case "Problems6":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Category by Type", "Average Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Category by Type", "Case Type", "Average Time Spent (mins)", true);
                            break;
                        }

                    case "Technicians1":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Technician Name", "Cases");
                            ShowReportChart2Dimensions1Measure("Technician Name", "Case Type", "Cases", true);
                            break;
                        }

                    case "Technicians2":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Technician Name", "Cost");
                            ShowReportChart2Dimensions1Measure("Technician Name", "Case Type", "Cost", true);
                            break;
                        }

                    case "Technicians3":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Technician Name", "Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Technician Name", "Case Type", "Time Spent (hrs)", true);
                            break;
                        }

                    case "Technicians4":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Technician Name", "Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Technician Name", "Case Type", "Time Spent (mins)", true);
                            break;
                        }

                    case "Technicians5":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Technician Name", "Average Time Spent (hrs)");
                            ShowReportChart2Dimensions1Measure("Technician Name", "Case Type", "Average Time Spent (hrs)", true);
                            break;
                        }

                    case "Technicians6":
                        {
                            ShowReportGrid2Dimensions1Measure("Case Type", "Technician Name", "Average Time Spent (mins)");
                            ShowReportChart2Dimensions1Measure("Technician Name", "Case Type", "Average Time Spent (mins)", true);
                            break;
                        }
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.subGridreports");
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// 2 Dimensions in Row , Col Axis and 1 measure in Default place
        /// </summary>
        /// <param name="ColDimension"></param>
        /// <param name="RowDimension"></param>
        /// <param name="sMeasure"></param>
        /// <param name="blnRow"></param>
        /// <remarks></remarks>
        public void ShowReportGrid2Dimensions1Measure(string ColDimension, string RowDimension, string sMeasure, bool blnRow = false)
        {
            // r records the last step reached, and the catch hands it to SetProjectError as the
            // line number, so Erl() reports a value from 110 to 320 for the step that failed.
            // ResetGrid runs before the try, so an exception there goes to the caller's handler.
            int r = 100;
            ResetGrid(); r = 110;
            try
            {
                THierarchy h;
                TMeasure myMeasure;
                TolapGrid1.BeginUpdate(); r = 120;

                // put row dimension
                h = TolapGrid1.Dimensions.FindHierarchyByDisplayName(RowDimension);
                // The row hierarchy is placed before the column hierarchy, each at the end of its
                // area. The measure is only made visible, not pivoted, so the grid decides its
                // area.
                if (h != null)
                    TolapGrid1.PivotingLast(h, TLayoutArea.laRow);

                // put column dimension
                h = TolapGrid1.Dimensions.FindHierarchyByDisplayName(ColDimension);
                if (h != null)
                    TolapGrid1.PivotingLast(h, TLayoutArea.laColumn);

                // put measure
                myMeasure = TolapGrid1.Measures.FindByDisplayName(sMeasure);
                r = 280;
                if (myMeasure != null)
                {
                    r = 290;
                    myMeasure.Visible = true;
                    r = 300;
                }
                r = 310;
                r = 320;
                TolapGrid1.EndUpdate();

            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex, r);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.ShowReportGrid2Dimensions1Measure");
                ProjectData.ClearProjectError();

            }
        }

        /// <summary>
        /// 2 Dimensions in Row , Col Axis and 1 measure in Default place
        /// </summary>
        /// <param name="colDimension"> In Case of chart\False in Grid</param>
        /// <param name="rowDimension"></param>
        /// <param name="sMeasure"></param>
        /// <param name="blnRow"></param>
        /// <remarks></remarks>
        public void ShowReportChart2Dimensions1Measure(string colDimension, string rowDimension, string sMeasure, bool blnRow = false)
        {
            // As in the grid version, r is passed to SetProjectError as the line number that Erl()
            // reports, and ResetChart runs outside the try.
            int r = 100;
            ResetChart(); r = 110;
            try
            {
                TolapChart1.BeginUpdate();

                THierarchy h;
                TMeasure myMeasure;

                // put row dimension
                h = TolapChart1.Dimensions.FindHierarchyByDisplayName(rowDimension);
                if (h != null)
                    TolapChart1.PivotingLast(h, TLayoutArea.laRow);

                // put column dimension
                h = TolapChart1.Dimensions.FindHierarchyByDisplayName(colDimension);
                if (h != null)
                    TolapChart1.PivotingLast(h, TLayoutArea.laColumn);

                // put measure
                r = 280;
                myMeasure = TolapChart1.Measures.FindByDisplayName(sMeasure);
                r = 290;
                if (myMeasure != null)
                {
                    // blnRow picks the measure's area: true sends it to the row area, and false,
                    // the default, sends it to the column area.
                    if (blnRow)
                    {
                        TolapChart1.Pivoting(myMeasure, TLayoutArea.laRow);
                    }
                    else
                    {
                        TolapChart1.Pivoting(myMeasure, TLayoutArea.laColumn);
                    }
                    r = 300;
                    r = 310;
                    myMeasure.Visible = true;
                    r = 320;
                }
                r = 340;
                TolapChart1.EndUpdate();
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex, r);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.ShowReportChart2Dimensions1Measure");
                ProjectData.ClearProjectError();
            }
        }
        private void PredefinedViewsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenPredefinedViews();
        }

        private void OpenPredefinedViews()
        {
            try
            {
                string ViewKey = "";
                // frmPredefinedViews is shown modally and SelectedViewKey is read before its
                // My.Forms instance is set to null. That disposes the form, so the next dialog
                // starts without the old selection. An empty key means no view was picked.
                My.MyProject.Forms.frmPredefinedViews.ShowDialog();
                ViewKey = My.MyProject.Forms.frmPredefinedViews.SelectedViewKey;
                My.MyProject.Forms.frmPredefinedViews = null;
                if ((ViewKey ?? "") != "")
                    subGridreports(ViewKey);
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "frmMain.OpenPredefinedViews");
                ProjectData.ClearProjectError();
            }
        }

        private void tsPredefinedViews_Click(object sender, System.EventArgs e)
        {
            // The toolbar button and the Predefined Views menu item share OpenPredefinedViews.
            OpenPredefinedViews();
        }
        #endregion
    }
}
