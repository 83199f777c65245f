/*
 * Event data holding a list of web part verbs that starts empty. Verbs returns that same list
 * instance, so verbs added through it stay in these args.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Web;
using System.Web.UI.WebControls.WebParts;

namespace SydeMex.CyriTia.Web
{
	[AspNetHostingPermission( SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal), AspNetHostingPermission( SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]

	public class GetVerbArgs : EventArgs
	{
    #region private fields
		private List<WebPartVerb>  fList = new List<WebPartVerb>();
	#endregion

		public GetVerbArgs()
		{
		}
	public List<WebPartVerb> Verbs
		{
			get { return fList; }
		}
	}
}
