/*
 * An ASP.NET page that collects a support request and saves it as an XML file. On first load it
 * fills the category and asset drop-downs from XML files in the Bin folder and shows or hides the
 * asset and custom field tables according to app settings. Picking a category refills the
 * problem-type list, and picking a problem type shows links to matching articles. On submit it
 * checks the subject and description, then CreateXMLRequest builds a SupportRequest document,
 * WriteSupportCaseXML fills it from the form and the attachment names held in a hidden field, and
 * the file is saved under Temp before redirecting to the confirmation page.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Xml;
using System.Xml.XPath;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using global::System.Xml.Schema;

public class _SupportRequest : System.Web.UI.Page
{
    #region Declaration

    protected ScriptManager ScriptManager1;
    protected UserControl TopHeader;
    protected Label lblCaseWarning;
    protected TextBox txtSubject;
    protected InnovaStudio.WYSIWYGEditor oEdit1;
    protected RequiredFieldValidator req4;
    protected TextBox txtCallerName;
    protected RegularExpressionValidator reg2;
    protected TextBox txtCallerEmail;
    protected TextBox txtCallerAddress;
    protected TextBox txtCallerPhone;
    protected TextBox txtCallerMobile;
    protected TextBox txtCallerCompany;
    protected Label lblMyField1;
    protected TextBox txtMyField1;
    protected Label lblMyField2;
    protected TextBox txtMyField2;
    protected Label lblMyField3;
    protected TextBox txtMyField3;
    protected Label lblMyField4;
    protected TextBox txtMyField4;
    protected HtmlTable TableMyFields;
    private DropDownList _ddlAsset;
    protected Label lblAssetName;
    protected DropDownList ddlAssetName;
    protected Label lblAssetField2;
    protected DropDownList ddlAssetField2;
    protected Label lblAssetField3;
    protected DropDownList ddlAssetField3;
    protected Label lblAssetField4;
    protected TextBox txtAssetField4;
    protected Label lblAssetField5;
    protected TextBox txtAssetField5;
    protected HtmlTable tableAsset;
    private Button _btnSubmit;
    protected HtmlInputReset Reset1;
    protected TextBox TextBox1;
    protected HiddenField HiddenField1;
    protected DropDownList ddlProblemCategory;
    private DropDownList _ddlProblemType;
    protected HtmlGenericControl spanKBs;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm Form1;

    /// <summary>
    /// Attachment file names split out of HiddenField1 by FromString and read back by
    /// WriteSupportCaseXML. A new page object serves each request, so the list starts empty on
    /// every submit.
    /// </summary>
    ArrayList dicList = new ArrayList(); 
    /// <summary>
    /// Placeholder added as the first item of each list, so SelectedIndex 0 means nothing was
    /// chosen.
    /// </summary>
    private static string CHOOSE = "--Choose--";
    private static string CASESOURCE = "Web Form";

    /// <summary>
    /// Hooks Page_Load to the Load event, so the initial fill runs on every request.
    /// </summary>
    public _SupportRequest()
    {
        this.Load += new EventHandler(Page_Load);
    }

    /// <summary>
    /// The setter unhooks the handler from the control it replaces and hooks it onto the new one,
    /// so only the currently assigned list raises ddlAsset_SelectedIndexChanged. btnSubmit and
    /// ddlProblemType below follow the same pattern.
    /// </summary>
    protected virtual DropDownList ddlAsset
    {
        get { return _ddlAsset; }
        set
        {
            if (_ddlAsset != null)
                _ddlAsset.SelectedIndexChanged -= new EventHandler(ddlAsset_SelectedIndexChanged);
            _ddlAsset = value;
            if (_ddlAsset != null)
                _ddlAsset.SelectedIndexChanged += new EventHandler(ddlAsset_SelectedIndexChanged);
        }
    }

    protected virtual Button btnSubmit
    {
        get { return _btnSubmit; }
        set
        {
            if (_btnSubmit != null)
                _btnSubmit.Click -= new EventHandler(btnSubmit_Click);
            _btnSubmit = value;
            if (_btnSubmit != null)
                _btnSubmit.Click += new EventHandler(btnSubmit_Click);
        }
    }

    protected virtual DropDownList ddlProblemType
    {
        get { return _ddlProblemType; }
        set
        {
            if (_ddlProblemType != null)
                _ddlProblemType.SelectedIndexChanged -= new EventHandler(ddlProblemType_SelectedIndexChanged);
            _ddlProblemType = value;
            if (_ddlProblemType != null)
                _ddlProblemType.SelectedIndexChanged += new EventHandler(ddlProblemType_SelectedIndexChanged);
        }
    }

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)HttpContext.Current.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return HttpContext.Current.ApplicationInstance; }
    }    

    #endregion    
    
    #region Events

    protected void ddlProblemCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Refills the type list from the text of the chosen category; picking the placeholder
        // passes "--Choose--", which no row is expected to match.
        ddlProblemCategory.Enabled = true;
        fillProblemType(ddlProblemCategory.SelectedItem.Text.Trim());
    }

    /// <summary>
    /// Rebuilds ddlProblemType from ProblemTypes.xml, where column 0 is the type name and column 1
    /// is its category. The placeholder is added even when the file is missing; in that case the
    /// list holds only the placeholder and its Enabled state is not changed.
    /// </summary>
    private void fillProblemType(string strCategory)
    {
        DataSet ds = new DataSet();
        int count = 0;

        ddlProblemType.Items.Clear();

        ListItem li = new ListItem();
        li.Text = CHOOSE;
        ddlProblemType.Items.Add(li);

       
        string sFile = Path.Combine(Server.MapPath("."), "Bin", "ProblemTypes.xml");
        FileInfo info = new System.IO.FileInfo(sFile);
        if (info.Exists)
        {
            ds.ReadXml(sFile);
            int loop1 = 0;
            int loop2 = ds.Tables[0].Rows.Count - 1;
            for (count = loop1; count <= loop2; count++)
            {
                // Binary, case-sensitive match: a row ("Printer", "Hardware") is added for
                // "Hardware" but not for "hardware".
                if (Operators.ConditionalCompareObjectEqual(ds.Tables[0].Rows[count][1], strCategory, false))
                {
                    li = new ListItem();
                    li.Text = Convert.ToString(ds.Tables[0].Rows[count][0]);
                    ddlProblemType.Items.Add(li);
                }
            }
            // This tests the row count of the whole file, not the number of matches, so the list
            // is enabled whenever the file has any rows.
            if (ds.Tables[0].Rows.Count > 0)
                ddlProblemType.Enabled = true;
            else
            {
                ddlProblemType.Enabled = false;
            }
        }

        info = null;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first GET; on postbacks the lists and table visibility come back from
        // view state.
        if (!IsPostBack)
        {
            fillDropDownFields(ref ddlProblemCategory, "ProblemCategories.xml");
            fillDropDownFields(ref ddlAssetName, "AssetDetails.xml");
            fillDropDownFields(ref ddlAssetField2, "AssetField2List.xml");
            fillDropDownFields(ref ddlAssetField3, "AssetField3List.xml");

            // Only the exact string "1" shows the table; a missing key or any other value hides
            // it. ShowAssetFields(false) starts in the mode that shows the existing-asset name
            // list.
            if (ConfigurationManager.AppSettings["ShowAssetFields"] == "1")
            {
                SetAssetFieldsCaption();
                ShowAssetFields(false);
                tableAsset.Visible = true;
            }
            else
                tableAsset.Visible = false;

            if (ConfigurationManager.AppSettings["ShowMyFields"] == "1")
            {
                SetCustomFieldsCaption();              
                TableMyFields.Visible = true;
            }
            else
                TableMyFields.Visible = false;
        }
    }

    /// <summary>
    /// Fills a list with the placeholder followed by column 0 of each row in the named Bin XML
    /// file. If the file is missing, the cleared list is left with no items at all, not even the
    /// placeholder.
    /// </summary>
    private void fillDropDownFields(ref DropDownList ddl, string strXMLName)
    {
        DataSet ds = new DataSet();
        int count = 0;

        // Every caller runs inside the first-load branch, so in practice the list is always
        // cleared first.
        if (!IsPostBack)
            ddl.Items.Clear();

        string sFile = Path.Combine(Server.MapPath("."), "Bin", strXMLName);
        FileInfo info = new System.IO.FileInfo(sFile);
        if (info.Exists)
        {
            ds.ReadXml(sFile);

            ListItem li = new ListItem();
            li.Text = CHOOSE;
            ddl.Items.Add(li);
            int loop1 = 0;
            int loop2 = ds.Tables[0].Rows.Count - 1;
            for (count = loop1; count <= loop2; count++)
            {
                li = new ListItem();
                li.Text = Convert.ToString(ds.Tables[0].Rows[count][0]);
                ddl.Items.Add(li);
            }
        }

        info = null;
    }

    public void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            // Both checks stop before anything is written, leaving the form filled in with the
            // warning shown.
            if (txtSubject.Text.Trim() == "")
            {
                lblCaseWarning.Text = "Please specify a subject for the support request!";
                lblCaseWarning.Visible = true;
                return;
            }

            if (Strings.Trim(oEdit1.Text) == "")
            {
                lblCaseWarning.Text = "Please describe the problem!";
                lblCaseWarning.Visible = true;
                return;
            }

            // The document is saved to disk before the redirect, so the confirmation page is only
            // reached after a successful save.
            CreateXMLRequest("SCO_NEWSUPPORTREQUEST");
            Response.Redirect("Confirmation.aspx?mode=1");
        }
        catch (Exception exp)
        {
            // Any failure while building or saving the file, such as an unwritable Temp folder,
            // ends here, and the user stays on the form.
            lblCaseWarning.Text = "Unable to send the support request. Please try again.";
            lblCaseWarning.Visible = true;
        }
    }
    /// <summary>
    /// Splits JoinedList on strSeparator (CRLF by default) and appends each non-empty piece to
    /// dicList. For example, "a.txt\r\n\r\nb.doc" adds "a.txt" and "b.doc", because the empty piece
    /// between the two line breaks is skipped. An empty string adds nothing.
    /// </summary>
    public void FromString(string JoinedList, string strSeparator = "\r\n")
    {
        if (JoinedList != "")
        {
            object Numbers;
            Numbers = Strings.Split(JoinedList, strSeparator);
            foreach (var Number in ((IEnumerable)Numbers))
            {
                if (Conversions.ToString(Number) != "")
                {
                    dicList.Add(Conversions.ToString(Number));
                }
            }
        }
    }
    /// <summary>
    /// Missing app-setting keys leave the matching label without a caption.
    /// </summary>
    protected void SetCustomFieldsCaption()
    {        
        lblMyField1.Text = ConfigurationManager.AppSettings["MyField1Title"];
        lblMyField2.Text = ConfigurationManager.AppSettings["MyField2Title"];
        lblMyField3.Text = ConfigurationManager.AppSettings["MyField3Title"];
        lblMyField4.Text = ConfigurationManager.AppSettings["MyField4Title"];
    }

    protected void SetAssetFieldsCaption()
    {

        lblAssetField2.Text = ConfigurationManager.AppSettings["AssetField2Title"];
        lblAssetField3.Text = ConfigurationManager.AppSettings["AssetField3Title"];
        lblAssetField4.Text = ConfigurationManager.AppSettings["AssetField4Title"];
        lblAssetField5.Text = ConfigurationManager.AppSettings["AssetField5Title"];
    }

    /// <summary>
    /// Switches between two exclusive modes: false shows only the asset-name list, and true hides
    /// it and shows asset fields 2 to 5 with their labels.
    /// </summary>
    protected void ShowAssetFields(bool blnNew)
    {
        ddlAssetName.Visible = !blnNew;
        lblAssetName.Visible = !blnNew;
        ddlAssetField2.Visible = blnNew;
        ddlAssetField3.Visible = blnNew;
        txtAssetField4.Visible = blnNew;
        txtAssetField5.Visible = blnNew;

        lblAssetField2.Visible = blnNew;
        lblAssetField3.Visible = blnNew;
        lblAssetField4.Visible = blnNew;
        lblAssetField5.Visible = blnNew;

    }


    protected void ddlAsset_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetAssetFieldsCaption();

        // Index 0 selects the existing-asset mode; any other index shows the fields for describing
        // a new asset.
        if (ddlAsset.SelectedIndex == 0)
        {
            ShowAssetFields(false);
        }
        else
        {

            ShowAssetFields(true);
        }
    }


    /// <summary>
    /// Builds the request document: an XML declaration, then a SupportRequest root holding
    /// Operation and two empty parameters, followed by the case fields that WriteSupportCaseXML
    /// adds.
    /// </summary>
    protected void CreateXMLRequest(string strOperationKeyword)
    {
        XmlDocument doc = new XmlDocument();

        doc.AppendChild(doc.CreateProcessingInstruction("xml", "version=\"1.0\""));

        XmlElement root;
        XmlElement parent;
        XmlNode node;        

        root = doc.CreateElement("SupportRequest");
        parent = root;
        //Operation
        node = parent.AppendChild(doc.CreateElement("Operation"));
        node.InnerText = strOperationKeyword;
        //Parameter1
        node = parent.AppendChild(doc.CreateElement("Parameter1"));
        node.InnerText = "";
        //Parameter2
        node = parent.AppendChild(doc.CreateElement("Parameter2"));
        node.InnerText = "";

        parent = null;

        WriteSupportCaseXML(ref doc, ref root);
        // WriteSupportCaseXML has already appended root. AppendChild on a node that is already in
        // the tree moves it instead of copying it, so the document still has exactly one root.
        doc.AppendChild(root);
        // The file name is the current time in the server culture's text form, with "/", ":" and
        // spaces turned into dots. For example, a time part "12:05:07" becomes "12.05.07"; other
        // separators are kept as they are.
        doc.Save(Path.Combine(Server.MapPath("."), "Temp", "SupportRequest_" + Strings.Replace(Strings.Replace(Strings.Replace(Conversions.ToString(DateAndTime.Now), "/", ".", 1, -1, CompareMethod.Binary), ":", ".", 1, -1, CompareMethod.Binary), " ", ".", 1, -1, CompareMethod.Binary) + ".xml"));

        doc = null;
        root = null;
        node = null;
    }

    /// <summary>
    /// Appends the case elements under objParent in a fixed order, then attaches objParent to the
    /// document. SelectedItem is read from every drop-down, so each list must hold at least one
    /// item.
    /// </summary>
    public void WriteSupportCaseXML(ref XmlDocument objXMLDoc, ref System.Xml.XmlElement objParent)
    {
        XmlElement parent = objParent;
        XmlNode node;

        //Case source
        node = parent.AppendChild(objXMLDoc.CreateElement("CaseSource"));
        node.InnerText = CASESOURCE;

        //Problem Category list
        node = parent.AppendChild(objXMLDoc.CreateElement("ProblemCategory"));
        node.InnerText = ddlProblemCategory.SelectedItem.Text.Trim();

        //Problem Type list
        node = parent.AppendChild(objXMLDoc.CreateElement("ProblemType"));
        node.InnerText = ddlProblemType.SelectedItem.Text.Trim();

        //Asset Type
        node = parent.AppendChild(objXMLDoc.CreateElement("AssetType"));
        // Written as a number: "0" for an existing asset, and otherwise the index of the chosen
        // asset type.
        node.InnerText = Conversions.ToString(ddlAsset.SelectedIndex);

        string assetname1;
        string assetname2;
        string assetname3;
        string assetVal4;
        string assetVal5;

        // Only one mode's values are sent. Index 0 sends only the chosen asset name, and any other
        // index sends fields 2 to 5 with an empty AssetName.
        if (ddlAsset.SelectedIndex == 0)
        {
            assetname1 = "";
            assetname2 = "";
            assetname3 = "";
            assetVal4 = "";
            assetVal5 = ddlAssetName.SelectedItem.Text.Trim();
        }
        else
        {
            assetname1 = ddlAssetField2.SelectedItem.Text.Trim();
            assetname2 = ddlAssetField3.SelectedItem.Text.Trim();
            assetname3 = txtAssetField4.Text;
            assetVal4 = txtAssetField5.Text;
            assetVal5 = "";
        }
        
        // The variable names are offset from the element names: assetVal5 goes to AssetName,
        // assetname1 to AssetField2, assetname2 to AssetField3, assetname3 to AssetField4 and
        // assetVal4 to AssetField5.
        node = parent.AppendChild(objXMLDoc.CreateElement("AssetName"));
        node.InnerText = assetVal5;

        node = parent.AppendChild(objXMLDoc.CreateElement("AssetField2"));
        node.InnerText = assetname1;

        node = parent.AppendChild(objXMLDoc.CreateElement("AssetField3"));
        node.InnerText = assetname2;
        
        node = parent.AppendChild(objXMLDoc.CreateElement("AssetField4"));
        node.InnerText = assetname3;

        node = parent.AppendChild(objXMLDoc.CreateElement("AssetField5"));
        node.InnerText = assetVal4;

        //Caller Name
        node = parent.AppendChild(objXMLDoc.CreateElement("CallerName"));
        node.InnerText = txtCallerName.Text;

        //Caller Email
        node = parent.AppendChild(objXMLDoc.CreateElement("CallerEmail"));
        node.InnerText = txtCallerEmail.Text;

        //Caller Address
        node = parent.AppendChild(objXMLDoc.CreateElement("CallerAddress"));
        node.InnerText = txtCallerAddress.Text;

        //Caller Mobile
        node = parent.AppendChild(objXMLDoc.CreateElement("CallerMobile"));
        node.InnerText = txtCallerMobile.Text;

        //Caller Company
        node = parent.AppendChild(objXMLDoc.CreateElement("CallerCompany"));
        node.InnerText = txtCallerCompany.Text;

        //Caller Phone
        node = parent.AppendChild(objXMLDoc.CreateElement("CallerPhone"));
        node.InnerText = txtCallerPhone.Text;

        //Subject
        node = parent.AppendChild(objXMLDoc.CreateElement("Subject"));
        node.InnerText = txtSubject.Text;

        //CustomField1
        node = parent.AppendChild(objXMLDoc.CreateElement("MyField1"));
        node.InnerText = txtMyField1.Text;
        //CustomField2
        node = parent.AppendChild(objXMLDoc.CreateElement("MyField2"));
        node.InnerText = txtMyField2.Text;
        //CustomField3
        node = parent.AppendChild(objXMLDoc.CreateElement("MyField3"));
        node.InnerText = txtMyField3.Text;
        //CustomField4
        node = parent.AppendChild(objXMLDoc.CreateElement("MyField4"));
        node.InnerText = txtMyField4.Text;

        //Problem Details
        node = parent.AppendChild(objXMLDoc.CreateElement("Description"));
        // The editor's HTML is stored as text; the InnerText setter escapes markup characters, so
        // the tags do not become XML elements.
        node.InnerText = oEdit1.Text;

        //Attachment
        node = parent.AppendChild(objXMLDoc.CreateElement("Attachments"));
        // HiddenField1 carries the uploaded file names separated by CRLF; FromString adds them to
        // dicList.
        this.FromString(this.HiddenField1.Value);
        if (dicList.Count > 0)
        {
            int loop4 = 0;
            int loop5 = dicList.Count - 1;
            string strList = "";
            // Resolved once with a trailing separator so the prefix test below cannot match a
            // sibling folder whose name merely starts with "Temp".
            string tempFolder = Path.GetFullPath(Path.Combine(Server.MapPath("."), "Temp") + Path.DirectorySeparatorChar);
            for (int count4 = loop4; count4 <= loop5; count4++)
            {
                string sFile = Path.Combine(Server.MapPath("."), "Temp", Conversions.ToString(dicList[count4]));
                FileInfo info = new System.IO.FileInfo(sFile);
                // Only files that exist and resolve inside the Temp folder are listed; a name such
                // as "..\x" resolves outside it and is dropped, and the StartsWith check relies on
                // tempFolder ending in a separator.
                if (info.Exists && info.FullName.StartsWith(tempFolder, StringComparison.OrdinalIgnoreCase))
                {
                    if (strList == "")
                        strList = Conversions.ToString(dicList[count4]);
                    else
                    {
                        // Accepted names are joined with "/": if "a.txt" and "b.doc" both pass,
                        // the element holds "a.txt/b.doc". If none pass, Attachments stays empty.
                        strList = Conversions.ToString((Operators.ConcatenateObject(strList + "/", dicList[count4])));
                    }
                }
                info = null;
            }
            node.InnerText = strList;
        }

        parent = null;
        // Attaches the filled root to the document; CreateXMLRequest then appends it again, which
        // only moves it.
        objXMLDoc.AppendChild(objParent);

    }

    /// <summary>
    /// Reads Data_&lt;category&gt;.xml from Bin, where column 0 is the article title, column 1 its
    /// problem type and column 3 its id. It builds links for every row whose type matches the
    /// selected type, ignoring case, and puts them into spanKBs.
    /// </summary>
    private void listArticles()
    {
        DataSet ds = new DataSet();
        int count = 0;

     
        // The raw category text becomes part of the file name, so selecting the placeholder looks
        // for "Data_--Choose--.xml", which normally does not exist.
        string sFile = Path.Combine(Server.MapPath("."), "Bin", "Data_" + ddlProblemCategory.SelectedItem.Text + ".xml");

        try
        {
            FileInfo info = new System.IO.FileInfo(sFile);
            // When the file is missing, spanKBs keeps whatever it showed before.
            if (info.Exists)
            {
                ds.ReadXml(sFile);

                string strList = "";
                string data;
                int loop1 = 0;
                int loop2 = ds.Tables[0].Rows.Count - 1;
                for (count = loop1; count <= loop2; count++)
                {
                    if (Operators.ConditionalCompareObjectEqual(Strings.UCase(Conversions.ToString(ds.Tables[0].Rows[count][1])), Strings.UCase(ddlProblemType.SelectedItem.Text), false))
                    {
                        data = Conversions.ToString(ds.Tables[0].Rows[count][0]);

                        // A row ("Reset password", "Login", _, "17") under category "Accounts"
                        // appends <a target="_blank"
                        // href='ShowKB.aspx?category=Accounts&type=Login&id=17 '>Reset
                        // password</a>, preceded by a line break and the kb.gif icon. The category
                        // and type are encoded by WebFriendlyEncode; the id and title are inserted
                        // unchanged.
                        strList = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(string.Concat(string.Concat(string.Concat(string.Concat(strList + "<br><img src='images\\kb.gif'>&nbsp;<a target=\"_blank\" href='ShowKB.aspx?category=", WebFriendlyEncode(ddlProblemCategory.SelectedItem.Text)), "&type="), WebFriendlyEncode(Conversions.ToString(ds.Tables[0].Rows[count][1]))), "&id="), ds.Tables[0].Rows[count][3]), " '>"), data), "</a>"));
                    }
                }
                // The heading is added only when at least one article matched. With no match, the
                // span is set to empty text but still made visible.
                if (strList != "")
                    strList = "<br><b>Related articles on the selected problems:</b>" + strList;

                spanKBs.InnerHtml = strList;
                spanKBs.Visible = true;
            }
        }
        catch (Exception ex)
        {
        }
    }

    protected void ddlProblemType_SelectedIndexChanged(object sender, EventArgs e)
    {
        listArticles();
    }

    /// <summary>
    /// Percent-encodes the characters that would break a query-string value. "%" is replaced first
    /// so that escapes added later are not encoded again; for example, "A&amp;B C" becomes
    /// "A%26B%20C". If "%" were handled last, the "%26" would turn into "%2526".
    /// </summary>
    protected string WebFriendlyEncode(string strRawMessage)
    {
        string FComments = Strings.Replace(strRawMessage, "%", "%25", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, ";", "%3B", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, "?", "%3F", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, @"/", "%2F", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, ":", "%3A", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, "$", "%24", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, ",", "%2C", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, "<", "%3C", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, ">", "%3E", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, "~", "%7E", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, "&", "%26", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, "+", "%2B", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, "#", "%23", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, "=", "%3D", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, " ", "%20", 1, -1, CompareMethod.Binary);
        FComments = Strings.Replace(FComments, "'", "%27", 1, -1, CompareMethod.Binary);

        return FComments;
    }   
    #endregion
}
