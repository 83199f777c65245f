<%-- Sign-in stand-in: the portal's sign-in is not in the repo. This page takes the e-mail entered,
     with no password or check, as the signed-in customer (Session["CustomerSession"]) and opens My Cases. --%>
<%@ Page Language="C#" %>
<script runat="server">
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        Session["CustomerSession"] = txtEmail.Text.Trim();
        Response.Redirect("MyCases.aspx");
    }
</script>
<html>
<head><title>Log in</title></head>
<body>
  <form id="form1" runat="server">
    E-mail: <asp:TextBox ID="txtEmail" runat="server" />
    <asp:Button ID="btnLogin" runat="server" Text="Log in" OnClick="btnLogin_Click" />
  </form>
</body>
</html>
