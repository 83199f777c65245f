<%@ Page Language="C#" AutoEventWireup="false" Inherits="_LoadCase" %>
<%@ Register Src="TopHeader.ascx" TagName="TopHeader" TagPrefix="uc" %>
<%@ Register Src="Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Register Src="TimeOut.ascx" TagName="TimeOut" TagPrefix="uc" %>
<%@ Register Assembly="InnovaStudio" Namespace="InnovaStudio" TagPrefix="editor" %>
<!DOCTYPE html>
<html>
<head><title>Helpdesk: case</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:TopHeader ID="TopHeader" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelCase" runat="server">
      <ContentTemplate>
        <asp:Timer ID="TimerLoadCase" runat="server" Interval="5000" Enabled="false" />
        <asp:Label ID="lblCaseEntryID" runat="server" Visible="false" />
        <asp:Label ID="lblSelectedCaseNumber" runat="server" Visible="false" />
        <asp:Label ID="lblTimeOut" runat="server" Visible="false" />
        <p>Signed in as <asp:Label ID="lblTechnicianEmail" runat="server" /></p>
        <p><img id="busyCase" runat="server" src="images/busy.gif" alt="busy" />
          <asp:Label ID="lblCaseWarning" runat="server" /></p>
        <span id="spanTimeOutCase" runat="server"><uc:TimeOut ID="TimeOut2" runat="server" /></span>
        <p><asp:Label ID="lblSubject" runat="server" Text="Subject" /> <asp:TextBox ID="txtSubject" runat="server" Width="600" /></p>
        <editor:WYSIWYGEditor ID="oEdit1" runat="server" />
        <p><span id="spanAttachments" runat="server"></span></p>
        <p>
          <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
          <asp:Button ID="cmdRefreshCase" runat="server" Text="Refresh" />
          <asp:Button ID="cmdMarkAsComplete" runat="server" Text="Mark as complete" />
          <asp:Button ID="cmdReOpen" runat="server" Text="Reopen" />
          <asp:Button ID="cmdDelete" runat="server" Text="Delete" />
        </p>
        <table id="TableCase" runat="server">
          <tr><td>
            Case <asp:Label ID="lblCaseNumber" runat="server" /> (<asp:Label ID="lblCaseType" runat="server" />),
            created <asp:TextBox ID="txtDateCreated" runat="server" ReadOnly="true" /> by <asp:TextBox ID="txtCreatedBy" runat="server" ReadOnly="true" />,
            last modified <asp:TextBox ID="txtLastModified" runat="server" ReadOnly="true" />, origin <asp:TextBox ID="txtOrigin" runat="server" ReadOnly="true" />
            <asp:Label ID="lblClosedDate" runat="server" Text="closed" /> <asp:TextBox ID="txtDateClosed" runat="server" ReadOnly="true" />
          </td></tr>
          <tr><td><b>Caller</b> <asp:LinkButton ID="linkButtonCaller" runat="server" Text="[hide]" /></td></tr>
          <tr><td><table id="TableCaller" runat="server">
            <tr><td>Caller</td><td><asp:DropDownList ID="ddlCaller" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCaller_SelectedIndexChanged">
              <asp:ListItem>Existing caller</asp:ListItem><asp:ListItem>New caller</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblCallerEmailExisting" runat="server" Text="E-mail" /><asp:Label ID="lblCallerEmailNew" runat="server" Text="New e-mail" /></td>
              <td><asp:DropDownList ID="ddlCallerEmail" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCallerEmail_SelectedIndexChanged" />
                <asp:TextBox ID="txtCallerEmail" runat="server" /></td></tr>
            <tr><td>Name</td><td><asp:TextBox ID="txtCallerName" runat="server" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txtCallerAddress" runat="server" /></td></tr>
            <tr><td>Phone</td><td><asp:TextBox ID="txtCallerPhone" runat="server" /></td></tr>
            <tr><td>Mobile</td><td><asp:TextBox ID="txtCallerMobile" runat="server" /></td></tr>
            <tr><td>Company</td><td><asp:TextBox ID="txtCallerCompany" runat="server" /></td></tr>
            <tr><td>Department</td><td><asp:DropDownList ID="ddlCallerDepartment" runat="server" /></td></tr>
          </table></td></tr>
          <tr><td><b>My fields</b> <asp:LinkButton ID="linkButtonMyFields" runat="server" Text="[hide]" /></td></tr>
          <tr><td><table id="TableMyFields" runat="server">
            <tr><td><asp:Label ID="lblMyField1" runat="server" /></td><td><asp:TextBox ID="txtMyField1" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblMyField2" runat="server" /></td><td><asp:TextBox ID="txtMyField2" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblMyField3" runat="server" /></td><td><asp:TextBox ID="txtMyField3" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblMyField4" runat="server" /></td><td><asp:DropDownList ID="ddlMyField4" runat="server" /></td></tr>
          </table></td></tr>
          <tr><td><b>Problem</b> <asp:LinkButton ID="linkButtonProblem" runat="server" Text="[hide]" /></td></tr>
          <tr><td><table id="tableProblem" runat="server">
            <tr><td>Category</td><td><asp:DropDownList ID="ddlProblemCategory" runat="server" AutoPostBack="true" /></td></tr>
            <tr><td>Type</td><td><asp:DropDownList ID="ddlProblemType" runat="server" /></td></tr>
            <tr><td>Status</td><td><asp:DropDownList ID="ddlStatus" runat="server" /></td></tr>
            <tr><td>Priority</td><td><asp:DropDownList ID="ddlPriority" runat="server">
              <asp:ListItem>Low</asp:ListItem><asp:ListItem>Normal</asp:ListItem><asp:ListItem>High</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:HiddenField ID="HiddenField1" runat="server" /></td></tr>
          </table></td></tr>
          <tr><td><b>Technicians</b> <asp:LinkButton ID="linkButtonTechnicians" runat="server" Text="[hide]" /></td></tr>
          <tr><td><table id="TableTechnicians" runat="server">
            <tr><td>Technician</td><td><asp:DropDownList ID="ddlTechnicians" runat="server" /></td></tr>
            <tr><td colspan="2"><table id="tableTechniciansMultiple" runat="server">
              <tr><td>Technicians, one a line</td><td><asp:TextBox ID="txtTechnicianList" runat="server" TextMode="MultiLine" /></td></tr>
            </table></td></tr>
            <tr><td colspan="2"><table id="tableSLA" runat="server">
              <tr><td><asp:Label ID="lblSLA" runat="server" Text="SLA" /></td><td><asp:DropDownList ID="ddlSLA" runat="server" />
                <asp:CheckBox ID="chkSetDueDateSLA" runat="server" Text="due date from the SLA" /></td></tr>
            </table></td></tr>
          </table></td></tr>
          <tr><td><b>Due date</b> <asp:LinkButton ID="linkButtonDueDate" runat="server" Text="[hide]" /></td></tr>
          <tr><td><table id="TableDueDate" runat="server">
            <tr><td><asp:Calendar ID="calDueDate" runat="server" /></td></tr>
          </table></td></tr>
          <tr><td><b>Time spent</b> <asp:LinkButton ID="linkButtonTimeSpent" runat="server" Text="[hide]" /></td></tr>
          <tr><td><table id="TableTimeSpent" runat="server">
            <tr><td><asp:Label ID="lblTotalTime" runat="server" Text="Total time spent" /></td><td><asp:Label ID="lblTotalTimeSpent" runat="server" /></td></tr>
            <tr><td>Add time spent</td><td><asp:TextBox ID="txtAddTimeSpent" runat="server" /></td></tr>
            <tr><td colspan="2"><asp:GridView ID="gvTimeSpent" runat="server" /></td></tr>
          </table></td></tr>
          <tr><td><b>E-mail history</b> <asp:LinkButton ID="linkButtonEmailHistory" runat="server" Text="[show]" /></td></tr>
          <tr><td><table id="TableEmailHistory" runat="server" visible="false">
            <tr><td><asp:GridView ID="gvEmailHistory" runat="server" AutoGenerateSelectButton="true" />
              <asp:ListBox ID="lstEmailHistoryEntryID" runat="server" Visible="false" /></td></tr>
            <tr><td><asp:HyperLink ID="hlEmailHistoryDisplay" runat="server" Text="Display" />
              <asp:HyperLink ID="hlEmailHistoryReply" runat="server" Text="Reply" />
              <asp:HyperLink ID="hlEmailHistoryForward" runat="server" Text="Forward" /></td></tr>
          </table></td></tr>
          <tr><td><b>Other cases of this caller</b> <asp:LinkButton ID="linkButtonOtherCases" runat="server" Text="[hide]" /></td></tr>
          <tr><td><table id="TableOtherCases" runat="server">
            <tr><td><asp:GridView ID="gvOtherCases" runat="server" AutoGenerateSelectButton="true" />
              <asp:ListBox ID="lstOtherCasesFromCallerEntryID" runat="server" Visible="false" />
              <asp:HyperLink ID="hlOtherCases" runat="server" /></td></tr>
          </table></td></tr>
          <tr><td><b>Asset</b> <asp:LinkButton ID="linkButtonAsset" runat="server" Text="[hide]" /></td></tr>
          <tr><td><table id="TableAsset" runat="server">
            <tr><td>Asset</td><td><asp:DropDownList ID="ddlAsset" runat="server" AutoPostBack="true">
              <asp:ListItem>Existing asset</asp:ListItem><asp:ListItem>New asset</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblAssetNameExisting" runat="server" Text="Name" /><asp:Label ID="lblAssetNameNew" runat="server" Text="New name" /></td>
              <td><asp:DropDownList ID="ddlAssetName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAssetName_SelectedIndexChanged" />
                <asp:TextBox ID="txtAssetName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblAssetField2" runat="server" /></td><td><asp:DropDownList ID="ddlAssetField2" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblAssetField3" runat="server" /></td><td><asp:DropDownList ID="ddlAssetField3" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblAssetField4" runat="server" /></td><td><asp:TextBox ID="txtAssetField4" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblAssetField5" runat="server" /></td><td><asp:TextBox ID="txtAssetField5" runat="server" /></td></tr>
            <tr><td>Comment</td><td><asp:TextBox ID="txtAssetComment" runat="server" /></td></tr>
            <tr><td colspan="2">Cases of this asset: <asp:GridView ID="gvAssetCases" runat="server" AutoGenerateSelectButton="true" />
              <asp:ListBox ID="lstAssetCasesEntryID" runat="server" Visible="false" />
              <asp:HyperLink ID="hlOpenCaseAsset" runat="server" /></td></tr>
          </table></td></tr>
          <tr><td><b>Notes</b> <asp:LinkButton ID="linkButtonNotes" runat="server" Text="[hide]" /></td></tr>
          <tr><td><table id="TableNotes" runat="server">
            <tr><td><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="5" Columns="80" /></td></tr>
            <tr><td>Add a note <asp:TextBox ID="txtNoteAdd" runat="server" Width="500" /></td></tr>
          </table></td></tr>
        </table>
      </ContentTemplate>
    </asp:UpdatePanel>
    <uc:Footer ID="Footer" runat="server" />
  </form>
</body>
</html>
