<%@ Control Language="C#" %>
<hr />
<p><small>Helpdesk web access</small></p>
