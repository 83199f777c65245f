/*
 * Loads one helpdesk case into an edit form. RefreshCase writes a SCO_CASE_LOAD request XML into
 * the Temp folder, and TimerLoadCase_Tick checks on each postback until a file named after the
 * case number appears there; LoadCaseToForm then copies its tags into the controls and grids. The
 * save, mark-complete, reopen and delete buttons each write another request file through
 * CreateXMLRequest and WriteSupportCaseXML. State between postbacks lives in control values such
 * as lblSelectedCaseNumber, lblCaseEntryID and the lblTimeOut counter. The dropdowns must be
 * filled from the Bin XML lists before a case loads, because SetSafeValue can only select items
 * already present.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

///<summary>
///Choose new case type on website requesting the support
///to log the new case on helpdesk system
///</summary>
public partial class _LoadCase : Page
{
    /// <summary>
    /// Attachment file names that FromString parses from HiddenField1. WriteSupportCaseXML checks
    /// each one against the Temp folder, and RemoveFiles deletes them. A new page object serves
    /// each request, so the list starts empty every time, and Page_Unload drops it at the end.
    /// </summary>
    private ArrayList dicList = new ArrayList();
    /// <summary>
    /// Text of the placeholder that fillDropDownFields and fillProblemType put at index 0. Across
    /// the page, SelectedIndex 0 is read as "nothing chosen", and SetSafeValue falls back to it
    /// when a value is not in the list.
    /// </summary>
    private const string CHOOSE = "--Choose--";
    private const string CASESOURCE = "Webform (Admin)";

    public _LoadCase()
    {
        // Page_Load and Page_Unload run through these two subscriptions, so renaming either method
        // means changing these lines too.
        this.Unload += new EventHandler(Page_Unload);
        this.Load += new EventHandler(Page_Load);
    }

    ///<summary>
    ///Attach the control event handlers
    ///</summary>
    ///<remarks></remarks>
    protected override void OnInit(EventArgs e)
    {
        // The base call runs first, then every control handler is attached. This puts them in
        // place before ASP.NET raises postback events such as clicks, selection changes and timer
        // ticks, which comes after Load. The due-date link is wired to lbTemp_Click, not to a
        // handler named after it.
        base.OnInit(e);
        // Each timer tick posts back to the page and lands in TimerLoadCase_Tick, which drives the
        // wait for the case file.
        TimerLoadCase.Tick += new EventHandler<EventArgs>(TimerLoadCase_Tick);
        btnSubmit.Click += new EventHandler(btnSubmit_Click);
        cmdRefreshCase.Click += new EventHandler(cmdRefreshCase_Click);
        cmdMarkAsComplete.Click += new EventHandler(cmdMarkAsComplete_Click);
        cmdReOpen.Click += new EventHandler(cmdReOpen_Click);
        cmdDelete.Click += new EventHandler(cmdDelete_Click);
        linkButtonCaller.Click += new EventHandler(linkButtonCaller_Click);
        linkButtonMyFields.Click += new EventHandler(linkButtonMyFields_Click);
        linkButtonProblem.Click += new EventHandler(linkButtonProblem_Click);
        ddlProblemCategory.SelectedIndexChanged += new EventHandler(ddlProblemCategory_SelectedIndexChanged);
        linkButtonTechnicians.Click += new EventHandler(linkButtonTechnicians_Click);
        linkButtonDueDate.Click += new EventHandler(lbTemp_Click);
        linkButtonTimeSpent.Click += new EventHandler(linkButtonTimeSpent_Click);
        linkButtonEmailHistory.Click += new EventHandler(linkButtonEmailHistory_Click);
        gvEmailHistory.SelectedIndexChanged += new EventHandler(gvEmailHistory_SelectedIndexChanged);
        linkButtonOtherCases.Click += new EventHandler(linkButtonOtherCases_Click);
        gvOtherCases.SelectedIndexChanged += new EventHandler(gvOtherCases_SelectedIndexChanged);
        linkButtonAsset.Click += new EventHandler(linkButtonAsset_Click);
        ddlAsset.SelectedIndexChanged += new EventHandler(ddlAsset_SelectedIndexChanged);
        gvAssetCases.SelectedIndexChanged += new EventHandler(gvAssetCases_SelectedIndexChanged);
        linkButtonNotes.Click += new EventHandler(linkButtonNotes_Click);
    }

    ///<summary>
    ///Get the selected SLA values
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void GetSelectedSLADetails(string strSLA)
    {
        // Looks up an SLA by name in Bin\SLAs.xml and applies it to the priority dropdown and the
        // due date calendar. If the file is absent, or no SLA element carries that name, nothing
        // on the form changes.
        string strFile = Path.Combine(Server.MapPath("."), "Bin", "SLAs.xml");
        FileInfo objfile = new FileInfo(strFile);
        if (objfile.Exists)
        {
            //Initialize the application setting from the XML file
            XmlDocument objXMLFile = new XmlDocument();
            XmlNodeList objNodeList = null;
            objXMLFile.Load(strFile);
            if (objXMLFile.ChildNodes.Count > 0)
            {
                // The query selects SLA elements under an SLAs element anywhere in the document
                // whose name attribute equals strSLA exactly; for "Gold" it reads
                // //SLAs/SLA[@name='Gold']. Only the first match is used below.
                objNodeList = objXMLFile.SelectNodes("//" + "SLAs" + @"/" + "SLA" + "[@name=" + @"'" + strSLA + @"'" + @"]");
                if (objNodeList != null)
                {
                    if (objNodeList.Count > 0)
                    {
                        XmlNode objNode = objNodeList.Item(0);
                        // Both attributes must exist on the matched element, because Value is read
                        // straight from the indexer result. An empty value skips the matching
                        // update below.
                        string strPriority = objNode.Attributes["priority"].Value;
                        string strResponseTime = objNode.Attributes["responsetime"].Value;
                        //set the priority and due date values from the SLA settings
                        if (Operators.CompareString(strPriority, "", false) != 0)
                            ddlPriority.SelectedValue = strPriority;
                        if (Operators.CompareString(strResponseTime, "", false) != 0)
                        {
                            // Hours come from the fixed label table in ResponseTimeInHours. Times
                            // shorter than a full day, such as "8-hrs", and labels the table does
                            // not know (which give 0) leave the due date at today.
                            int waitinghour = ResponseTimeInHours(strResponseTime);
                            if (waitinghour >= 24)
                            {
                                // From 24 hours up, hours become whole days: "2-days" gives 48, 48
                                // / 24 = 2, and the due date becomes today plus 2 days. Every
                                // label of 24 hours or more in the table is a multiple of 24, so
                                // the rounding never has to choose between two days; "5-days"
                                // gives 120 / 24 = 5.
                                waitinghour = (int)Math.Round((double)waitinghour / 24d);
                                calDueDate.SelectedDate = DateAndTime.DateAdd(DateInterval.Day, waitinghour, DateAndTime.Today);

                            }
                            else
                            {
                                calDueDate.SelectedDate = DateAndTime.Today;
                            }

                        }
                        objNode = null;
                    }
                }

            }

        }
        objfile = null;
    }

    ///<summary>
    ///Convert time format to number of hour
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected int ResponseTimeInHours(string strResponseTime)
    {
        // Maps the fixed response-time labels read from SLAs.xml to hours by exact, case-sensitive
        // comparison (Binary compare): "1-hr" gives 1 and "4-days" gives 96. Any other text,
        // including "1-Day" or an empty string, leaves the default of 0.
        int intHours = default;
        if (Operators.CompareString(strResponseTime, "1-hr", false) == 0)
        {
            intHours = 1;
        }
        else if (Operators.CompareString(strResponseTime, "2-hrs", false) == 0)
        {
            intHours = 2;
        }
        else if (Operators.CompareString(strResponseTime, "4-hrs", false) == 0)
        {
            intHours = 4;
        }
        else if (Operators.CompareString(strResponseTime, "8-hrs", false) == 0)
        {
            intHours = 8;
        }
        else if (Operators.CompareString(strResponseTime, "10-hrs", false) == 0)
        {
            intHours = 10;
        }
        else if (Operators.CompareString(strResponseTime, "12-hrs", false) == 0)
        {
            intHours = 12;
        }
        else if (Operators.CompareString(strResponseTime, "1-day", false) == 0)
        {
            intHours = 24;
        }
        else if (Operators.CompareString(strResponseTime, "2-days", false) == 0)
        {
            intHours = 48;
        }
        else if (Operators.CompareString(strResponseTime, "4-days", false) == 0)
        {
            intHours = 96;
        }
        else if (Operators.CompareString(strResponseTime, "5-days", false) == 0)
        {
            intHours = 120;
        }

        return intHours;
    }

    ///<summary>
    ///Initial page load when entering from admin's page to View,Reject or Edit/Save
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request. Postbacks from the timer and the buttons keep the
        // loaded values in the controls, and a second RefreshCase would rebuild the lists and hide
        // the form again.
        if (!IsPostBack)
        {
            //redirect if login session is expired
            if (Session["MySession"] == null)
            {

                Response.Redirect("login.aspx");
            }
            else
            {
                // RefreshCase reads the session value as the technician's email, so it is reached
                // only when that value is set.
                RefreshCase();
            }
        }
    }

    /// <summary>
    /// Starts loading the case named in the query string. It records id and entryid, prepares the
    /// form and the dropdown lists, then sends the load request and leaves the rest to
    /// TimerLoadCase_Tick. It also runs from cmdRefreshCase_Click on a postback, where it rebuilds
    /// every list and hides the form again. Both query values must be non-empty; CompareString
    /// treats a missing (null) value the same as "", so a URL without entryid stops at the error
    /// branch. The delete button gets a browser confirm here, and lblTimeOut, the elapsed-wait
    /// counter in milliseconds, is reset to 0.
    /// </summary>
    protected void RefreshCase()
    {
        //Get the case already submitted via the website
        if (Operators.CompareString(Request.QueryString["id"], "", false) != 0
            & Operators.CompareString(Request.QueryString["entryid"], "", false) != 0)
        {
            // These labels keep the case number and entry id across postbacks. TimerLoadCase_Tick,
            // Page_Unload and every action button read them later instead of the query string.
            lblSelectedCaseNumber.Text = Request.QueryString["id"];
            lblCaseEntryID.Text = Request.QueryString["entryid"];
        }
        else
        {
            // No case found
            Response.Write("Invalid case request!");
            // Returning here leaves the form controls as they were, sends no request and does not
            // start the timer.
            return;
        }

        //Store the requestor's email address
        lblTechnicianEmail.Text = Conversions.ToString(Session["MySession"]);
        //Prepare the delete button
        cmdDelete.Attributes.Add("onclick", "if(confirm('Are you sure you want to delete this case from SupportCalls folder?')){}else{return false}");
        //Preapare the timer for case loading
        lblTimeOut.Text = "0";
        //hide the steps review and close information
        spanTimeOutCase.Visible = false;

        //Configure the dropdown lists
        fillDropDownFields(ref this.ddlProblemCategory, "ProblemCategories.xml");
        // Each list is cleared and rebuilt from its Bin XML file, so a refresh does not duplicate
        // items. They must be filled before LoadCaseToForm runs, because SetSafeValue only selects
        // items already present.
        fillDropDownFields(ref this.ddlAssetName, "AssetDetails.xml");
        fillDropDownFields(ref this.ddlAssetField2, "AssetField2List.xml");
        fillDropDownFields(ref this.ddlAssetField3, "AssetField3List.xml");
        fillDropDownFields(ref this.ddlCallerEmail, "CallerEmails.xml");
        fillDropDownFields(ref this.ddlCallerDepartment, "CallerDepartments.xml");
        fillDropDownFields(ref this.ddlTechnicians, "Technicians.xml");
        fillDropDownFields(ref this.ddlMyField4, "MyField4List.xml");
        fillDropDownFields(ref this.ddlStatus, "ProblemStatuses.xml");
        fillDropDownFields(ref this.ddlSLA, "SLAs.xml");
        // fillDropDownFields adds the placeholder whenever SLAs.xml exists, so the count is above
        // 0 even for a file with no SLA rows; only a missing file hides the SLA table.
        if (this.ddlSLA.Items.Count > 0)
        {
            this.tableSLA.Visible = true;
            this.chkSetDueDateSLA.Checked = true;
        }
        else
        {
            this.tableSLA.Visible = false;
            this.chkSetDueDateSLA.Checked = false;
        }

        // Today is only the default; LoadCaseToForm replaces it when the case file carries a
        // DueDate.
        calDueDate.SelectedDate = DateAndTime.Today;

        // Captions for the asset fields and the custom fields come from AppSettings.
        SetAssetFieldsCaption();
        setMyFieldsCaption();
        // Marks the configured mandatory fields and shows or hides the multiple-technician table.
        setMandatoryFieldsConfiguration();

        // The asset and caller sections both start in existing-entry mode, with the dropdown shown
        // and the free-text box hidden. LoadCaseToForm fills the text boxes when a stored value is
        // not in a list.
        ShowAssetFields(false);
        ShowCallerFields(false);

        //Reset priority
        this.ddlPriority.SelectedIndex = 0;
        //Disable the edit form until case is loaded
        TableCase.Visible = false;

        //Send a request to get the latest case from the SupportCalls 
        RequestCaseNumber(lblSelectedCaseNumber.Text);
    }

    ///<summary>
    ///Configure the form fields to be displayed based on configured name
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void setMandatoryFieldsConfiguration()
    {
        // Only an exact "1" turns a setting on. A missing key comes back as null, which
        // CompareString treats as "", so it counts as off. cmdMarkAsComplete checks the same keys
        // again, and WriteSupportCaseXML and LoadCaseToForm read AllowMultipleTechnicians too, so
        // the markers here match what later steps demand.
        string strMandatory = ConfigurationManager.AppSettings["AllowMultipleTechnicians"];
        if (Operators.CompareString(strMandatory, "1", false) == 0)
            tableTechniciansMultiple.Visible = true;
        else
        {
            tableTechniciansMultiple.Visible = false;
        }

        // A red caption is the only on-form marker of a mandatory field; the requirement itself is
        // enforced in cmdMarkAsComplete.
        strMandatory = ConfigurationManager.AppSettings["MyField1Mandatory"];
        if (Operators.CompareString(strMandatory, "1", false) == 0)
            lblMyField1.ForeColor = System.Drawing.Color.Red;

        strMandatory = ConfigurationManager.AppSettings["MyField2Mandatory"];
        if (Operators.CompareString(strMandatory, "1", false) == 0)
            lblMyField2.ForeColor = System.Drawing.Color.Red;

        strMandatory = ConfigurationManager.AppSettings["MyField3Mandatory"];
        if (Operators.CompareString(strMandatory, "1", false) == 0)
            lblMyField3.ForeColor = System.Drawing.Color.Red;

        strMandatory = ConfigurationManager.AppSettings["MyField4Mandatory"];
        if (Operators.CompareString(strMandatory, "1", false) == 0)
            lblMyField4.ForeColor = System.Drawing.Color.Red;

        strMandatory = ConfigurationManager.AppSettings["TimeSpentMandatory"];
        if (Operators.CompareString(strMandatory, "1", false) == 0)
            lblTotalTime.ForeColor = System.Drawing.Color.Red;
    }

    ///<summary>
    ///Get the time stamp of the specified file
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected string GetDateStampOfFile(string strFilePath)
    {
        // Returns the file's last write time as text in the current culture, or "" when the file
        // is gone. TimerLoadCase_Tick shows it next to the loaded case.
        FileInfo objfile = new FileInfo(strFilePath);
        if (objfile.Exists)
            return Conversions.ToString(objfile.LastWriteTime);
        else
        {
            return "";
        }
    }

    ///<summary>
    ///Message box display
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    private void ProgressCase(string strMessage, bool blnShowBusyIcon = true)
    {
        // A non-empty message shows the warning label, with the busy icon only when
        // blnShowBusyIcon is true (the default); an empty message hides both. The label's text is
        // rendered as HTML, which is why callers wrap case numbers in HtmlEncode and can add <b>
        // tags.
        if (Operators.CompareString(strMessage, "", false) != 0)
        {
            lblCaseWarning.Text = strMessage;
            lblCaseWarning.Visible = true;
            if (blnShowBusyIcon)
                busyCase.Visible = true;
            else
            {
                busyCase.Visible = false;
            }
        }
        else
        {
            lblCaseWarning.Text = strMessage;
            lblCaseWarning.Visible = false;
            busyCase.Visible = false;
        }
    }

    ///<summary>
    ///Get the full path of a file inside the Temp folder, or empty if it lies outside
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    private string GetTempFilePath(string strFileName)
    {
        // Keeps every file name that comes from the case, the query string or the hidden
        // attachment list inside the Temp folder. The result is either a full path under Temp or
        // "".
        try
        {
            // The trailing separator matters for the prefix test below: with it, a sibling folder
            // such as Temp2 does not pass as being inside Temp.
            string strTempFolder = Path.GetFullPath(Path.Combine(Server.MapPath("."), "Temp") + Path.DirectorySeparatorChar);
            // GetFullPath collapses ".." segments before the check. "12.xml" resolves to
            // ...\Temp\12.xml and is returned, while "..\web.config" resolves to the application
            // folder, fails the prefix test and yields "". Names with characters that GetFullPath
            // rejects throw, reach the empty catch and also give "".
            string strFullPath = Path.GetFullPath(strTempFolder + strFileName);
            // The comparison ignores case, as Windows paths do.
            if (strFullPath.StartsWith(strTempFolder, StringComparison.OrdinalIgnoreCase))
                return strFullPath;
        }
        catch (Exception)
        {
        }
        // Callers treat "" as "no usable file". RemoveFiles and WriteSupportCaseXML skip it,
        // Page_Unload checks for it, and DeleteMyCasesXML swallows the error that a FileInfo built
        // from it raises.
        return "";
    }

    ///<summary>
    ///Delete all path files existing in the Temp folder
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    private void DeleteMyCasesXML(string strListXMLFile)
    {
        try
        {
            // Any failure is swallowed, including an empty path from GetTempFilePath or a locked
            // file, so RequestCaseNumber carries on and sends its request either way.
            FileInfo myfile = new FileInfo(strListXMLFile);
            if (myfile.Exists)
                myfile.Delete();
        }
        catch (Exception ex)
        {
        }
    }

    ///<summary>
    ///Extract the ticket ID from  the given message
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected string fncTicketIDOfMessage(string strSubject)
    {
        string strTicketID = "";
        string strSupportTicketID = "";

        // Takes the text between the first "[" and the next "]", trims it, and keeps it only if it
        // is numeric; InStr and Mid count from 1. For "Re: [ 1234 ] printer", "[" is at 5 and "]"
        // at 12, so Mid takes 12 - 5 - 1 = 6 characters from position 6, giving " 1234 " and then
        // "1234". A subject without brackets, or with "[abc]", returns "".
        if (Operators.CompareString(strSubject, "", false) != 0)
        {
            //get the support ticket ID
            int intStart = Strings.InStr(1, strSubject, @"[", CompareMethod.Binary);
            if (intStart > 0)
            {
                // The search for "]" starts after the "[", so an earlier "]" is ignored. "[]"
                // gives an empty string, which IsNumeric rejects.
                int intNdx = Strings.InStr(intStart + 1, strSubject, @"]", CompareMethod.Binary);
                if (intNdx > 0)
                {
                    if (intNdx > intStart)
                    {
                        strSupportTicketID = Strings.Trim(Strings.Mid(strSubject, intStart + 1, intNdx - intStart - 1));
                        if (!Versioned.IsNumeric(strSupportTicketID))
                            strSupportTicketID = "";
                    }
                }
            }

        }
        return strSupportTicketID;
    }

    ///<summary>
    ///Check if the case file is being created when requested 
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void TimerLoadCase_Tick(object sender, EventArgs e)
    {
        //Check if the case file is written into the Temp folder
        //then load it, otherwise requeue for another check
        if (Operators.CompareString(lblSelectedCaseNumber.Text, "", false) != 0)
        {
            // Each tick is one pass of the wait loop. If the file has arrived it is loaded;
            // otherwise one timer interval is added to the count in lblTimeOut and the timer keeps
            // running until about 120 seconds have been counted.
            try
            {
                string strCaseNumber = lblSelectedCaseNumber.Text;
                // The expected file is <case number>.xml in Temp, the same name that
                // RequestCaseNumber deletes before asking and that Page_Unload deletes after
                // loading. If GetTempFilePath rejects the name, FileInfo gets "" and throws, and
                // the catch below treats that as a failure, not as a retry.
                string strTempFile = GetTempFilePath(strCaseNumber + @".xml");
                FileInfo fileEmail = new FileInfo(strTempFile);
                if (fileEmail.Exists)
                {
                    // The timer stops before loading so no later tick reloads the case;
                    // Page_Unload then sees it disabled and deletes the file.
                    TimerLoadCase.Enabled = false;
                    ProgressCase("");
                    // The second call replaces the wait message with the load notice and the
                    // file's time stamp, without the busy icon.
                    ProgressCase("Case " + HttpUtility.HtmlEncode(strCaseNumber) + " loaded from SupportCalls folder <b>(" + GetDateStampOfFile(strTempFile) + @"</b>)", false);
                    // A file still being written fails in LoadCaseToForm's Load call, which sits
                    // outside its try, so the IOException or XmlException comes back here and is
                    // retried.
                    LoadCaseToForm(strTempFile);
                }
                else
                {
                    // The budget is 120000 ms. With an Interval of 2000 ms the count passes this
                    // test at 0, 2000, ... 120000, which is 61 ticks, and the 62nd tick, at
                    // 122000, times out.
                    if (Conversions.ToLong(lblTimeOut.Text) <= 120000d)
                    {
                        ProgressCase("Please wait.. Still trying to get case " + HttpUtility.HtmlEncode(strCaseNumber) + @"......");
                        // The counter is kept as label text so it survives postbacks. It grows by
                        // the timer's interval, not by the real time that has passed.
                        lblTimeOut.Text = Conversions.ToString(Conversions.ToInteger(lblTimeOut.Text) + TimerLoadCase.Interval);
                        spanTimeOutCase.Visible = false;
                        TimerLoadCase.Enabled = true;
                    }
                    else
                    {
                        ProgressCase("");
                        // On timeout the time-out span appears, the counter goes back to 0 and
                        // polling stops; a refresh starts the whole request again.
                        spanTimeOutCase.Visible = true;
                        lblTimeOut.Text = "0";
                        TimerLoadCase.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {

                // Polling stops here first, and only the retry branch turns it back on.
                TimerLoadCase.Enabled = false;
                // a case file still being written is read again on the next tick, within the same wait
                if ((ex is IOException || ex is XmlException) && Conversions.ToLong(lblTimeOut.Text) <= 120000d)
                {
                    // Same bookkeeping as the not-found branch: the error counts as one more
                    // interval of waiting. Any other exception, or one after the budget is spent,
                    // ends polling with a message.
                    ProgressCase("Please wait.. Still trying to get case " + HttpUtility.HtmlEncode(lblSelectedCaseNumber.Text) + @"......");
                    lblTimeOut.Text = Conversions.ToString(Conversions.ToInteger(lblTimeOut.Text) + TimerLoadCase.Interval);
                    TimerLoadCase.Enabled = true;
                }
                else
                    ProgressCase("Unable to read the case. Please try again.", false);
            }
        }
        else
        {
            // Without a selected case number there is nothing to wait for, so the user goes to the
            // login page.
            Response.Redirect("login.aspx");
        }
    }

    ///<summary>
    ///Send a message to SupportCalls folder to get the case being selected
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void RequestCaseNumber(string strCaseNumber)
    {
        // Sends the load request for one case and starts polling. The order of the steps below
        // matters.
        if (Operators.CompareString(strCaseNumber, "", false) != 0)
        {
            try
            {
                string strBossEmail = lblTechnicianEmail.Text;
                string strTempFile = GetTempFilePath(strCaseNumber + @".xml");

                ProgressCase("Please wait.. getting case " + HttpUtility.HtmlEncode(strCaseNumber));
                // The old copy of the case file is deleted before the request goes out; otherwise
                // the first tick could find a stale file from an earlier load and show it as
                // current.
                DeleteMyCasesXML(strTempFile);
                // Hides the form until the new copy is loaded.
                ResetForm();
                // Parameter1 carries the entry id from the query string. No case fields are added
                // for a load, because blnLoadUpdate is false.
                CreateXMLRequest(false, "SCO_CASE_LOAD", lblCaseEntryID.Text);

                // Enabled last, after the request file is written, so ticks start only once there
                // is something to wait for.
                TimerLoadCase.Enabled = true;

            }
            catch (Exception ex)
            {
                // A failure while preparing or writing the request is written into the response
                // with the exception text, and the timer is not enabled.
                Response.Write("Send failure: " + ex.ToString());
            }

        }
        else
        {
            // An empty case number sends the user to login.aspx.
            Response.Redirect("login.aspx");
        }
    }

    ///<summary>
    ///Check problem types available for the selected category
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<private></private>
    ///<remarks></remarks>
    protected void ddlProblemCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebuilds the problem type list for the chosen category. Choosing the placeholder passes
        // "--Choose--", which matches no category, so only the placeholder remains.
        this.ddlProblemCategory.Enabled = true;
        //Get the problem types that belongs to a selected category
        fillProblemType(this.ddlProblemCategory.SelectedItem.Text);
    }

    ///<summary>
    ///Show or hide caller input
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<private></private>
    ///<remarks></remarks>
    protected void ddlCaller_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 of ddlCaller means an existing caller picked from ddlCallerEmail; any other
        // index means a new caller typed into txtCallerEmail. WriteSupportCaseXML and
        // cmdMarkAsComplete use the same rule. The fields are cleared first so details from the
        // other mode do not carry over.
        ResetCallerFields();
        if (this.ddlCaller.SelectedIndex == 0)
            this.ShowCallerFields(false);
        else
        {
            ShowCallerFields(true);
        }
    }

    protected void ResetCallerFields()
    {
        // Blanks every caller field and puts both caller dropdowns back on the placeholder; called
        // when switching between an existing and a new caller.
        this.ddlCallerEmail.SelectedIndex = 0;
        this.txtCallerEmail.Text = "";
        this.txtCallerName.Text = "";
        this.txtCallerAddress.Text = "";
        this.txtCallerCompany.Text = "";
        this.txtCallerMobile.Text = "";
        this.txtCallerPhone.Text = "";
        this.ddlCallerDepartment.SelectedIndex = 0;
    }

    ///<summary>
    ///Load all fields with the related caller details
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    private void GetCallerDetail(string strCallerEmail)
    {
        // Fills the caller fields from Bin\CallerDetails.xml using the first row whose seventh
        // column (index 6) equals the email exactly, case-sensitive. Columns 0 to 5 hold name,
        // address, phone, mobile, company and department, by position. With no match or no file
        // nothing changes.
        System.Data.DataSet ds = new System.Data.DataSet();

        //Get the calller details to the database
        string strXMLName = Path.Combine(Server.MapPath("."), "Bin", "CallerDetails.xml");
        FileInfo objXML = new FileInfo(strXMLName);
        if (objXML.Exists)
        {
            ds.ReadXml(strXMLName);
            //Search for the caller email in the table
            for (int i = 0, loopTo = ds.Tables[0].Rows.Count - 1; i <= loopTo; i++)
            {
                if (Operators.ConditionalCompareObjectEqual(ds.Tables[0].Rows[i][6], strCallerEmail, false))
                {
                    this.txtCallerName.Text = Conversions.ToString(ds.Tables[0].Rows[i][0]);
                    this.txtCallerAddress.Text = Conversions.ToString(ds.Tables[0].Rows[i][1]);
                    this.txtCallerPhone.Text = Conversions.ToString(ds.Tables[0].Rows[i][2]);
                    this.txtCallerMobile.Text = Conversions.ToString(ds.Tables[0].Rows[i][3]);
                    this.txtCallerCompany.Text = Conversions.ToString(ds.Tables[0].Rows[i][4]);
                    // The department goes through SetSafeValue, so a department that is not in
                    // ddlCallerDepartment leaves the placeholder selected.
                    this.SetSafeValue(ref this.ddlCallerDepartment, Conversions.ToString(ds.Tables[0].Rows[i][5]));
                    // Only the first matching row is used.
                    break;
                }
            }

        }

        objXML = null;
    }

    ///<summary>
    ///Show non-existing caller option when enabled
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void ShowCallerFields(bool blnNew)
    {
        // blnNew true shows the free-text email box and its label and hides the dropdown and its
        // label; false does the reverse.
        this.ddlCallerEmail.Visible = !blnNew;
        lblCallerEmailExisting.Visible = !blnNew;
        lblCallerEmailNew.Visible = blnNew;
        this.txtCallerEmail.Visible = blnNew;
    }

    ///<summary>
    ///Load the related caller details when selected
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<private></private>
    ///<remarks></remarks>
    protected void ddlCallerEmail_SelectedIndexChanged(object sender, EventArgs e)
    {
        //Load the related details from database
        GetCallerDetail(ddlCallerEmail.SelectedItem.Text);
    }

    ///<summary>
    ///get the problem types based on category
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    private void fillProblemType(string strCategory)
    {
        // Rebuilds ddlProblemType from Bin\ProblemTypes.xml. Column 1 holds the category and
        // column 0 the type name, and each row whose category equals strCategory exactly adds one
        // item after the placeholder. Rows Printer/Hardware, Laptop/Hardware and Email/Software,
        // asked for "Hardware", give --Choose--, Printer, Laptop.
        System.Data.DataSet ds = new System.Data.DataSet();

        //clear problem type dropdown
        this.ddlProblemType.Items.Clear();

        //initialize problem type dropdown items
        ListItem li = new ListItem();
        li.Text = CHOOSE;
        // Unlike fillDropDownFields, this adds the placeholder even when the file is missing.
        this.ddlProblemType.Items.Add(li);

        //Get the problem type area to the database
        string strXMLName = Path.Combine(Server.MapPath("."), "Bin", "ProblemTypes.xml");
        FileInfo objXML = new FileInfo(strXMLName);
        if (objXML.Exists)
        {
            ds.ReadXml(strXMLName);
            for (int i = 0, loopTo = ds.Tables[0].Rows.Count - 1; i <= loopTo; i++)
            {
                if (Operators.ConditionalCompareObjectEqual(ds.Tables[0].Rows[i][1], strCategory, false))
                {
                    li = new ListItem();
                    li.Text = Conversions.ToString(ds.Tables[0].Rows[i][0]);
                    this.ddlProblemType.Items.Add(li);
                }
            }

            // Enabling depends on whether the file has any rows at all, not on how many matched
            // this category. With no file the control keeps its current state.
            if (ds.Tables[0].Rows.Count > 0)
                this.ddlProblemType.Enabled = true;
            else
            {
                this.ddlProblemType.Enabled = false;
            }
        }

        objXML = null;
    }

    ///<summary>
    ///Configure dropdown from its XML list
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    private void fillDropDownFields(ref DropDownList ddl, string strXMLName)
    {
        // Replaces a dropdown's items with the placeholder plus column 0 of each row in the first
        // table of Bin\<strXMLName>. Rows "Hardware" and "Software" give --Choose-- at 0, Hardware
        // at 1 and Software at 2. Only Text is set, so each item's Value equals its text, which
        // SetSafeValue relies on when it assigns ddl.Text. If the file is missing the list stays
        // empty, without even the placeholder.
        System.Data.DataSet ds = new System.Data.DataSet();
        // Clearing first keeps a refresh from doubling the list.
        ddl.Items.Clear();

        //Get the dropdown XML list
        string strXMLPath = Path.Combine(Server.MapPath("."), "Bin", strXMLName);
        FileInfo objXML = new FileInfo(strXMLPath);
        if (objXML.Exists)
        {
            ds.ReadXml(strXMLPath);
            ListItem li = new ListItem();
            li.Text = CHOOSE;
            ddl.Items.Add(li);
            for (int i = 0, loopTo = ds.Tables[0].Rows.Count - 1; i <= loopTo; i++)
            {
                li = new ListItem();
                li.Text = Conversions.ToString(ds.Tables[0].Rows[i][0]);
                ddl.Items.Add(li);
            }
        }

    }

    ///<summary>
    ///Write the case update request to be proceeded by SupportCalls Web Services plugin
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void CreateXMLRequest(bool blnLoadUpdate, string strOperationKeyword, string strValue1, string strvalue2 = "")
    {
        // Builds one request document: a SupportRequest root holding Operation (a keyword such as
        // SCO_CASE_LOAD or SCO_CASE_CLOSE), Parameter1 (the case entry id in every call on this
        // page) and Parameter2 (left empty by every call here). For save, close, reopen and
        // delete, all case fields from WriteSupportCaseXML follow. A load counts as answered when
        // <case number>.xml appears in Temp, which TimerLoadCase_Tick waits for.
        XmlDocument objXMLFile = new XmlDocument();
        // The XML declaration goes in as a processing instruction before the root.
        objXMLFile.AppendChild(objXMLFile.CreateProcessingInstruction("xml", "version=\"1.0\""));

        XmlElement objBody = objXMLFile.CreateElement("SupportRequest");
        XmlElement objParent = objBody;
        XmlNode objNode = objParent.AppendChild(objXMLFile.CreateElement("Operation"));
        objNode.InnerText = strOperationKeyword;

        objNode = objParent.AppendChild(objXMLFile.CreateElement("Parameter1"));
        objNode.InnerText = strValue1;

        objNode = objParent.AppendChild(objXMLFile.CreateElement("Parameter2"));
        objNode.InnerText = strvalue2;

        objParent = null;

        //Add the content of the case if it is for update/load operation
        if (blnLoadUpdate)
            WriteSupportCaseXML(ref objXMLFile, ref objBody);

        //Save the document into XML file format
        objXMLFile.AppendChild(objBody);
        // The root is attached only after the case fields are written under it. The file name is
        // SupportRequest_ plus the current local time as text, with "/", ":" and spaces turned
        // into dots, so its shape follows the server culture. The time has whole-second
        // resolution, so two requests written in the same second get the same name and Save
        // replaces the earlier file.
        objXMLFile.Save(Path.Combine(Server.MapPath("."), "Temp", "SupportRequest_" + Strings.Replace(Strings.Replace(Strings.Replace(Conversions.ToString(DateAndTime.Now), @"/", ".", 1, -1, CompareMethod.Binary), @":", ".", 1, -1, CompareMethod.Binary), @" ", ".", 1, -1, CompareMethod.Binary) + @".xml"));

        objXMLFile = null;
        objBody = null;
        objNode = null;

    }


    ///<summary>
    ///Write the support case XML's file as the body of support call open/update process
    ///</summary>
    ///<param name="objXMLDoc"></param>
    ///<private></private>
    ///<remarks></remarks>
    public void WriteSupportCaseXML(ref XmlDocument objXMLDoc, ref XmlElement objParent)
    {
        //Add the admin setting as the body of the final XML presentation
        XmlElement objBody = objParent;
        // Appends the form's case fields to objParent as plain-text elements in a fixed order.
        // Both parameters are passed by ref, but only the contents of the element are changed.
        // Values come straight from the controls, so a dropdown left on the placeholder is written
        // as "--Choose--".
        XmlNode objNode = objBody.AppendChild(objXMLDoc.CreateElement("Subject"));
        objNode.InnerText = this.txtSubject.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("WorkedBy"));
        objNode.InnerText = lblTechnicianEmail.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("DateAction"));
        // The action time, in the server culture's general date format.
        objNode.InnerText = Strings.FormatDateTime(DateAndTime.Now, DateFormat.GeneralDate);

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("EntryID"));
        objNode.InnerText = this.lblCaseEntryID.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("CallerName"));
        objNode.InnerText = this.txtCallerName.Text;

        string strCaller;
        // Same index rule as ddlCaller_SelectedIndexChanged: 0 takes the email chosen in the
        // dropdown, anything else the typed email.
        if (ddlCaller.SelectedIndex == 0)
            strCaller = ddlCallerEmail.SelectedItem.Text;
        else
        {
            strCaller = this.txtCallerEmail.Text;
        }

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("CallerEmail"));
        objNode.InnerText = strCaller;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("CallerAddress"));
        objNode.InnerText = this.txtCallerAddress.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("CallerMobile"));
        objNode.InnerText = this.txtCallerMobile.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("CallerCompany"));
        objNode.InnerText = this.txtCallerCompany.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("CallerPhone"));
        objNode.InnerText = this.txtCallerPhone.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("CallerDepartment"));
        // The Text of a dropdown is its selected value, which equals the item text because
        // fillDropDownFields sets only Text.
        objNode.InnerText = this.ddlCallerDepartment.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("Technicians"));
        //Single or multiple technicians
        string strMandatory = ConfigurationManager.AppSettings["AllowMultipleTechnicians"];
        // In multiple-technician mode the text box holds one name per line, and the lines are
        // joined with "/": "Ann\r\nBob" becomes "Ann/Bob". LoadCaseToForm splits on "/" again when
        // it reads a case.
        if (Operators.CompareString(strMandatory, "1", false) == 0)
            objNode.InnerText = Strings.Replace(this.txtTechnicianList.Text, System.Environment.NewLine, "/", 1, -1, CompareMethod.Binary);
        else
        {
            objNode.InnerText = this.ddlTechnicians.SelectedItem.Text;
        }

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("DueDate"));
        // SelectedDate is written as the default DateTime text for the server culture, time part
        // included.
        objNode.InnerText = Conversions.ToString(this.calDueDate.SelectedDate);

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("SLA"));
        // The SLA element is always written, but it stays empty while the placeholder is selected.
        if (this.ddlSLA.SelectedIndex > 0)
            objNode.InnerText = this.ddlSLA.SelectedItem.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("DueDateSLA"));
        // Written as "True" or "False".
        objNode.InnerText = Conversions.ToString(this.chkSetDueDateSLA.Checked);

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("MyField1"));
        objNode.InnerText = this.txtMyField1.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("MyField2"));
        objNode.InnerText = this.txtMyField2.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("MyField3"));
        objNode.InnerText = this.txtMyField3.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("MyField4"));
        // Unlike the first three custom fields, the fourth comes from a dropdown.
        objNode.InnerText = this.ddlMyField4.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("TimeSpent"));
        // Only the newly added time goes out; the running total shown in lblTotalTimeSpent comes
        // back in the case file.
        objNode.InnerText = txtAddTimeSpent.Text;

        string strAssetname;
        // Same index rule as for the caller: ddlAsset at 0 takes the asset dropdown, otherwise the
        // typed asset name.
        if (ddlAsset.SelectedIndex == 0)
            strAssetname = ddlAssetName.SelectedItem.Text;
        else
        {
            strAssetname = txtAssetName.Text;
        }
        // These reads need each dropdown to hold at least one item, which fillDropDownFields
        // provides whenever the list's XML file exists.
        string strAssetField2 = ddlAssetField2.SelectedItem.Text;
        string strAssetField3 = ddlAssetField3.SelectedItem.Text;
        string strAssetField4 = txtAssetField4.Text;
        string strAssetField5 = txtAssetField5.Text;
        objNode = objBody.AppendChild(objXMLDoc.CreateElement("AssetName"));
        objNode.InnerText = strAssetname;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("AssetField2"));
        objNode.InnerText = strAssetField2;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("AssetField3"));
        objNode.InnerText = strAssetField3;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("AssetField4"));
        objNode.InnerText = strAssetField4;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("AssetField5"));
        objNode.InnerText = strAssetField5;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("AssetComment"));
        objNode.InnerText = this.txtAssetComment.Text;


        objNode = objBody.AppendChild(objXMLDoc.CreateElement("ProblemCategory"));
        objNode.InnerText = this.ddlProblemCategory.SelectedItem.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("ProblemType"));
        objNode.InnerText = this.ddlProblemType.SelectedItem.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("Status"));
        objNode.InnerText = this.ddlStatus.SelectedItem.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("Priority"));
        // Priority is sent as the dropdown index, not its text; LoadCaseToForm reads the
        // Importance tag back as an index.
        objNode.InnerText = Conversions.ToString(this.ddlPriority.SelectedIndex);

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("NewNote"));
        objNode.InnerText = this.txtNoteAdd.Text;

        objNode = objBody.AppendChild(objXMLDoc.CreateElement("Description"));
        // The description comes from the oEdit1 editor.
        objNode.InnerText = oEdit1.Text;
        // The Attachments element is appended empty and gets text only if some names survive the
        // checks below.
        objNode = objBody.AppendChild(objXMLDoc.CreateElement("Attachments"));

        //Get the list of the attachment for the new case
        FromString(this.HiddenField1.Value);
        // FromString parses HiddenField1, one name per line, into dicList. Each name must resolve
        // inside Temp and exist there, and the survivors are joined with "/". For
        // "a.pdf\r\nb.png\r\n..\x.txt" with both files present, the element gets "a.pdf/b.png";
        // GetTempFilePath drops the third name.
        string strFileList = "";
        if (dicList.Count > 0)
        {
            for (int i = 0, loopTo = dicList.Count - 1; i <= loopTo; i++)
            {
                string strfile = GetTempFilePath(Conversions.ToString(dicList[i]));
                if (Operators.CompareString(strfile, "", false) == 0)
                    continue;
                FileInfo myfile = new FileInfo(strfile);
                if (myfile.Exists)
                    if (Operators.CompareString(strFileList, "", false) == 0)
                        strFileList = Conversions.ToString(dicList[i]);
                    else
                    {
                        strFileList = Conversions.ToString(Operators.ConcatenateObject(strFileList + @"/", dicList[i]));
                    }
                myfile = null;

            }

            // Text is set only after the loop; with an empty hidden field the element stays empty.
            objNode.InnerText = strFileList;
        }
        objBody = null;


    }

    ///<summary>
    ///submit support request
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    public void btnSubmit_Click(object sender, EventArgs e)
    {
        // Saves the edited case as it stands, with no mandatory-field checks; those run only in
        // cmdMarkAsComplete. The success text appears as soon as the request file is written, and
        // the page does not wait for the request to be processed. HideAll then hides the form, the
        // editor, the subject and the attachments.
        string strMessage = "Case " + lblCaseNumber.Text + " submitted to SupportCalls folder in Outlook successfully!";

        //save the file into the Email inbox
        CreateXMLRequest(true, "SCO_CASE_SAVE", lblCaseEntryID.Text);

        //Prepare the message and response
        ProgressCase(strMessage, false);

        //Hide all fields
        HideAll();
    }

    ///<summary>
    ///Mark as resolved
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void cmdMarkAsComplete_Click(object sender, EventArgs e)
    {
        //Check mandatory filds
        string strCustomerEmail;
        // The checks run in a fixed order and stop at the first failure, which is shown without
        // the busy icon. SCO_CASE_CLOSE is sent only when all pass. The caller email follows the
        // usual ddlCaller index rule.
        if (ddlCaller.SelectedIndex == 0)
            strCustomerEmail = ddlCallerEmail.SelectedItem.Text;
        else
        {
            strCustomerEmail = this.txtCallerEmail.Text;
        }

        // The email must be non-empty and contain "@": "bob" fails and "bob@x" passes.
        if (Operators.CompareString(strCustomerEmail, "", false) == 0 | Strings.InStr(strCustomerEmail, "@", CompareMethod.Binary) == 0)
        {
            ProgressCase("Caller email can't be empty and should contatin @", false);
        }
        else if (Operators.CompareString(Strings.Trim(this.txtCallerName.Text), "", false) == 0)
        {
            ProgressCase("Caller name can't be empty!", false);
        }
        else if (Operators.CompareString(this.ddlProblemCategory.Text, "", false) == 0 | this.ddlProblemCategory.SelectedIndex == 0)
        {
            // Problem category and problem type fail when empty or left on the placeholder at
            // index 0.
            ProgressCase("Problem category can't be empty!", false);
        }
        else if (Operators.CompareString(this.ddlProblemType.Text, "", false) == 0 | this.ddlProblemType.SelectedIndex == 0)
        {
            ProgressCase("Problem type can't be empty!", false);
        }
        else
        {
            //Single or multiple technicians
            string strMandatory = ConfigurationManager.AppSettings["AllowMultipleTechnicians"];
            // Multiple-technician mode needs at least one non-blank character in the list text.
            // Single mode needs a real choice only when the list holds more than the placeholder,
            // so a list with only --Choose-- passes.
            if (Operators.CompareString(strMandatory, "1", false) == 0)
            {
                if (Operators.CompareString(Strings.Trim(this.txtTechnicianList.Text), "", false) == 0)
                {
                    ProgressCase("At least one technician should be assigned to the case!", false);
                    return;
                }
            }
            else if (this.ddlTechnicians.SelectedIndex == 0 & this.ddlTechnicians.Items.Count > 1)
            {
                ProgressCase("Please assign a technician to the case before marking it as complete!", false);
                return;
            }

            // Subject and the editor's description must hold more than whitespace.
            if (Operators.CompareString(Strings.Trim(this.txtSubject.Text), "", false) == 0)
            {
                ProgressCase("Subject is required!", false);
                return;
            }

            if (Operators.CompareString(Strings.Trim(oEdit1.Text), "", false) == 0)
            {
                ProgressCase("Description field is required!", false);
                return;
            }


            // Time spent is checked only while the case has no recorded total ("0" or empty).
            // Then, if TimeSpentMandatory is "1", the new entry must be numeric. A case showing a
            // total of "1.5" skips the check entirely, and "abc" is rejected on a case with no
            // total.
            if (Operators.CompareString(this.lblTotalTimeSpent.Text, "0", false) == 0 | Operators.CompareString(this.lblTotalTimeSpent.Text, "", false) == 0)
            {
                strMandatory = ConfigurationManager.AppSettings["TimeSpentMandatory"];
                if (Operators.CompareString(strMandatory, "1", false) == 0)
                {
                    if (Operators.CompareString(this.txtAddTimeSpent.Text, "", false) == 0 | !Versioned.IsNumeric(this.txtAddTimeSpent.Text))
                    {
                        ProgressCase("Time Spent field is mandatory!", false);
                        return;
                    }
                }
            }

            //Check mandatory field set
            strMandatory = ConfigurationManager.AppSettings["MyField1Mandatory"];
            // When their setting is "1", custom fields 1 to 3 must be non-blank; the error names
            // the field by its configured caption.
            if (Operators.CompareString(strMandatory, "1", false) == 0)
            {
                if (Operators.CompareString(Strings.Trim(this.txtMyField1.Text), "", false) == 0)
                {
                    ProgressCase(lblMyField1.Text + " field is required!", false);
                    return;
                }
            }

            strMandatory = ConfigurationManager.AppSettings["MyField2Mandatory"];
            if (Operators.CompareString(strMandatory, "1", false) == 0)
            {
                if (Operators.CompareString(Strings.Trim(this.txtMyField2.Text), "", false) == 0)
                {
                    ProgressCase(lblMyField2.Text + " field is required!", false);
                    return;
                }
            }

            strMandatory = ConfigurationManager.AppSettings["MyField3Mandatory"];
            if (Operators.CompareString(strMandatory, "1", false) == 0)
            {
                if (Operators.CompareString(Strings.Trim(this.txtMyField3.Text), "", false) == 0)
                {
                    ProgressCase(lblMyField3.Text + " field is required!", false);
                    return;
                }
            }

            strMandatory = ConfigurationManager.AppSettings["MyField4Mandatory"];
            if (Operators.CompareString(strMandatory, "1", false) == 0)
            {
                // Field 4 is a dropdown and follows the technician rule: the placeholder is
                // refused only when the list has real entries.
                if (this.ddlMyField4.SelectedIndex == 0 & this.ddlMyField4.Items.Count > 1)
                {
                    ProgressCase(lblMyField4.Text + " field is required!", false);
                    return;
                }
            }

            // As with the other actions, success is reported once the request file is written.
            string strMessage = "Case " + lblCaseNumber.Text + " is marked as resolved and submitted to SupportCalls folder in Outlook successfully!";

            //save the file into the Outlook SupportCalls 
            CreateXMLRequest(true, "SCO_CASE_CLOSE", lblCaseEntryID.Text);

            ProgressCase(strMessage, false);
            HideAll();
        }

    }

    ///<summary>
    ///Refresh the selected case from the SupportCalls folder
    ///</summary>
    ///<param name="sender"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void cmdRefreshCase_Click(object sender, EventArgs e)
    {
        // Restarts the whole load from the query string: the lists are rebuilt, the old case file
        // is deleted and a fresh request is sent.
        RefreshCase();
    }

    ///<summary>
    ///Re open the support call from the resolve state
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void cmdReOpen_Click(object sender, EventArgs e)
    {
        // Sends SCO_CASE_REOPEN with all current field values, the same body a save carries.
        // LoadCaseToForm shows this button only for resolved cases.
        string strMessage = "Case " + lblCaseNumber.Text + " is being submitted for re-opening in SupportCalls folder!";

        //save the file into the Email inbox
        CreateXMLRequest(true, "SCO_CASE_REOPEN", lblCaseEntryID.Text);

        //Prepare the message and response
        ProgressCase(strMessage, false);

        //Hide all fields
        HideAll();
    }

    ///<summary>
    ///Delete the case from the SupportCalls folder
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        // Reached only after the browser confirm set up in RefreshCase returns true. The request
        // carries the full case body, like the other actions.
        string strMessage = "Case " + lblCaseNumber.Text + " is being submitted for deletion from SupportCalls folder!";

        //save the file into the Email inbox
        CreateXMLRequest(true, "SCO_CASE_DELETE", lblCaseEntryID.Text);

        //Prepare the message and response
        ProgressCase(strMessage, false);

        //Hide all fields
        HideAll();
    }

    ///<summary>
    ///Hide all fields
    ///</summary>
    ///<remarks></remarks>
    public void HideAll()
    {
        // Besides the form table, hides the editor, the subject and the attachment list; ResetForm
        // alone hides only the table.
        ResetForm();
        this.oEdit1.Visible = false;
        this.txtSubject.Visible = false;
        this.lblSubject.Visible = false;
        this.spanAttachments.Visible = false;

    }

    ///<summary>
    ///Hide all fields
    ///</summary>
    ///<remarks></remarks>
    public void ResetForm()
    {
        TableCase.Visible = false;
    }

    ///<summary>
    ///Remove all files in the request
    ///</summary>
    ///<remarks></remarks>
    public void RemoveFiles()
    {
        //Delete the case file
        string strFile = GetTempFilePath(lblCaseNumber.Text + ".xml");
        // Deletes Temp\<case number>.xml for the loaded case number, then every attachment in
        // dicList that resolves inside Temp, and empties the list. Names that GetTempFilePath
        // rejects are skipped, and missing files are ignored.
        DeleteMyCasesXML(strFile);

        //Delete the attachments uploaded
        if (dicList.Count > 0)
        {
            for (int i = 0, loopTo = dicList.Count - 1; i <= loopTo; i++)
            {
                string strfile = GetTempFilePath(Conversions.ToString(dicList[i]));
                if (Operators.CompareString(strfile, "", false) == 0)
                    continue;

                FileInfo myfile = new FileInfo(strfile);
                if (myfile.Exists)
                {
                    myfile.Delete();
                    myfile = null;
                }
                myfile = null;
            }
            dicList.Clear();
        }
    }

    ///<summary>
    ///Convert the list of files attached to be ready for send/receive
    ///with a separator as delimiter to seperate each and every item
    ///</summary>
    ///<remarks></remarks>
    public void FromString(string JoinedList, string strSeparator = "\r\n")
    {
        // Splits on strSeparator (CRLF by default) and appends each non-empty piece to dicList,
        // keeping anything already there. "a.pdf\r\n\r\nb.png" gives the pieces a.pdf, "" and
        // b.png, and only the two names are added. An empty input adds nothing.
        if (Operators.CompareString(JoinedList, "", false) != 0)
        {
            object listItems;
            // -1 means no limit on the number of pieces.
            listItems = Strings.Split(JoinedList, strSeparator, -1, CompareMethod.Binary);

            //get the items and add to the list with the proper content
            foreach (object listItem in (IEnumerable)listItems)
            {
                object itemValue = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(listItem);
                if (Operators.CompareString(Conversions.ToString(itemValue), @"", false) != 0)
                {
                    dicList.Add(Conversions.ToString(itemValue));
                }


            }
        }
    }

    ///<summary>
    ///Set the display for my fields
    ///</summary>
    ///<remarks></remarks>
    protected void setMyFieldsCaption()
    {

        //set the caption of the my own fieldsets
        lblMyField1.Text = ConfigurationManager.AppSettings["MyField1Title"];
        // A missing key yields null, so that caption shows empty. These captions also name the
        // fields in cmdMarkAsComplete's messages.
        lblMyField2.Text = ConfigurationManager.AppSettings["MyField2Title"];
        lblMyField3.Text = ConfigurationManager.AppSettings["MyField3Title"];
        lblMyField4.Text = ConfigurationManager.AppSettings["MyField4Title"];
    }

    ///<summary>
    ///Show new asset fields
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void ShowAssetFields(bool blnNew)
    {
        // Same switch as ShowCallerFields, for the asset name dropdown and text box.
        this.ddlAssetName.Visible = !blnNew;
        lblAssetNameExisting.Visible = !blnNew;
        this.txtAssetName.Visible = blnNew;
        lblAssetNameNew.Visible = blnNew;
    }

    ///<summary>
    ///Show textbox when new asset is selected
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<private></private>
    ///<remarks></remarks>
    protected void ddlAsset_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Clears the asset details first. Index 0 then shows the existing-asset dropdown, and any
        // other index shows the new-asset text box.
        ResetAssetFields();
        if (this.ddlAsset.SelectedIndex == 0)
            this.ShowAssetFields(false);
        else
        {
            ShowAssetFields(true);
        }
    }

    ///<summary>
    ///Autopopulate the related assetname detail when selected
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<private></private>
    ///<remarks></remarks>
    protected void ddlAssetName_SelectedIndexChanged(object sender, EventArgs e)
    {
        //Autoload all asset details
        GetAssetDetail(ddlAssetName.Text);
    }

    ///<summary>
    ///set the check value into the dropdown list values
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void SetSafeValue(ref DropDownList ddl, string strValue)
    {
        // Resets to index 0, then selects the first item whose text equals strValue exactly,
        // case-sensitive. With items --Choose--, Hardware and Software, "Software" selects index
        // 2, while "software" or an unknown value leaves index 0. An empty list is left untouched.
        // LoadCaseToForm reads index 0 afterwards as "value not in the list".
        if (ddl.Items.Count > 0)
        {
            ddl.SelectedIndex = 0;
            for (int i = 0, loopTo = ddl.Items.Count - 1; i <= loopTo; i++)
            {
                if (Operators.CompareString(ddl.Items[i].Text, strValue, false) == 0)
                {
                    // Assigning Text sets the selected value. It lands on the matched item because
                    // fillDropDownFields leaves each Value equal to its Text.
                    ddl.Text = strValue;
                    break;
                }
            }
        }
    }

    ///<summary>
    ///Set the display for asset fields
    ///</summary>
    ///<remarks></remarks>
    protected void SetAssetFieldsCaption()
    {

        //set the caption of the my own fieldsets
        this.lblAssetField2.Text = ConfigurationManager.AppSettings["AssetField2Title"];
        this.lblAssetField3.Text = ConfigurationManager.AppSettings["AssetField3Title"];
        this.lblAssetField4.Text = ConfigurationManager.AppSettings["AssetField4Title"];
        this.lblAssetField5.Text = ConfigurationManager.AppSettings["AssetField5Title"];

    }

    ///<summary>
    ///Reset asset fields
    ///</summary>
    ///<remarks></remarks>
    protected void ResetAssetFields()
    {
        // Clears every asset field and puts the three asset dropdowns back on the placeholder.
        this.ddlAssetName.SelectedIndex = 0;
        this.txtAssetName.Text = "";
        this.ddlAssetField2.SelectedIndex = 0;
        this.ddlAssetField3.SelectedIndex = 0;
        this.txtAssetField4.Text = "";
        this.txtAssetField5.Text = "";
    }

    ///<summary>
    ///Load all fields with the related asset details
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    private void GetAssetDetail(string strAssetName)
    {

        // Reads Bin\AssetDetails.xml, the same file that fills ddlAssetName from column 0. For the
        // first row whose name equals strAssetName exactly, it copies columns 1 to 4 into asset
        // fields 2 to 5, with fields 2 and 3 going through SetSafeValue. With no match the fields
        // keep their current values.
        System.Data.DataSet ds = new System.Data.DataSet();

        //Get the asset details from the database
        string strXMLName = Path.Combine(Server.MapPath("."), "Bin", "AssetDetails.xml");
        FileInfo objXML = new FileInfo(strXMLName);
        if (objXML.Exists)
        {
            ds.ReadXml(strXMLName);
            //Search for the asset name in the table
            for (int i = 0, loopTo = ds.Tables[0].Rows.Count - 1; i <= loopTo; i++)
            {
                if (Operators.ConditionalCompareObjectEqual(ds.Tables[0].Rows[i][0], strAssetName, false))
                {
                    this.SetSafeValue(ref this.ddlAssetField2, Conversions.ToString(ds.Tables[0].Rows[i][1]));
                    this.SetSafeValue(ref this.ddlAssetField3, Conversions.ToString(ds.Tables[0].Rows[i][2]));
                    this.txtAssetField4.Text = Conversions.ToString(ds.Tables[0].Rows[i][3]);
                    this.txtAssetField5.Text = Conversions.ToString(ds.Tables[0].Rows[i][4]);
                    break;
                }
            }

        }

        objXML = null;
    }

    ///<summary>
    ///Get the required tag value from the XML support case object
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    private string GetTagValueFromXMLDocument(XmlDocument objXMLFile, string strTagName)
    {
        // Returns the inner text of the first element with this tag anywhere in the document, in
        // document order, or "" when the tag is missing or empty. LoadCaseToForm calls it once per
        // field and treats "" as absent.
        string strValue = "";

        XmlNode objNode = objXMLFile.GetElementsByTagName(strTagName).Item(0);
        if (objNode != null)
        {
            if (Operators.CompareString(objNode.InnerText, "", false) != 0)
                strValue = objNode.InnerText;
        }
        objNode = null;

        return strValue;
    }

    ///<summary>
    ///Attachment HTML for download
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    private string GetAttachmentHTML(XmlDocument objXMLFile, string strTagName)
    {
        int index = 0;
        string strHTML = "";
        string strValue = "";

        // Each non-empty child of the first Attachments element becomes an icon and a link into
        // the Temp folder, and the lines are joined by <br>. The file name is HTML-encoded both in
        // the link and in its text. Children a.pdf and b.png give two lines; a missing tag gives
        // "".
        XmlNode objNode = objXMLFile.GetElementsByTagName(strTagName).Item(0);
        if (objNode != null)
        {
            for (int i = 0, loopTo = objNode.ChildNodes.Count - 1; i <= loopTo; i++)
            {
                XmlNode objChildNode = objNode.ChildNodes.Item(i);
                if (Operators.CompareString(objChildNode.InnerText, "", false) != 0)
                {
                    if (Operators.CompareString(strHTML, "", false) == 0)
                        strHTML = "<img border='0' src='images/attachment.png'>&nbsp;" + @"<a href='Temp\" + HttpUtility.HtmlEncode(objChildNode.InnerText) + "'>" + HttpUtility.HtmlEncode(objChildNode.InnerText) + @"</a>";
                    else
                    {
                        strHTML = strHTML + @"<br>" + @"<img border='0' src='images/attachment.png'>&nbsp;" + @"<a href='Temp\" + HttpUtility.HtmlEncode(objChildNode.InnerText) + "'>" + HttpUtility.HtmlEncode(objChildNode.InnerText) + @"</a>";
                    }
                }
            }
            strValue = strHTML;

        }
        objNode = null;

        return strValue;
    }

    ///<summary>
    ///Convert support case to form detail
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected bool LoadCaseToForm(string strFile)
    {
        // Copies one case file into the form. Load sits before the try, so a file that cannot be
        // opened or parsed throws to TimerLoadCase_Tick, which retries. Errors while filling
        // controls are caught here and only show a message, and TableCase stays hidden because it
        // is made visible last.
        bool blnResult = false;
        XmlDocument objXMLFile = new XmlDocument();

        objXMLFile.Load(strFile);
        try
        {
            // The case number shown in messages and used by RemoveFiles comes from the file's
            // CaseNumber tag, not from the query string.
            this.lblCaseNumber.Text = GetTagValueFromXMLDocument(objXMLFile, "CaseNumber");

            this.oEdit1.Text = GetTagValueFromXMLDocument(objXMLFile, "Description");
            this.oEdit1.Width = 810;
            this.oEdit1.Height = 460;

            txtNotes.Text = GetTagValueFromXMLDocument(objXMLFile, "Notes");

            this.txtSubject.Text = GetTagValueFromXMLDocument(objXMLFile, "Subject");
            txtCreatedBy.Text = GetTagValueFromXMLDocument(objXMLFile, "CreatedBy");
            txtDateCreated.Text = GetTagValueFromXMLDocument(objXMLFile, "DateCreated");
            txtLastModified.Text = GetTagValueFromXMLDocument(objXMLFile, "LastModified");
            txtOrigin.Text = GetTagValueFromXMLDocument(objXMLFile, "Origin");

            // IsResolved must convert to a Boolean, such as "True" or "False". A missing tag gives
            // "", which fails the conversion and lands in the catch. A resolved case offers reopen
            // and delete; an ongoing one offers save, mark complete and delete.
            if (Conversions.ToBoolean(GetTagValueFromXMLDocument(objXMLFile, "IsResolved")))
            {
                txtDateClosed.Text = GetTagValueFromXMLDocument(objXMLFile, "DateClosed");
                txtDateClosed.Visible = true;
                lblClosedDate.Visible = true;
                this.lblCaseType.Text = "Resolved";
                btnSubmit.Visible = false;
                cmdReOpen.Visible = true;
                cmdMarkAsComplete.Visible = false;
                cmdDelete.Visible = true;
            }
            else
            {
                txtDateClosed.Visible = false;
                lblClosedDate.Visible = false;
                this.lblCaseType.Text = "Ongoing";
                cmdReOpen.Visible = false;
                btnSubmit.Visible = true;
                cmdMarkAsComplete.Visible = true;
                cmdDelete.Visible = true;
            }

            //Problem
            this.SetSafeValue(ref this.ddlProblemCategory, GetTagValueFromXMLDocument(objXMLFile, "ProblemCategory"));
            // The category is selected before fillProblemType rebuilds the type list from it, and
            // only then can the stored problem type be selected. With the steps the other way
            // round, the type would be looked for in the previous category's list.
            fillProblemType(this.ddlProblemCategory.SelectedItem.Text);
            this.SetSafeValue(ref this.ddlProblemType, GetTagValueFromXMLDocument(objXMLFile, "ProblemType"));
            this.SetSafeValue(ref this.ddlStatus, GetTagValueFromXMLDocument(objXMLFile, "Status"));
            // Importance holds the priority as a list index, matching the Priority index that
            // WriteSupportCaseXML sends; an empty tag keeps the current selection.
            if (Operators.CompareString(GetTagValueFromXMLDocument(objXMLFile, "Importance"), "", false) != 0)
                this.ddlPriority.SelectedIndex = Conversions.ToInteger(GetTagValueFromXMLDocument(objXMLFile, "Importance"));

            this.SetSafeValue(ref this.ddlAssetName, GetTagValueFromXMLDocument(objXMLFile, "AssetName"));
            // If SetSafeValue leaves index 0, the stored asset name is not in the list, so it goes
            // into the free-text box instead. The caller email below follows the same test.
            if (ddlAssetName.SelectedIndex == 0)
                this.txtAssetName.Text = GetTagValueFromXMLDocument(objXMLFile, "AssetName");
            this.SetSafeValue(ref this.ddlAssetField2, GetTagValueFromXMLDocument(objXMLFile, "AssetField2"));
            this.SetSafeValue(ref this.ddlAssetField3, GetTagValueFromXMLDocument(objXMLFile, "AssetField3"));
            this.txtAssetField4.Text = GetTagValueFromXMLDocument(objXMLFile, "AssetField4");
            this.txtAssetField5.Text = GetTagValueFromXMLDocument(objXMLFile, "AssetField5");
            this.txtAssetComment.Text = GetTagValueFromXMLDocument(objXMLFile, "AssetComment");

            //Caller
            this.txtCallerName.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerName");
            this.SetSafeValue(ref this.ddlCallerEmail, GetTagValueFromXMLDocument(objXMLFile, "CallerEmail"));
            if (ddlCallerEmail.SelectedIndex == 0)
                this.txtCallerEmail.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerEmail");
            this.txtCallerAddress.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerAddress");
            this.txtCallerMobile.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerMobile");
            this.txtCallerCompany.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerCompany");
            this.txtCallerPhone.Text = GetTagValueFromXMLDocument(objXMLFile, "CallerPhone");
            this.SetSafeValue(ref this.ddlCallerDepartment, GetTagValueFromXMLDocument(objXMLFile, "CallerDepartment"));

            // The case file carries the custom values as CustomField1 to CustomField4, while
            // WriteSupportCaseXML sends them as MyField1 to MyField4.
            this.txtMyField1.Text = GetTagValueFromXMLDocument(objXMLFile, "CustomField1");
            this.txtMyField2.Text = GetTagValueFromXMLDocument(objXMLFile, "CustomField2");
            this.txtMyField3.Text = GetTagValueFromXMLDocument(objXMLFile, "CustomField3");
            this.SetSafeValue(ref this.ddlMyField4, GetTagValueFromXMLDocument(objXMLFile, "CustomField4"));

            // Both the selected date and the displayed month follow DueDate, parsed by
            // Conversions.ToDate. Without the tag the calendar keeps today from RefreshCase.
            if (Operators.CompareString(GetTagValueFromXMLDocument(objXMLFile, "DueDate"), "", false) != 0)
            {
                this.calDueDate.SelectedDate = Conversions.ToDate(GetTagValueFromXMLDocument(objXMLFile, "DueDate"));
                this.calDueDate.VisibleDate = Conversions.ToDate(GetTagValueFromXMLDocument(objXMLFile, "DueDate"));
            }
            this.SetSafeValue(ref this.ddlSLA, GetTagValueFromXMLDocument(objXMLFile, "SLA"));

            //Single or multiple technicians
            string strMandatory = ConfigurationManager.AppSettings["AllowMultipleTechnicians"];
            string strValue = GetTagValueFromXMLDocument(objXMLFile, "Technicians");
            // The reverse of WriteSupportCaseXML's join: "Ann/Bob" becomes two lines.
            if (Operators.CompareString(strMandatory, "1", false) == 0)
                txtTechnicianList.Text = Strings.Replace(strValue, "/", System.Environment.NewLine, 1, -1, CompareMethod.Binary);
            else
            {
                // Single mode keeps the name before the first "/". In "Ann / Bob" the slash is at
                // 5, so Left takes 4 characters, "Ann ", which is trimmed to "Ann" and selected if
                // the list has it.
                if (Strings.InStr(strValue, @"/", CompareMethod.Binary) > 0)
                    strValue = Strings.Trim(System.Convert.ToString(Strings.Left(strValue, Strings.InStr(strValue, @"/", CompareMethod.Binary) - 1)));
                this.SetSafeValue(ref this.ddlTechnicians, strValue);
            }

            // The running total is shown as text, and cmdMarkAsComplete tests this label for "0"
            // or empty.
            this.lblTotalTimeSpent.Text = GetTagValueFromXMLDocument(objXMLFile, "TimeSpent");

            //Attachment HTML
            spanAttachments.InnerHtml = GetAttachmentHTML(objXMLFile, "Attachments");

            //Asset history and count
            subLoadRelatedAssetCases(objXMLFile);
            //Other cases from this caller
            subLoadOtherCases(objXMLFile);
            //Emails sent
            subLoadEmailHistory(objXMLFile);
            //Time spent
            subLoadTimeSpent(objXMLFile);
            //Show the form
            TableCase.Visible = true;
        }
        catch (Exception ex)
        {
            // Any failure while filling controls, such as a bad IsResolved or DueDate value, shows
            // this message, and the form stays hidden.
            ProgressCase("Unable to read the case. Please try again.", false);
        }

        objXMLFile = null;
        return blnResult;
    }

    ///<summary>
    ///Page unload removal of file
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void Page_Unload(object sender, EventArgs e)
    {
        // Runs at the end of every request, after rendering. The case file in Temp is deleted only
        // when the timer is off, which happens after a load, a timeout or a read failure; while
        // the timer is running, the file is kept for the next tick. On the first request
        // RequestCaseNumber has just enabled the timer, so nothing is deleted then.
        dicList = null;
        string strTempFile = GetTempFilePath(lblSelectedCaseNumber.Text + @".xml");
        if (Operators.CompareString(strTempFile, "", false) != 0)
        {
            FileInfo fileEmail = new FileInfo(strTempFile);
            if (fileEmail.Exists && !TimerLoadCase.Enabled)
                fileEmail.Delete();
            fileEmail = null;
        }
    }

    ///<summary>
    ///Display Time Spent Grid
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void subLoadTimeSpent(XmlDocument objXMLDocument)
    {
        System.Data.DataTable objDataTable = new System.Data.DataTable("tblTimeSpent");

        //Prepare the Time Spent table
        DataColumn dc;
        dc = new DataColumn("Technician");
        dc.DataType = System.Type.GetType("System.String");
        objDataTable.Columns.Add(dc);

        dc = new DataColumn("Date");
        dc.DataType = System.Type.GetType("System.String");
        objDataTable.Columns.Add(dc);

        dc = new DataColumn("Description");
        dc.DataType = System.Type.GetType("System.String");
        objDataTable.Columns.Add(dc);

        dc = new DataColumn("Time Spent");
        dc.DataType = System.Type.GetType("System.String");
        objDataTable.Columns.Add(dc);
        // Time spent grid is filled from all related emails sent by email sender

        int k = 0;
        int i = 0;
        // Each child of the first WorkDescriptions element that has children becomes one row, read
        // by position: child 2 is the technician, 1 the date, 4 the description and 3 the time
        // spent. A child with fewer than five sub-nodes makes Item return null and the read throw,
        // which ends in LoadCaseToForm's catch.
        XmlNode objFolderNode = objXMLDocument.GetElementsByTagName("WorkDescriptions").Item(0);
        if (objFolderNode != null)
        {
            for (int index = 0, loopTo = objFolderNode.ChildNodes.Count - 1; index <= loopTo; index++)
            {
                XmlNode objNode = objFolderNode.ChildNodes.Item(index);
                if (objNode.HasChildNodes)
                {
                    System.Data.DataRow objDR = objDataTable.NewRow();
                    objDR[0] = objNode.ChildNodes.Item(2).InnerText;
                    objDR[1] = objNode.ChildNodes.Item(1).InnerText;
                    objDR[2] = objNode.ChildNodes.Item(4).InnerText;
                    objDR[3] = objNode.ChildNodes.Item(3).InnerText;

                    objDataTable.Rows.Add(objDR);
                }
            }
        }

        //Display the table
        if (objDataTable != null)
        {
            // The grid is shown only when it has at least one row; linkButtonTimeSpent toggles the
            // table around it separately.
            if (objDataTable.Rows.Count > 0)
            {
                this.gvTimeSpent.DataSource = objDataTable;
                this.gvTimeSpent.DataBind();
                this.gvTimeSpent.Visible = true;
            }
            else
            {
                this.gvTimeSpent.Visible = false;
            }

        }
        objFolderNode = null;
        objDataTable = null;
        dc = null;
    }
    ///<summary>
    ///Display other cases table from same caller
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void subLoadOtherCases(XmlDocument objXMLDocument)
    {
        System.Data.DataTable objDataTable = new System.Data.DataTable("tblOtherCases");

        //Prepare the other cases table
        DataColumn dc;
        XmlNode objFolderNode;
        int k = 0;
        int i = 0;

        // Any exception inside is swallowed, so a malformed section leaves this grid unbound by
        // this call while the rest of the case still loads.
        try
        {
            dc = new DataColumn("Case Number");
            dc.DataType = System.Type.GetType("System.String");
            objDataTable.Columns.Add(dc);

            dc = new DataColumn("Date Created");
            dc.DataType = System.Type.GetType("System.String");
            objDataTable.Columns.Add(dc);

            dc = new DataColumn("Subject");
            dc.DataType = System.Type.GetType("System.String");
            objDataTable.Columns.Add(dc);

            dc = new DataColumn("Status");
            dc.DataType = System.Type.GetType("System.String");
            objDataTable.Columns.Add(dc);

            // The entry ids are cleared together with the rebuilt table so that grid rows and list
            // items stay aligned.
            lstOtherCasesFromCallerEntryID.Items.Clear();

            // Two levels are read: the children of OtherCasesFromCaller, then each of their
            // children that has sub-nodes is one case. Fields are read by position: number (0),
            // date created (1), subject (2) and status (4). Child 3, the entry id, goes into
            // lstOtherCasesFromCallerEntryID at the same index as the grid row, which is how
            // gvOtherCases_SelectedIndexChanged finds it.
            objFolderNode = objXMLDocument.GetElementsByTagName("OtherCasesFromCaller").Item(0);
            if (objFolderNode != null)
            {
                for (int index = 0, loopTo = objFolderNode.ChildNodes.Count - 1; index <= loopTo; index++)
                {
                    XmlNode objNode = objFolderNode.ChildNodes.Item(index);
                    if (objNode.HasChildNodes)
                    {
                        for (int index1 = 0, loopTo1 = objNode.ChildNodes.Count - 1; index1 <= loopTo1; index1++)
                        {
                            XmlNode objChildNode = objNode.ChildNodes.Item(index1);
                            if (objChildNode.HasChildNodes)
                            {
                                System.Data.DataRow objDR = objDataTable.NewRow();
                                objDR[0] = objChildNode.ChildNodes.Item(0).InnerText;
                                objDR[1] = objChildNode.ChildNodes.Item(1).InnerText;
                                objDR[2] = objChildNode.ChildNodes.Item(2).InnerText;
                                objDR[3] = objChildNode.ChildNodes.Item(4).InnerText;
                                lstOtherCasesFromCallerEntryID.Items.Add(objChildNode.ChildNodes.Item(3).InnerText);
                                objDataTable.Rows.Add(objDR);
                            }
                        }
                    }
                }
            }

            //Display the table
            if (objDataTable != null)
            {
                if (objDataTable.Rows.Count > 0)
                {
                    this.gvOtherCases.DataSource = objDataTable;
                    this.gvOtherCases.DataBind();
                    this.gvOtherCases.Visible = true;
                }
                else
                {
                    this.gvOtherCases.Visible = false;
                }


            }
        }
        catch (Exception ex)
        {
        }


        objFolderNode = null;
        objDataTable = null;
        dc = null;
    }

    ///<summary>
    ///Display other related asset cases
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void subLoadRelatedAssetCases(XmlDocument objXMLDocument)
    {
        System.Data.DataTable objDataTable = new System.Data.DataTable("tblRelatedAssetCases");

        //Prepare the related asset cases table
        DataColumn dc;
        XmlNode objFolderNode;
        int k = 0;
        int i = 0;
        // Exceptions are swallowed here too, leaving the grid unbound by this call.
        try
        {
            dc = new DataColumn("Case Number");
            dc.DataType = System.Type.GetType("System.String");
            objDataTable.Columns.Add(dc);

            dc = new DataColumn("Date Created");
            dc.DataType = System.Type.GetType("System.String");
            objDataTable.Columns.Add(dc);

            dc = new DataColumn("Subject");
            dc.DataType = System.Type.GetType("System.String");
            objDataTable.Columns.Add(dc);

            lstAssetCasesEntryID.Items.Clear();
            dc = new DataColumn("Status");
            dc.DataType = System.Type.GetType("System.String");
            objDataTable.Columns.Add(dc);

            // Same two-level layout and field positions as subLoadOtherCases, under RelatedCases.
            // The entry ids are kept in lstAssetCasesEntryID for
            // gvAssetCases_SelectedIndexChanged.
            objFolderNode = objXMLDocument.GetElementsByTagName("RelatedCases").Item(0);
            if (objFolderNode != null)
            {
                for (int index = 0, loopTo = objFolderNode.ChildNodes.Count - 1; index <= loopTo; index++)
                {
                    XmlNode objNode = objFolderNode.ChildNodes.Item(index);
                    if (objNode.HasChildNodes)
                    {
                        for (int index1 = 0, loopTo1 = objNode.ChildNodes.Count - 1; index1 <= loopTo1; index1++)
                        {
                            XmlNode objChildNode = objNode.ChildNodes.Item(index1);
                            if (objChildNode.HasChildNodes)
                            {
                                System.Data.DataRow objDR = objDataTable.NewRow();
                                // Add columns to the data row
                                objDR[0] = objChildNode.ChildNodes.Item(0).InnerText;
                                objDR[1] = objChildNode.ChildNodes.Item(1).InnerText;
                                objDR[2] = objChildNode.ChildNodes.Item(2).InnerText;
                                objDR[3] = objChildNode.ChildNodes.Item(4).InnerText;
                                lstAssetCasesEntryID.Items.Add(objChildNode.ChildNodes.Item(3).InnerText);
                                objDataTable.Rows.Add(objDR);

                            }
                        }
                    }
                }

            }

            //Display the table
            if (objDataTable != null)
            {
                if (objDataTable.Rows.Count > 0)
                {
                    this.gvAssetCases.DataSource = objDataTable;
                    this.gvAssetCases.DataBind();
                    this.gvAssetCases.Visible = true;

                    this.TableEmailHistory.Visible = true;
                }
                else
                {
                    this.gvAssetCases.Visible = false;
                    this.TableEmailHistory.Visible = false;
                }


            }
        }
        catch (Exception ex)
        {
        }


        objFolderNode = null;
        objDataTable = null;
        dc = null;
    }
    ///<summary>
    ///Display Email History Grid
    ///</summary>
    ///<private></private>
    ///<remarks></remarks>
    protected void subLoadEmailHistory(XmlDocument objXMLDocument)
    {
        System.Data.DataTable objDataTable = new System.Data.DataTable("tblEmailHistory");

        //Prepare the Email History table
        DataColumn dc = new DataColumn("Subject");

        dc.DataType = System.Type.GetType("System.String");
        objDataTable.Columns.Add(dc);

        dc = new DataColumn("Date");
        dc.DataType = System.Type.GetType("System.String");
        objDataTable.Columns.Add(dc);

        lstEmailHistoryEntryID.Items.Clear();


        int k = 0;
        int i = 0;
        // Each child of the first EmailHistory element with sub-nodes gives a row of subject (0)
        // and date (1). Child 2, the email's entry id, is kept in lstEmailHistoryEntryID at the
        // row's index. There is no try here, so an entry with fewer than three sub-nodes throws to
        // LoadCaseToForm.
        XmlNode objFolderNode = objXMLDocument.GetElementsByTagName("EmailHistory").Item(0);
        if (objFolderNode != null)
        {
            for (int index = 0, loopTo = objFolderNode.ChildNodes.Count - 1; index <= loopTo; index++)
            {
                XmlNode objNode = objFolderNode.ChildNodes.Item(index);
                if (objNode.HasChildNodes)
                {
                    System.Data.DataRow objDR = objDataTable.NewRow();
                    objDR[0] = objNode.ChildNodes.Item(0).InnerText;
                    objDR[1] = objNode.ChildNodes.Item(1).InnerText;
                    lstEmailHistoryEntryID.Items.Add(objNode.ChildNodes.Item(2).InnerText);
                    objDataTable.Rows.Add(objDR);
                }
            }
        }

        //Display the table
        if (objDataTable != null)
        {
            // The display, reply and forward links appear together with the grid; their URLs are
            // set only when a row is selected.
            if (objDataTable.Rows.Count > 0)
            {
                this.gvEmailHistory.DataSource = objDataTable;
                this.gvEmailHistory.DataBind();
                this.gvEmailHistory.Visible = true;
                this.hlEmailHistoryDisplay.Visible = true;
                this.hlEmailHistoryReply.Visible = true;
                this.hlEmailHistoryForward.Visible = true;
            }
            else
            {
                this.gvEmailHistory.Visible = false;
                this.hlEmailHistoryDisplay.Visible = false;
                this.hlEmailHistoryReply.Visible = false;
                this.hlEmailHistoryForward.Visible = false;
            }

        }
        objFolderNode = null;
        objDataTable = null;
        dc = null;
    }


    ///<summary>
    ///show/hide asset details
    ///</summary>
    ///<param name="tt"></param>
    ///<param name="ll"></param>
    ///<public></public>
    ///<remarks></remarks>
    public void ShowTable(HtmlTable tt, LinkButton ll)
    {
        // Toggles a section by the link's own text. "[show]" makes the table visible and relabels
        // the link "[hide]"; any other text hides the table and sets "[show]". The link text is
        // the only state.
        if (Operators.CompareString(ll.Text, "[show]", false) == 0)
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


    ///<summary>
    ///Viewing the due date calendar
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<private></private>
    ///<remarks></remarks>
    protected void lbTemp_Click(object sender, EventArgs e)
    {
        // OnInit wires the due-date link to this handler. Each section link below follows the same
        // one-line pattern with its own table.
        ShowTable(this.TableDueDate, linkButtonDueDate);
    }

    ///<summary>
    ///Show the my fields
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void linkButtonMyFields_Click(object sender, EventArgs e)
    {
        ShowTable(this.TableMyFields, linkButtonMyFields);
    }

    ///<summary>
    ///Show the technician details
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void linkButtonTechnicians_Click(object sender, EventArgs e)
    {
        ShowTable(this.TableTechnicians, linkButtonTechnicians);
    }

    ///<summary>
    ///Show the caller details
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void linkButtonCaller_Click(object sender, EventArgs e)
    {
        ShowTable(this.TableCaller, linkButtonCaller);
    }

    ///<summary>
    ///Show the asset details
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void linkButtonAsset_Click(object sender, EventArgs e)
    {
        ShowTable(this.TableAsset, linkButtonAsset);
    }

    ///<summary>
    ///Show the problem details
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void linkButtonProblem_Click(object sender, EventArgs e)
    {
        ShowTable(this.tableProblem, linkButtonProblem);
    }

    ///<summary>
    ///Show/Hide other cases
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void linkButtonOtherCases_Click(object sender, EventArgs e)
    {
        ShowTable(this.TableOtherCases, linkButtonOtherCases);
    }

    ///<summary>
    ///Show the email history
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void linkButtonEmailHistory_Click(object sender, EventArgs e)
    {
        ShowTable(this.TableEmailHistory, linkButtonEmailHistory);
    }

    ///<summary>
    ///Show the time spent on the case
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void linkButtonTimeSpent_Click(object sender, EventArgs e)
    {
        ShowTable(this.TableTimeSpent, linkButtonTimeSpent);
    }

    ///<summary>
    ///Show the notes on the case
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void linkButtonNotes_Click(object sender, EventArgs e)
    {
        ShowTable(this.TableNotes, linkButtonNotes);
    }

    ///<summary>
    ///Prepare the link to the selected asset case
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void gvAssetCases_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Opens the selected related case in a new window through loadcase.aspx, whose id and
        // entryid feed RefreshCase. The case number comes from the row's second cell, and the
        // entry id from lstAssetCasesEntryID at the grid's selected index. These line up because
        // subLoadRelatedAssetCases filled both in the same loop.
        this.hlOpenCaseAsset.Target = "_blank";
        this.hlOpenCaseAsset.Text = "Open Case " + this.gvAssetCases.SelectedRow.Cells[1].Text;
        this.hlOpenCaseAsset.NavigateUrl = @"loadcase.aspx?id=" + this.gvAssetCases.SelectedRow.Cells[1].Text + "&entryid=" + lstAssetCasesEntryID.Items[this.gvAssetCases.SelectedIndex].Text;
    }

    ///<summary>
    ///Prepare the link to the selected other case from caller
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void gvOtherCases_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Same pattern for the other cases from this caller, using lstOtherCasesFromCallerEntryID.
        this.hlOtherCases.Target = "_blank";
        this.hlOtherCases.Text = "Open Case " + this.gvOtherCases.SelectedRow.Cells[1].Text;
        this.hlOtherCases.NavigateUrl = @"loadcase.aspx?id=" + this.gvOtherCases.SelectedRow.Cells[1].Text + "&entryid=" + lstOtherCasesFromCallerEntryID.Items[this.gvOtherCases.SelectedIndex].Text;
    }

    ///<summary>
    ///Autoload the selected email with the options given
    ///</summary>
    ///<param name="sender"></param>
    ///<param name="e"></param>
    ///<public></public>
    ///<remarks></remarks>
    protected void gvEmailHistory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // All three links point to loademail.aspx with the same entry id, taken from
        // lstEmailHistoryEntryID at the selected row. They differ only in the action: display,
        // reply or forward.
        this.hlEmailHistoryDisplay.Target = "_blank";
        this.hlEmailHistoryDisplay.NavigateUrl = @"loademail.aspx?action=display&entryid=" + lstEmailHistoryEntryID.Items[gvEmailHistory.SelectedIndex].Text;
        this.hlEmailHistoryDisplay.Visible = true;

        this.hlEmailHistoryReply.Target = "_blank";
        this.hlEmailHistoryReply.NavigateUrl = @"loademail.aspx?action=reply&entryid=" + lstEmailHistoryEntryID.Items[gvEmailHistory.SelectedIndex].Text;
        this.hlEmailHistoryReply.Visible = true;

        this.hlEmailHistoryForward.Target = "_blank";
        this.hlEmailHistoryForward.NavigateUrl = @"loademail.aspx?action=forward&entryid=" + lstEmailHistoryEntryID.Items[gvEmailHistory.SelectedIndex].Text;
        this.hlEmailHistoryForward.Visible = true;
    }
}
