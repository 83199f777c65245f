/*
 * Extends ToolStripMenuItem for the grid's menus, adding only a RadioCheck property that reads and
 * writes the standard Checked state. Painting is passed through to the base class unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    internal class ToolStripMenuItemGrid : ToolStripMenuItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolStripMenuItemGrid() : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolStripMenuItemGrid(string text, Image image, EventHandler onClick) : base(text, image, onClick)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// RadioCheck holds no state of its own: setting it changes Checked, so the two always
        /// agree.
        /// </summary>
        public bool RadioCheck
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Checked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.Checked = value; }
        }
    }
}
