/*
 * Lets a customer who is logged in file a support case, and saves the form as an XML request file.
 * On first load it reads the customer's email from session state and fills the drop-down lists
 * from XML files in the Bin folder. It also shows or hides the asset and custom field tables
 * according to app settings. On postbacks, changing the category refills the problem types,
 * changing the problem type lists matching knowledge-base links, and changing the asset mode
 * switches between a registered-asset list and new-asset fields. On submit it checks the subject
 * and description, builds a SupportRequest document with attachment names taken from a hidden
 * field, saves it under Temp with a timestamp name and redirects to a confirmation page.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Xml;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

public partial class _newCase : System.Web.UI.Page
{
    /// <summary>
    /// Holds the attachment names split out of HiddenField1 by FromString. It starts empty because
    /// ASP.NET builds a new page object for each request.
    /// </summary>
    private System.Collections.ArrayList dicList;
    /// <summary>
    /// Placeholder text placed first in a list, ahead of the items read from XML.
    /// </summary>
    const string CHOOSE = "--Choose--";
    /// <summary>
    /// Written into the CaseSource element of every request file.
    /// </summary>
    const string CASESOURCE = "Web Form";
    public _newCase()
    {
        this.Load += new System.EventHandler(Page_Load);
        // Control events are wired in Init, so the handlers are attached before postback change
        // and click events are raised.
        this.Init += new System.EventHandler(WireControlEvents);
        dicList = new System.Collections.ArrayList();
    }
    private void WireControlEvents(object sender, System.EventArgs e)
    {
        // ddlAsset and ddlProblemType post back on change through these handlers. btnSubmit builds
        // and saves the request.
        ddlAsset.SelectedIndexChanged += new System.EventHandler(ddlAsset_SelectedIndexChanged);
        btnSubmit.Click += new System.EventHandler(btnSubmit_Click);
        ddlProblemType.SelectedIndexChanged += new System.EventHandler(ddlProblemType_SelectedIndexChanged);
    }
	protected void ddlProblemCategory_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		ddlProblemCategory.Enabled = true;
		// The trimmed category text is matched against column 1 of ProblemTypes.xml in
		// fillProblemType.
		fillProblemType(ddlProblemCategory.SelectedItem.Text.Trim());
	}
	//Fills the Problem Type drop down list depending on the Category Selected
	//**********************************************************************
	void fillProblemType(string strCategory)
	{
		DataSet ds = new DataSet();
		int i = 0;
		//Clear items in drop down list
		ddlProblemType.Items.Clear();
		// The list is cleared and the placeholder is added even when the XML file is missing, so
		// the list then holds only the placeholder.
		ListItem li = new ListItem();
		li.Text = CHOOSE;
		ddlProblemType.Items.Add(li);
		//Check if XML file exists
		string strFileIO = Path.Combine(Server.MapPath("."), "Bin", "ProblemTypes.xml");
		FileInfo fi = new FileInfo(strFileIO);
		if (fi.Exists)
		{
			//Load XML file and fill drop down list, if items for this category exist
			ds.ReadXml(strFileIO);
			for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
			{
				// Column 1 holds the category and column 0 the type name. For example, a row
				// ("Printer jam", "Hardware") adds "Printer jam" when the category is "Hardware".
				// The row value is compared untrimmed against the trimmed category.
				if (ds.Tables[0].Rows[i][1].Equals(strCategory))
				{
					li = new ListItem();
					li.Text = Convert.ToString(ds.Tables[0].Rows[i][0]);
					ddlProblemType.Items.Add(li);
				}
			}
            // The list is enabled whenever the file has any rows, even if none match this
            // category. In that case only the placeholder can be chosen.
            if (ds.Tables[0].Rows.Count > 0) ddlProblemType.Enabled = true; else ddlProblemType.Enabled = false;
		}
		fi = null;
	}
	//Fill the new case form with user and problem category details, if page is loaded for the first time and user is logged in,
	//else, redirect to login screen
	//*************************************************************************
	protected void Page_Load(object sender, System.EventArgs e)
	{
		if (IsPostBack == false)
		{
			// A missing session value sends the user to the login page. Response.Redirect(string)
			// ends the response, so the code below does not run for that user.
			if (Session["CustomerSession"] == null)
			{
				Response.Redirect("login.aspx");
			}
			else
			{
				//Get email address from session variable and fill label control
				lblCustomerEmail.Text = Convert.ToString(Session["CustomerSession"]);
			}

			// The label is hidden but keeps the email text, which WriteSupportCaseXML later writes
			// as CallerEmail.
			lblCustomerEmail.Visible = false;
			//************************
			//Fill 'Problem Category' within page load, depending on its state 
			fillDropDownFields(ref ddlProblemCategory, "ProblemCategories.xml");
			//Fill 'Asset Name' within page load, depending on its state 
			fillDropDownFields(ref ddlAssetName, "AssetDetails.xml");
			//Fill 'Asset Field 2' within page load, depending on its state 
			fillDropDownFields(ref ddlAssetField2, "AssetField2List.xml");
			//Fill 'Asset Field 3' within page load, depending on its state 
			fillDropDownFields(ref ddlAssetField3, "AssetField3List.xml");
			//Hide or Show Asset Fields, depending on the value in the Web.Config file
			if (ConfigurationManager.AppSettings["ShowAssetFields"] == "1")
			{
				// The captions come from app settings. ShowAssetFields(false) starts with the
				// registered-asset list shown, the same state ddlAsset_SelectedIndexChanged sets
				// for index 0.
				SetAssetFieldsCaption();
				ShowAssetFields(false);
				tableAsset.Visible = true;
			}
			else
			{
				tableAsset.Visible = false;
			}
            // Only the exact value "1" shows the custom fields. A missing key reads as null and
            // hides the table.
            if (ConfigurationManager.AppSettings["ShowMyFields"] == "1")
            {
                SetCustomFieldsCaption();
                TableMyFields.Visible = true;
                
            }
            else
            {
                TableMyFields.Visible = false;
            }
		}
	}
    //*************************************************************************
    protected void SetCustomFieldsCaption()
    {
        // A missing key gives a null label text.
        lblMyField1.Text = ConfigurationManager.AppSettings["MyField1Title"];
        lblMyField2.Text = ConfigurationManager.AppSettings["MyField2Title"];
        lblMyField3.Text = ConfigurationManager.AppSettings["MyField3Title"];
        lblMyField4.Text = ConfigurationManager.AppSettings["MyField4Title"];
    }
    private void fillDropDownFields(ref DropDownList ddl, string strXMLName)
    {
        //Checks if XML file exists. If yes, loads the XML file and fills the field name's drop down list
        DataSet ds = new DataSet();
        int i = 0;
        // The placeholder is added only when the file exists, so a missing file leaves the list
        // empty.
        if (IsPostBack == false) ddl.Items.Clear();
        string strFileIO = Path.Combine(Server.MapPath("."), "Bin", strXMLName);
        FileInfo fi = new FileInfo(strFileIO);
        if (fi.Exists)
        {
            ds.ReadXml(strFileIO);
            ListItem li = new ListItem();
            li.Text = CHOOSE;
            ddl.Items.Add(li);
            // Each row's column 0 becomes an item, in file order.
            for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                li = new ListItem();
                li.Text = Convert.ToString(ds.Tables[0].Rows[i][0]);
                ddl.Items.Add(li);
            }
        }
        fi = null;
    }
	#region Create Support Request.
	//****************************************************************
	//On submitting: 
	//   * All required problem details are written into the Request XML file in the Temp folder.
	//   * Then the user is redirected to a confirmation form
	public void btnSubmit_Click(object sender, System.EventArgs e)
	{
		try
		{
			// Strings.Trim treats null as empty, so a blank or whitespace-only subject is rejected
			// before anything is written.
			if (Strings.Trim(txtSubject.Text) == "")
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
			// Any exception while building or saving the XML is caught below, and the user stays
			// on the form with a warning.
			CreateXMLRequest("SCO_NEWCASE");
			Response.Redirect("Confirmation.aspx?mode=2");
		}

		catch (Exception ex)
		{
			lblCaseWarning.Text = "Unable to send the new case. Please try again.";
			lblCaseWarning.Visible = true;
		}

	}

	//****************************************************************************************
	//Split a string to an array by the specified delimiter, here vbcrlf.
	public void FromString(string JoinedList, string strSeparator = "\r\n")
	{
		string[] arrTmp;
		if (!string.IsNullOrEmpty(JoinedList))
		{
            // A limit of -1 means no limit on pieces. Empty pieces are skipped, so
            // "a.txt\r\n\r\nb.pdf" adds "a.txt" and "b.pdf". Items are appended to dicList, which
            // is not cleared first.
            arrTmp = Strings.Split(JoinedList, strSeparator, -1, CompareMethod.Binary);
			foreach (var varItem in arrTmp)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(varItem)))
                    dicList.Add(Convert.ToString(varItem));
            }
		}
	}
	#endregion
	//****************************************************************************************
	protected void SetAssetFieldsCaption()
	{
		lblAssetField2.Text = ConfigurationManager.AppSettings["AssetField2Title"];
		lblAssetField3.Text = ConfigurationManager.AppSettings["AssetField3Title"];
		lblAssetField4.Text = ConfigurationManager.AppSettings["AssetField4Title"];
		lblAssetField5.Text = ConfigurationManager.AppSettings["AssetField5Title"];
	}
	//****************************************************************************************
	protected void ShowAssetFields(bool blnNew)
	{
		// The registered-asset controls and the new-asset controls are always set to opposite
		// visibility.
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
	//****************************************************************************************
	protected void ddlAsset_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		SetAssetFieldsCaption();
		// Index 0 means a registered asset is picked from ddlAssetName. Any other index means
		// new-asset details are entered.
		if (ddlAsset.SelectedIndex == 0)
		{
			ShowAssetFields(false);
		}
		else
		{
			ShowAssetFields(true);
		}
	}
	//****************************************************************************************
	//"Web Form" is the source of this request!
	protected void CreateXMLRequest(string strOperationKeyword)
	{
		XmlDocument objXMLDoc = new XmlDocument();
		// The declaration is appended first so that it comes before the root element.
		objXMLDoc.AppendChild(objXMLDoc.CreateProcessingInstruction("xml", "version=\"1.0\""));
		XmlElement objRequestRoot = objXMLDoc.CreateElement("SupportRequest");
		XmlElement objParent = objRequestRoot;
		// Operation and two empty Parameter elements come first in the root. WriteSupportCaseXML
		// then appends the case fields after them.
		XmlNode objNode = objParent.AppendChild(objXMLDoc.CreateElement("Operation"));
		objNode.InnerText = strOperationKeyword;
		objNode = objParent.AppendChild(objXMLDoc.CreateElement("Parameter1"));
		objNode.InnerText = "";
		objNode = objParent.AppendChild(objXMLDoc.CreateElement("Parameter2"));
		objNode.InnerText = "";
		objParent = null;
		WriteSupportCaseXML(ref objXMLDoc, ref objRequestRoot);
		// WriteSupportCaseXML has already appended the root to the document. AppendChild on a node
		// already in the tree moves it, so the document keeps one root.
		objXMLDoc.AppendChild(objRequestRoot);
		// The name comes from the current date-time text with '/', ':' and spaces turned into
		// dots. Its exact form depends on the server culture.
		objXMLDoc.Save(Path.Combine(Server.MapPath("."), "Temp", "SupportRequest_" + Strings.Replace(Strings.Replace(Strings.Replace(Convert.ToString(DateAndTime.Now), "/", ".", 1, -1), ":", ".", 1, -1), " ", ".", 1, -1) + ".xml"));
		objXMLDoc = null;
		objRequestRoot = null;
		objNode = null;
	}
	//****************************************************************************************
	public void WriteSupportCaseXML(ref XmlDocument objXMLDoc, ref XmlElement objParent)
	{
		XmlElement SupportRequest = objParent;
		// The elements are written in a fixed order: case source, category, type, asset data,
		// caller, subject, description, the four custom fields, then attachments.
		XmlNode objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("CaseSource"));
		objNode.InnerText = CASESOURCE;

		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("ProblemCategory"));
		// SelectedItem is read without a null check. If a list has no items, this throws, and the
		// catch in btnSubmit_Click tells the user the case was not sent.
		objNode.InnerText = ddlProblemCategory.SelectedItem.Text.Trim();
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("ProblemType"));
		objNode.InnerText = ddlProblemType.SelectedItem.Text.Trim();
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("AssetType"));
		// AssetType stores the selected index as text, so "0" marks a registered asset.
		objNode.InnerText = Convert.ToString(ddlAsset.SelectedIndex);
		//registered assets were chosen, else
		//new assets details were requested
		string strField2 = null;
		string strField3 = null;
		string strField4 = null;
		string strField5 = null;
		string strAssetName = null;
		// Only one asset group is filled. The other group is written as empty strings.
		if (ddlAsset.SelectedIndex == 0)
		{
			strField2 = "";
			strField3 = "";
			strField4 = "";
			strField5 = "";
			strAssetName = ddlAssetName.SelectedItem.Text.Trim();
		}
		else
		{
            strField2 = ddlAssetField2.SelectedItem.Text.Trim();
            strField3 = ddlAssetField3.SelectedItem.Text.Trim();
            strField4 = txtAssetField4.Text;
            strField5 = txtAssetField5.Text;
			strAssetName = "";
		}
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("AssetName"));
		objNode.InnerText = strAssetName;
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("AssetField2"));
		objNode.InnerText = strField2;
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("AssetField3"));
		objNode.InnerText = strField3;
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("AssetField4"));
		objNode.InnerText = strField4;
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("AssetField5"));
		objNode.InnerText = strField5;
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("CallerEmail"));
		objNode.InnerText = lblCustomerEmail.Text;
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("Subject"));
		objNode.InnerText = txtSubject.Text;
		objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("Description"));
		objNode.InnerText = oEdit1.Text;
        objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("MyField1"));
        objNode.InnerText = txtMyField1.Text;
        objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("MyField2"));
        objNode.InnerText = txtMyField2.Text;
        objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("MyField3"));
        objNode.InnerText = txtMyField3.Text;
        objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("MyField4"));
        objNode.InnerText = txtMyField4.Text;
        // The Attachments element is always present. Its text stays empty when no names qualify.
        objNode = SupportRequest.AppendChild(objXMLDoc.CreateElement("Attachments"));
        //******
        FromString(HiddenField1.Value, "\r\n");
		int i = 0;
        string strFilename = "";
        string strAttachments = "";
        if (dicList.Count > 0)
        {
            FileInfo fi = default(FileInfo);
            // The trailing separator keeps the prefix check from matching a sibling folder whose
            // name starts with "Temp".
            string strTempFolder = Path.GetFullPath(Path.Combine(Server.MapPath("."), "Temp") + Path.DirectorySeparatorChar);
            for (i = 0; i <= dicList.Count -1; i++)
            {
                // GetFullPath resolves ".." segments, so a name such as "..\x.txt" resolves
                // outside Temp and fails the check below.
                strFilename = Path.GetFullPath(Path.Combine(Server.MapPath("."), "Temp", Convert.ToString(dicList[i])));
                fi = new FileInfo(strFilename);
                // Only names that exist as files inside Temp are kept, joined with "/". For
                // example, "a.txt", a missing "c.doc" and "b.pdf" give "a.txt/b.pdf". The names
                // are stored as given, not as full paths.
                if (fi.Exists && strFilename.StartsWith(strTempFolder, StringComparison.OrdinalIgnoreCase))
                        if (strAttachments == "")
                    strAttachments = Convert.ToString(dicList[i]);
                else
                    strAttachments = Convert.ToString(strAttachments + "/" + dicList[i]);
                
                fi = null;
            }
            objNode.InnerText = strAttachments;
        }

		SupportRequest = null;

		//Append 'Parent' element on to XML Document
		objXMLDoc.AppendChild(objParent);
	}
	//****************************************************************************************
	private void listArticles()
	{
		//***
		DataSet ds = new DataSet();
		int i = 0;
		//***
		string strFileIO = Path.Combine(Server.MapPath("."), "Bin", "Data_" + ddlProblemCategory.SelectedItem.Text + ".xml");
		// Any exception while reading or listing leaves spanKBs as it was, with no message shown.
		try
		{
			//Check if a knowledge base for this category exists. XML naming is hard-coded
			FileInfo fi = new FileInfo(strFileIO);
			if (fi.Exists)
			{
				//Load XML file and fill data list if an article matching the selected problem exists in the knowledge base
				ds.ReadXml(strFileIO);
				string strDivKB = "";
				string strHref = "";
                for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    // Column 1 holds the problem type, compared case-insensitively through UCase.
                    // Column 0 holds the article title used as link text, and column 3 holds the
                    // id.
                    if (Strings.UCase(Convert.ToString(ds.Tables[0].Rows[i][1]))==Strings.UCase(ddlProblemType.SelectedItem.Text))
						{
							strHref = Convert.ToString(ds.Tables[0].Rows[i][0]);
							// Category and type are encoded with WebFriendlyEncode for the query
							// string. The id and the title are inserted as they are.
							strDivKB = strDivKB + "<br><img src='images\\kb.gif'>&nbsp;<a target=\"_blank\" href='ShowKB.aspx?category=" + WebFriendlyEncode(ddlProblemCategory.SelectedItem.Text) + "&type=" + WebFriendlyEncode(Convert.ToString(ds.Tables[0].Rows[i][1])) + "&id=" + ds.Tables[0].Rows[i][3] + " '>" + strHref + "</a>";
						}
				}
                // The heading is added only when at least one article matched. Otherwise the span
                // is set to empty text and made visible.
                if (strDivKB != "") strDivKB = "<br><b>Related articles on the selected problems:</b>" + strDivKB;
				spanKBs.InnerHtml = strDivKB;
				spanKBs.Visible = true;
			}
		}
		catch (Exception ex)
		{
		}
	}
	
	protected void ddlProblemType_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Runs on each problem-type change, so the article list always reflects the current
		// category and type.
		listArticles();
	}

	//****************************************************************************************
	protected string WebFriendlyEncode(string strRawMessage)
	{
		//Encode input strings into an URL safe format, so that the user is not lost in translation somewhere on the URL=>XML=>HTML=>User way
		//****************************************************************************************
		string s = Strings.Replace(strRawMessage, "%", "%25", 1, -1);
		// The '%' escape above runs first, so the '%' signs these replacements add are not encoded
		// again. For example, "50% off" becomes "50%25%20off".
		s = Strings.Replace(s, ";", "%3B", 1, -1);
		s = Strings.Replace(s, "?", "%3F", 1, -1);
		s = Strings.Replace(s, "/", "%2F", 1, -1);
		s = Strings.Replace(s, ":", "%3A", 1, -1);
		s = Strings.Replace(s, "$", "%24", 1, -1);
		s = Strings.Replace(s, ",", "%2C", 1, -1);
		s = Strings.Replace(s, "<", "%3C", 1, -1);
		s = Strings.Replace(s, ">", "%3E", 1, -1);
		s = Strings.Replace(s, "~", "%7E", 1, -1);
		s = Strings.Replace(s, "&", "%26", 1, -1);
		s = Strings.Replace(s, "+", "%2B", 1, -1);
		s = Strings.Replace(s, "#", "%23", 1, -1);
		s = Strings.Replace(s, "=", "%3D", 1, -1);
		s = Strings.Replace(s, " ", "%20", 1, -1);
		s = Strings.Replace(s, "'", "%27", 1, -1);
		return s;
	}
}
