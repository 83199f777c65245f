/*
 * Polls for a per-technician XML confirmation file and shows the allotted case number once the
 * file appears. Page_Load requires a signed-in session, resets the display and enables the timer.
 * Each timer tick then does one of three things: reads the CaseNumber element from the file, adds
 * the timer interval to an elapsed-time counter kept in a label, or gives up once that counter
 * passes the limit.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.IO;


    public class _Confirmation : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager1;
        private System.Web.UI.Timer _timerConfirmation;
        protected UserControl TopHeader;
        protected Label lblTechnicianEmail;
        protected HtmlImage busyCase;
        protected Label lblTimeOut;
        protected UserControl TimeOut2;
        protected HtmlGenericControl spanTimeOutCase;
        protected Label lblCaseWarning;
        protected HtmlGenericControl spanConfirmation;
        protected UpdatePanel UpdatePanelCase;
        protected UserControl Footer;
        protected HtmlForm form1;

        public _Confirmation()
        {
            this.Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// The setter moves the Tick handler from the old timer to the new one, so a timer is never
        /// left with a stale or doubled subscription. Assigning null simply detaches it.
        /// </summary>
        protected virtual System.Web.UI.Timer TimerConfirmation
        {
            get { return _timerConfirmation; }
            set
            {
                if (_timerConfirmation != null)
                    _timerConfirmation.Tick -= TimerConfirmation_Tick;
                _timerConfirmation = value;
                if (_timerConfirmation != null)
                    _timerConfirmation.Tick += TimerConfirmation_Tick;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the current response, so the else branch is the only
            // path that fills the page.
            if (Session["MySession"] == null)
                Response.Redirect("login.aspx");
            else
            {
                lblTechnicianEmail.Text = (string)Session["MySession"];
                // The label's Text is kept in view state, so it is reset only on the first request
                // and carries the elapsed time across timer postbacks.
                if (!IsPostBack)
                    lblTimeOut.Text = "0";
                // The spans are hidden on every load because timer Tick events run after Load. The
                // tick handler then decides what to show for this request.
                spanConfirmation.Visible = false;
                spanTimeOutCase.Visible = false;
                ProgressCase("Please wait... checking for case allotment confirmation...");
                TimerConfirmation.Enabled = true;
            }
        }
        /// <summary>
        /// A non-empty message shows the warning label, with the busy icon unless told otherwise.
        /// An empty message hides both the label and the icon.
        /// </summary>
        private void ProgressCase(string strMessage, bool blnShowBusyIcon = true)
        {
            if (!string.IsNullOrEmpty(strMessage))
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
        protected void TimerConfirmation_Tick(object sender, EventArgs e)
        {
            try
            {
                string FileName = Path.Combine(Server.MapPath("."), "Temp", "Confirmation_" + lblTechnicianEmail.Text + ".xml");
                var ConfirmationFile = new FileInfo(FileName);
                if (ConfirmationFile != null && ConfirmationFile.Exists)
                {
                    TimerConfirmation.Enabled = false;
                    ProgressCase("Confirmation Received!", false);
                    spanConfirmation.InnerHtml = "Case Number Alloted : <font size='2'><b>" + GetCaseNumberFromXML(FileName) + "</font></b>";
                    spanConfirmation.Visible = true;
                }
                else
                {
                    // The limit is 120000 ms. With a 5000 ms interval, the counter values 0, 5000,
                    // ..., 120000 all pass, and the 26th tick, at 125000, times out.
                    if (Convert.ToInt64(lblTimeOut.Text) <= 120000)
                    {
                        ProgressCase("Please wait.. Still waiting for the allotment confirmation....");
                        // The checked context makes an overflowing sum throw, which lands in the
                        // catch below.
                        lblTimeOut.Text = Convert.ToString(checked(Convert.ToInt32(lblTimeOut.Text) + TimerConfirmation.Interval)); //in milliseconds
                        spanTimeOutCase.Visible = false;
                        TimerConfirmation.Enabled = true;
                    }
                    else
                    {
                        // Timing out clears the warning and icon, shows the timeout span and
                        // zeroes the counter for a later attempt.
                        ProgressCase("", true);
                        spanTimeOutCase.Visible = true;
                        lblTimeOut.Text = "0";
                        TimerConfirmation.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on any tick, such as a file that cannot be loaded, stops polling for
                // good.
                TimerConfirmation.Enabled = false;
                ProgressCase("Unable to read the allotment confirmation. Please try again.", false);
            }
        }

protected string GetCaseNumberFromXML(string strXMLConfirmationFile)
{
	XmlDocument objXMLDocument = new XmlDocument();
	// A null resolver stops the document from fetching external DTDs or entities.
	objXMLDocument.XmlResolver = null;
	string strCaseNumber = "";
	// Load runs outside the try, so an unreadable file propagates to the tick handler. Failures in
	// the tag lookup yield an empty string instead.
	objXMLDocument.Load(strXMLConfirmationFile);
	try
	{
		strCaseNumber = GetTagValueFromXMLDocument(objXMLDocument, "CaseNumber");
	}
	catch (Exception ex)
	{
	}
	//Release the document memory
	objXMLDocument = null;
	return strCaseNumber;
}

private string GetTagValueFromXMLDocument(XmlDocument objXMLFile, string strTagName)
{
	string strTagValue = "";
	// This takes the first element with that name anywhere in the document. A missing element or
	// empty text both give an empty string.
	XmlNode objTagNode = objXMLFile.GetElementsByTagName(strTagName).Item(0);
	if ((objTagNode != null))
	{
		
		if (((objTagNode.InnerText == "")) == false)
		{
			strTagValue = objTagNode.InnerText;
		}
	}
	//Release the node memory
	objTagNode = null;

	return strTagValue;
}
    }
