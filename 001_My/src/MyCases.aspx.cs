/// <summary>
/// Shows a signed-in customer's support cases in a tree by writing a request file to the server's
/// Temp folder and polling for a per-customer reply file. Page_Load, or the refresh button, deletes
/// any old list, writes a SupportRequest XML through CreateXMLRequest and enables the timer. Each
/// tick checks for the list file, fills the tree once it appears, or waits until about 120000 ms of
/// intervals have passed. The customer email label is shared state: it names the list file and is
/// the request parameter, while lblTimeOut carries the elapsed wait between postbacks. Page_Unload
/// deletes the list file once polling has stopped.
/// </summary>
public class _MyCases : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
	private System.Web.UI.Timer _TimerListAllMyCases;
	private System.Web.UI.WebControls.Button _cmdRefreshMyCases;
	private System.Web.UI.WebControls.TreeView _tvMyCases;

	public _MyCases()
	{
		this.Unload += Page_Unload;
		this.Load += Page_Load;
	}

	protected virtual System.Web.UI.ScriptManager ScriptManager1 { get; set; }

	protected virtual System.Web.UI.Timer TimerListAllMyCases
	{
		get
		{
			return _TimerListAllMyCases;
		}
		// Detaching from the old timer before attaching to the new one means reassigning the
		// control never leaves two Tick subscriptions.
		set
		{
			if (_TimerListAllMyCases != null)
				_TimerListAllMyCases.Tick -= TimerListAllMyCases_Tick;
			_TimerListAllMyCases = value;
			if (_TimerListAllMyCases != null)
				_TimerListAllMyCases.Tick += TimerListAllMyCases_Tick;
		}
	}

	protected virtual System.Web.UI.UserControl TopHeader { get; set; }

	protected virtual System.Web.UI.WebControls.HyperLink hlOpenCase { get; set; }

	protected virtual System.Web.UI.WebControls.Button cmdRefreshMyCases
	{
		get
		{
			return _cmdRefreshMyCases;
		}
		set
		{
			if (_cmdRefreshMyCases != null)
				_cmdRefreshMyCases.Click -= cmdRefreshMyCases_Click;
			_cmdRefreshMyCases = value;
			if (_cmdRefreshMyCases != null)
				_cmdRefreshMyCases.Click += cmdRefreshMyCases_Click;
		}
	}

	protected virtual System.Web.UI.WebControls.Label lblCustomerEmail { get; set; }

	protected virtual System.Web.UI.WebControls.Label lblTimeOut { get; set; }

	protected virtual System.Web.UI.WebControls.Label lblDateList { get; set; }

	protected virtual System.Web.UI.WebControls.TreeView tvMyCases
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

	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl span2 { get; set; }

	protected virtual System.Web.UI.HtmlControls.HtmlImage busyMyCases { get; set; }

	protected virtual System.Web.UI.WebControls.Label lblMessage { get; set; }

	protected virtual System.Web.UI.UserControl TimeOut1 { get; set; }

	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spanTimeOut { get; set; }

	protected virtual System.Web.UI.UpdatePanel UpdatePanelMyCases { get; set; }

	protected virtual System.Web.UI.UserControl Footer { get; set; }

	protected virtual System.Web.UI.HtmlControls.HtmlForm Form1 { get; set; }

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
			return Context.ApplicationInstance;
		}
	}

	protected void Page_Load(object sender, System.EventArgs e)
	{
		// Runs only on the first request; later postbacks come from the timer, the refresh button
		// or the tree and keep their state in the controls.
		if (! IsPostBack)
		{
			if (Session["CustomerSession"] == null)
				Response.Redirect("login.aspx");
			else
				lblCustomerEmail.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Session["CustomerSession"]);
			// Starts with the wait counter at zero and the timer, busy image and refresh button
			// off; the refresh button is enabled only after a non-empty list is shown.
			lblTimeOut.Text = "0";
			spanTimeOut.Visible = false;
			TimerListAllMyCases.Enabled = false;
			busyMyCases.Visible = false;
			lblCustomerEmail.Visible = false;
			cmdRefreshMyCases.Enabled = false;
			LoadMyCases();
		}
	}

	private string GetMyCasesListFilePath()
	{
		// The folder path ends with a separator, so the prefix test below matches only paths
		// inside Temp itself and not a sibling folder whose name starts with "Temp".
		string strTempFolder = System.IO.Path.GetFullPath(System.IO.Path.Combine(Server.MapPath("."), "Temp") + System.IO.Path.DirectorySeparatorChar);
		string strFilePath = System.IO.Path.GetFullPath(strTempFolder + "MyCases_" + lblCustomerEmail.Text + ".xml");

		// The email text becomes part of the file name; if it holds separators or ".." that
		// resolve outside Temp, an ArgumentException is thrown instead of returning a path.
		if (! strFilePath.StartsWith(strTempFolder, System.StringComparison.OrdinalIgnoreCase))
			throw new System.ArgumentException("The case list file name is not valid.");

		return strFilePath;
	}

	protected string GetDateStampOfFile(string strFilePath)
	{
		System.IO.FileInfo oFile = new System.IO.FileInfo(strFilePath);
		// An empty string stands for a missing file, which leaves the "extracted on" text with an
		// empty date.
		if (oFile.Exists)
			return Microsoft.VisualBasic.CompilerServices.Conversions.ToString(oFile.LastWriteTime);
		else
			return "";
	}

	/// <summary>
	///Display messages to the users
	/// </summary>
	/// <param name="strMessage">The message to show; an empty message hides it</param>
	private void ProgressMyCases(string strMessage)
	{
		// A non-empty message shows both the label and the busy image; the empty string clears and
		// hides both.
		if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(strMessage, "", false) != 0)
		{
			lblMessage.Text = strMessage;
			lblMessage.Visible = true;
			busyMyCases.Visible = true;
		}
		else
		{
			lblMessage.Text = strMessage;
			lblMessage.Visible = false;
			busyMyCases.Visible = false;
		}
	}

	/// <summary>
	/// Fills the Treeview with the user available cases
	/// </summary>
	private void ListMyCases(string strFile)
	{
		System.Data.DataSet ds = new System.Data.DataSet();
		int i = 0;
		
		try
		{
			//The My Cases node gets displayed only if there are cases
			System.Web.UI.WebControls.TreeNode MyCasesTreeRootnode = new System.Web.UI.WebControls.TreeNode("My Cases");
			bool blnResolved = false;

		
			tvMyCases.Nodes.Clear();
			// The reply is read as a DataSet, and only its first table is used; if the XML yields
			// no table, the indexing throws and the generic handler below shows the error message.
			ds.ReadXml(strFile);
			
            int loopTo = ds.Tables[0].Rows.Count - 1;
			System.Web.UI.WebControls.TreeNode TreeNode = null;
			for (i = 0; i <= loopTo; i++)
			{
				// Node text is column 4, then " - ", then column 0 HTML-encoded; the ticket number
				// is later taken from the bracketed part of this text.
				TreeNode = new System.Web.UI.WebControls.TreeNode(
                    Microsoft.VisualBasic.CompilerServices.Conversions.ToString(
                        Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(
                            Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(ds.Tables[0].Rows[i][4]," - "),
                            System.Web.HttpUtility.HtmlEncode(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(ds.Tables[0].Rows[i][0])))));

				// Column 3 becomes the node value, which is later sent as entryid, and column 2
				// must convert to a Boolean to choose the open or resolved icon.
				TreeNode.Value = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(ds.Tables[0].Rows[i][3]);
				
				blnResolved = Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(ds.Tables[0].Rows[i][2]);
				
				if (! blnResolved)
					TreeNode.ImageUrl = "images/openCase.gif";
				else
					TreeNode.ImageUrl = "images/resolvedCase.gif";
					
					
				MyCasesTreeRootnode.ChildNodes.Add(TreeNode);
			}

			lblDateList.Text = "This case list is extracted on <b>" + GetDateStampOfFile(strFile) + "</b>";
			
			// The root node is added only when at least one case was read, so an empty list leaves
			// the tree blank and the refresh button unchanged.
			if (MyCasesTreeRootnode.ChildNodes.Count > 0)
			{
				MyCasesTreeRootnode.Value = "";
				MyCasesTreeRootnode.ImageUrl = "images/openFolder.gif";
				
				tvMyCases.Nodes.Add(MyCasesTreeRootnode);
				cmdRefreshMyCases.Enabled = true;
			}

			MyCasesTreeRootnode = null;
			TreeNode = null;
		}
		catch (System.Exception ex)
		{
			// A file still being written goes to the tick, which reads it again; other faults are shown.
			if (ex is System.IO.IOException || ex is System.Xml.XmlException)
				throw;
			ProgressMyCases("Unable to read the case list. Please try again.");
			busyMyCases.Visible = false;
		}
	}
	
	/// <summary>
	/// Create the request file to get the cases list
	/// </summary>
	private void LoadMyCases()
	{
		try
		{
			var strListXMLFile = GetMyCasesListFilePath();

			//Clean up any case list file if already present  
			var oListFile = new System.IO.FileInfo(strListXMLFile);

			// Removing an old list first stops the next tick from showing a stale reply as if it
			// answered this request.
			if (oListFile.Exists)
				DeleteMyCasesXML(strListXMLFile);

			var strCustomerEmail = lblCustomerEmail.Text;

			//Checking for the email of the customer
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(strCustomerEmail, "", false) != 0)
			{
				ProgressMyCases("Please wait..getting the case list");

				//Create the XML File to get the case list
				CreateXMLRequest("SCO_MYCASES", strCustomerEmail);

				// The timer is switched on only after the request is written; if an earlier step
				// throws, the empty handler leaves the timer off and the page stays idle.
				TimerListAllMyCases.Enabled = true;
			}
			else
			{
				Response.Redirect("login.aspx");
			}
		}
		catch (System.Exception)
		{
		}
	}
	
	private void DeleteMyCasesXML(string strListXMLFile)
	{
		try
		{
			var xFile = new System.IO.FileInfo(strListXMLFile);

			if (xFile.Exists)
				xFile.Delete();
		}
		catch (System.Exception)
		{
		}
	}
	
	protected void cmdRefreshMyCases_Click(object sender, System.EventArgs e)
	{
		try
		{
			var strEmailAddress = lblCustomerEmail.Text;

			// The path is built before the email check, so an invalid file name goes to the empty
			// handler and nothing is refreshed.
			string listfile = GetMyCasesListFilePath();

			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(strEmailAddress, "", false) != 0)
			{
				lblDateList.Text = "";
				ProgressMyCases("Please wait.. getting cases list");
				DeleteMyCasesXML(listfile);
				tvMyCases.Nodes.Clear();
				CreateXMLRequest("SCO_MYCASES", strEmailAddress);
				TimerListAllMyCases.Enabled = true;
			}
			else
			{
				Response.Redirect("login.aspx");
			}
		}
		catch (System.Exception)
		{
		}
	}
	
	protected string fncTicketIDOfMessage(string strSubject)
	{
		string strTicketToken = "";

		if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(strSubject, "", false) != 0)
		{
			// InStr and Mid are 1-based; for "Help [123]" the brackets sit at 6 and 10, so Mid
			// takes 3 characters from 7 and gives "123".
			var intBracketStart = Microsoft.VisualBasic.Strings.InStr(1, strSubject, "[", Microsoft.VisualBasic.CompareMethod.Binary);

			if (intBracketStart > 0)
			{
				var intBracketEnd = Microsoft.VisualBasic.Strings.InStr(intBracketStart + 1, strSubject, "]", Microsoft.VisualBasic.CompareMethod.Binary);

				if (intBracketEnd > 0)
				{
					if (intBracketEnd > intBracketStart)
					{
						strTicketToken = Microsoft.VisualBasic.Strings.Trim(Microsoft.VisualBasic.Strings.Mid(strSubject, intBracketStart + 1, intBracketEnd - intBracketStart - 1));
						
						// A bracketed token that is not numeric, such as "[abc]", yields an empty
						// string; only the first "[" and the next "]" after it are looked at.
						if (! Microsoft.VisualBasic.CompilerServices.Versioned.IsNumeric(strTicketToken))
							strTicketToken = "";
					}
				}
			}
		}
		return strTicketToken;
	}
	
	protected void TimerListAllMyCases_Tick(object sender, System.EventArgs e)
	{
		// The path is computed before the try, so an invalid file name throws out of the tick
		// rather than into the handler below.
		var strListXMLFile = GetMyCasesListFilePath();

		if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(lblCustomerEmail.Text, "", false) != 0)
		{
			try
			{
				//Display all the cases once the listfile is available
				//If the listfile is not present after 120 secs, 
				//displays no cases
				var oListfile = new System.IO.FileInfo(strListXMLFile);

				if (oListfile.Exists)
				{
					//List all the available cases
					ProgressMyCases("");
					ListMyCases(strListXMLFile);
					// The timer is turned off only after a successful read; a rethrown read error
					// skips this line and is handled in the catch.
					TimerListAllMyCases.Enabled = false;
				}
				else
				{
					//File is not present yet
					if (Microsoft.VisualBasic.CompilerServices.Conversions.ToLong(lblTimeOut.Text) <= 120000L)
					{
						//Keep on waiting for the listfile until you hit 120secs
						ProgressMyCases("Still trying.. Please wait..." + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Conversions.ToLong(lblTimeOut.Text) / 10000d) + "/12");
						// lblTimeOut holds elapsed milliseconds across postbacks; with an Interval
						// of 10000 the label shows 0/12 up to 12/12 while the value rises from 0
						// to 120000, and the fourteenth tick, seeing 130000, times out.
						lblTimeOut.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(lblTimeOut.Text) + TimerListAllMyCases.Interval);
						spanTimeOut.Visible = false;
						TimerListAllMyCases.Enabled = true;
					}
					else
					{
						//Timed out. Display no cases
						ProgressMyCases("");
						// On timeout the counter is reset to "0" so that a later refresh starts a
						// full wait again.
						spanTimeOut.Visible = true;
						lblTimeOut.Text = "0";
						TimerListAllMyCases.Enabled = false;
					}
				}
			}
			catch (System.Exception ex)
			{
				lblMessage.Text = "Send failure: " + ex.ToString() + "\r\n" + strListXMLFile;
				// A list file still being written is read again on the next tick, within the same wait.
				if (ex is System.IO.IOException || ex is System.Xml.XmlException)
				{
					// Read and XML errors use the same 120000 limit as a missing file; while under
					// it, the counter advances one interval and polling continues, otherwise the
					// wait ends with an error message.
					bool blnWait = Microsoft.VisualBasic.CompilerServices.Conversions.ToLong(lblTimeOut.Text) <= 120000L;
					ProgressMyCases(blnWait ? "Still trying.. Please wait..." : "Unable to read the case list. Please try again.");
					busyMyCases.Visible = blnWait;
					lblTimeOut.Text = blnWait ? Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(lblTimeOut.Text) + TimerListAllMyCases.Interval) : "0";
					TimerListAllMyCases.Enabled = blnWait;
				}
			}
		}
	}

	protected void tvMyCases_SelectedNodeChanged(object sender, System.EventArgs e)
	{
		// Selecting the "My Cases" root, or a node without a numeric bracketed token, yields an
		// empty ID and leaves the link as it was.
		var strTicketID = Microsoft.VisualBasic.Strings.Trim(fncTicketIDOfMessage(tvMyCases.SelectedNode.Text));

		if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(strTicketID, "", false) != 0)
		{
			hlOpenCase.Target = "_blank";
			hlOpenCase.Text = "Open Case #" + strTicketID;
			// The case link carries the bracketed ticket number as id and the row's column 3 value
			// as entryid.
			hlOpenCase.NavigateUrl = "loadmycase.aspx?id=" + strTicketID + "&entryid=" + tvMyCases.SelectedNode.Value;
		}
	}
	
	protected void CreateXMLRequest(string strOperationKeyword, string strValue1, string strvalue2 = "")
	{
		
		System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
		
		// The processing instruction is appended before the root, so it precedes the
		// SupportRequest element in the saved file.
		xDoc.AppendChild(xDoc.CreateProcessingInstruction("xml", "version=\"1.0\""));
		var reRootElement = xDoc.CreateElement("SupportRequest");
		
		var currentElement = reRootElement;
		System.Xml.XmlNode currentNode = currentElement.AppendChild(xDoc.CreateElement("Operation"));
		
		
		currentNode.InnerText = strOperationKeyword;
		
		currentNode = currentElement.AppendChild(xDoc.CreateElement("Parameter1"));
		currentNode.InnerText = strValue1;
		
		currentNode = currentElement.AppendChild(xDoc.CreateElement("Parameter2"));
		currentNode.InnerText = strvalue2;
		
		currentElement = null;
		xDoc.AppendChild(reRootElement);
		 
		// Save the XML File Locally on the server
		xDoc.Save(System.IO.Path.Combine(Server.MapPath("."), "Temp", "SupportRequest_" + Microsoft.VisualBasic.Strings.Replace(Microsoft.VisualBasic.Strings.Replace(Microsoft.VisualBasic.Strings.Replace(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.DateAndTime.Now), "/", ".", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), ":", ".", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), " ", ".", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + ".xml"));

		xDoc = null;
		reRootElement = null;
		currentNode = null;
	}

	protected void Page_Unload(object sender, System.EventArgs e)
	{
		//Clean up the usercache that gets generated in temp
		var strListXMLFile = GetMyCasesListFilePath();

		var oListFile = new System.IO.FileInfo(strListXMLFile);

		// Runs after every request; while the timer is still polling, the list file is kept for
		// the next tick, and once the tree has been filled or the wait has timed out, it is
		// deleted.
		if (oListFile.Exists && !TimerListAllMyCases.Enabled)
			oListFile.Delete();

		oListFile = null;
	}
}
