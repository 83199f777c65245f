<%@ Page Language="C#" AutoEventWireup="false" Inherits="showKB" %>
<html>
<head><title>Knowledge base</title></head>
<body>
  <span id="spanKB" runat="server" visible="false"></span>
</body>
</html>
