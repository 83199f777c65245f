<%@ Control Language="C#" %>
<h2>Helpdesk</h2>
<p>
  <a href="SupportRequest.aspx">Support request</a> |
  <a href="CaseStatus.aspx">Case status</a> |
  <a href="MyCases.aspx">My cases</a> |
  <a href="newCase.aspx">New case</a> |
  <a href="login.aspx">Log in</a>
</p>
<hr />
