using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace OLAPSenseLite
{
    /// <summary>The rest of frmMain: emptying grid and chart, and the user report writer.</summary>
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

        /// <summary>
        /// Writes the user report &lt;Documents&gt;/SupportCalls Reports/&lt;name&gt;.xml that
        /// LoadUserReports lists and OpenCustomReport reads (or the file given, by Save to File): the
        /// DIMENSIONS list of hierarchy display names and the MEASURES list of measure display names,
        /// one an element. The reader (ShowReportChartDynamic, ShowReportGridDynamic) lays the
        /// hierarchies on the rows and the columns by turns, beginning with the rows, so the n-th row
        /// hierarchy of the view shown is written at place 2n and the n-th column one at 2n+1.
        /// </summary>
        private void SaveCustomReport(string strReportName, ref Dictionary<string, string> colRows, ref Dictionary<string, string> colColumns, string strFileName = null)
        {
            if (strFileName == null)
            {
                string strFolder = Path.Combine(modGetDefaultFolders.GetSpecialFolderPath(modGetDefaultFolders.enuCSIDLPhysical.Personal), "SupportCalls Reports");
                Directory.CreateDirectory(strFolder);
                strFileName = Path.Combine(strFolder, strReportName + ".xml");
            }
            SydeMex.WinForms.TAxesLayout layout = (tcOLAP.SelectedTab == tabChart ? (SydeMex.WinForms.TCustomOLAPControl)TolapChart1 : TolapGrid1).AxesLayout;
            List<string> rows = layout.RowAxis.Select(h => h.DisplayName).ToList();
            List<string> columns = layout.ColumnAxis.Select(h => h.DisplayName).ToList();
            var xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("REPORT");
            xmlDoc.AppendChild(root);
            XmlNode dimensions = root.AppendChild(xmlDoc.CreateElement("DIMENSIONS"));
            foreach (string name in colRows.Values.OrderBy(n => rows.Contains(n) ? 2 * rows.IndexOf(n) : columns.Contains(n) ? 2 * columns.IndexOf(n) + 1 : int.MaxValue))
                dimensions.AppendChild(xmlDoc.CreateElement("DIMENSION")).InnerText = name;
            XmlNode measures = root.AppendChild(xmlDoc.CreateElement("MEASURES"));
            foreach (string name in colColumns.Values)
                measures.AppendChild(xmlDoc.CreateElement("MEASURE")).InnerText = name;
            xmlDoc.Save(strFileName);
        }
    }
}
