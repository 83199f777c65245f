/*
 * Extends a docking window with a top tool panel and a bottom panel holding a status bar, and
 * shrinks the area reported for docked content so it sits between them. Also declares a plain
 * control that cannot be selected.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.CompilerServices;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Docking
{
	[ToolboxItem(false)]
	public class RadarDockWindow : DockWindow
	{

        [MethodImpl(MethodImplOptions.NoInlining)]
		public RadarDockWindow(DockPanel dockPanel, DockState dockState)
			: base(dockPanel, dockState)
		{
		    
			// Auto-sizing lets the tool panel's height follow its contents, and
			// DisplayingRectangle reads that height.
			ToolPanel = new Panel();
            ToolPanel.Parent = this;
            ToolPanel.Dock = DockStyle.Top;
            ToolPanel.AutoSize = true;
		    
			StatusPanel = new Panel();
			StatusPanel.Parent = this;
            StatusPanel.Dock = DockStyle.Bottom;
		    
            StatusBar = new StatusBar
                             {
                                 Dock = DockStyle.Fill,
                                 Parent = StatusPanel,
                                 SizingGrip = false
                             };

            // The status area starts collapsed, and giving it a height later also reduces the
            // content area.
            StatusPanel.Height = 0;
		}

        internal Panel ToolPanel { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        internal Panel StatusPanel { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        internal StatusBar StatusBar { [MethodImpl(MethodImplOptions.NoInlining)]get; }

		public override Rectangle DisplayingRectangle
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Rectangle rect = base.DisplayingRectangle;

				// Each visible panel takes its height minus 2 pixels. For example, a tool panel of
				// 30 and a status panel of 22 move Y down 28 and cut Height by 48.
				int delta = 0;
				if (ToolPanel != null && ToolPanel.Visible)
				{
					delta = ToolPanel.Height - 2;
					rect.Y += delta;
				}

                if (StatusPanel != null && StatusPanel.Visible)
                {
                    delta += StatusPanel.Height - 2;
                }

				rect.Height -= delta;

				return rect;
			}
		}
	}

    internal class DummyControl : Control
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DummyControl()
        {
            // Stops the control from taking focus.
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
