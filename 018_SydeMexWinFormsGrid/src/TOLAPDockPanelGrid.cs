/*
 * Dock panel for the grid control that picks a layout resource from the dock state and loads it
 * through the base panel's LoadFromResource. The constructor only passes the control and the
 * transparent panel on to the base class.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;

using SydeMex.Common;
using SydeMex.WinForms.Docking;
using System.Runtime.CompilerServices;
namespace SydeMex.WinForms.Grid
{
    internal class TOLAPDockPanelGrid : TOLAPDockPanel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        public TOLAPDockPanelGrid(TOLAPControlGeneral AGrid, TPanelTransparent APPanel)
            : base(AGrid, APPanel)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void LoadDockStateInner(TDockState ADockState)
        {
            // None passes an empty resource name, Grid and Pivot each get their own layout, and
            // any other state falls back to the DockGridOWC layout.
            switch (ADockState)
            {
                case TDockState.None:
                    this.LoadFromResource(String.Empty);
                    break;
                case TDockState.Grid:
                    this.LoadFromResource("DockGridDataOnly");
                    break;
                case TDockState.Pivot:
                    this.LoadFromResource("DockGridPivotOnly");
                    break;

                default:
                    this.LoadFromResource("DockGridOWC");
                    break;
            }

        }

    }
}
