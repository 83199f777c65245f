<%@ Page Language="C#" %>
<%@ Register Assembly="RadarControls" Namespace="RadarControls" TagPrefix="rc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>CyriTia samples</title></head>
<body>
  <form id="form1" runat="server">
    <h3>RolloverImage</h3>
    <p>Move the mouse over the image: it swaps to its hover image and back.</p>
    <rc:RolloverImage ID="Rollover1" runat="server" ImageUrl="~/images/normal.png" HoverImageUrl="~/images/hover.png" AlternateText="rollover" />
  </form>
</body>
</html>
