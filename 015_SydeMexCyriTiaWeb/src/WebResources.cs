using System.Web.UI;

// The browser scripts the grid registers (RegisterClientScriptResource), served by WebResource.axd.
[assembly: WebResource("CyriTiaGrid_SWF.js", "text/javascript")]
[assembly: WebResource("SydeMex.CyriTia.Web.CallbackFix.js", "text/javascript")]
