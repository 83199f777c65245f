/*
 * Abstract factory for WinForms menu controls: subclasses build the tool strip, drop-down menu and
 * context menu, plus the overloads that create items from optional text and image with an
 * image-border flag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    abstract class TInstanceFabricaBase
    {
        internal abstract ToolStrip GetToolStrip();
        internal abstract ToolStripDropDownMenu GetToolStripDropDownMenu();
        internal abstract ContextMenuStrip GetContextMenu();

        internal abstract ToolStripMenuItem GetToolStripButton(string str, Image image);
        internal abstract ToolStripMenuItem GetToolStripButton(string str);
        internal abstract ToolStripMenuItem GetToolStripButton();
        /// <summary>
        /// Forwards to the flag overload with WithImageBorder true, so items have an image border
        /// by default.
        /// </summary>
        internal ToolStripMenuItem GetToolStripMenuItem() 
        {
            return GetToolStripMenuItem(true);
        }
        internal abstract ToolStripMenuItem GetToolStripMenuItem(string str, Image image, bool WithImageBorder);
        internal abstract ToolStripMenuItem GetToolStripMenuItem(Image image, bool WithImageBorder);
        internal abstract ToolStripMenuItem GetToolStripMenuItem(string str, bool WithImageBorder);
        internal abstract ToolStripMenuItem GetToolStripMenuItem(bool WithImageBorder);
    }
}
