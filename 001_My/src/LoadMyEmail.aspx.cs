/*
 * Shows one support email to a signed-in customer by asking an outside process for it through
 * files in the page's Temp folder. On first load the page deletes any old reply for the entry id,
 * writes a SupportRequest XML file and starts a timer. Each tick looks for the reply file
 * `<entryid>.xml`, fills the form from it once it is there, and otherwise keeps waiting. The wait
 * ends after the elapsed-time count passes 120000. Labels hold the entry id, customer value and
 * elapsed time, and they carry that state from one timer postback to the next. Page_Unload deletes
 * the reply file only once the timer has stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Collections;
using Ganss.Xss;

public partial class _LoadMyEmail : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Hooks up the page life-cycle handlers and creates the list that FromString fills.
    /// </summary>
    public _LoadMyEmail()
    {
        this.Load += new System.EventHandler(this.Page_Load);
        this.Unload += new System.EventHandler(this.Page_Unload);
        dicList = new ArrayList();
    }

    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Runs only on the first request; timer postbacks are handled by TimerLoadCase_Tick.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            if (Session["CustomerSession"] == null)
            {
                // With no customer session the user is sent to the login page, and Redirect ends
                // the request before the request file is written.
                Response.Redirect("login.aspx");
            }
            else
            {
                // CompareString treats a null as "", so a missing entryid parameter also gets the
                // invalid-request message and no request is made.
                if (Operators.CompareString(Request.QueryString["entryid"], "", false) != 0)
                {
                    this.lblEmailEntryID.Text = Request.QueryString["entryid"];
                }
                else
                {
                    this.ProgressCase("Invalid Email request!", false);
                    return;
                }
                this.lblTechnicianEmail.Text = Conversions.ToString(Session["CustomerSession"]);
            }
            // The elapsed-time count starts at zero, and WaitForEmail adds to it on each poll.
            this.lblTimeOut.Text = "0";
            this.spanTimeOut.Visible = false;
            this.RequestEmail(this.lblEmailEntryID.Text);
            this.TableCase.Visible = false;
        }
    }

    /// <summary>
    /// Maps a file name into the Temp folder under the page's directory and refuses any name that
    /// would resolve outside it. The folder path ends with a separator, so a name like "..\x.xml"
    /// resolves above Temp, fails the StartsWith test and throws ArgumentException.
    /// </summary>
    private string GetTempFilePath(string strFileName)
    {
        string strTempFolder = Path.GetFullPath(Path.Combine(base.Server.MapPath("."), "Temp") + Path.DirectorySeparatorChar);
        string strFilePath = Path.GetFullPath(strTempFolder + strFileName);
        if (!strFilePath.StartsWith(strTempFolder, StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Invalid file name.", "strFileName");
        }
        return strFilePath;
    }

    /// <summary>
    /// Gives the file's last write time as text, or "" when the file does not exist.
    /// </summary>
    protected string GetDateStampOfFile(string strFilePath)
    {
        FileInfo info = new FileInfo(strFilePath);
        if (info.Exists)
        {
            return Conversions.ToString(info.LastWriteTime);
        }
        return "";
    }

    /// <summary>
    /// A non-empty message is shown, with the busy icon only when blnShowBusyIcon is true. An empty
    /// message hides both the label and the icon.
    /// </summary>
    private void ProgressCase(string strMessage, bool blnShowBusyIcon = true)
    {
        if (Operators.CompareString(strMessage, "", false) != 0)
        {
            this.lblMessage.Text = strMessage;
            this.lblMessage.Visible = true;
            if (blnShowBusyIcon)
            {
                this.busyCase.Visible = true;
            }
            else
            {
                this.busyCase.Visible = false;
            }
        }
        else
        {
            this.lblMessage.Text = strMessage;
            this.lblMessage.Visible = false;
            this.busyCase.Visible = false;
        }
    }

    /// <summary>
    /// Takes the text between the first "[" and the next "]" in the subject and returns it only
    /// when it is numeric. For "Re: [1234] help", "[" is at 1-based position 5 and "]" at 10, so
    /// Mid(subject, 6, 4) gives "1234". For "[abc]" it returns "".
    /// </summary>
    protected string fncTicketIDOfMessage(string strSubject)
    {
        string str = "";
        string strTicketID = "";
        if (Operators.CompareString(strSubject, "", false) != 0)
        {
            int intStart = Strings.InStr(1, strSubject, "[", CompareMethod.Binary);
            if (intStart > 0)
            {
                int intEnd = Strings.InStr((intStart + 1), strSubject, "]", CompareMethod.Binary);
                if (intEnd > 0)
                {
                    if (intEnd > intStart)
                    {
                        strTicketID = Strings.Trim(Strings.Mid(strSubject, (intStart + 1), ((intEnd - intStart) - 1)));
                        if (!Versioned.IsNumeric(strTicketID))
                        {
                            strTicketID = "";
                        }
                    }
                }
            }
        }
        return strTicketID;
    }

    /// <summary>
    /// Each poll adds the timer interval to lblTimeOut, and the progress text shows that count
    /// divided by 10000 against 12. For example, 30000 shows "3/12". Polling goes on while the
    /// count is at most 120000; after that the time-out span is shown, the count is reset and the
    /// timer stops.
    /// </summary>
    private void WaitForEmail()
    {
        if (Conversions.ToLong(this.lblTimeOut.Text) <= 120000L)
        {
            this.ProgressCase("Please wait.. Still trying to get the email.. " + Conversions.ToString(((double)Conversions.ToLong(this.lblTimeOut.Text)) / 10000.0) + "/12", true);
            this.lblTimeOut.Text = Conversions.ToString(Conversions.ToInteger(this.lblTimeOut.Text) + this.TimerLoadEmail.Interval);
            this.spanTimeOut.Visible = false;
            this.TimerLoadEmail.Enabled = true;
        }
        else
        {
            this.ProgressCase("", true);
            this.spanTimeOut.Visible = true;
            this.lblTimeOut.Text = "0";
            this.TimerLoadEmail.Enabled = false;
        }
    }

    /// <summary>
    /// Timer postback handler: it either loads the reply file or schedules another poll. An empty
    /// entry id means the page state was lost, so the user is sent to login.
    /// </summary>
    protected void TimerLoadCase_Tick(object sender, EventArgs e)
    {
        if (Operators.CompareString(this.lblEmailEntryID.Text, "", false) != 0)
        {
            try
            {
                string text = this.lblEmailEntryID.Text;
                string fileName = this.GetTempFilePath(text + ".xml");
                FileInfo info = new FileInfo(fileName);
                if (info.Exists)
                {
                    this.ProgressCase("", true);
                    // The first call clears any previous message, then the second shows the load
                    // message with the file time and no busy icon.
                    this.ProgressCase("Email loaded from SupportCalls history folder <b>(" + this.GetDateStampOfFile(fileName) + "</b>)", false);
                    this.LoadEmailToForm(fileName);
                    TableCase.Visible = true;
                    // Stopping the timer here also lets Page_Unload delete the reply file at the
                    // end of this request.
                    this.TimerLoadEmail.Enabled = false;
                }
                else
                {
                    this.WaitForEmail();
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                // Polling stops on any failure. It restarts only for IO or XML errors, which
                // LoadEmailToForm lets through from XmlDocument.Load.
                this.TimerLoadEmail.Enabled = false;
                if (exception is IOException || exception is XmlException)
                {
                    // the reply file is still being written: poll again, as when it is not there yet
                    this.WaitForEmail();
                }
                ProjectData.ClearProjectError();
            }
        }
        else
        {
            Response.Redirect("login.aspx");
        }
    }

    /// <summary>
    /// Deletes any reply left from an earlier load of the same entry, so the tick handler only
    /// picks up a fresh reply. It then writes the request and starts polling.
    /// </summary>
    protected void RequestEmail(string strEmailEntryID)
    {
        if (Operators.CompareString(strEmailEntryID, "", false) != 0)
        {
            try
            {
                string text = this.lblTechnicianEmail.Text;
                string fileName = this.GetTempFilePath(strEmailEntryID + ".xml");
                FileInfo info = new FileInfo(fileName);
                if (info.Exists)
                {
                    info.Delete();
                }
                this.ProgressCase("Please wait.. getting email..", true);
                this.CreateXMLRequest(false, "SCO_EMAIL_LOAD", this.lblEmailEntryID.Text, "");
                this.TimerLoadEmail.Enabled = true;
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                // A failure is written into the response, and the timer is not started.
                Response.Write("Send failure: " + exception.ToString());
                ProjectData.ClearProjectError();
            }
        }
        else
        {
            Response.Redirect("login.aspx");
        }
    }

    /// <summary>
    /// Writes a SupportRequest document with Operation, Parameter1 and Parameter2 elements into
    /// Temp. Its file name is built from the current date and time, with "/", ":" and spaces turned
    /// into dots.
    /// </summary>
    protected void CreateXMLRequest(bool blnData, string strOperationKeyword, string strValue1, string strvalue2 = "")
    {
        XmlDocument document = new XmlDocument();
        document.AppendChild(document.CreateProcessingInstruction("xml", "version=\"1.0\""));

        XmlElement element = document.CreateElement("SupportRequest");
        XmlElement element2 = element;
        XmlNode node = element2.AppendChild(document.CreateElement("Operation"));
        node.InnerText = strOperationKeyword;
        node = element2.AppendChild(document.CreateElement("Parameter1"));
        node.InnerText = strValue1;
        node = element2.AppendChild(document.CreateElement("Parameter2"));
        node.InnerText = strvalue2;
        element2 = null;
        document.AppendChild(element);
        document.Save(Path.Combine(base.Server.MapPath("."), "Temp", "SupportRequest_" + Strings.Replace(Strings.Replace(Strings.Replace(Conversions.ToString(DateAndTime.Now), "/", ".", 1, -1, CompareMethod.Binary), ":", ".", 1, -1, CompareMethod.Binary), " ", ".", 1, -1, CompareMethod.Binary) + ".xml"));
        document = null;
        element = null;
        node = null;
    }

    /// <summary>
    /// Splits the text on the separator and appends each non-empty piece to dicList. Empty input
    /// adds nothing.
    /// </summary>
    public void FromString(string JoinedList, string strSeparator = "\r\n")
    {
        object expression;
        IEnumerator enumerator = null;
        if (Operators.CompareString(JoinedList, "", false) != 0)
        {
            expression = Strings.Split(JoinedList, strSeparator, -1, CompareMethod.Binary);
            try
            {
                enumerator = ((System.Collections.IEnumerable)(expression)).GetEnumerator();
                while (enumerator.MoveNext())
                {
                    object objectValue = RuntimeHelpers.GetObjectValue(enumerator.Current);
                    if (Operators.CompareString(Conversions.ToString(objectValue), "", false) != 0)
                    {
                        this.dicList.Add(Conversions.ToString(objectValue));
                    }
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    (enumerator as IDisposable).Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Returns the inner text of the first element with that tag name anywhere in the document, or
    /// "" when there is none.
    /// </summary>
    private string GetTagValueFromXMLDocument(XmlDocument objXMLFile, string strTagName)
    {
        string text = "";
        XmlNode node = objXMLFile.GetElementsByTagName(strTagName).Item(0);
        if (node != null)
        {
            if (Operators.CompareString(node.InnerText, "", false) != 0)
            {
                text = node.InnerText;
            }
        }
        node = null;
        return text;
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
    /// Builds one icon-and-link line per non-empty child of the first matching element, joined with
    /// &lt;br&gt;. Each link points to Temp\ plus the stored name, and the link text is the bare
    /// file name; both are HTML-encoded. It returns "" when the element is missing or has no
    /// non-empty children.
    /// </summary>
    private string GetAttachmentHTML(XmlDocument objXMLFile, string strTagName)
    {
        int childIndex;
        string links = "";
         
        string attachmentHtml = "";
        XmlNode node = objXMLFile.GetElementsByTagName(strTagName).Item(0);
        if (node != null)
        {
            XmlNode attachmentNode;
            int firstIndex = 0;
            int lastIndex = node.ChildNodes.Count - 1;
            childIndex = firstIndex;
            while (childIndex <= lastIndex)
            {
                attachmentNode = node.ChildNodes.Item(childIndex);
                if (Operators.CompareString(attachmentNode.InnerText, "", false) != 0)
                {
                    if (Operators.CompareString(links, "", false) == 0)
                    {
                        links = "<img border='0' src='images/attachment.png'>&nbsp;<a href='Temp\\" + HttpUtility.HtmlEncode(attachmentNode.InnerText) + "'>" + HttpUtility.HtmlEncode(this.GetActualAttachmentName(attachmentNode.InnerText)) + "</a>";
                    }
                    else
                    {
                        links = links + "<br><img border='0' src='images/attachment.png'>&nbsp;<a href='Temp\\" + HttpUtility.HtmlEncode(attachmentNode.InnerText) + " '>" + HttpUtility.HtmlEncode(this.GetActualAttachmentName(attachmentNode.InnerText)) + "</a>";
                    }
                }
                childIndex++;
            }
            attachmentHtml = links;
        }
        node = null;
        return attachmentHtml;
    }

    /// <summary>
    /// Load is outside the try, so a missing or half-written file throws to the tick handler, which
    /// retries. Errors while filling the controls are swallowed. The method always returns false.
    /// </summary>
    protected bool LoadEmailToForm(string strFile)
    {
        XmlDocument objXMLFile = new XmlDocument();
        objXMLFile.Load(strFile);
        try
        {
            this.lblReceived.Text = this.GetTagValueFromXMLDocument(objXMLFile, "ReceivedDate");

            // The body is inserted as HTML, so it is passed through HtmlSanitizer first. The
            // subject goes in as InnerText, which encodes it.
            this.spanEmailBody.InnerHtml = new HtmlSanitizer().Sanitize(this.GetTagValueFromXMLDocument(objXMLFile, "Description"));
            this.spanEmailSubject.InnerText = this.GetTagValueFromXMLDocument(objXMLFile, "Subject");
            this.TableCase.Visible = true;

            string strAttachmentHTMLString = this.GetAttachmentHTML(objXMLFile, "Attachments");
            if(Operators.CompareString(strAttachmentHTMLString,"", false) == 0)
            {
                // An empty result means no attachments, so a fixed notice is shown instead.
                strAttachmentHTMLString = "<b>No Attachment(s)</b>";
            }
            this.spanAttachments.InnerHtml = strAttachmentHTMLString;
        }
        catch (Exception exception1)
        {
            ProjectData.SetProjectError(exception1);
            Exception exception = exception1;
            ProjectData.ClearProjectError();
        }
        objXMLFile = null;
        return false;
    }

    /// <summary>
    /// Runs at the end of every request. The reply file is kept while the timer is still polling
    /// and deleted once loading has finished or timed out.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        this.dicList = null;
        string fileName;
        try
        {
            fileName = this.GetTempFilePath(this.lblEmailEntryID.Text + ".xml");
        }
        catch (ArgumentException)
        {
            // An entry id that maps outside Temp gives no file to delete.
            return;
        }
        FileInfo info = new FileInfo(fileName);
        if (info.Exists && !this.TimerLoadEmail.Enabled)
        {
            info.Delete();
        }
        info = null;
    }

    protected virtual ScriptManager ScriptManager1 { get; set; }

    /// <summary>
    /// Assigning the timer control moves the Tick subscription from the old instance to the new
    /// one, so the handler is always attached to the timer on the page.
    /// </summary>
    protected virtual Timer TimerLoadEmail
    {
        get
        {
            return _TimerLoadEmail;
        }
        set
        {
            if (_TimerLoadEmail != null)
            {
                _TimerLoadEmail.Tick -= this.TimerLoadCase_Tick;
            }
            _TimerLoadEmail = value;
            if (_TimerLoadEmail != null)
            {
                _TimerLoadEmail.Tick += this.TimerLoadCase_Tick;
            }
        }
    }

    protected virtual HtmlImage busyCase { get; set; }
    protected virtual Label lblMessage { get; set; }
    protected virtual UserControl TimeOut1 { get; set; }

    protected virtual HtmlGenericControl spanTimeOut { get; set; }
    protected virtual HtmlGenericControl spanEmailSubject { get; set; }
    protected virtual HtmlGenericControl spanEmailBody { get; set; }
     
    protected virtual HtmlTable tableEmailBody { get; set; }
    protected virtual Label lblReceived { get; set; } 
    protected virtual Label lblTechnicianEmail { get; set; }
    protected virtual Label lblEmailAction { get; set; }
    protected virtual Label lblEmailEntryID { get; set; }
    /// <summary>
    /// Holds the elapsed-time count for WaitForEmail between postbacks.
    /// </summary>
    protected virtual Label lblTimeOut { get; set; }
    protected virtual HtmlGenericControl spanAttachments { get; set; }
    protected virtual HtmlTable tableProblem { get; set; }
    protected virtual HtmlTable TableCase { get; set; }
    protected virtual UpdatePanel UpdatePanelCase { get; set; }
    protected virtual HtmlForm Form1 { get; set; }

    private Timer _TimerLoadEmail;
    /// <summary>
    /// Lines collected by FromString; it is set to null in Page_Unload.
    /// </summary>
    private ArrayList dicList;
}
