using System.Web.UI;

// The browser scripts the grid and the toolbox register (RegisterClientScriptResource), served by WebResource.axd.
[assembly: WebResource("CyriTiaGrid_SWF.js", "text/javascript")]
[assembly: WebResource("SydeMex.CyriTia.Web.CallbackFix.js", "text/javascript")]
[assembly: WebResource("ScriptsWeb.ToolboxScript.js", "text/javascript")]
