<%@ Control Language="C#" %>
<hr />
<p><small>Cases are kept in the helpdesk's SupportCalls folder.</small></p>
