<%@ Page Language="C#" AutoEventWireup="true" Inherits="_LoadMyCase" %>
<%@ Register TagPrefix="uc" TagName="TimeOut" Src="TimeOut.ascx" %>
<%@ Register TagPrefix="editor" Namespace="InnovaStudio" Assembly="InnovaStudio" %>
<html>
<head><title>My case</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelCase" runat="server">
      <ContentTemplate>
        <asp:Timer ID="TimerLoadCase" runat="server" Interval="5000" Enabled="false" OnTick="TimerLoadCase_Tick" />
        <asp:Label ID="lblTechnicianEmail" runat="server" Visible="false" />
        <asp:Label ID="lblCaseEntryID" runat="server" Visible="false" />
        <asp:Label ID="lblSelectedCaseNumber" runat="server" Visible="false" />
        <asp:Label ID="lblTimeOut" runat="server" Visible="false" />
        <p><img id="busyCase" runat="server" src="images/busy.gif" alt="" /> <asp:Label ID="lblCaseWarning" runat="server" /></p>
        <span id="spanTimeOutCase" runat="server"><uc:TimeOut ID="TimeOut2" runat="server" /></span>
        <table id="TableCase" runat="server">
          <tr><td>
            <h3>Case <asp:Label ID="lblCaseNumber" runat="server" /> (<asp:Label ID="lblCaseType" runat="server" />)</h3>
            <p><b><span id="spanCaseSubject" runat="server"></span></b></p>
            <p><span id="spanCaseBody" runat="server"></span></p>
            <p><span id="spanAttachments" runat="server"></span></p>
            Created <asp:TextBox ID="txtDateCreated" runat="server" ReadOnly="true" />
            by <asp:TextBox ID="txtCreatedBy" runat="server" ReadOnly="true" />
            from <asp:TextBox ID="txtOrigin" runat="server" ReadOnly="true" />
            last modified <asp:TextBox ID="txtLastModified" runat="server" ReadOnly="true" />
            <asp:Label ID="lblClosedDate" runat="server" Text="closed" /> <asp:TextBox ID="txtDateClosed" runat="server" ReadOnly="true" />
          </td></tr>
          <tr><td>
            <table id="TableCaller" runat="server">
              <tr><td><asp:Label ID="lblCallerEmailNew" runat="server" Text="E-mail" /></td><td><asp:TextBox ID="txtCallerEmail" runat="server" ReadOnly="true" /></td></tr>
              <tr><td>Name</td><td><asp:TextBox ID="txtCallerName" runat="server" /></td></tr>
              <tr><td>Address</td><td><asp:TextBox ID="txtCallerAddress" runat="server" /></td></tr>
              <tr><td>Phone</td><td><asp:TextBox ID="txtCallerPhone" runat="server" /></td></tr>
              <tr><td>Mobile</td><td><asp:TextBox ID="txtCallerMobile" runat="server" /></td></tr>
              <tr><td>Company</td><td><asp:TextBox ID="txtCallerCompany" runat="server" /></td></tr>
              <tr><td>Department</td><td><asp:TextBox ID="txtCallerDepartment" runat="server" ReadOnly="true" /></td></tr>
            </table>
          </td></tr>
          <tr><td>
            <table id="TableMyFields" runat="server">
              <tr><td><asp:Label ID="lblMyField1" runat="server" /></td><td><asp:TextBox ID="txtMyField1" runat="server" /></td></tr>
              <tr><td><asp:Label ID="lblMyField2" runat="server" /></td><td><asp:TextBox ID="txtMyField2" runat="server" /></td></tr>
              <tr><td><asp:Label ID="lblMyField3" runat="server" /></td><td><asp:TextBox ID="txtMyField3" runat="server" /></td></tr>
              <tr><td><asp:Label ID="lblMyField4" runat="server" /></td><td><asp:TextBox ID="txtMyField4" runat="server" /></td></tr>
            </table>
          </td></tr>
          <tr><td>
            <table id="tableProblem" runat="server">
              <tr><td>Category</td><td><asp:TextBox ID="txtProblemCategory" runat="server" ReadOnly="true" /></td></tr>
              <tr><td>Type</td><td><asp:TextBox ID="txtProblemType" runat="server" ReadOnly="true" /></td></tr>
              <tr><td>Status</td><td><asp:TextBox ID="txtProblemStatus" runat="server" ReadOnly="true" /></td></tr>
              <tr><td>Priority</td><td><asp:DropDownList ID="ddlPriority" runat="server">
                <asp:ListItem>Low</asp:ListItem>
                <asp:ListItem>Normal</asp:ListItem>
                <asp:ListItem>High</asp:ListItem>
              </asp:DropDownList></td></tr>
              <tr><td>Technicians</td><td>
                <table id="TableTechnicians" runat="server"><tr><td>
                  <table id="tableTechniciansMultiple" runat="server"><tr><td><asp:TextBox ID="txtTechnicianList" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr></table>
                </td></tr></table>
              </td></tr>
              <tr><td>Due date</td><td><asp:TextBox ID="txtDueDate" runat="server" ReadOnly="true" /></td></tr>
              <tr><td><asp:Label ID="lblAssetNameNew" runat="server" Text="Asset" /></td><td><asp:TextBox ID="txtAssetName" runat="server" ReadOnly="true" /></td></tr>
              <tr><td><asp:Label ID="lblAssetField2" runat="server" /><span id="spanAttachments0" runat="server"></span></td><td><asp:TextBox ID="txtAssetField2" runat="server" ReadOnly="true" /></td></tr>
              <tr><td><asp:Label ID="lblAssetField3" runat="server" /></td><td><asp:TextBox ID="txtAssetField3" runat="server" ReadOnly="true" /></td></tr>
              <tr><td><asp:Label ID="lblAssetField4" runat="server" /></td><td><asp:TextBox ID="txtAssetField4" runat="server" ReadOnly="true" /></td></tr>
              <tr><td><asp:Label ID="lblAssetField5" runat="server" /></td><td><asp:TextBox ID="txtAssetField5" runat="server" ReadOnly="true" /></td></tr>
            </table>
          </td></tr>
          <tr><td>
            <table id="TableTimeSpent" runat="server">
              <tr><td><asp:Label ID="lblTotalTime" runat="server" Text="Time spent (minutes)" /> <asp:Label ID="lblTotalTimeSpent" runat="server" /></td></tr>
              <tr><td><asp:GridView ID="gvTimeSpent" runat="server" /></td></tr>
            </table>
          </td></tr>
          <tr><td>
            <table id="TableEmailHistory" runat="server">
              <tr><td>E-mail history</td></tr>
              <tr><td><asp:GridView ID="gvEmailHistory" runat="server" AutoGenerateSelectButton="true" OnSelectedIndexChanged="gvEmailHistory_SelectedIndexChanged" /></td></tr>
              <tr><td><asp:HyperLink ID="hlEmailHistoryDisplay" runat="server" Text="Display the selected e-mail" />
                <asp:ListBox ID="lstEmailHistoryEntryID" runat="server" Visible="false" /></td></tr>
            </table>
          </td></tr>
          <tr><td>
            <table id="TableNotes" runat="server">
              <tr><td>Notes</td></tr>
              <tr><td><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr>
            </table>
          </td></tr>
        </table>
        <table id="tableCaseBody" runat="server">
          <tr><td><asp:Label ID="lblNewDescription" runat="server" Text="Add a description" /></td></tr>
          <tr><td><editor:WYSIWYGEditor ID="oEdit1" runat="server" Width="400" Height="200" /></td></tr>
          <tr><td>
            <asp:TextBox ID="TextBox1" runat="server" Visible="false" />
            <asp:HiddenField ID="HiddenField1" runat="server" />
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
            <asp:Button ID="cmdReOpen" runat="server" Text="Reopen" OnClick="cmdReOpen_Click" />
            <asp:Button ID="cmdDelete" runat="server" Text="Delete" OnClick="cmdDelete_Click" />
          </td></tr>
        </table>
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
