/*
 * Lets a signed-in customer view one support case and then save changes to it, re-open it or
 * withdraw it, using request files in the Temp folder beside the page instead of querying a
 * database. On the first GET, RefreshCase reads the case number and entry id from the query string
 * into labels, which keep them across postbacks, and RequestCaseNumber removes any old
 * Temp/<case>.xml and drops an SCO_CASE_LOAD request file there. TimerLoadCase then posts back on
 * each tick and polls for Temp/<case>.xml, for up to 120000 ms counted in lblTimeOut. When the
 * file appears, LoadCaseToForm checks that it belongs to the session's customer and fills the
 * controls. The submit, re-open and cancel buttons each write one more request file and hide the
 * form, and Page_Unload deletes the case file once polling has stopped.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using InnovaStudio;
using Ganss.Xss;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

public partial class _LoadMyCase : System.Web.UI.Page
{
    /// <summary>
    /// Attachment names relative to Temp. FromString fills this list from HiddenField1, and
    /// WriteSupportCaseXML and RemoveFiles read it. Each page instance starts with an empty list,
    /// and Page_Unload sets it to null.
    /// </summary>
    ArrayList dicList;
    const string CHOOSE = "--Choose--";
    const string CASESOURCE = "Webform (Admin)";

    public _LoadMyCase()
    {
        dicList = new ArrayList();
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// Runs its body only on the first GET; timer ticks and button clicks are postbacks and skip
    /// it. Response.Redirect ends the response by default, so a visitor with no CustomerSession
    /// never reaches RefreshCase. The case body stays hidden until LoadCaseToForm shows it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (((string)Session["CustomerSession"]) == null)
            {
                Response.Redirect("login.aspx");
            }
            else
            {
                RefreshCase();
            }
            tableCaseBody.Visible = false;
        }
    }
    protected void RefreshCase()
    {
        //load case contents
        if (!string.IsNullOrEmpty(Request.QueryString["id"]) & !string.IsNullOrEmpty(Request.QueryString["entryid"]))
        {
            // These labels keep their Text in view state, so TimerLoadCase_Tick and the button
            // handlers can read the case number and entry id on later postbacks.
            lblSelectedCaseNumber.Text = Request.QueryString["id"];
            lblCaseEntryID.Text = Request.QueryString["entryid"];
        }
        else
        {
            Response.Write("Invalid case request!");
            return;
        }

        lblTechnicianEmail.Text = (string)Session["CustomerSession"];
        // The browser asks for confirmation first; returning false cancels the postback, so
        // cmdDelete_Click runs only after the user clicks OK.
        cmdDelete.Attributes.Add("onclick", "if(confirm('Are you sure you want to cancel/withdraw this support request case?')){}else{return false}");
        // lblTimeOut holds the milliseconds already spent waiting for the case file, and each new
        // load resets it to zero.
        lblTimeOut.Text = "0";
        spanTimeOutCase.Visible = false;

        SetAssetFieldsCaption();
        setMyFieldsCaption();
        setMandatoryFieldsConfiguration();

        //reset
        ddlPriority.SelectedIndex = 0;
        TableCase.Visible = false;
        // This call must come last. It sends the load request and starts the timer, and the
        // captions and reset above must already be in place when the case arrives.
        RequestCaseNumber(lblSelectedCaseNumber.Text);
    }
    /// <summary>
    /// Turns a field's label red when its appSettings key is exactly "1". A missing key or any
    /// other value leaves the default colour. It only marks the labels; it checks no input.
    /// </summary>
    protected void setMandatoryFieldsConfiguration()
    {
        string mflag;

        mflag = ConfigurationManager.AppSettings["MyField1Mandatory"];
        if (mflag == "1") 
            lblMyField1.ForeColor = System.Drawing.Color.Red;

        mflag = ConfigurationManager.AppSettings["MyField2Mandatory"];
        if (mflag == "1") 
            lblMyField2.ForeColor = System.Drawing.Color.Red;

        mflag = ConfigurationManager.AppSettings["MyField3Mandatory"];
        if (mflag == "1") 
            lblMyField3.ForeColor = System.Drawing.Color.Red;

        mflag = ConfigurationManager.AppSettings["MyField4Mandatory"];
        if (mflag == "1") 
            lblMyField4.ForeColor = System.Drawing.Color.Red;

        mflag = ConfigurationManager.AppSettings["TimeSpentMandatory"];
        if (mflag == "1") 
            lblTotalTime.ForeColor = System.Drawing.Color.Red;


    }
    /// <summary>
    /// Gives the file's last write time as text in the current culture's format, or "" when the
    /// file does not exist.
    /// </summary>
    protected string GetDateStampOfFile(string strFilePath)
    {
        FileInfo objFI = new FileInfo(strFilePath);
        if (objFI.Exists)
        {
            return Conversions.ToString(objFI.LastWriteTime);
        }
        else
        {
            return "";
        }
    }
    /// <summary>
    /// A non-empty message shows the warning label and shows or hides the busy icon according to
    /// the flag. An empty message hides both, whatever the flag says. The message renders as HTML,
    /// so callers encode case numbers themselves and may add markup such as &lt;b&gt;.
    /// </summary>
    private void ProgressCase(string strMessage, bool blnShowBusyIcon = true)
    {
        if ((strMessage != ""))
        {
            lblCaseWarning.Text = strMessage;
            lblCaseWarning.Visible = true;

            if (blnShowBusyIcon) 
                busyCase.Visible = true;
            else
                busyCase.Visible = false;
        }
        else
        {
            lblCaseWarning.Text = strMessage;
            lblCaseWarning.Visible = false;
            busyCase.Visible = false;
        }
    }
    /// <summary>
    /// Resolves a name under the Temp folder and returns null if the result lies outside it. With
    /// Temp at C:\site\Temp\, "123.xml" gives C:\site\Temp\123.xml, while "..\web.config" gives
    /// C:\site\web.config, which fails the prefix test. The trailing separator keeps a sibling such
    /// as C:\site\TempOld from matching the prefix.
    /// </summary>
    private string GetTempFilePath(string strFileName)
    {
        string strTempFolder = Path.GetFullPath(Path.Combine(Server.MapPath("."), "Temp") + Path.DirectorySeparatorChar);
        string strFullPath = Path.GetFullPath(strTempFolder + strFileName);
        if (strFullPath.StartsWith(strTempFolder, StringComparison.OrdinalIgnoreCase))
            return strFullPath;
        return null;
    }
    /// <summary>
    /// Deletes the file if it exists and swallows any exception, so a file that cannot be removed
    /// does not stop the caller.
    /// </summary>
    private void DeleteMyCasesXML(string strListXMLFile)
    {
        try
        {
            FileInfo objFI = new FileInfo(strListXMLFile);
            if (objFI.Exists)
            {
                objFI.Delete();
            }
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Returns the trimmed text between the first "[" and the next "]", but only when that text is
    /// numeric, and "" otherwise. For "Re: [1234] Printer", InStr finds "[" at 5 and "]" at 10
    /// (1-based), so Mid(s, 6, 4) gives "1234". "Re: [abc]" or a subject with no brackets gives "".
    /// </summary>
    protected string fncTicketIDOfMessage(string strSubject)
    {
        int i;
        string strID = "";
        string strTmp = "";

        if ((strSubject != ""))
        {
            i = Strings.InStr(1, strSubject, "[", Microsoft.VisualBasic.CompareMethod.Binary);
            if ( (i>0) )
            {
                int j = Strings.InStr(i + 1, strSubject, "]", Microsoft.VisualBasic.CompareMethod.Binary);
                if (j > 0)
                {
                    if (j > i)
                    {
                        strTmp = Strings.Trim(Strings.Mid(strSubject, i + 1, j - i - 1));
                        if (Versioned.IsNumeric(strTmp) == false)
                             strTmp=  "";                        
                    }
                }
            }
        }
        return strTmp;
    }
    /// <summary>
    /// Each tick is a postback. An empty case label means RefreshCase rejected the query string,
    /// and the visitor is sent to login.
    /// </summary>
    protected void TimerLoadCase_Tick(object sender, EventArgs e)
    {
        if ((lblSelectedCaseNumber.Text != ""))
        {
            try
            {
                string strCaseNumber = lblSelectedCaseNumber.Text;

                // A case number that resolves outside Temp stops polling for good.
                string strListXMLFile = GetTempFilePath(lblSelectedCaseNumber.Text + ".xml");
                if (strListXMLFile == null)
                {
                    TimerLoadCase.Enabled = false;
                    return;
                }
                FileInfo objFI = new FileInfo(strListXMLFile);

                // The timer is turned off before loading, so an error inside the load cannot start
                // another load. The first call clears the previous message, and the second shows
                // the file's timestamp without the busy icon.
                if (  objFI.Exists)
                {
                    TimerLoadCase.Enabled = false;
                    ProgressCase("", true);
                    ProgressCase("Case " + HttpUtility.HtmlEncode(strCaseNumber) + " loaded from SupportCalls folder <b>(" + GetDateStampOfFile(strListXMLFile) + "</b>)", false);
                    LoadCaseToForm(strListXMLFile);
                }
                else
                {
                    // Each miss adds the timer Interval to lblTimeOut. With a 2000 ms interval,
                    // for example, ticks keep polling while the count before the tick is 0 through
                    // 120000, which is 61 ticks, and the 62nd tick reports a timeout.
                    if (Conversions.ToLong(lblTimeOut.Text) <= 120000)
                    {
                        ProgressCase("Please wait.. Still trying to get case " + HttpUtility.HtmlEncode(strCaseNumber) + "......", true);
                        lblTimeOut.Text = Conversions.ToString(Conversions.ToInteger(lblTimeOut.Text) + TimerLoadCase.Interval);
                        spanTimeOutCase.Visible = false;
                        TimerLoadCase.Enabled = true;
                    }
                    else
                    {
                        // On timeout the user sees spanTimeOutCase, and the counter is reset so
                        // that a later retry gets a full wait.
                        ProgressCase("", true);
                        spanTimeOutCase.Visible = true;
                        lblTimeOut.Text = "0";
                        TimerLoadCase.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The timer is stopped first, so any error that is not retried ends polling.
                // LoadCaseToForm loads the file outside its own try block, so a file that is only
                // partly written reaches this handler as an XmlException or IOException.
                TimerLoadCase.Enabled = false;
                // a case file still being written is read again on the next tick, within the same wait
                if ((ex is IOException || ex is XmlException) && Conversions.ToLong(lblTimeOut.Text) <= 120000)
                {
                    ProgressCase("Please wait.. Still trying to get case " + HttpUtility.HtmlEncode(lblSelectedCaseNumber.Text) + "......", true);
                    lblTimeOut.Text = Conversions.ToString(Conversions.ToInteger(lblTimeOut.Text) + TimerLoadCase.Interval);
                    TimerLoadCase.Enabled = true;
                }
                else
                    ProgressCase("Unable to read the case. Please try again.", false);
            }
        }
        else
        {
            Response.Redirect("login.aspx");
        }
    }

/// <summary>
/// Removes any earlier Temp/&lt;case&gt;.xml before sending the request, so the timer can only find
/// a copy written after this request. It then hides the form, writes the SCO_CASE_LOAD request
/// keyed by entry id and starts polling. An empty case number sends the visitor to login.
/// </summary>
protected void RequestCaseNumber(string strCaseNumber)
{
    if (string.IsNullOrEmpty(strCaseNumber) == false)
    {
        try
        {
            string strTechnician = lblTechnicianEmail.Text;
            string strListXMLFile = GetTempFilePath(strCaseNumber + ".xml");
            if (strListXMLFile == null)
            {
                Response.Write("Invalid case request!");
                return;
            }

            ProgressCase("Please wait.. getting case " + HttpUtility.HtmlEncode(strCaseNumber), true);
            // Deletion must come before CreateXMLRequest. Reversed, an old file could be taken as
            // the reply.
            DeleteMyCasesXML(strListXMLFile);
            ResetForm();
            CreateXMLRequest(false, "SCO_CASE_LOAD", lblCaseEntryID.Text);
            TimerLoadCase.Enabled = true;
        }
        catch (Exception ex)
        {
            Response.Write("Send failure: " + ex.ToString());
        }
    }
    else
    {
        Response.Redirect("login.aspx");
    }
}
    /// <summary>
    /// Builds &lt;SupportRequest&gt; with Operation, Parameter1 and Parameter2. When blnLoadUpdate
    /// is true it also adds the editable form fields through WriteSupportCaseXML. The file is saved
    /// in Temp as SupportRequest_ plus the current time text, with slashes, colons and spaces
    /// turned into dots. The name therefore follows the culture's date format and has one-second
    /// resolution, so two requests in the same second get the same name.
    /// </summary>
    protected void CreateXMLRequest(bool blnLoadUpdate, string strOperationKeyword, string strValue1, string strvalue2 = "")
    { 
        System.Xml.XmlDocument objXMLDoc = new System.Xml.XmlDocument();
        // The declaration carries only a version and no encoding attribute.
        objXMLDoc.AppendChild(objXMLDoc.CreateProcessingInstruction("xml", "version=\"1.0\""));

        System.Xml.XmlElement objParent = objXMLDoc.CreateElement("SupportRequest");

        System.Xml.XmlElement parent = objParent;

        System.Xml.XmlNode objNewXMLNode;
        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("Operation"));
        objNewXMLNode.InnerText = strOperationKeyword;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("Parameter1"));
        objNewXMLNode.InnerText = strValue1;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("Parameter2"));
        objNewXMLNode.InnerText = strvalue2;
        parent = null;

        if (blnLoadUpdate)
        {
            // The form fields go under objParent before the root is attached, so they follow the
            // three request elements in order.
            WriteSupportCaseXML(ref objXMLDoc, ref objParent);
        }

        // The root is attached last, after all its children, giving a document with the
        // declaration and one SupportRequest root.
        objXMLDoc.AppendChild(objParent);
        objXMLDoc.Save(Path.Combine(Server.MapPath("."), "Temp", "SupportRequest_" + Strings.Replace(Strings.Replace(Strings.Replace(Conversions.ToString(DateAndTime.Now), "/", ".", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), ":", ".", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), " ", ".", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + ".xml"));
        objXMLDoc = null;
        objParent = null;
        objNewXMLNode = null;

    }
    /// <summary>
    /// Appends the case fields the customer can edit under the request root. Priority is written as
    /// the index of ddlPriority, the same index LoadCaseToForm sets from Importance.
    /// </summary>
    public void WriteSupportCaseXML(ref System.Xml.XmlDocument objXMLDoc, ref System.Xml.XmlElement objParent)
    {
        System.Xml.XmlElement parent = objParent;
        System.Xml.XmlNode objNewXMLNode;

        //DateAction
        //EntryID
        //CallerName
        //CallerEmail
        //CallerAddress
        //CallerMobile
        //CallerCompany
        //CallerPhone

        //MyField1
        //MyField2
        //MyField3
        //MyField4

        //Priority

        //newDescription
        //Attachments        

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("DateAction"));
        // DateToString gives tab-separated year, month, day, hour and minute, which StringToDate
        // can read back.
        objNewXMLNode.InnerText = DateToString(DateAndTime.Now);

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("EntryID"));
        objNewXMLNode.InnerText = lblCaseEntryID.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("CallerName"));
        objNewXMLNode.InnerText = txtCallerName.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("CallerEmail"));
        objNewXMLNode.InnerText = txtCallerEmail.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("CallerAddress"));
        objNewXMLNode.InnerText = txtCallerAddress.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("CallerMobile"));
        objNewXMLNode.InnerText = txtCallerMobile.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("CallerCompany"));
        objNewXMLNode.InnerText = txtCallerCompany.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("CallerPhone"));
        objNewXMLNode.InnerText = txtCallerPhone.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("MyField1"));
        objNewXMLNode.InnerText = txtMyField1.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("MyField2"));
        objNewXMLNode.InnerText = txtMyField2.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("MyField3"));
        objNewXMLNode.InnerText = txtMyField3.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("MyField4"));
        objNewXMLNode.InnerText = txtMyField4.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("Priority"));
        objNewXMLNode.InnerText = Conversions.ToString(ddlPriority.SelectedIndex);

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("newDescription"));
        // The text of oEdit1 is sent as the new description.
        objNewXMLNode.InnerText = oEdit1.Text;

        objNewXMLNode = parent.AppendChild(objXMLDoc.CreateElement("Attachments"));
        string strFileName = "";
        string strAttachmentList = "";
        // FromString appends the CRLF-separated names in HiddenField1 to dicList. A name is kept
        // only if it resolves inside Temp and the file exists there, and kept names are joined
        // with "/". With dicList {"a.doc", "b.png"} and only a.doc on disk, the element holds
        // "a.doc". With no names, the element stays empty.
        FromString(HiddenField1.Value, "\r\n");
        if ((dicList.Count > 0))
        {
            int i = 0;
            int j = dicList.Count - 1;

            for (i = 0; i <= j; i++)
            {
                strFileName = GetTempFilePath(Conversions.ToString(dicList[i]));
                if (strFileName == null)
                    continue;
                FileInfo objFI = new FileInfo(strFileName);
                if (objFI.Exists)
                {
                    if ((strAttachmentList == ""))
                        strAttachmentList = Conversions.ToString(dicList[i]);
                    else
                    {
                        strAttachmentList = Conversions.ToString(Operators.ConcatenateObject(strAttachmentList + "/", dicList[i]));
                    }
                }
                objFI = null;
            }

            objNewXMLNode.InnerText = strAttachmentList;
        }
        parent = null;

    }
    /// <summary>
    /// lblCaseNumber was filled from the loaded case file. This handler writes a save request with
    /// the form fields and hides the form at once; it does not wait for any reply.
    /// </summary>
    public void btnSubmit_Click(Object sender, EventArgs e)
    {
        string strMessage = "Case " + lblCaseNumber.Text + " has been submitted successfully for escalation! Refresh 'My Cases History' to load the changes. You may close this window!";
        CreateXMLRequest(true, "SCO_MYCASE_SAVE", lblCaseEntryID.Text);
        ProgressCase(strMessage, false);
        HideAll();
    }
    /// <summary>
    /// The re-open request carries the current form fields, the same as a save.
    /// </summary>
    protected void cmdReOpen_Click(object sender, EventArgs e)
    {
        string strMessage = "Case " + lblCaseNumber.Text + " is being submitted for re-opening! Refresh 'My Cases History' to load the changes. You may close this window!";
        CreateXMLRequest(true, "SCO_MYCASE_REOPEN", lblCaseEntryID.Text);
        ProgressCase(strMessage, false);
        HideAll();
    }

    /// <summary>
    /// The withdraw request carries only the entry id, with no form fields. It is reached only
    /// after the client-side confirm set up in RefreshCase.
    /// </summary>
    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        string strMessage = "Case " + lblCaseNumber.Text + " is being submitted for support cancellation! Refresh 'My Cases History' to load the changes. You may close this window!";
        CreateXMLRequest(false, "SCO_MYCASE_DELETE", lblCaseEntryID.Text);
        ProgressCase(strMessage, false);
        HideAll();
    }
    public void HideAll()
    {
        ResetForm();
        spanCaseBody.Visible = false;
        spanCaseSubject.Visible = false;
        spanAttachments.Visible = false;
        lblNewDescription.Visible = false;
        oEdit1.Visible = false;
        tableCaseBody.Visible = false;
    }
    /// <summary>
    /// Hides only TableCase. HideAll hides the remaining case sections.
    /// </summary>
    public void ResetForm()
    {
        TableCase.Visible = false;
    }
    /// <summary>
    /// Deletes the case file named by lblCaseNumber, then every listed attachment that resolves
    /// inside Temp, then empties dicList.
    /// </summary>
    public void RemoveFiles()
    {
        string ptr = Server.MapPath(".");
        string strFileName = GetTempFilePath(lblCaseNumber.Text + ".xml");
        if (strFileName != null)
            DeleteMyCasesXML(strFileName);


        if ((dicList.Count > 0))
        {
            int i = 0;
            int j = dicList.Count - 1;

            for (i = 0; i <= j; i++)
            {
                strFileName = GetTempFilePath(Conversions.ToString(dicList[i]));
                if (strFileName == null)
                    continue;
                FileInfo objFI = new FileInfo(strFileName);
                if (objFI.Exists)
                {
                    objFI.Delete();
                }
                objFI = null;
            }
            dicList.Clear();
        }
    }
    /// <summary>
    /// Appends each non-empty piece to dicList without clearing what is already there.
    /// "a.doc\r\n\r\nb.png\r\n" adds "a.doc" and "b.png", because the blank pieces are skipped. An
    /// empty input adds nothing.
    /// </summary>
    public void FromString(string JoinedList, string strSeparator = "\r\n")
    {
        object strArray;
        if ((JoinedList != ""))
        {
            strArray = Strings.Split(JoinedList, strSeparator, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            foreach (object str in ((IEnumerable)strArray))
            {
                object strTmp = str;
                if ((Conversions.ToString(strTmp) != ""))
                {
                    dicList.Add(Conversions.ToString(strTmp));
                }
            }
        }
    }

    protected void setMyFieldsCaption()
    {
        lblMyField1.Text = Convert.ToString(ConfigurationManager.AppSettings["MyField1Title"]);
        lblMyField2.Text = Convert.ToString(ConfigurationManager.AppSettings["MyField2Title"]);
        lblMyField3.Text = Convert.ToString(ConfigurationManager.AppSettings["MyField3Title"]);
        lblMyField4.Text = Convert.ToString(ConfigurationManager.AppSettings["MyField4Title"]);
    }

    /// <summary>
    /// Selects the first item, then looks for an item whose text equals strValue and assigns it
    /// through ddl.Text. With no match, the first item stays selected.
    /// </summary>
    protected void SetSafeValue(ref DropDownList ddl, string strValue)
    {
        if (ddl.Items.Count > 0)
        {
            ddl.SelectedIndex = 0;
            int i = 0;
            int j = ddl.Items.Count - 1;

            for (i = 0; i <= j; i++)
            {
                if ((ddl.Items[i].Text == strValue))
                {
                    ddl.Text = strValue;
                    break;
                }
            }
        }        
    }

    protected void SetAssetFieldsCaption()
    {
        lblAssetField2.Text = Convert.ToString(ConfigurationManager.AppSettings["AssetField2Title"]);
        lblAssetField3.Text = Convert.ToString(ConfigurationManager.AppSettings["AssetField3Title"]);
        lblAssetField4.Text = Convert.ToString(ConfigurationManager.AppSettings["AssetField4Title"]);
        lblAssetField5.Text = Convert.ToString(ConfigurationManager.AppSettings["AssetField5Title"]);
    }

    /// <summary>
    /// Returns the inner text of the first element with this tag anywhere in the document, in
    /// document order. A missing element or empty text gives "".
    /// </summary>
    private string GetTagValueFromXMLDocument(System.Xml.XmlDocument objXMLFile, string strTagName)
    {        
        string strResult="";

        System.Xml.XmlNode objXMLNode = objXMLFile.GetElementsByTagName(strTagName).Item(0);
        if (!(objXMLNode == null))
        {
            if ((objXMLNode.InnerText != "")) 
                strResult = objXMLNode.InnerText;
        }
        objXMLNode = null;
        return strResult;
    }
    /// <summary>
    /// The name an attachment is shown under: the stored name is relative to Temp and may hold
    /// folders, the link text is the file's own name.
    /// </summary>
    private string GetActualAttachmentName(string strStoredName)
    {
        return Path.GetFileName(strStoredName);
    }
    /// <summary>
    /// Turns each non-empty child of the first matching element into an icon and a link, with links
    /// separated by &lt;br&gt;. The href is Temp\ plus the stored name, and the link text is the
    /// bare file name, both HTML-encoded. For a child "cases\x.pdf" the link points to
    /// Temp\cases\x.pdf and reads "x.pdf". A missing element gives "".
    /// </summary>
    private string GetAttachmentHTML(System.Xml.XmlDocument objXMLFile , string strTagName)
    {
        int i = 0;
        string strTmp = "";
        string strResult = "";

        System.Xml.XmlNode objXMLNode = objXMLFile.GetElementsByTagName(strTagName).Item(0);
        
        if (!(objXMLNode == null))
        {
            int j=0;
            int k=objXMLNode.ChildNodes.Count-1;

            for (i = j; i <= k; i++)
            {
                System.Xml.XmlNode objFile = objXMLNode.ChildNodes.Item(i);

                if ((objFile.InnerText != ""))
                {
                    if ((strTmp == ""))
                    {
                        strTmp = "<img border='0' src='images/attachment.png'>&nbsp;<a href='Temp\\" + HttpUtility.HtmlEncode(objFile.InnerText) + "'>" + HttpUtility.HtmlEncode(GetActualAttachmentName(objFile.InnerText)) + "</a>";
                    }
                    else
                    {
                        strTmp = strTmp + "<br><img border='0' src='images/attachment.png'>&nbsp;<a href='Temp\\" + HttpUtility.HtmlEncode(objFile.InnerText) + "'>" + HttpUtility.HtmlEncode(GetActualAttachmentName(objFile.InnerText)) + "</a>";
                    }
                }
            }

            strResult = strTmp;
        }
        objXMLNode = null;
        return strResult;
    }
    /// <summary>
    /// A failure in Load propagates to TimerLoadCase_Tick, which may retry. Errors after loading
    /// are caught here and shown as a message, and the form stays hidden.
    /// </summary>
    protected bool LoadCaseToForm(string strFile)
    {
        bool strResult = false;
        XmlDocument objXMLFile = new XmlDocument();
        objXMLFile.Load(strFile);

        try
        {
            //only the customer who logged the case sees it; another's case keeps no entry id to save or cancel
            if (string.Compare(GetTagValueFromXMLDocument(objXMLFile, "CallerEmail"), (string)Session["CustomerSession"], StringComparison.OrdinalIgnoreCase) != 0)
            {
                lblCaseEntryID.Text = "";
                ProgressCase("Invalid case request!", false);
                return strResult;
            }

            //get elements
            lblCaseNumber.Text = GetTagValueFromXMLDocument(objXMLFile, "CaseNumber");
            // Description is HTML, so it passes through HtmlSanitizer before going in as markup.
            // Subject goes through InnerText, which encodes it.
            spanCaseBody.InnerHtml = new HtmlSanitizer().Sanitize(GetTagValueFromXMLDocument(objXMLFile, "Description"));
            txtNotes.Text = GetTagValueFromXMLDocument(objXMLFile, "Notes");
            spanCaseSubject.InnerText = GetTagValueFromXMLDocument(objXMLFile, "Subject");
            txtCreatedBy.Text = GetTagValueFromXMLDocument(objXMLFile, "CreatedBy");
            // StringToDate accepts a normal date text or the tab-separated form. Anything else,
            // including an empty tag, shows the current time.
            txtDateCreated.Text = Conversions.ToString(StringToDate(GetTagValueFromXMLDocument(objXMLFile, "DateCreated")));
            txtLastModified.Text =  Conversions.ToString( StringToDate(GetTagValueFromXMLDocument(objXMLFile, "LastModified")));
            txtOrigin.Text = GetTagValueFromXMLDocument(objXMLFile, "Origin");

            // An empty or non-boolean IsResolved makes ToBoolean throw, and the catch below
            // handles it. A resolved case offers only re-open; an ongoing case offers save and
            // withdraw.
            if (Conversions.ToBoolean(GetTagValueFromXMLDocument(objXMLFile, "IsResolved")))
             {
                txtDateClosed.Text =  Conversions.ToString(StringToDate(GetTagValueFromXMLDocument(objXMLFile, "DateClosed")));
                txtDateClosed.Visible = true;
                lblClosedDate.Visible = true;
                lblCaseType.Text = "Resolved";
                btnSubmit.Visible = false;
                cmdReOpen.Visible = true;
                cmdDelete.Visible = false;
            }
            else
             {
                txtDateClosed.Visible = false;
                lblClosedDate.Visible = false;
                lblCaseType.Text = "Ongoing";
                cmdReOpen.Visible = false;
                btnSubmit.Visible = true;
                cmdDelete.Visible = true;
            }

            txtProblemCategory.Text = GetTagValueFromXMLDocument(objXMLFile, "ProblemCategory");
            txtProblemType.Text = GetTagValueFromXMLDocument(objXMLFile, "ProblemType");
            txtProblemStatus.Text = GetTagValueFromXMLDocument(objXMLFile, "Status");
            // Importance must be a valid index in ddlPriority; it is the counterpart of the
            // Priority index written on save.
            if (GetTagValueFromXMLDocument(objXMLFile, "Importance") != "")
                ddlPriority.SelectedIndex = Conversions.ToInteger(GetTagValueFromXMLDocument(objXMLFile, "Importance"));

            //asset details
            txtAssetName.Text = GetTagValueFromXMLDocument(objXMLFile, "AssetName");
            txtAssetField2.Text = GetTagValueFromXMLDocument(objXMLFile, "AssetField2");
            txtAssetField3.Text = GetTagValueFromXMLDocument(objXMLFile, "AssetField3");
            txtAssetField4.Text = GetTagValueFromXMLDocument(objXMLFile, "AssetField4");
            txtAssetField5.Text = GetTagValueFromXMLDocument(objXMLFile, "AssetField5");


            txtCallerName.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerName");
            txtCallerEmail.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerEmail");
            txtCallerAddress.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerAddress");
            txtCallerMobile.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerMobile");
            txtCallerCompany.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerCompany");
            txtCallerPhone.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerPhone");
            txtCallerDepartment.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerDepartment");
            // The case file supplies CustomField1-4, while a save writes the same boxes as
            // MyField1-4.
            txtMyField1.Text = GetTagValueFromXMLDocument(objXMLFile, "CustomField1");
            txtMyField2.Text = GetTagValueFromXMLDocument(objXMLFile, "CustomField2");
            txtMyField3.Text = GetTagValueFromXMLDocument(objXMLFile, "CustomField3");
            txtMyField4.Text = GetTagValueFromXMLDocument(objXMLFile, "CustomField4");

            //load due date
            txtDueDate.Text = Conversions.ToString(StringToDate(GetTagValueFromXMLDocument(objXMLFile, "DueDate")));

            //load the emails of technicians
            string strTechnicians;
            strTechnicians = GetTagValueFromXMLDocument(objXMLFile, "Technicians");
            // Technician emails arrive "/"-separated and are shown one per line.
            txtTechnicianList.Text = Strings.Replace(strTechnicians, "/", "\r\n", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

            //time spent
            lblTotalTimeSpent.Text = GetTagValueFromXMLDocument(objXMLFile, "TimeSpent");
            spanAttachments.InnerHtml = GetAttachmentHTML(objXMLFile, "Attachments");

            subLoadEmailHistory(objXMLFile);
            subLoadTimeSpent(objXMLFile);

            // The case tables become visible only after every field and grid above has filled
            // without error.
            TableCase.Visible = true;
            tableCaseBody.Visible = true;
        }
        catch (Exception ex)
        {           
            ProgressCase("Unable to read the case. Please try again.", false);
        }
        objXMLFile = null;

        return strResult;
    }
    /// <summary>
    /// Runs at the end of every request. The case file is deleted only when the timer is off, which
    /// means the case loaded, timed out or failed. While polling continues the file stays, and a
    /// file loaded on this tick is removed at the end of the same request.
    /// </summary>
    protected void Page_Unload(object sender, System.EventArgs e)
    {
        dicList = null;
        //delete the temp xml
       string strListXMLFile = GetTempFilePath(lblSelectedCaseNumber.Text + ".xml");
        if (strListXMLFile == null)
            return;
        FileInfo objFI = new FileInfo( strListXMLFile);
        if (objFI.Exists && !TimerLoadCase.Enabled)
            objFI.Delete();
        objFI = null;
    }

    /// <summary>
    /// Builds a four-column string table from the children of the first WorkDescriptions element
    /// and binds it to gvTimeSpent. Entries with no child nodes are skipped. A missing element
    /// hides TableTimeSpent, and an empty table hides the grid.
    /// </summary>
    protected void subLoadTimeSpent(System.Xml.XmlDocument objXMLDocument)
    {
        DataTable dt = new DataTable("tblTimeSpent");
        int i = 0;
        int j = 0;

        //set columns
        DataColumn dc = new DataColumn("Technician");
        dc.DataType = Type.GetType("System.String");
        dt.Columns.Add(dc);

        dc = new DataColumn("Date");
        dc.DataType = Type.GetType("System.String");
        dt.Columns.Add(dc);

        dc = new DataColumn("Description");
        dc.DataType = Type.GetType("System.String");
        dt.Columns.Add(dc);

        dc = new DataColumn("Time Spent");
        dc.DataType = Type.GetType("System.String");
        dt.Columns.Add(dc);

        System.Xml.XmlNode objXMLNode = objXMLDocument.GetElementsByTagName("WorkDescriptions").Item(0);
        if (!(objXMLNode == null))
        {
            int k = 0;
            int l = objXMLNode.ChildNodes.Count - 1;
            i = k;

            for (; i <= l; i++)
            {
                System.Xml.XmlNode objXMLTimeSpent = objXMLNode.ChildNodes.Item(i);
                if (objXMLTimeSpent.HasChildNodes)
                {
                    System.Data.DataRow dr = dt.NewRow();
                    // Fields are read by position, so each entry needs at least five children in
                    // this order: date at 1, technician at 2, time spent at 3 and description at
                    // 4. With fewer, Item returns null and the error reaches LoadCaseToForm's
                    // catch.
                    dr[0] = objXMLTimeSpent.ChildNodes.Item(2).InnerText;
                    dr[1] = StringToDate(objXMLTimeSpent.ChildNodes.Item(1).InnerText);
                    dr[2] = objXMLTimeSpent.ChildNodes.Item(4).InnerText;
                    dr[3] = objXMLTimeSpent.ChildNodes.Item(3).InnerText;
                    dt.Rows.Add(dr);
                }
            }
        }
        else
        {
            TableTimeSpent.Visible = false;
        }

        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                gvTimeSpent.DataSource = dt;
                gvTimeSpent.DataBind();
                gvTimeSpent.Visible = true;
            }
            else
            {
                gvTimeSpent.Visible = false;
            }
        }
        objXMLNode = null;
        dt = null;
        dc = null;
    }
    /// <summary>
    /// Builds the subject and date table from the first EmailHistory element, and keeps the entry
    /// id of row n as item n of lstEmailHistoryEntryID. The list is cleared first so that a reload
    /// does not append to old ids.
    /// </summary>
    protected void subLoadEmailHistory( System.Xml.XmlDocument objXMLDocument)
    {
        DataTable dt = new DataTable("tblEmailHistory");
        int i = 0;
        int j = 0;

        //set columns
        DataColumn dc = new DataColumn("Subject");
        dc.DataType = Type.GetType("System.String");
        dt.Columns.Add(dc);

        dc = new DataColumn("Date");
        dc.DataType = Type.GetType("System.String");
        dt.Columns.Add(dc);


        lstEmailHistoryEntryID.Items.Clear();
        System.Xml.XmlNode objXMLNode = objXMLDocument.GetElementsByTagName("EmailHistory").Item(0);
        if (!(objXMLNode == null))
        {
            int k = 0;
            int l = objXMLNode.ChildNodes.Count - 1;
            i = k;

            for (; i <= l; i++)
            {
                System.Xml.XmlNode objXMLHistory = objXMLNode.ChildNodes.Item(i);
                if (objXMLHistory.HasChildNodes)
                {
                    System.Data.DataRow dr = dt.NewRow();
                    dr[0] = objXMLHistory.ChildNodes.Item(0).InnerText;
                    dr[1] = StringToDate(objXMLHistory.ChildNodes.Item(1).InnerText);
                    // An id is added only when its row is added, so list positions match grid row
                    // indexes.
                    lstEmailHistoryEntryID.Items.Add(objXMLHistory.ChildNodes.Item(2).InnerText);
                    dt.Rows.Add(dr);
                }
            }
        }
        else
        {
            TableEmailHistory.Visible = false;
        }
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                gvEmailHistory.DataSource = dt;
                gvEmailHistory.DataBind();
                gvEmailHistory.Visible = true;
                hlEmailHistoryDisplay.Visible = true;
            }
            else
            {
                gvEmailHistory.Visible = false;
                hlEmailHistoryDisplay.Visible = false;
            }
        }
        objXMLNode = null;
        dt = null;
        dc = null;
    }

    /// <summary>
    /// Any link text other than "[show]" counts as shown, so the click hides the table.
    /// </summary>
    public void ShowTable(System.Web.UI.HtmlControls.HtmlTable tt, System.Web.UI.WebControls.LinkButton ll)
    {
        if (ll.Text == "[show]")
        {
            tt.Visible = true;
            ll.Text = "[hide]";
        }
        else
        {
            tt.Visible = false;
            ll.Text = "[show]";
        }
    }

    protected void gvEmailHistory_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        hlEmailHistoryDisplay.Target = "_blank";
        // Depends on lstEmailHistoryEntryID being filled in the same order as the grid rows by
        // subLoadEmailHistory.
        hlEmailHistoryDisplay.NavigateUrl = "loadmyemail.aspx?entryid=" + lstEmailHistoryEntryID.Items[gvEmailHistory.SelectedIndex].Text ;
        hlEmailHistoryDisplay.Visible= true;
    }

    /// <summary>
    /// Five unpadded numbers separated by tabs: year, month, day, hour, minute. Seconds are
    /// dropped.
    /// </summary>
    public string DateToString(DateTime dt)
    {
        return Conversions.ToString(DateAndTime.Year(dt)) + "\t" + Conversions.ToString(DateAndTime.Month(dt)) + "\t" + Conversions.ToString(DateAndTime.Day(dt)) + "\t" + Conversions.ToString(DateAndTime.Hour(dt)) + "\t" + Conversions.ToString(DateAndTime.Minute(dt));
    }
    /// <summary>
    /// First tries the text as an ordinary date in the current culture. Otherwise it splits on
    /// tabs; three or more pieces (UBound &gt; 1) build the date from pieces 0-2 and the time from
    /// pieces 3-4, with seconds 0. Text written by DateToString therefore comes back to the minute.
    /// An empty or other text gives one piece and returns Now.
    /// </summary>
    public DateTime StringToDate(string strDate)
    {
        if (Information.IsDate(strDate))
        {
            return Conversions.ToDate(strDate);
        }
        else
        {
            string[] strNums;
            strNums = Strings.Split(strDate, "\t", -1, Microsoft.VisualBasic.CompareMethod.Binary);
            if (Information.UBound((System.Array)strNums,1) > 1)
            {
                return Conversions.ToDate(Conversions.ToString(DateAndTime.DateSerial(Conversions.ToInteger(strNums[0]), Conversions.ToInteger(strNums[1]), Conversions.ToInteger(strNums[2]))) + " " + Conversions.ToString(DateAndTime.TimeSerial(Conversions.ToInteger(strNums[3]), Conversions.ToInteger(strNums[4]), 0)));
            }
            else
            {
                return DateAndTime.Now;
            }
        }

    }
}
