/*
 * Shows one support e-mail, chosen by the entryid and action query values, and lets a signed-in
 * technician reply to it or forward it. The page asks for the e-mail by writing a SupportRequest
 * XML file into the Temp folder beside the page. It then polls on timer ticks until a matching
 * <entryid>.xml appears there and fills the form from it. The entry id, action and elapsed wait
 * are kept in labels so they carry across postbacks, and Page_Unload deletes the loaded file once
 * polling has stopped. Sending writes another request file that holds the addressees, priority,
 * body and attachment names.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

public partial class _LoadEmail: System.Web.UI.Page
{
    /// <summary>
    /// Attachment file names for the current request, filled by FromString from the hidden field;
    /// ASP.NET builds a new page instance per request, so the list starts empty each time.
    /// </summary>
    System.Collections.ArrayList dicList;

    public _LoadEmail()
    {
        // Handlers are attached here; Unload runs at the end of every request, including timer and
        // button postbacks.
        this.Unload += Page_Unload;
        this.Load += Page_Load;

        dicList = new ArrayList();

    }


    //-------------------------------------------------------------------------
    // Events
    //-------------------------------------------------------------------------

    /// <summary>
    /// Page_Load
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {

        // Only the first GET sets up the request; later postbacks rely on the label values set
        // here.
        if (!IsPostBack)
        { 

            // The session value is the technician's e-mail; without it the user goes to
            // login.aspx, and the redirect ends the response.
            if (Session["MySession"] == null) { Response.Redirect("login.aspx"); } else 
            {
                // Both query values must be non-empty; if either is missing the message shows and
                // the method returns before any request file is written.
                if (! ((Request.QueryString["action"] ?? "") == "") & ! ((Request.QueryString["entryid"] ?? "") == "") )
                {
                    lblEmailEntryID.Text = Request.QueryString["entryid"];
                    lblEmailAction.Text = Request.QueryString["action"];
                }
                else 
                {
                    ProgressCase("Invalid Email request!", false);
                    return;
                }
                lblTechnicianEmail.Text = Session["MySession"].ToString();
            }

            // Resets the millisecond counter that WaitForEmail adds to on each tick.
            lblTimeOut.Text = "0";
            spanTimeOut.Visible = false;
            // The mode is set before the request so the right fields show while waiting; TableCase
            // stays hidden until a tick finds the file.
            EmailDisplayMode(lblEmailAction.Text);
            RequestEmail(lblEmailEntryID.Text);
            ddlPriority.SelectedIndex = 0;
            TableCase.Visible = false;
        }


    }

    /// <summary>
    /// EmailDisplayMode
    /// </summary>
    protected void EmailDisplayMode(string strMode)
    {

        // Each mode toggles which controls show and which are editable; a mode other than the
        // three below changes only this border.
        txtTo.BorderStyle = System.Web.UI.WebControls.BorderStyle.Groove;

        //switch modes
        switch (strMode)
        {

            // Forward: To starts empty and is editable on a white background.
            case "forward":
                //show fields for creating email (To,Cc,Subject,Priority,Description)
                cmdSent.Visible = true;
                cmdReply.Visible = false;
                cmdForward.Visible = false;
                cmdExit.Visible = true;
                txtFrom.Visible = false;
                lblFrom.Visible = false;
                txtSubject.ReadOnly = false;
                txtTo.Visible = true;
                lblTo.Visible = true;
                txtTo.ReadOnly = false;
                txtTo.BackColor = System.Drawing.Color.White;
                txtCc.Visible = true;
                lblCc.Visible = true;
                ddlPriority.Enabled = true;
                tableUploadAttachments.Visible = true;
                break;

            // Reply: To holds the original sender, so it is read-only and takes the From box's
            // colour.
            case "reply":
                //show fields for creating email (To,Cc,Subject,Priority,Description)
                cmdSent.Visible = true;
                cmdReply.Visible = false;
                cmdForward.Visible = false;
                cmdExit.Visible = true;
                txtFrom.Visible = false;
                lblFrom.Visible = false;
                txtSubject.ReadOnly = false;
                txtTo.Visible = true;
                txtTo.ReadOnly = true;
                txtTo.BackColor = txtFrom.BackColor;
                lblCc.Visible = true;
                lblTo.Visible = true;
                txtCc.Visible = true;
                ddlPriority.Enabled = true;
                tableUploadAttachments.Visible = true;
                break;

            // Display: a read-only view with Reply and Forward buttons, with the addressee fields
            // and uploads hidden.
            case "display":
                //display from,subject,description
                cmdSent.Visible = false;
                cmdReply.Visible = true;
                cmdForward.Visible = true;
                cmdExit.Visible = true;
                txtFrom.ReadOnly = true;
                lblFrom.Visible = true;
                txtSubject.ReadOnly = true;

                txtTo.Visible = false;
                txtCc.Visible = false;
                lblTo.Visible = false;
                lblCc.Visible = false;

                ddlPriority.Enabled = false;
                tableUploadAttachments.Visible = false;
                break;
        }

    }

    /// <summary>
    /// GetDateStampOfFile
    /// </summary>
    protected string GetDateStampOfFile(string strFilePath)
    {
        // Gives the last write time through the VB conversion, so its format follows the server
        // culture; a missing file gives an empty string.
        System.IO.FileInfo ff = new System.IO.FileInfo(strFilePath);
        if (ff.Exists)
        {
            return Conversions.ToString(ff.LastWriteTime);
        }
        else
        {
            return "";
        }
    }

    //-- Private methods -----------------------------------------------------

    /// <summary>
    /// IsInsideFolder
    /// </summary>
    private static bool IsInsideFolder(string strFile, string strFolder)
    {
        // Both paths are resolved to full form before comparing, so '..' segments are accounted
        // for, and the trailing separator stops a sibling such as Temp2 from matching Temp.
        // Example: folder C:\site\Temp and file C:\site\Temp\..\web.config resolve to
        // C:\site\Temp\ and C:\site\web.config, giving false. The match ignores case, and a path
        // that cannot be resolved also gives false.
        try
        {
            string strFullFolder = System.IO.Path.GetFullPath(strFolder);
            if (!strFullFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                strFullFolder += System.IO.Path.DirectorySeparatorChar;
            string strFullFile = System.IO.Path.GetFullPath(strFile);
            return strFullFile.StartsWith(strFullFolder, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// progresscase
    /// </summary>
    private void ProgressCase(string strMessage, bool blnShowBusyIcon = true)
    {


        // A non-empty message shows the label and, if asked, the busy icon; an empty message hides
        // both, which callers use to clear the status.
        if (!((strMessage ?? "") == ""))
        {
            lblMessage.Text = strMessage;
            lblMessage.Visible = true;
            if (blnShowBusyIcon)
            {
                busyCase.Visible = true;
            }
            else
            {
                busyCase.Visible = false;
            }
        }
        else
        {
            lblMessage.Text = strMessage;
            lblMessage.Visible = false;
            busyCase.Visible = false;
        }


    }

    /// <summary>
    /// fncTicketIDOfMessage
    /// </summary>
    protected string fncTicketIDOfMessage(string strSubject)
    {

        string strTicketIDFinal = "";
        if ((strSubject ?? "") != "")
        {
            // i is the index just past the first '['; with no '[', IndexOf gives -1, i becomes 0,
            // and nothing is parsed.
            int i = strSubject.IndexOf("[") + 1;
            if (i > 0)
            {
                // The search starts at i, so j is never before i and '[]' yields an empty string.
                int j = strSubject.IndexOf("]", i);
                if (j >= 0)
                {
                    if ((j >= i))
                    {
                        strTicketIDFinal = strSubject.Substring(i, j - i).Trim();
                        // Only numeric text counts: 'Re: [ 1234 ] printer' gives '1234', while
                        // '[abc]' or '[]' gives ''.
                        if (!Information.IsNumeric(strTicketIDFinal))
                        {
                            strTicketIDFinal = "";
                        }
                    }

                }
            }
        }

        return strTicketIDFinal;
    }

    //----------------------------------------------------------------------
    // DB Operations 
    //----------------------------------------------------------------------

    private void WaitForEmail()
    {
        // lblTimeOut holds the milliseconds waited so far, and polling goes on while it is at most
        // 120000. The shown count divides by 10000, so 30000 reads '3/12'.
        if ((Conversions.ToDouble(lblTimeOut.Text) <= 120000))
        {
            ProgressCase("Please wait.. Still trying to get the email.. " + (Conversions.ToDouble(lblTimeOut.Text) / 10000D).ToString() + "/12");
            // Adds one timer interval per tick; this is the only place the counter grows.
            lblTimeOut.Text = (Conversions.ToInteger(lblTimeOut.Text) + TimerLoadEmail.Interval).ToString();
            spanTimeOut.Visible = false;
            TimerLoadEmail.Enabled = true;
        }
        else
        {
            // Past the limit the status clears, the timeout notice shows, the counter returns to 0
            // and the timer stops.
            ProgressCase("");
            //timed out waiting for the email
            spanTimeOut.Visible = true;
            lblTimeOut.Text = "0";
            TimerLoadEmail.Enabled = false;
        }
    }

    /// <summary>
    /// TimerLoadCase_Tick
    /// </summary>
    protected void TimerLoadCase_Tick(object sender, System.EventArgs e)
    {

        // Without an entry id the user is sent to login.aspx.
        if ((lblEmailEntryID.Text ?? "") != "")
        {

            System.IO.FileInfo ff;
            string strFile;
            string strWorkingDir;
            string strFileName;
            string strEntryID;

            try
            {

                strEntryID = lblEmailEntryID.Text;

                //define file to be loaded
                strWorkingDir = System.IO.Path.Combine(Server.MapPath("."), "Temp") + System.IO.Path.DirectorySeparatorChar;

                //define full filename

                strFileName = strEntryID + ".xml";
                // The file name is built from the query-string entry id, so IsInsideFolder below
                // must confirm the path still lies in Temp before the file is read.
                strFile = strWorkingDir + strFileName;


                ff = new System.IO.FileInfo(strFile);
                if (ff.Exists == true && IsInsideFolder(strFile, strWorkingDir))
                {
                    ProgressCase("");
                    // The first call clears the status; the second reports the file's last write
                    // time as the load time, with no busy icon.
                    ProgressCase("Email loaded from SupportCalls history folder <b>(" + GetDateStampOfFile(strFile) + "</b>)", false);
                    //YES LOADED, LOAD EMAIL INTO FORM

                    LoadEmailToForm(strFile, lblEmailAction.Text);
                    TableCase.Visible = true;
                    // Stopping the timer ends polling, and it also lets Page_Unload delete the
                    // file at the end of this request.
                    TimerLoadEmail.Enabled = false;
                }
                else
                {
                    WaitForEmail();
                }
            }
            catch (Exception ex)
            {
                // Any failure stops polling first; only IO and XML errors restart it through
                // WaitForEmail, so any other exception ends the wait with no message.
                TimerLoadEmail.Enabled = false;
                if (ex is System.IO.IOException || ex is System.Xml.XmlException)
                {
                    // the reply file is still being written: poll again, as when it is not there yet
                    WaitForEmail();
                }
            }

        }
        else
        {
            Response.Redirect("login.aspx");
        }

    }

    /// <summary>
    /// RequestEmail
    /// </summary>
    protected void RequestEmail(string strEmailEntryID)
    {

        // An empty id sends the user to login.aspx instead of requesting anything.
        if (!((strEmailEntryID ?? "") == ""))
        {


            try
            {

                string strTechnicianEmail;
                string strXMLfile;
                string strWorkingDir;
                string strFileName;

                strTechnicianEmail = lblTechnicianEmail.Text;
                strWorkingDir = System.IO.Path.Combine(Server.MapPath("."), "Temp") + System.IO.Path.DirectorySeparatorChar;

                strFileName = strEmailEntryID + ".xml";
                strXMLfile = strWorkingDir + strFileName;

                System.IO.FileInfo ff = new System.IO.FileInfo(strXMLfile);
                // A leftover file from an earlier load is removed first; otherwise the first tick
                // would find it and show old content without waiting for the new one.
                if (ff.Exists && IsInsideFolder(strXMLfile, strWorkingDir))
                    ff.Delete();



                ProgressCase("Please wait.. getting email..");
                //--send operation request
                CreateXMLRequest(false, "SCO_EMAIL_LOAD", lblEmailEntryID.Text);
                //--set on dialog timer to look out for message load results
                TimerLoadEmail.Enabled = true;
            }
            catch (Exception ex)
            {
                // A failure writes the exception text into the response, and the timer is not
                // enabled by this call.
                Response.Write("Send failure: " + ex.ToString());
            }

        }
        else
        {
            Response.Redirect("login.aspx");
        }

    }

    /// <summary>
    /// CreateXMLRequest
    /// </summary>
    protected void CreateXMLRequest(bool blnData, string strOperationKeyword, string strValue1, string strvalue2 = "")
    {
        // Builds a SupportRequest root with Operation, Parameter1 and Parameter2 children, adds
        // the form fields when blnData is true, and saves the result to Temp as a new request
        // file.
        System.Xml.XmlDocument xmlDoc;

        //-set up doc
        xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\""));


        System.Xml.XmlElement documentRoot = xmlDoc.CreateElement("SupportRequest");
        System.Xml.XmlElement xDocumentRoot;

        xDocumentRoot = documentRoot;
        System.Xml.XmlNode xDocumentRootAppendedChild = xDocumentRoot.AppendChild(xmlDoc.CreateElement("Operation"));
        xDocumentRootAppendedChild.InnerText = strOperationKeyword;

        xDocumentRootAppendedChild = xDocumentRoot.AppendChild(xmlDoc.CreateElement("Parameter1"));
        xDocumentRootAppendedChild.InnerText = strValue1;

        xDocumentRootAppendedChild = xDocumentRoot.AppendChild(xmlDoc.CreateElement("Parameter2"));
        xDocumentRootAppendedChild.InnerText = strvalue2;

        xDocumentRoot = null;




        if (blnData)
        {
            //--write data
            WriteSupportCaseXML(ref xmlDoc, ref documentRoot);
        }



        // The root is attached only after all its children, including those from
        // WriteSupportCaseXML, are in place; the processing instruction stays first in the
        // document.
        xmlDoc.AppendChild(documentRoot);
        // The file name carries the current date and time with every slash, colon and space turned
        // into a dot, so it holds no path separators; its format follows the server culture.
        xmlDoc.Save(System.IO.Path.Combine(Server.MapPath("."), "Temp", "SupportRequest_" + Strings.Replace(Strings.Replace(Strings.Replace(Conversions.ToString(DateAndTime.Now), "/", ".", 1, -1, CompareMethod.Binary), ":", ".", 1, -1, CompareMethod.Binary), " ", ".", 1, -1, CompareMethod.Binary) + ".xml"));

        xmlDoc = null;
        documentRoot = null;
        xDocumentRootAppendedChild = null;

    }

    /// <summary>
    /// sub-routine
    /// </summary>
    public void WriteSupportCaseXML(ref System.Xml.XmlDocument objXMLDoc, ref System.Xml.XmlElement objParent)
    {
        // Adds To, CC, Priority, Subject, Description and Attachments under the root in that
        // order; Priority is the dropdown's index, not its text.
        System.Xml.XmlElement xParent = objParent;

        System.Xml.XmlNode xParentAppendedChild = xParent.AppendChild(objXMLDoc.CreateElement("To"));
        xParentAppendedChild.InnerText = txtTo.Text;

        xParentAppendedChild = xParent.AppendChild(objXMLDoc.CreateElement("CC"));
        xParentAppendedChild.InnerText = txtCc.Text;

        xParentAppendedChild = xParent.AppendChild(objXMLDoc.CreateElement("Priority"));
        xParentAppendedChild.InnerText = ddlPriority.SelectedIndex.ToString();

        xParentAppendedChild = xParent.AppendChild(objXMLDoc.CreateElement("Subject"));
        xParentAppendedChild.InnerText = txtSubject.Text;

        xParentAppendedChild = xParent.AppendChild(objXMLDoc.CreateElement("Description"));
        xParentAppendedChild.InnerText = oEdit1.Text;

        xParentAppendedChild = xParent.AppendChild(objXMLDoc.CreateElement("Attachments"));
        // Fills dicList from the hidden field's CRLF-separated list of uploaded names.
        FromString(HiddenField1.Value, "\r\n");

        string strAttachments = null;
        string strFileNamePath;
        System.IO.FileInfo ff;
        int i;

        // With no names, the Attachments element stays empty.
        if (dicList.Count > 0)
        {
            for (i = 0; i <= dicList.Count - 1; i++)
            {
                // Each name is resolved inside Temp and kept only if that file exists there; kept
                // names are joined with '/', so 'a.pdf' and 'b.png' become 'a.pdf/b.png'.
                strFileNamePath = System.IO.Path.Combine(Server.MapPath("."), "Temp", dicList[i].ToString());
                //-- print this on the client screen (attachments)                       
                ff = new System.IO.FileInfo(strFileNamePath);
                if (ff.Exists && IsInsideFolder(strFileNamePath, System.IO.Path.Combine(Server.MapPath("."), "Temp")))
                {
                    if ((strAttachments ?? "") == "")
                    {
                        strAttachments = dicList[i].ToString();
                    }
                    else
                    {
                        strAttachments = strAttachments + "/" + dicList[i];
                    }
                }
                ff = null;
            }

            xParentAppendedChild.InnerText = strAttachments;
        }



        xParent = null;

    }

    public void FromString(string JoinedList, string strSeparator = "\r\n")
    {
        // Empty input adds nothing. Empty pieces are skipped, so 'a.pdf\r\n\r\nb.png' adds two
        // entries, and entries are appended to whatever dicList already holds.
        if (!((JoinedList ?? "") == ""))
        {
            var parts = Strings.Split(JoinedList, strSeparator, -1, CompareMethod.Binary);


            string s;
            foreach (string s_loopVariable in parts)
            {
                s = s_loopVariable;
                if (!((s ?? "") == ""))
                {
                    dicList.Add(s);
                }
            }

        }

    }

    private string GetTagValueFromXMLDocument(System.Xml.XmlDocument objXMLFile, string strTagName)
    {
        string strTagValue = "";

        // Takes the first element with that name anywhere in the document; a missing element or
        // empty text gives ''.
        System.Xml.XmlNode tagData = objXMLFile.GetElementsByTagName(strTagName).Item(0);

        if (tagData != null)
        {
            if ((tagData.InnerText ?? "") != "")
            {
                strTagValue = tagData.InnerText;
            }
        }

        tagData = null;

        return strTagValue;

    }
    private string GetAttachmentHTML(System.Xml.XmlDocument objXMLFile, string strTagName)
    {
        int i;
        string strGeneratedAttachmentHTML = "";
        string strReturn = "";

        // Reads the children of the first Attachments element; each non-empty child becomes an
        // icon and a link into Temp, joined by <br>.
        System.Xml.XmlNode tagData = objXMLFile.GetElementsByTagName(strTagName).Item(0);

        if (tagData != null)
        {
            for (i = 0; i <= tagData.ChildNodes.Count - 1; i++)
            {
                System.Xml.XmlNode tgData = tagData.ChildNodes.Item(i);
                if ((tgData.InnerText ?? "") != "")
                {

                    if ((strGeneratedAttachmentHTML ?? "") == "")
                    {
                        // Names are HTML-encoded in both the link and its text, since they come
                        // from the loaded file.
                        strGeneratedAttachmentHTML = "<img border='0' src='images/attachment.png'>&nbsp;<a href='Temp\\" + HttpUtility.HtmlEncode(tgData.InnerText) + "'>" + HttpUtility.HtmlEncode(tgData.InnerText) + "</a>";
                    }
                    else
                    {
                        strGeneratedAttachmentHTML = strGeneratedAttachmentHTML + "<br><img border='0' src='images/attachment.png'>&nbsp;<a href='Temp\\" + HttpUtility.HtmlEncode(tgData.InnerText) + " '>" + HttpUtility.HtmlEncode(tgData.InnerText) + "</a>";
                    }


                }
            }


            // Returns '' when the element is missing or has no non-empty children; the caller then
            // substitutes a 'No Attachment(s)' notice.
            strReturn = strGeneratedAttachmentHTML;
        }

        tagData = null;

        return strReturn;

    }

    /// <summary>
    /// Load email
    /// </summary>
    protected bool LoadEmailToForm(string strFile, string strAction)
    {

        System.Xml.XmlDocument xmlDoc;

        xmlDoc = new System.Xml.XmlDocument();
        // With no resolver, external entities and DTD references in the file are not fetched.
        xmlDoc.XmlResolver = null;
        // Load sits outside the try, so a missing, locked or half-written file throws to the
        // caller; TimerLoadCase_Tick treats IO and XML errors as not ready yet.
        xmlDoc.Load(strFile);

        try
        {



            lblReceived.Text = GetTagValueFromXMLDocument(xmlDoc, "ReceivedDate");
            //--get body content

            oEdit1.Text = GetTagValueFromXMLDocument(xmlDoc, "Description");
            oEdit1.Width = 815;
            oEdit1.Height = 460;

            txtSubject.Text = GetTagValueFromXMLDocument(xmlDoc, "Subject");

            // Forward clears To, reply addresses the original sender, and display puts the sender
            // in From; any other action leaves these boxes unchanged.
            switch (strAction)
            {
                case "forward":
                    txtTo.Text = "";
                    break;
                case "reply":
                    txtTo.Text = GetTagValueFromXMLDocument(xmlDoc, "From");
                    break;
                case "display":
                    txtFrom.Text = GetTagValueFromXMLDocument(xmlDoc, "From");
                    break;
            }


            // Importance must be an integer index; an empty or non-numeric value throws here, and
            // the empty catch then skips the table and attachment steps.
            ddlPriority.SelectedIndex = Conversions.ToInteger(GetTagValueFromXMLDocument(xmlDoc, "Importance"));


            TableCase.Visible = true;


            string strProblemAttachmentHTML = GetAttachmentHTML(xmlDoc, "Attachments");
            if ((strProblemAttachmentHTML ?? "") == "")
                strProblemAttachmentHTML = "<b>No Attachment(s)</b>";


            spanAttachments.InnerHtml = strProblemAttachmentHTML;
        }
        catch (Exception)
        {
        }

        xmlDoc = null;

        // Always returns false; the callers shown ignore the result.
        return default(bool);

    }

    /// <summary>
    /// Page_Unload
    /// </summary>
    protected void Page_Unload(object sender, System.EventArgs e)
    {
        //-- On Dialog Close      
        dicList = null;



        string strFile;
        string strWorkingDir;
        // Runs after every request and deletes the loaded e-mail file once the timer is off; while
        // polling goes on, the file is left for the next tick.
        string strFileName = lblEmailEntryID.Text + ".xml"; ;
        strWorkingDir = System.IO.Path.Combine(Server.MapPath("."), "Temp") + System.IO.Path.DirectorySeparatorChar;
        strFile = strWorkingDir + strFileName;
        // The id comes from the query string, so the path is checked against Temp before anything
        // is deleted.
        if (IsInsideFolder(strFile, strWorkingDir))
        {
            System.IO.FileInfo ff = new System.IO.FileInfo(strFile);
            if (ff.Exists && !TimerLoadEmail.Enabled)
                ff.Delete();
            ff = null;
        }
    }

    protected void cmdSent_Click(object sender, System.EventArgs e)
    {
        // To must be non-empty and contain '@'; nothing more about the address is checked.
        if (txtTo.Text == "" | Strings.InStr(txtTo.Text, "@", CompareMethod.Binary) == 0)
        {
            ProgressCase("Please specify a valid email address", false);
        }
        else if ((oEdit1.Text ?? "") == "")
        {
            ProgressCase("The description field is empty!", false);
        }
        else
        {

            // Writes a SCO_EMAIL_SENT request with the address as Parameter1 plus the form fields;
            // the success message follows once the file is saved, without waiting for any result.
            CreateXMLRequest(true, "SCO_EMAIL_SENT", txtTo.Text);

            ProgressCase("Email sent to " + txtTo.Text + " successfully! <b>Close this window</b>", false);

            // Hiding the subject, editor and table leaves only the message on the page.
            lblSubject.Visible = false;
            txtSubject.Visible = false;
            oEdit1.Visible = false;
            TableCase.Visible = false;
        }
    }

    protected void cmdReply_Click(object sender, System.EventArgs e)
    {

        lblEmailAction.Text = "reply";
        EmailDisplayMode(lblEmailAction.Text);
        // the shown e-mail's file is gone (Page_Unload deletes it): reply to the sender on the page
        txtTo.Text = txtFrom.Text;

        string strFile;
        string strWorkingDir;
        // Reloads from the file only if it still exists; in that case LoadEmailToForm replaces To
        // with the file's From and refreshes the subject and body.
        string strFileName = lblEmailEntryID.Text + ".xml"; ;
        strWorkingDir = System.IO.Path.Combine(Server.MapPath("."), "Temp") + System.IO.Path.DirectorySeparatorChar;
        strFile = strWorkingDir + strFileName;
        System.IO.FileInfo ff = new System.IO.FileInfo(strFile);

        if (ff.Exists && IsInsideFolder(strFile, strWorkingDir))
        {
            LoadEmailToForm(strFile, lblEmailAction.Text);
            TableCase.Visible = true;
            TimerLoadEmail.Enabled = false;
        }


    }

    protected void cmdForward_Click(object sender, System.EventArgs e)
    {
        // Switching to forward keeps the posted subject and body; when the file still exists it is
        // reloaded and To is cleared.
        lblEmailAction.Text = "forward";
        EmailDisplayMode(lblEmailAction.Text);

        string strFile;
        string strWorkingDir;
        string strFileName = lblEmailEntryID.Text + ".xml"; ;
        strWorkingDir = System.IO.Path.Combine(Server.MapPath("."), "Temp") + System.IO.Path.DirectorySeparatorChar;
        strFile = strWorkingDir + strFileName;
        System.IO.FileInfo ff = new System.IO.FileInfo(strFile);

        if (ff.Exists && IsInsideFolder(strFile, strWorkingDir))
        {
            LoadEmailToForm(strFile, lblEmailAction.Text);
            TableCase.Visible = true;
            TimerLoadEmail.Enabled = false;
        }

    }
}
