/*
 * Lets a signed-in technician look up support cases by caller email, by technician, by numeric
 * case ID or by keyword. The page doesn't query anything itself. It writes a SupportRequest XML
 * file into the Temp folder and starts a timer. Each timer tick looks in Temp for a result file
 * named after the technician's email and, once one exists, reads it into a tree of cases. Two
 * labels carry state across postbacks: lblTechnicianEmail holds the session email that every file
 * name is built from, and lblTimeOut holds how many milliseconds have been spent waiting.
 * Page_Unload deletes the result file whenever no wait is running.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Web.Mail;


/// <summary>
/// Implementing IRequiresSessionState gives the page read/write access to Session, which Page_Load
/// needs for the signed-in email.
/// </summary>
public class _OtherCases : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Always the item at index 0 of both email lists, so LoadMyCases treats only SelectedIndex 1
    /// and above as a real choice.
    /// </summary>
    const string CHOOSE = "--Choose--";

    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.UserControl TopHeader;
    protected HtmlGenericControl span3;
    protected DropDownList ddlCallerEmail;
    protected DropDownList ddlTechnicians;
    protected TextBox txtCaseID;
    protected TextBox txtKeyword;
    protected Label lblTechnicianEmail;
    protected Label lblTimeOut;
    protected HyperLink hlOpenCase;
    protected HtmlGenericControl span2;
    protected HtmlImage busyMyCases;
    protected Label lblMessage;
    protected System.Web.UI.UserControl TimeOut1;
    protected HtmlGenericControl spanTimeOut;
    protected Label lblDateList;
    protected System.Web.UI.UserControl Footer;
    protected System.Web.UI.UpdatePanel UpdatePanelMyCases;
    protected HtmlForm Form1;

    /// <summary>
    /// Each of these fields is reached through a property below whose setter moves the event
    /// handler to the newly assigned control.
    /// </summary>
    private System.Web.UI.Timer _TimerListAllMyCases;
    private DropDownList _ddlSelectCasesType;
    private Button _cmdLoadList;
    private TreeView _tvMyCases;

    public _OtherCases()
    {
        this.Unload += new EventHandler(Page_Unload);
        this.Load += new EventHandler(Page_Load);
    }

    /// <summary>
    /// The setter unhooks Tick from the old instance before hooking the new one, so the handler is
    /// bound once and only to the current timer.
    /// </summary>
    protected virtual System.Web.UI.Timer TimerListAllMyCases
    {
        get
        {
            return _TimerListAllMyCases;
        }
        set
        {
            if (_TimerListAllMyCases != null)
                _TimerListAllMyCases.Tick -= TimerListAllMyCases_Tick;
            _TimerListAllMyCases = value;
            if (_TimerListAllMyCases != null)
                _TimerListAllMyCases.Tick += TimerListAllMyCases_Tick;
        }
    }

    protected virtual DropDownList ddlSelectCasesType
    {
        get
        {
            return _ddlSelectCasesType;
        }
        set
        {
            if (_ddlSelectCasesType != null)
                _ddlSelectCasesType.SelectedIndexChanged -= ddlSelectCasesType_SelectedIndexChanged;
            _ddlSelectCasesType = value;
            if (_ddlSelectCasesType != null)
                _ddlSelectCasesType.SelectedIndexChanged += ddlSelectCasesType_SelectedIndexChanged;
        }
    }

    protected virtual Button cmdLoadList
    {
        get
        {
            return _cmdLoadList;
        }
        set
        {
            if (_cmdLoadList != null)
                _cmdLoadList.Click -= cmdLoadList_Click;
            _cmdLoadList = value;
            if (_cmdLoadList != null)
                _cmdLoadList.Click += cmdLoadList_Click;
        }
    }

    protected virtual TreeView tvMyCases
    {
        get
        {
            return _tvMyCases;
        }
        set
        {
            if (_tvMyCases != null)
                _tvMyCases.SelectedNodeChanged -= tvMyCases_SelectedNodeChanged;
            _tvMyCases = value;
            if (_tvMyCases != null)
                _tvMyCases.SelectedNodeChanged += tvMyCases_SelectedNodeChanged;
        }
    }

    /// <summary>
    /// Exposes the request's profile cast to DefaultProfile; nothing else in the page reads it.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// All setup runs only on the first request; postbacks keep the state held in the controls.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {

            //Check if User is authenticated
            //Authentication happens as element of the process of loading the login page.
            if ((Session["MySession"] == null))
            {
                Response.Redirect("login.aspx");
            }
            else
            {
                lblTechnicianEmail.Text = Session["MySession"].ToString();
            }

            // The wait counter in milliseconds starts at zero; TimerListAllMyCases_Tick adds to it
            // and compares it with the limit.
            lblTimeOut.Text = "0";

            spanTimeOut.Visible = false;
            TimerListAllMyCases.Enabled = false;
            busyMyCases.Visible = false;
            lblMessage.Visible = false;
            txtCaseID.Visible = false;
            

            // Both lists are filled from XML files in the Bin folder, each starting with the
            // CHOOSE placeholder.
            fillDropDownFields(ref ddlCallerEmail, "CallerEmails.xml");
            fillDropDownFields(ref ddlTechnicians, "Technicians.xml");

            ddlCallerEmail.Visible = true;

            
        }




    }

    /// <summary>
    /// Reads Bin/strXMLName into a DataSet and adds the first column of each row of the first
    /// table, after a CHOOSE item. A file with three rows gives four items, with the real entries
    /// at indexes 1 to 3. If the file is missing, no items are added.
    /// </summary>
    private void fillDropDownFields(ref DropDownList ddl, string strXMLName)
    {
        DataSet ds = new DataSet();
        int i = 0;
        if (!IsPostBack)
            ddl.Items.Clear();

        //Intialize the list by reading the given xml file from Bin
        string fn = System.IO.Path.Combine(Server.MapPath("."), "Bin", strXMLName);
        System.IO.FileInfo listFile = new System.IO.FileInfo(fn);
        if (listFile.Exists)
        {
            ds.ReadXml(fn);

            //default item
            ListItem li = new ListItem();
            li.Text = CHOOSE;
            ddl.Items.Add(li);

            // Only column 0 of each row is used, as the item text; the item value defaults to the
            // same text.
            for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                li = new ListItem();
                li.Text = ds.Tables[0].Rows[i][0].ToString();
                ddl.Items.Add(li);
            }
        }
        listFile = null;
    }

    /// <summary>
    /// Get the datestamp of the string pass as its parameter. If not found returns ""
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <returns></returns>
    protected string GetDateStampOfFile(string strFilePath)
    {

        // Returns the last write time formatted by the current culture, or an empty string when
        // the file doesn't exist.
        System.IO.FileInfo fn = new System.IO.FileInfo(strFilePath);
        if (fn.Exists)
            return fn.LastWriteTime.ToString();
        else
        {
            return "";
        }

    }


    //Progress start
    private void ProgressMyCases(string strMessage, bool blnBusyIcon = true)
    {
        // A non-empty message shows the label and, if blnBusyIcon is set, the busy image. An empty
        // message hides both whatever blnBusyIcon says.
        if (strMessage != "")
        {
            lblMessage.Text = strMessage;
            lblMessage.Visible = true;
            if (blnBusyIcon)
                busyMyCases.Visible = true;
            else
            {
                busyMyCases.Visible = false;
            }
        }
        else
        {
            lblMessage.Text = strMessage;
            lblMessage.Visible = false;
            busyMyCases.Visible = false;

        }
    }


    /// <summary>
    /// Builds the tree from the result file by column position. Column 4 plus the HTML-encoded
    /// column 0 form the node text, column 3 is the node value, and column 2 is the resolved flag.
    /// IO and XML parse errors are rethrown so the tick can retry the read.
    /// </summary>
    private void ListMyCases(string strFile)
    {
        DataSet ds = new DataSet();
        int i = 0;

        try
        {
            TreeNode tn = new TreeNode("Result Cases");
            bool isResolved = false;
            tvMyCases.Nodes.Clear();
            ds.ReadXml(strFile);
            TreeNode tnChild = null;
            for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                // tvMyCases_SelectedNodeChanged later pulls the case number out of this text from
                // the first bracketed numeric part, so the link depends on how these columns are
                // laid out.
                tnChild = new TreeNode(ds.Tables[0].Rows[i][4].ToString() + " - " + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i][0].ToString()));
                tnChild.Value = ds.Tables[0].Rows[i][3].ToString();
                // VB conversion takes "True"/"False" strings or numbers, where any nonzero value
                // counts as resolved; other text throws and falls into the catch below.
                isResolved = Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(ds.Tables[0].Rows[i][2]);
                if (!(isResolved)) {
                    tnChild.ImageUrl = "images/openCase.gif";
                } else {
                    tnChild.ImageUrl = "images/resolvedCase.gif";
                }
                tn.ChildNodes.Add(tnChild);

            }
            // The stamp shown is the result file's last write time, which tells when the list was
            // produced.
            lblDateList.Text = "This case list is extracted on <b>" + GetDateStampOfFile(strFile) + "</b>";
            // The root node is added only if at least one row came back; otherwise the tree stays
            // empty and a message is shown without the busy icon.
            if (tn.ChildNodes.Count > 0)
            {

                tn.Value = "";
                tn.ImageUrl = "images/openFolder.gif";

                tvMyCases.Nodes.Add(tn);
            }
            else
            {
                // No record found
                ProgressMyCases("No cases found that matches your search!", false);
            }
            tn = null;
            tnChild = null;
        }
        catch (Exception ex)
        {
            // A file still being written goes to the tick, which reads it again; other faults are shown.
            if (ex is System.IO.IOException || ex is System.Xml.XmlException)
                throw;
            // Any other failure, such as a bad resolved flag, ends with a plain message and no
            // retry.
            ProgressMyCases("Unable to read the case list. Please try again.", false);
        }

    }

    /// <summary>
    /// The parameter is checked only against -1; the case type itself is read again from
    /// ddlSelectCasesType.SelectedIndex.
    /// </summary>
    private void LoadMyCases(int intCaseType)
    {
        // -1 means nothing is selected in the type list.
        if (intCaseType != -1) // none selected
        {

            try
            {
                // Delete the old file
                string strOutXMLName = System.IO.Path.Combine(Server.MapPath("."), "Temp", "OtherCases_" + lblTechnicianEmail.Text + ".xml");
                System.IO.FileInfo fn = new System.IO.FileInfo(strOutXMLName);
                if (fn.Exists)
                    DeleteMyCasesXML(strOutXMLName);

                spanTimeOut.Visible = false;
                

                //First, check again if Technician entered valid email
                string strPropWTicketAdd = lblTechnicianEmail.Text;

                if (strPropWTicketAdd != "")
                {
                    // The index order matches ddlSelectCasesType_SelectedIndexChanged: 0 caller, 1
                    // technician, 2 case ID, 3 keyword. An index above 3 matches no case, writes
                    // no request and still starts the wait below.
                    switch (ddlSelectCasesType.SelectedIndex)
                    {
                        case 0: //"Select by caller email address"
                            // Index 0 is the CHOOSE placeholder, so 1 or higher means a real email
                            // is selected.
                            if (ddlCallerEmail.SelectedIndex >= 1)
                            { // means one of the attached is selected

                                string strCallerEmailAddress = ddlCallerEmail.SelectedItem.Text;
                                CreateXMLRequest("SCO_OTHERCASES_CALLER", strCallerEmailAddress,strPropWTicketAdd);

                            }
                            else
                            {
                                ProgressMyCases("Please select a valid caller email!", false);
                                return;
                            }
                            break;
                        case 1: //"Select by technician's email address"
                            if (ddlTechnicians.SelectedIndex >= 1)
                            { // means one of the attached is selected

                                string strTargetTechEmailAddress = ddlTechnicians.SelectedItem.Text;
                                CreateXMLRequest("SCO_OTHERCASES_TECHNICIAN", strTargetTechEmailAddress, strPropWTicketAdd);

                            }
                            else
                            {
                                ProgressMyCases("Please select a valid technician!", false);
                                return;
                            }
                            break;
                        case 2: //"Select by ticket ID"
                            string strCaseNumber = txtCaseID.Text.Trim();
                            // The VB IsNumeric check lets "1234" through and turns down "12a";
                            // invalid input returns before any request is written or the timer
                            // starts.
                            if (strCaseNumber != "" && Microsoft.VisualBasic.Information.IsNumeric(strCaseNumber))
                                CreateXMLRequest("SCO_OTHERCASES_CASENUMBER", strCaseNumber, strPropWTicketAdd);
                            else
                            {
                                ProgressMyCases("Please input a valid number!", false);
                                return;
                            }
                            break;
                        case 3: //"Select by keyword"
                            string strKeyWord = txtKeyword.Text.Trim();
                            if (strKeyWord != "")
                                CreateXMLRequest("SCO_OTHERCASES_KEYWORD", strKeyWord, strPropWTicketAdd);
                            else
                            {
                                ProgressMyCases("Please input a keyword and click Display!", false);
                                return;
                            }
                            break;
                    }
                    // The old tree, date line and case link are cleared so nothing from a previous
                    // search shows during the wait.
                    tvMyCases.Nodes.Clear();
                    lblDateList.Text = "";
                    hlOpenCase.Text = "";
                    hlOpenCase.NavigateUrl = "";
                    ProgressMyCases("Please wait..getting the case list", true);
                    // Once enabled, the timer posts back and TimerListAllMyCases_Tick takes over;
                    // the enabled state also stops Page_Unload from deleting the result.
                    TimerListAllMyCases.Enabled = true;
                }
                else
                {
                    // No valid email address

                    Response.Redirect("login.aspx");
                }

            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// Loads the code data into a datagrid
    /// </summary>
    protected void cmdLoadList_Click(object sender, EventArgs e)
    {
        // reset the timer
        lblTimeOut.Text = "0";
        // The counter is set to zero before the request so each search gets its own full wait.
        LoadMyCases(ddlSelectCasesType.SelectedIndex);
    }

    /// <summary>
    /// Any error while deleting is swallowed, so a file that can't be removed doesn't stop a new
    /// request.
    /// </summary>
    private void DeleteMyCasesXML(string strListXMLFile)
    {
        //Force delete an xml
        try
        {
            System.IO.FileInfo fn = new System.IO.FileInfo(strListXMLFile);
            if (fn.Exists)
                fn.Delete();

        }
        catch (Exception ex)
        {
            //Exception while deleting
        }

    }

    /// <summary>
    /// Returns the trimmed text between the first "[" and the next "]" when that text is numeric,
    /// otherwise an empty string. "Printer [ 1234 ] jam" gives "1234", "[abc]" and "[]" give "",
    /// and text without brackets gives "".
    /// </summary>
    protected string fncTicketIDOfMessage(string strSubject)
    {
        //Let's use the subject and get a word between [ and ]. This is the 
        //ticket number

        string tkid = "";
        string ret = "";
        if (strSubject != "")
        {
            int lngPos0 = strSubject.IndexOf(("["));
            if (lngPos0 >= 0)
            {
                int lngPos1 = strSubject.IndexOf(("]"), lngPos0 + 1);
                if (lngPos1 >= 0)
                {
                    if (lngPos1 > lngPos0)
                    {

                        // The start is one past "[" and the length is the gap between the brackets
                        // minus one, so the brackets themselves are left out.
                        tkid = (strSubject.Substring(lngPos0 + 1, lngPos1 - lngPos0 - 1)).Trim();
                        //Check if numeric!
                        if (!Microsoft.VisualBasic.Information.IsNumeric(tkid))
                            tkid = "";
                    }

                }
            }
            ret = tkid;

        }
        return ret;
    }
    /// <summary>
    /// Each tick either reads the result file or adds one Interval to the wait counter, until the
    /// counter passes 120000 ms.
    /// </summary>
    protected void TimerListAllMyCases_Tick(object sender, EventArgs e)
    {

        // This must build the same path LoadMyCases deleted and Page_Unload removes, or the wait
        // would never see the file.
        string strOutXMLName = System.IO.Path.Combine(Server.MapPath("."), "Temp", "OtherCases_" + lblTechnicianEmail.Text + ".xml");
        if (lblTechnicianEmail.Text != "")
        {
            try
            {
                System.IO.FileInfo fn = new System.IO.FileInfo(strOutXMLName);
                if (fn.Exists)
                {
                    // The progress message is cleared before the list is built, so a "No cases
                    // found" message set inside ListMyCases stays on screen.
                    ProgressMyCases("", true);
                    // Stop the timer
                    ListMyCases(strOutXMLName);
                    // Runs only if ListMyCases returned. If the read throws, the timer stays on
                    // and the catch below decides whether to retry, which also keeps Page_Unload
                    // from deleting the file.
                    TimerListAllMyCases.Enabled = false;
                }
                else
                {
                    // The limit is checked before the increment, so the last retry happens when
                    // the counter is exactly 120000.
                    if (Convert.ToInt64(lblTimeOut.Text) <= 120000) //(120 secs max wait)
                    {
                        // The counter is shown in tens of seconds out of 12: at 30000 ms it reads
                        // "3/12".
                        ProgressMyCases("Still trying.. Please wait..." + (Convert.ToInt64(lblTimeOut.Text)/10000d) + "/12", true);
                        lblTimeOut.Text = Convert.ToString(Convert.ToInt32(lblTimeOut.Text) + TimerListAllMyCases.Interval);
                        spanTimeOut.Visible = false;
                        TimerListAllMyCases.Enabled = true;
                    }
                    else
                    {
                        // Stop the timer
                        ProgressMyCases("", true);
                        // When the limit is passed, the timeout notice is shown and the counter
                        // goes back to zero for the next search.
                        spanTimeOut.Visible = true;

                        lblTimeOut.Text = "0";
                        TimerListAllMyCases.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // For IO or XML errors this text is replaced at once by ProgressMyCases below; for
                // any other error it stays and the timer state is left as it was.
                lblMessage.Text = "Send failure: " + ex.ToString() + "\r\n" + strOutXMLName;

                // Something went wrong!. Still continue
                // A result file still being written is read again on the next tick, within the same wait.
                if (ex is System.IO.IOException || ex is System.Xml.XmlException)
                {
                    // Read retries share the same 120000 ms limit as waiting for the file to
                    // appear.
                    bool blnWait = Convert.ToInt64(lblTimeOut.Text) <= 120000;
                    ProgressMyCases(blnWait ? "Still trying.. Please wait..." : "Unable to read the case list. Please try again.", blnWait);
                    lblTimeOut.Text = blnWait ? Convert.ToString(Convert.ToInt32(lblTimeOut.Text) + TimerListAllMyCases.Interval) : "0";
                    // Turning the timer off after the limit lets Page_Unload delete the file that
                    // couldn't be read.
                    TimerListAllMyCases.Enabled = blnWait;
                }
            }
        }

    }

    /// <summary>
    /// Writes one request file to Temp holding the operation keyword and two parameters. The file
    /// name is the current time as a culture-formatted string, with "/", ":" and spaces replaced by
    /// dots.
    /// </summary>
    protected void CreateXMLRequest(string strOperationKeyword, string strValue1, string strvalue2 = "")
    {

        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        //create the xml declaration and append it to xml document
        xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\""));
        //create the root element
        System.Xml.XmlElement root = xmlDoc.CreateElement("SupportRequest");

        // if you now create and append a child node such as...
        System.Xml.XmlElement user = root;
        // user is only another reference to root; the three children are added in a fixed order:
        // Operation, Parameter1, Parameter2.
        System.Xml.XmlNode childNode = user.AppendChild(xmlDoc.CreateElement("Operation"));
        childNode.InnerText = strOperationKeyword;

        childNode = user.AppendChild(xmlDoc.CreateElement("Parameter1"));
        childNode.InnerText = strValue1;


        childNode = user.AppendChild(xmlDoc.CreateElement("Parameter2"));
        childNode.InnerText = strvalue2;
        // append the root element to xml document
        user = null;
        // Root is appended after the processing instruction, so the xml declaration comes first in
        // the saved file.
        xmlDoc.AppendChild(root);

        //save
        xmlDoc.Save(System.IO.Path.Combine(Server.MapPath("."), "Temp", "SupportRequest_" + Microsoft.VisualBasic.Strings.Replace(Microsoft.VisualBasic.Strings.Replace(Microsoft.VisualBasic.Strings.Replace(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(DateTime.Now),"/",".",1,-1,Microsoft.VisualBasic.CompareMethod.Binary),":",".",1,-1,Microsoft.VisualBasic.CompareMethod.Binary)," ",".",1,-1,Microsoft.VisualBasic.CompareMethod.Binary) + ".xml"));
        //Dispose
        xmlDoc = null;
        root = null;
        childNode = null;
    }
    /// <summary>
    /// All four inputs are hidden first, then only the one matching the chosen type is shown, using
    /// the same index order as LoadMyCases.
    /// </summary>
    protected void ddlSelectCasesType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reset all
        txtCaseID.Visible = false;
        txtKeyword.Visible = false;
        ddlCallerEmail.Visible = false;
        ddlTechnicians.Visible = false;
        spanTimeOut.Visible = false;

        // Decide which to show
        switch (ddlSelectCasesType.SelectedIndex)
        {
            case 0:
                ddlCallerEmail.Visible = true;
                break;
            case 1:
                ddlTechnicians.Visible = true;
                break;
            case 2:
                txtCaseID.Visible = true;
                break;
            case 3:
                txtKeyword.Visible = true;
                break;

        }
    }

    /// <summary>
    /// The case number comes from the bracketed part of the node text and the entry ID from the
    /// node value (column 3 of the result). If no number is found, the link keeps whatever it held
    /// before.
    /// </summary>
    protected void tvMyCases_SelectedNodeChanged(object sender, EventArgs e)
    {
        //set the href link..extract the number from the text
        // Let's set the hyperlink
        // Allow opening 

        string strCaseNumber = fncTicketIDOfMessage(tvMyCases.SelectedNode.Text).Trim();
        if (strCaseNumber != "")
        {
            hlOpenCase.Target = "_blank";
            hlOpenCase.Text = "Open Case #" + strCaseNumber;
            // Target "_blank" set above makes the link open in a new window.
            hlOpenCase.NavigateUrl = "loadcase.aspx?id=" + strCaseNumber + "&entryid=" + tvMyCases.SelectedNode.Value;
        }
    }

    /// <summary>
    /// Runs at the end of every request, postbacks and ticks included.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        // The result file is removed at the end of every request that is not waiting for it, including
        // the tick that read it. A later postback can't reload the same result without filing a new request.
        string strListXMLFile = System.IO.Path.Combine(Server.MapPath("."), "Temp", "OtherCases_" + lblTechnicianEmail.Text + ".xml");

        //Force delete an xml
        System.IO.FileInfo fn = new System.IO.FileInfo(strListXMLFile);
        // The check uses the timer state as this request left it. A tick that read the file has
        // already turned the timer off, so the file goes; a tick still waiting or retrying a
        // failed read keeps it.
        if (fn.Exists && !TimerListAllMyCases.Enabled)
            fn.Delete();
        fn = null;
    }


}
