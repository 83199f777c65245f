<%@ Page Language="C#" AutoEventWireup="false" Inherits="_CaseStatus" %>
<%@ Register TagPrefix="uc" TagName="TopHeader" Src="TopHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="TimeOut" Src="TimeOut.ascx" %>
<html>
<head><title>Case status</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:TopHeader ID="TopHeader" runat="server" />
    <h3>Case status</h3>
    <asp:UpdatePanel ID="UpdatePanelStatus" runat="server">
      <ContentTemplate>
        <asp:Timer ID="TimerStatus" runat="server" Interval="5000" Enabled="false" />
        <asp:Label ID="lblTimeOut" runat="server" Text="0" Visible="false" />
        <table id="tableStatusSearch" runat="server">
          <tr><td>Your e-mail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
          <tr><td>Case ID</td><td><asp:TextBox ID="txtCaseID" runat="server" /></td></tr>
          <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="Submit" /></td></tr>
        </table>
        <table id="tableProgress" runat="server">
          <tr><td><img id="busyMyCases" runat="server" src="images/busy.gif" alt="" />
            <asp:Label ID="lblMessage" runat="server" />
            <asp:Button ID="cmdCancel" runat="server" Text="Cancel" /></td></tr>
        </table>
        <span id="spanTimeOutCase" runat="server"><uc:TimeOut ID="TimeOut1" runat="server" /></span>
        <table id="tableResult" runat="server">
          <tr><td>Case</td><td><asp:Label ID="lblCaseNumber" runat="server" /> (<asp:Label ID="lblCaseID" runat="server" />, <asp:Label ID="lblEmail" runat="server" />)</td></tr>
          <tr><td>State</td><td><span id="spanOngoingResolved" runat="server"></span></td></tr>
          <tr><td>Subject</td><td><span id="spanSubject" runat="server"></span></td></tr>
          <tr><td>Caller</td><td><span id="spanCallerName" runat="server"></span></td></tr>
          <tr><td>Department</td><td><span id="spanDepartment" runat="server"></span></td></tr>
          <tr><td>Category</td><td><span id="spanCategory" runat="server"></span></td></tr>
          <tr><td>Type</td><td><span id="spanType" runat="server"></span></td></tr>
          <tr><td>Status</td><td><span id="spanStatus" runat="server"></span></td></tr>
          <tr><td>Priority</td><td><span id="spanPriority" runat="server"></span></td></tr>
          <tr><td>Technicians</td><td><span id="spanAssignedTechnicians" runat="server"></span></td></tr>
          <tr><td>Created on</td><td><span id="spanCreatedOn" runat="server"></span></td></tr>
          <tr><td>Due date</td><td><span id="spanDueDate" runat="server"></span></td></tr>
          <tr><td>Last worked on</td><td><span id="spanLastWorkedOn" runat="server"></span></td></tr>
          <tr><td>Resolved on</td><td><span id="spanResolvedDate" runat="server"></span></td></tr>
          <tr><td>Description</td><td><span id="spanDescription" runat="server"></span></td></tr>
        </table>
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
