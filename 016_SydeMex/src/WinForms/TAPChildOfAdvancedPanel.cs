/*
 * Gives subclasses the pivot manager of their grid, or null when there is no grid.
 */
using SydeMex.Common;

namespace SydeMex.WinForms
{
	internal abstract class TAPChildOfAdvancedPanel : TAPContainer
	{
		internal TPivotManager Manager
		{
			get
			{
				if (Grid != null)
					return Grid.PivotManager;
				return null;
			}
		}
	}
}
