using System.Collections.Generic;
using System.IO;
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
        /// LoadUserReports lists and OpenCustomReport reads: the DIMENSIONS list of hierarchy display
        /// names and the MEASURES list of measure display names, one an element.
        /// </summary>
        private void SaveCustomReport(string strReportName, ref Dictionary<string, string> colRows, ref Dictionary<string, string> colColumns)
        {
            string strFolder = Path.Combine(modGetDefaultFolders.GetSpecialFolderPath(modGetDefaultFolders.enuCSIDLPhysical.Personal), "SupportCalls Reports");
            Directory.CreateDirectory(strFolder);
            var xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("REPORT");
            xmlDoc.AppendChild(root);
            XmlNode dimensions = root.AppendChild(xmlDoc.CreateElement("DIMENSIONS"));
            foreach (string name in colRows.Values)
                dimensions.AppendChild(xmlDoc.CreateElement("DIMENSION")).InnerText = name;
            XmlNode measures = root.AppendChild(xmlDoc.CreateElement("MEASURES"));
            foreach (string name in colColumns.Values)
                measures.AppendChild(xmlDoc.CreateElement("MEASURE")).InnerText = name;
            xmlDoc.Save(Path.Combine(strFolder, strReportName + ".xml"));
        }
    }
}
