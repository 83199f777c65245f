/*
 * A TToolStripPanelBase configured only from the given settings.
 */
using SydeMex.Common;

namespace SydeMex.WinForms
{
	internal class TMenuToolTip
		: TToolStripPanelBase
	{
		public TMenuToolTip(TSettings ToolTipSettings)
		{
			SetToolStrip(ToolTipSettings);
		}
		
	}
}
