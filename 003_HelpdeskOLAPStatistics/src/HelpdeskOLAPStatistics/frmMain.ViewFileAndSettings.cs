using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using SydeMex.WinForms.Desktop;

namespace HelpdeskOLAPStatistics
{
    /// <summary>
    /// The rest of frmMain: emptying grid and chart, closing the cube and the program, the view
    /// file writer, the calculated measures, and the window, grid and chart settings kept in the
    /// registry under the product's key.
    /// </summary>
    public partial class frmMain
    {
        private void ResetGrid()
        {
            modOLAPLayout.EmptyLayout(TolapGrid1);
        }

        private void ResetChart()
        {
            modOLAPLayout.EmptyLayout(TolapChart1);
        }

        private void EmptyGridChartReset()
        {
            try
            {
                ResetGrid();
                ResetChart();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.EmptyGridChartReset");
                ProjectData.ClearProjectError();
            }
        }

        private void CloseCubeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ResetGrid();
                ResetChart();
                TolapCube1.Active = false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.CloseCube");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>Closes the main form, which saves the settings and ends the program.</summary>
        private void SubEnd()
        {
            Close();
        }

        /// <summary>Removes at most one trailing "/" or "\".</summary>
        public string fncClearEndSlash(string strPath)
        {
            if (Strings.Right(strPath, 1) == "/" | Strings.Right(strPath, 1) == @"\")
                return Strings.Left(strPath, Strings.Len(strPath) - 1);
            return strPath;
        }

        /// <summary>The tab control fills the form below the menu and the tool bar.</summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            tcOLAP.SetBounds(0, tsOLAP.Bottom, ClientSize.Width, Math.Max(0, ClientSize.Height - tsOLAP.Bottom));
        }

        /// <summary>The calculated measures of subLoadDB, from the minutes spent and the case count of a row.</summary>
        private void TolapCube1_OnCalculateField(object Sender, TCalculateFieldArgs e)
        {
            e.Row["Time Spent (hrs)"] = Convert.ToDouble(Operators.DivideObject(e.Row["TimeSpent"], 60));
            e.Row["Average Time Spent (hrs)"] = Operators.DivideObject(Operators.DivideObject(e.Row["TimeSpent"], 60), e.Row["CaseNumber"]);
            e.Row["Average Time Spent (mins)"] = Operators.DivideObject(e.Row["TimeSpent"], e.Row["CaseNumber"]);
        }

        /// <summary>
        /// Writes a view file: the mode it was taken in, then the DIMENSIONS and MEASURES lists with
        /// one field (cViewField.ToText) an element, as OpenCustomReport reads them.
        /// </summary>
        private void SaveCustomReport(string strFileName, ref cViewFields oDimensionList, ref cViewFields oMeasureList, bool blnIsChartMode)
        {
            try
            {
                var oDoc = new XmlDocument();
                XmlElement oRoot = oDoc.CreateElement("OLAPREPORT");
                oDoc.AppendChild(oRoot);
                oRoot.AppendChild(oDoc.CreateElement("CHARTMODE")).InnerText = Conversions.ToString(blnIsChartMode);
                AppendViewFields(oRoot, "DIMENSIONS", oDimensionList);
                AppendViewFields(oRoot, "MEASURES", oMeasureList);
                oDoc.Save(strFileName);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.SaveCustomReport");
                ProjectData.ClearProjectError();
            }
        }

        private static void AppendViewFields(XmlElement oRoot, string strListName, cViewFields oFields)
        {
            XmlNode oList = oRoot.AppendChild(oRoot.OwnerDocument.CreateElement(strListName));
            foreach (cViewField oField in oFields.dicList)
                oList.AppendChild(oRoot.OwnerDocument.CreateElement("FIELD")).InnerText = oField.ToText();
        }

        private string UISettingsKey
        {
            get { return @"Software\PeldeNor\" + modGlobal.strProductCode + @"\UISettings"; }
        }

        /// <summary>Restores the window's place, size and state and the tab shown.</summary>
        private void OpenUISettings()
        {
            try
            {
                string strBounds = "", strState = "", strTab = "";
                mRegistry.ReadFromRegistry(RegistryHive.CurrentUser, UISettingsKey, "Bounds", ref strBounds);
                mRegistry.ReadFromRegistry(RegistryHive.CurrentUser, UISettingsKey, "WindowState", ref strState);
                mRegistry.ReadFromRegistry(RegistryHive.CurrentUser, UISettingsKey, "SelectedTab", ref strTab);
                if (strBounds != "")
                {
                    string[] b = strBounds.Split(',');
                    // the designer's CenterScreen would move the window back to the middle when shown
                    StartPosition = FormStartPosition.Manual;
                    Bounds = new Rectangle(Conversions.ToInteger(b[0]), Conversions.ToInteger(b[1]), Conversions.ToInteger(b[2]), Conversions.ToInteger(b[3]));
                }
                if (strState == FormWindowState.Maximized.ToString())
                    WindowState = FormWindowState.Maximized;
                if (strTab != "")
                    tcOLAP.SelectedIndex = Conversions.ToInteger(strTab);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.OpenUISettings");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>Keeps the window's place, size and state and the tab shown; nothing before the product is known.</summary>
        private void SaveUISettings()
        {
            if ((modGlobal.strProductCode ?? "") == "")
                return;
            try
            {
                Rectangle b = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                mRegistry.WriteToRegistry(RegistryHive.CurrentUser, UISettingsKey, "Bounds", b.X + "," + b.Y + "," + b.Width + "," + b.Height);
                mRegistry.WriteToRegistry(RegistryHive.CurrentUser, UISettingsKey, "WindowState", WindowState.ToString());
                mRegistry.WriteToRegistry(RegistryHive.CurrentUser, UISettingsKey, "SelectedTab", Conversions.ToString(tcOLAP.SelectedIndex));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.SaveUISettings");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>Sets the grid's and the chart's fonts kept by SaveSettingsToRegistry.</summary>
        private void ReadSettingsFromRegistry()
        {
            try
            {
                string strFont = Conversions.ToString(ReadGridSettings("Font"));
                if (strFont != "")
                    TolapGrid1.Font = GetFontFromString(strFont);
                strFont = Conversions.ToString(ReadChartSettings("Font"));
                if (strFont != "")
                    TolapChart1.Font = GetFontFromString(strFont);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.ReadSettingsFromRegistry");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>Keeps the grid's and the chart's fonts; nothing before the product is known.</summary>
        private void SaveSettingsToRegistry()
        {
            if ((modGlobal.strProductCode ?? "") == "")
                return;
            try
            {
                WriteGridSettings("Font", FontToString(TolapGrid1.Font));
                WriteChartSettings("Font", FontToString(TolapChart1.Font));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modErrorHandling.subGlobalErrorHandler(Information.Err().Description, Information.Err().Number, Information.Erl(), "fMain.SaveSettingsToRegistry");
                ProjectData.ClearProjectError();
            }
        }
    }
}
