<%@ Page Language="C#" AutoEventWireup="false" Inherits="_OtherCases" %>
<%@ Register Src="TopHeader.ascx" TagName="TopHeader" TagPrefix="uc" %>
<%@ Register Src="Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Register Src="TimeOut.ascx" TagName="TimeOut" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><title>Helpdesk: search cases</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:TopHeader ID="TopHeader" runat="server" />
    <p>Signed in as <asp:Label ID="lblTechnicianEmail" runat="server" /></p>
    <asp:UpdatePanel ID="UpdatePanelMyCases" runat="server">
      <ContentTemplate>
        <asp:Timer ID="TimerListAllMyCases" runat="server" Interval="5000" Enabled="false" />
        <asp:Label ID="lblTimeOut" runat="server" Visible="false" />
        <span id="span3" runat="server">
          <asp:DropDownList ID="ddlSelectCasesType" runat="server" AutoPostBack="true">
            <asp:ListItem>Select by caller email address</asp:ListItem>
            <asp:ListItem>Select by technician's email address</asp:ListItem>
            <asp:ListItem>Select by case number</asp:ListItem>
            <asp:ListItem>Select by keyword</asp:ListItem>
          </asp:DropDownList>
          <asp:DropDownList ID="ddlCallerEmail" runat="server" />
          <asp:DropDownList ID="ddlTechnicians" runat="server" Visible="false" />
          <asp:TextBox ID="txtCaseID" runat="server" />
          <asp:TextBox ID="txtKeyword" runat="server" Visible="false" />
          <asp:Button ID="cmdLoadList" runat="server" Text="Load List" />
        </span>
        <p><img id="busyMyCases" runat="server" src="images/busy.gif" alt="busy" />
          <asp:Label ID="lblMessage" runat="server" /></p>
        <span id="spanTimeOut" runat="server"><uc:TimeOut ID="TimeOut1" runat="server" /></span>
        <span id="span2" runat="server">
          <p><asp:Label ID="lblDateList" runat="server" /></p>
          <p><asp:HyperLink ID="hlOpenCase" runat="server" /></p>
          <asp:TreeView ID="tvMyCases" runat="server" />
        </span>
      </ContentTemplate>
    </asp:UpdatePanel>
    <uc:Footer ID="Footer" runat="server" />
  </form>
</body>
</html>
