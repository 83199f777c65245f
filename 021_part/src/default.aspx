<%@ Page Language="C#" AutoEventWireup="false" Inherits="techs_default" %>
<%@ Register Src="TopHeader.ascx" TagName="TopHeader" TagPrefix="uc" %>
<%@ Register Src="Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><title>Helpdesk: technicians</title></head>
<body>
  <form id="form1" runat="server">
    <uc:TopHeader ID="TopHeader" runat="server" />
    <p>Signed in as <asp:Label ID="lblTechnicianEmail" runat="server" /></p>
    <p><a href="OtherCases.aspx">Search cases</a> by caller, technician, case number or keyword, then open one.</p>
    <uc:Footer ID="Footer" runat="server" />
  </form>
</body>
</html>
