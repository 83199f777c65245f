/*
 * Event data pairing a cell with the ContextMenu about to be shown for it. The menu reference is
 * set once by the constructor and exposed without a setter, so handlers cannot replace it.
 */
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Permissions;
using SydeMex.CyriTia;
using System.Runtime.CompilerServices;
using SR = SydeMex.CyriTia.Strings;
using SydeMex.CyriTia.Web;
namespace SydeMex.CyriTia.Web
{
	[AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	[AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	public class ShowContextMenuEventArgs : CellEventArgs
	{
		private ContextMenu fMenu;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShowContextMenuEventArgs(ICell cell, ContextMenu menu) : base(cell)
		{
			fMenu = menu;
		}
		
		public ContextMenu ContextMenu
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fMenu;
			}
		}
	}
}
