/*
 * Carries the text, tooltip and style used to render one grid cell, so event handlers can change
 * what is shown before output. The constructor copies the cell's value and description. When the
 * cell is a member cell with a member, the member's attribute tooltip replaces the description.
 * Handlers may overwrite Text and Tooltip, but CellStyle is read-only outside the assembly.
 */
using System.ComponentModel;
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
	[AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	[AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	public class RenderCellEventArgs : CellEventArgs
	{
		string fText;
		string fDescription;
		/// <summary>
		/// Internal so code in this assembly can swap the style after construction; the public
		/// CellStyle property only reads it.
		/// </summary>
		internal TableItemStyle fStyle;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RenderCellEventArgs(ICell cell, TableItemStyle currentStyle) : base(cell)
		{
			fText = cell.Value;
			fDescription = cell.Description;
			fStyle = currentStyle;
			if (cell is IMemberCell)
			{
				IMemberCell mc = (IMemberCell)cell;
				// Skips the attribute lookup when the member cell has no member, so the cell
				// description stays the tooltip.
				if (!object.ReferenceEquals(mc.Member, null))
				{
					var s = mc.Member.ExtractAttributesAsTooltip(true);
					// An empty or null attribute tooltip leaves the cell's own description in
					// place rather than blanking it.
					if (!string.IsNullOrEmpty(s))
						fDescription = s;
				}
			}
		}
		
		public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				fText = value;
			}
		}
		
		public string Tooltip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fDescription;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				fDescription = value;
			}
		}
		
		public TableItemStyle CellStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fStyle;
			}
		}
	}
}
