using System;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The hierarchy editor's member tree. A click on a paging node goes to that node, which turns
    /// the page.
    /// </summary>
    internal class THierTree : TreeView
    {
        /// <summary>Whether the tree shows a filtered list of members.</summary>
        internal bool Filtered { get; set; }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            THierNodeLink link = e.Node as THierNodeLink;
            if (link != null && e.Button == MouseButtons.Left)
                link.Click(e.Location);
        }
    }
}
