<%@ Page Language="C#" AutoEventWireup="false" Inherits="techs_default" %>
<%@ Register TagPrefix="uc" TagName="TopHeader" Src="TopHeader.ascx" %>
<html>
<head><title>Helpdesk</title></head>
<body>
  <form id="form1" runat="server">
    <uc:TopHeader ID="TopHeader" runat="server" />
    <asp:Label ID="lblTechnicianEmail" runat="server" />
  </form>
</body>
</html>
