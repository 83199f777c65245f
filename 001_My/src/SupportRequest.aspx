<%@ Page Language="C#" AutoEventWireup="false" Inherits="_SupportRequest" %>
<%@ Register TagPrefix="uc" TagName="TopHeader" Src="TopHeader.ascx" %>
<%@ Register TagPrefix="editor" Namespace="InnovaStudio" Assembly="InnovaStudio" %>
<html>
<head><title>Support request</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:TopHeader ID="TopHeader" runat="server" />
    <h3>Submit a support request</h3>
    <asp:Label ID="lblCaseWarning" runat="server" ForeColor="Red" Visible="false" />
    <table>
      <tr><td>Your name</td><td><asp:TextBox ID="txtCallerName" runat="server" /></td></tr>
      <tr><td>Your e-mail</td><td><asp:TextBox ID="txtCallerEmail" runat="server" />
        <asp:RequiredFieldValidator ID="req4" runat="server" ControlToValidate="txtCallerEmail" ErrorMessage="Please enter your e-mail address" />
        <asp:RegularExpressionValidator ID="reg2" runat="server" ControlToValidate="txtCallerEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Please enter a valid e-mail address" /></td></tr>
      <tr><td>Address</td><td><asp:TextBox ID="txtCallerAddress" runat="server" /></td></tr>
      <tr><td>Phone</td><td><asp:TextBox ID="txtCallerPhone" runat="server" /></td></tr>
      <tr><td>Mobile</td><td><asp:TextBox ID="txtCallerMobile" runat="server" /></td></tr>
      <tr><td>Company</td><td><asp:TextBox ID="txtCallerCompany" runat="server" /></td></tr>
    </table>
    <table id="TableMyFields" runat="server">
      <tr><td><asp:Label ID="lblMyField1" runat="server" /></td><td><asp:TextBox ID="txtMyField1" runat="server" /></td></tr>
      <tr><td><asp:Label ID="lblMyField2" runat="server" /></td><td><asp:TextBox ID="txtMyField2" runat="server" /></td></tr>
      <tr><td><asp:Label ID="lblMyField3" runat="server" /></td><td><asp:TextBox ID="txtMyField3" runat="server" /></td></tr>
      <tr><td><asp:Label ID="lblMyField4" runat="server" /></td><td><asp:TextBox ID="txtMyField4" runat="server" /></td></tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
      <ContentTemplate>
        <table id="tableAsset" runat="server">
          <tr><td>Asset</td><td><asp:DropDownList ID="ddlAsset" runat="server" AutoPostBack="true">
            <asp:ListItem>Registered asset</asp:ListItem>
            <asp:ListItem>New asset</asp:ListItem>
          </asp:DropDownList></td></tr>
          <tr><td><asp:Label ID="lblAssetName" runat="server" Text="Asset name" /></td><td><asp:DropDownList ID="ddlAssetName" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblAssetField2" runat="server" /></td><td><asp:DropDownList ID="ddlAssetField2" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblAssetField3" runat="server" /></td><td><asp:DropDownList ID="ddlAssetField3" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblAssetField4" runat="server" /></td><td><asp:TextBox ID="txtAssetField4" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblAssetField5" runat="server" /></td><td><asp:TextBox ID="txtAssetField5" runat="server" /></td></tr>
        </table>
        <table>
          <tr><td>Problem category</td><td><asp:DropDownList ID="ddlProblemCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProblemCategory_SelectedIndexChanged" /></td></tr>
          <tr><td>Problem type</td><td><asp:DropDownList ID="ddlProblemType" runat="server" AutoPostBack="true">
            <asp:ListItem>--Choose--</asp:ListItem>
          </asp:DropDownList></td></tr>
        </table>
        <span id="spanKBs" runat="server" visible="false"></span>
      </ContentTemplate>
    </asp:UpdatePanel>
    <table>
      <tr><td>Subject</td><td><asp:TextBox ID="txtSubject" runat="server" Width="400" /></td></tr>
      <tr><td>Description</td><td><editor:WYSIWYGEditor ID="oEdit1" runat="server" Width="400" Height="200" /></td></tr>
    </table>
    <asp:TextBox ID="TextBox1" runat="server" Visible="false" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
    <input id="Reset1" runat="server" type="reset" value="Reset" />
  </form>
</body>
</html>
