/*
 * Renders one knowledge base entry on the first load. The category query value picks an XML file
 * under the Bin folder, and the type and id values select a problemtype element in it. The
 * element's first attribute becomes the question heading and its third the body inside spanKB. Any
 * exception while loading or querying is swallowed, leaving the span as it was.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.IO;

public class showKB : System.Web.UI.Page {
    protected HtmlGenericControl spanKB;

    public showKB() {
        Load += new EventHandler(Page_Load);
    }

    protected void Page_Load(object sender, System.EventArgs e) {
        if (IsPostBack == false) listArticles(Request.QueryString["category"], Request.QueryString["type"], Request.QueryString["id"]);
    }

    private void listArticles(string strCategory, string strType, string strKBid) {
        string sPath = Path.Combine(Server.MapPath("."), "Bin", "Data_" + strCategory + ".xml");
        try {
            // The trailing separator makes the prefix test reject sibling folders such as Bin2,
            // and a category that resolves outside Bin returns with no output.
            string sBase = Path.GetFullPath(Path.Combine(Server.MapPath("."), "Bin") + Path.DirectorySeparatorChar);
            if (!Path.GetFullPath(sPath).StartsWith(sBase, StringComparison.OrdinalIgnoreCase)) return;
            FileInfo fi = new FileInfo(sPath);
            if (fi.Exists) {
                XmlDocument xmlDocObj = new XmlDocument();
                XmlNodeList productNodes = null;
                xmlDocObj.Load(sPath);
                if (xmlDocObj.ChildNodes.Count > 0) {
                    productNodes = xmlDocObj.SelectNodes("//ProblemsData/problemtype[@type=" + XPathLiteral(strType) + " and @id=" + XPathLiteral(strKBid) + "]");
                    if (productNodes != null)
                        if (productNodes.Count > 0) {
                            XmlNode node = productNodes.Item(0);
                            spanKB.InnerHtml = "<font size='4' color=\"#008000\"><b>Q. " + node.Attributes.Item(0).Value +
                                                "</b></font><br><br>" + node.Attributes.Item(2).Value;
                            node = null;
                        } else {
                            spanKB.InnerHtml = @"<b>The requested knowledge base is not available!</b>";
                        }
                }
                fi = null;
                productNodes = null;
                spanKB.Visible = true;
            }
        } catch (Exception) {
        }
    }

    /// <summary>
    /// Null becomes an empty string. A value with both quote kinds is split on single quotes, so
    /// a'b"c gives concat('a',"'",'b"c'), where a double-quoted piece supplies each single quote.
    /// </summary>
    private static string XPathLiteral(string value) {
        if (value == null) value = "";
        if (value.IndexOf('\'') < 0) return "'" + value + "'";
        if (value.IndexOf('"') < 0) return "\"" + value + "\"";
        return "concat('" + value.Replace("'", "',\"'\",'") + "')";
    }
}
