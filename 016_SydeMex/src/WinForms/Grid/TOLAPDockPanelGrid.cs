/*
 * Dock panel for the grid control that chooses which layout resource to load from the requested
 * dock state.
 */
#region Using directives

using SydeMex.WinForms.Docking;
using SydeMex.Common;
using System.Windows.Forms;

#endregion

namespace SydeMex.WinForms.Grid
{
    internal class TOLAPDockPanelGrid : TOLAPDockPanel
    {
        public TOLAPDockPanelGrid(TOLAPControlGeneral AGrid, TPanelTransparent APPanel)
            : base(AGrid, APPanel)
        {
        }

        internal override void LoadDockStateInner(TDockState ADockState)
        {
            // None loads an empty resource name, DataArea and PivotArea each get their own layout,
            // and every other state falls back to DockGridOWC.
            switch (ADockState)
            {
                case TDockState.None:
                    LoadFromResource(string.Empty);
                    break;
                case TDockState.DataArea:
                    LoadFromResource("DockGridDataOnly");
                    break;
                case TDockState.PivotArea:
                    LoadFromResource("DockGridPivotOnly");
                    break;
                default:
                    LoadFromResource("DockGridOWC");
                    break;
            }
        }
    }

}
