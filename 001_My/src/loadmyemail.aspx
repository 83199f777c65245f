<%@ Page Language="C#" AutoEventWireup="false" Inherits="_LoadMyEmail" %>
<%@ Register TagPrefix="uc" TagName="TimeOut" Src="TimeOut.ascx" %>
<html>
<head><title>E-mail</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelCase" runat="server">
      <ContentTemplate>
        <asp:Timer ID="TimerLoadEmail" runat="server" Interval="10000" Enabled="false" />
        <asp:Label ID="lblTechnicianEmail" runat="server" Visible="false" />
        <asp:Label ID="lblEmailAction" runat="server" Visible="false" />
        <asp:Label ID="lblEmailEntryID" runat="server" Visible="false" />
        <asp:Label ID="lblTimeOut" runat="server" Visible="false" />
        <p><img id="busyCase" runat="server" src="images/busy.gif" alt="" /> <asp:Label ID="lblMessage" runat="server" /></p>
        <span id="spanTimeOut" runat="server"><uc:TimeOut ID="TimeOut1" runat="server" /></span>
        <table id="TableCase" runat="server">
          <tr><td>
            <table id="tableProblem" runat="server">
              <tr><td>Received</td><td><asp:Label ID="lblReceived" runat="server" /></td></tr>
              <tr><td>Subject</td><td><span id="spanEmailSubject" runat="server"></span></td></tr>
            </table>
          </td></tr>
          <tr><td>
            <table id="tableEmailBody" runat="server">
              <tr><td><span id="spanEmailBody" runat="server"></span></td></tr>
              <tr><td><span id="spanAttachments" runat="server"></span></td></tr>
            </table>
          </td></tr>
        </table>
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
