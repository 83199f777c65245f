<%@ Page Language="C#" AutoEventWireup="false" Inherits="_MyCases" %>
<%@ Register TagPrefix="uc" TagName="TopHeader" Src="TopHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="Footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="TimeOut" Src="TimeOut.ascx" %>
<html>
<head><title>My cases</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:TopHeader ID="TopHeader" runat="server" />
    <h3>My cases</h3>
    <asp:UpdatePanel ID="UpdatePanelMyCases" runat="server">
      <ContentTemplate>
        <asp:Timer ID="TimerListAllMyCases" runat="server" Interval="10000" Enabled="false" />
        <asp:Label ID="lblCustomerEmail" runat="server" />
        <asp:Label ID="lblTimeOut" runat="server" Visible="false" />
        <asp:Button ID="cmdRefreshMyCases" runat="server" Text="Refresh" />
        <asp:HyperLink ID="hlOpenCase" runat="server" />
        <p><img id="busyMyCases" runat="server" src="images/busy.gif" alt="" /> <asp:Label ID="lblMessage" runat="server" /></p>
        <span id="spanTimeOut" runat="server"><uc:TimeOut ID="TimeOut1" runat="server" /></span>
        <p><asp:Label ID="lblDateList" runat="server" /></p>
        <span id="span2" runat="server"><asp:TreeView ID="tvMyCases" runat="server" /></span>
      </ContentTemplate>
    </asp:UpdatePanel>
    <uc:Footer ID="Footer" runat="server" />
  </form>
</body>
</html>
