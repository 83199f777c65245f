<%-- Sign-in stand-in: the technician's sign-in page is not in the repo. This page takes the e-mail entered,
     checks nothing, keeps it as Session["MySession"] and opens the home page. --%>
<%@ Page Language="C#" %>
<script runat="server">
    void cmdLogin_Click(object sender, EventArgs e)
    {
        Session["MySession"] = txtEmail.Text.Trim();
        Response.Redirect("default.aspx");
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Helpdesk: sign in</title></head>
<body>
  <form id="form1" runat="server">
    <p>Technician e-mail: <asp:TextBox ID="txtEmail" runat="server" />
      <asp:Button ID="cmdLogin" runat="server" Text="Sign in" OnClick="cmdLogin_Click" /></p>
  </form>
</body>
</html>
