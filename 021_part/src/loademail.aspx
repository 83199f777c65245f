<%@ Page Language="C#" AutoEventWireup="false" Inherits="_LoadEmail" %>
<%@ Register Src="TimeOut.ascx" TagName="TimeOut" TagPrefix="uc" %>
<%@ Register Assembly="InnovaStudio" Namespace="InnovaStudio" TagPrefix="editor" %>
<!DOCTYPE html>
<html>
<head><title>Helpdesk: e-mail</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelCase" runat="server">
      <ContentTemplate>
        <asp:Timer ID="TimerLoadEmail" runat="server" Interval="5000" Enabled="false" OnTick="TimerLoadCase_Tick" />
        <asp:Label ID="lblEmailAction" runat="server" Visible="false" />
        <asp:Label ID="lblEmailEntryID" runat="server" Visible="false" />
        <asp:Label ID="lblTimeOut" runat="server" Visible="false" />
        <p>Signed in as <asp:Label ID="lblTechnicianEmail" runat="server" /></p>
        <p><img id="busyCase" runat="server" src="images/busy.gif" alt="busy" />
          <asp:Label ID="lblMessage" runat="server" /></p>
        <span id="spanTimeOut" runat="server"><uc:TimeOut ID="TimeOut1" runat="server" /></span>
        <table id="TableCase" runat="server">
          <tr><td>Received</td><td><asp:Label ID="lblReceived" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblFrom" runat="server" Text="From" /></td><td><asp:TextBox ID="txtFrom" runat="server" Width="400" /></td></tr>
          <tr><td><asp:Label ID="lblTo" runat="server" Text="To" /></td><td><asp:TextBox ID="txtTo" runat="server" Width="400" /></td></tr>
          <tr><td><asp:Label ID="lblCc" runat="server" Text="Cc" /></td><td><asp:TextBox ID="txtCc" runat="server" Width="400" /></td></tr>
          <tr><td>Priority</td><td><asp:DropDownList ID="ddlPriority" runat="server">
            <asp:ListItem>Low</asp:ListItem><asp:ListItem>Normal</asp:ListItem><asp:ListItem>High</asp:ListItem>
          </asp:DropDownList></td></tr>
          <tr><td>Attachments</td><td><span id="spanAttachments" runat="server"></span></td></tr>
        </table>
        <table id="tableUploadAttachments" runat="server"><tr><td><asp:HiddenField ID="HiddenField1" runat="server" /></td></tr></table>
        <p><asp:Label ID="lblSubject" runat="server" Text="Subject" /> <asp:TextBox ID="txtSubject" runat="server" Width="600" /></p>
        <editor:WYSIWYGEditor ID="oEdit1" runat="server" Width="815" Height="460" />
        <p>
          <asp:Button ID="cmdSent" runat="server" Text="Send" OnClick="cmdSent_Click" />
          <asp:Button ID="cmdReply" runat="server" Text="Reply" OnClick="cmdReply_Click" />
          <asp:Button ID="cmdForward" runat="server" Text="Forward" OnClick="cmdForward_Click" />
          <asp:Button ID="cmdExit" runat="server" Text="Close" OnClientClick="window.close(); return false;" />
        </p>
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
