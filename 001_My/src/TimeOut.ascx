<%@ Control Language="C#" %>
<p><b>The helpdesk did not answer within two minutes. Please try again later.</b></p>
