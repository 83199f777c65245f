<%@ Page Language="C#" AutoEventWireup="false" Inherits="_Confirmation" %>
<%@ Register TagPrefix="uc" TagName="TopHeader" Src="TopHeader.ascx" %>
<html>
<head><title>Request received</title></head>
<body>
  <uc:TopHeader ID="TopHeader" runat="server" />
  <table id="tableCWS" runat="server" visible="false">
    <tr><td>Thank you. Your support request has been received; the helpdesk will answer you by e-mail with its case number.</td></tr>
  </table>
  <table id="tableCWA" runat="server" visible="false">
    <tr><td>Thank you. Your new case has been received; it will be listed under <a href="MyCases.aspx">My cases</a> once the helpdesk has taken it in.</td></tr>
  </table>
</body>
</html>
