/*
 * Looks up a support case by its ID and email address by exchanging files in the page's Temp
 * folder. Submitting deletes any earlier reply file for the case, writes a SupportRequest XML file
 * and starts a timer. Each timer tick looks for the reply file CaseStatus_<id>.xml; once it
 * appears, it is parsed and its tags fill the result spans. Until then lblTimeOut grows by the
 * timer interval, and past 120000 a timeout notice shows instead. The labels lblCaseID and
 * lblTimeOut hold the case ID and the elapsed wait between postbacks, and ProgressStatus drives
 * the message, busy icon and cancel button.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml;
using System.Security.Principal;
using System.Security;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Ganss.Xss;

public partial class _CaseStatus : System.Web.UI.Page 
{
    public _CaseStatus()
    {
        // Page_Load is attached explicitly here, so it runs on every Load event of the page.
        this.Load += new EventHandler(Page_Load);
    }

    protected override void OnInit(EventArgs e)
    {
        // Handlers are attached before base.OnInit runs, so they are in place before postback
        // events are raised.
        TimerStatus.Tick += new EventHandler<EventArgs>(TimerStatus_Tick);
        btnSubmit.Click += new EventHandler(btnSubmit_Click);
        cmdCancel.Click += new EventHandler(cmdCancel_Click);
        base.OnInit(e);
    }

    protected  void Page_Load(object sender, EventArgs e)
    {
        // On the first request only, the page starts with just the search form showing: no
        // progress area, no results, no timeout notice and the timer off.
        if (!(IsPostBack))
        {
            ProgressStatus("");
            tableResult.Visible = false;
            TimerStatus.Enabled = false;
            spanTimeOutCase.Visible = false;
            cmdCancel.Visible = false;
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
	{
        // Ticks read the case ID from lblCaseID, so it must be set before the first tick.
        lblEmail.Text = txtEmail.Text;
        lblCaseID.Text = txtCaseID.Text;
        tableStatusSearch.Visible = false;
        try
        {
            //Delete the file before the search!
            string strXMLPath = GetCaseStatusPath(lblCaseID.Text);
            // Removing an earlier reply means a tick cannot take a stale file as the answer to
            // this request.
            FileInfo oInfo = new FileInfo(strXMLPath);
            if (oInfo.Exists)
            {
                oInfo.Delete();
            }
            oInfo = null;

            // The case ID becomes Parameter1 and the email Parameter2. GetCaseStatusPath above has
            // already thrown if the ID escaped the Temp folder, so no request is written in that
            // case.
            CreateXMLRequest("SCO_CASE_STATUS", txtCaseID.Text, txtEmail.Text);
            ProgressStatus("Please wait... your query is being processed...");
            TimerStatus.Enabled = true;
        }
        catch (Exception exp)
        {
            Response.Write("Send failure: " + exp.ToString());
        }
	}

    protected void TimerStatus_Tick(object sender, EventArgs e)
    {
        try
        {
            string strXMLPath = GetCaseStatusPath(lblCaseID.Text);
            FileInfo oInfo = new FileInfo(strXMLPath);
            //checking for file on the server 
            if (oInfo != null && oInfo.Exists)
            {
                // The timer is turned off first so later ticks do not load the reply again.
                TimerStatus.Enabled = false;
                ProgressStatus("Case Status Retrieved!", false);
                LoadCaseDetails(strXMLPath);
                lblTimeOut.Text = "0";
                spanTimeOutCase.Visible = false;
                tableStatusSearch.Visible = true;
            }
            else
            {
                //If not check for time out
                if (Convert.ToInt64((lblTimeOut.Text)) <= 120000)
                {
                    // lblTimeOut counts milliseconds waited. With an interval of 5000, for
                    // example, a tick at 120000 still passes the <= test and moves the count to
                    // 125000, so the next tick times out.
                    ProgressStatus("Please wait.. Still processing....");
                    lblTimeOut.Text = (Convert.ToInt32(lblTimeOut.Text) + TimerStatus.Interval).ToString();
                    spanTimeOutCase.Visible = false;
                    TimerStatus.Enabled = true;
                    tableStatusSearch.Visible = false;
                }
                else
                {
                    // Past the limit the progress area is cleared and the timeout notice shown.
                    // The counter is reset so a new search starts from zero, and the search form
                    // returns.
                    ProgressStatus("");
                    spanTimeOutCase.Visible = true;
                    lblTimeOut.Text = "0";
                    TimerStatus.Enabled = false;
                    tableStatusSearch.Visible = true;
                }
            }
        }
        catch (Exception ex)
        {
            // The timer stays off unless the retry branch below turns it back on.
            TimerStatus.Enabled = false;
            // a reply still being written is read again on the next tick, within the same wait
            if ((ex is IOException || ex is XmlException) && Convert.ToInt64(lblTimeOut.Text) <= 120000)
            {
                ProgressStatus("Please wait.. Still processing....");
                lblTimeOut.Text = (Convert.ToInt32(lblTimeOut.Text) + TimerStatus.Interval).ToString();
                TimerStatus.Enabled = true;
            }
            else
            {
                // Any other exception, or a read failure after the wait is used up, ends polling
                // with a message and no busy icon.
                ProgressStatus("Unable to read the case status. Please try again.", false);
                lblTimeOut.Text = "0";
                tableStatusSearch.Visible = true;
            }
        }
    }

    /// <summary>
    /// Load sits outside the try, so a missing, locked or half-written file throws to
    /// TimerStatus_Tick, which retries IOException and XmlException. Inside the try, ActionFlag
    /// picks the case. SUCCESS fills the spans and shows tableResult, while INVALIDEMAIL and
    /// INVALIDCASEID show a message and hide it. Any other value changes nothing, and exceptions
    /// inside the try are swallowed.
    /// </summary>
    private void LoadCaseDetails(string strXMLPath)
    {
        XmlDocument objXMLFile = new XmlDocument();
        string strResult = "";

        objXMLFile.Load(strXMLPath);

        try
        {
            strResult = GetTagValueFromXMLDocument(objXMLFile, "ActionFlag");

            //Check if the validation returned success
            if ((strResult.CompareTo("SUCCESS") == 0))
            {
                lblCaseNumber.Text = GetTagValueFromXMLDocument(objXMLFile, "CaseNumber");
                spanCallerName.InnerText = GetTagValueFromXMLDocument(objXMLFile, "CallerName");
                spanAssignedTechnicians.InnerText = GetTagValueFromXMLDocument(objXMLFile, "Technicians");
                spanCategory.InnerText = GetTagValueFromXMLDocument(objXMLFile, "ProblemCategory");
                spanType.InnerText = GetTagValueFromXMLDocument(objXMLFile, "ProblemType");
                spanCreatedOn.InnerText = GetTagValueFromXMLDocument(objXMLFile, "CreatedOn");
                spanDepartment.InnerText = GetTagValueFromXMLDocument(objXMLFile, "CallerDepartment");
                // Description is set as InnerHtml, so it passes through HtmlSanitizer first; the
                // fields set through InnerText are encoded by the control instead.
                spanDescription.InnerHtml = new HtmlSanitizer().Sanitize(GetTagValueFromXMLDocument(objXMLFile, "Description"));
                spanDueDate.InnerText = GetTagValueFromXMLDocument(objXMLFile, "DueDate");
                spanLastWorkedOn.InnerText = GetTagValueFromXMLDocument(objXMLFile, "LastWorkedOn");
                spanOngoingResolved.InnerHtml = "<font size='3'><b>" + GetTagValueFromXMLDocument(objXMLFile, "CaseFlag") + "</b></font>";
                spanPriority.InnerText = GetTagValueFromXMLDocument(objXMLFile, "Priority");
                spanResolvedDate.InnerText = GetTagValueFromXMLDocument(objXMLFile, "ResolvedDate");
                spanStatus.InnerText = GetTagValueFromXMLDocument(objXMLFile, "Status");
                spanSubject.InnerText = GetTagValueFromXMLDocument(objXMLFile, "Subject");
                tableResult.Visible = true;
            }
            else if ((strResult.CompareTo("INVALIDEMAIL") == 0))
            {
                ProgressStatus("No cases are logged from the provided email address!", false);
                tableResult.Visible = false;
                
            }
            else if ((strResult.CompareTo("INVALIDCASEID") == 0))
            {
                ProgressStatus("The Case ID specified is invalid/does not exist!", false);
                tableResult.Visible = false;
            }
        }
        catch (Exception)
        {
        }
        objXMLFile = null;
    }

    /// <summary>
    /// The Temp folder path ends with a separator, so the StartsWith test accepts only files inside
    /// Temp. An ID of 42 gives Temp\CaseStatus_42.xml, while an ID whose ".." segments climb out of
    /// Temp throws ArgumentException.
    /// </summary>
    private string GetCaseStatusPath(string strCaseID)
    {
        string strTempFolder = Path.GetFullPath(Path.Combine(Server.MapPath("."), "Temp") + Path.DirectorySeparatorChar);
        string strXMLPath = Path.GetFullPath(strTempFolder + "CaseStatus_" + strCaseID + ".xml");
        if (!strXMLPath.StartsWith(strTempFolder, StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Invalid case ID.");
        }
        return strXMLPath;
    }

    /// <summary>
    /// Returns the inner text of the first element with this tag anywhere in the document, or an
    /// empty string when the tag is absent or empty, so callers never see null.
    /// </summary>
    private string GetTagValueFromXMLDocument(XmlDocument objXMLFile, string strTagName)
    {
        XmlNode objTagNode;
        string strReturnVal = "";

        objTagNode = objXMLFile.GetElementsByTagName(strTagName).Item(0);

        if (objTagNode != null)
        {
            if (objTagNode.InnerText.CompareTo("") != 0)
            {
                strReturnVal = objTagNode.InnerText;
            }
        }

        objTagNode = null;

        return strReturnVal;

    }

    /// <summary>
    /// A non-empty message shows the progress area, with the busy icon and cancel button only when
    /// blnShowBusyIcon is true. An empty message hides all of it whatever the flag.
    /// </summary>
    private void ProgressStatus(string strMessage, bool blnShowBusyIcon = true)
    {
        if ((strMessage.CompareTo("") != 0))
        {
            lblMessage.Text = strMessage;
            lblMessage.Visible = true;
            tableProgress.Visible = true;
            if (blnShowBusyIcon == true)
            {
                busyMyCases.Visible = true;
                cmdCancel.Visible = true;
            }
            else
            {
                busyMyCases.Visible = false;
                cmdCancel.Visible = false;
            }
        }
        else
        {
            tableProgress.Visible = false;
            lblMessage.Text = strMessage;
            lblMessage.Visible = false;
            cmdCancel.Visible = false;
            busyMyCases.Visible = false;
        }
    }

    /// <summary>
    /// Stops polling and brings back the search form; the request file already written stays in
    /// Temp.
    /// </summary>
    protected void cmdCancel_Click(object sender, EventArgs e)
    {
        tableStatusSearch.Visible = true;
        TimerStatus.Enabled = false;
        tableProgress.Visible = false;
    }

    /// <summary>
    /// Builds a SupportRequest root holding Operation, Parameter1 and Parameter2 and saves it in
    /// Temp. The file name is the current date and time as text, with slashes, colons and spaces
    /// turned into dots.
    /// </summary>
    protected void CreateXMLRequest(string strOperationKeyword, string strValue1, string strvalue2 = "")
    {
        XmlDocument xmlDoc = new XmlDocument();
        // A processing instruction named xml is written as the document's XML declaration.
        xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\""));

        XmlElement xmlNode = xmlDoc.CreateElement("SupportRequest");
        XmlElement xmlSupportRequestNode = xmlNode;

        XmlNode xmlChildNode;

        //Parameter1 and Parameter2 are the two parameters passed from request script
        xmlChildNode = xmlSupportRequestNode.AppendChild(xmlDoc.CreateElement("Operation"));
        xmlChildNode.InnerText = strOperationKeyword;

        xmlChildNode = xmlSupportRequestNode.AppendChild(xmlDoc.CreateElement("Parameter1"));
        xmlChildNode.InnerText = strValue1;

        xmlChildNode = xmlSupportRequestNode.AppendChild(xmlDoc.CreateElement("Parameter2"));
        xmlChildNode.InnerText = strvalue2;

        xmlSupportRequestNode = null;

        // The root is attached after its children are built, and after the declaration, so the
        // declaration stays first.
        xmlDoc.AppendChild(xmlNode);
      
        xmlDoc.Save(Path.Combine(Server.MapPath("."), "Temp", "SupportRequest_" + Strings.Replace(Strings.Replace(Strings.Replace(Conversions.ToString(DateAndTime.Now), "/", ".", 1, -1, CompareMethod.Binary), ":", ".", 1, -1, CompareMethod.Binary), " ", ".", 1, -1, CompareMethod.Binary) + ".xml"));
        xmlDoc = null;
        xmlNode = null;
        xmlChildNode = null;

    }
}
