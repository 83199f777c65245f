<%@ Page Language="C#" AutoEventWireup="false" Inherits="_Confirmation" %>
<%@ Register Src="TopHeader.ascx" TagName="TopHeader" TagPrefix="uc" %>
<%@ Register Src="Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Register Src="TimeOut.ascx" TagName="TimeOut" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><title>Helpdesk: case confirmation</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:TopHeader ID="TopHeader" runat="server" />
    <p>Signed in as <asp:Label ID="lblTechnicianEmail" runat="server" /></p>
    <asp:UpdatePanel ID="UpdatePanelCase" runat="server">
      <ContentTemplate>
        <asp:Timer ID="TimerConfirmation" runat="server" Interval="5000" Enabled="false" />
        <asp:Label ID="lblTimeOut" runat="server" Visible="false" />
        <p><img id="busyCase" runat="server" src="images/busy.gif" alt="busy" />
          <asp:Label ID="lblCaseWarning" runat="server" /></p>
        <span id="spanConfirmation" runat="server"></span>
        <span id="spanTimeOutCase" runat="server"><uc:TimeOut ID="TimeOut2" runat="server" /></span>
      </ContentTemplate>
    </asp:UpdatePanel>
    <uc:Footer ID="Footer" runat="server" />
  </form>
</body>
</html>
