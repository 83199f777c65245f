<%@ Control Language="C#" %>
<h2>Helpdesk: technicians</h2>
<p><a href="default.aspx">Home</a> | <a href="OtherCases.aspx">Search cases</a></p>
<hr />
