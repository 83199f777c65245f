/*
 * Builds a menu item that carries a cube action and the data cell it belongs to, in public fields.
 */
using System.Windows.Forms;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    internal class ToolStripMenuItemGridAction : ToolStripMenuItem
    {
        public TCubeAction _Act;
        public IDataCell _Cell;

        /// <summary>
        /// The parameterless constructor leaves _Act and _Cell null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolStripMenuItemGridAction() : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolStripMenuItemGridAction(string text, IDataCell cell, TCubeAction act)
            : base(text)
        {
            _Cell = cell;
            _Act = act;
        }
    }
}
