using System;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A node of the hierarchy editor's member tree: the member it stands for (null for the root)
    /// and that member's unique name, kept to find the member again.
    /// </summary>
    internal class THierNode : TreeNode
    {
        internal string fMemberName;

        internal TMember Member { get; set; }
    }
}
