<%@ Control Language="C#" %>
<p><b>The helpdesk did not answer within two minutes.</b> Please try again later.</p>
