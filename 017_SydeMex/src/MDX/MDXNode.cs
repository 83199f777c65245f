using System.Collections.Generic;
using System.Windows.Forms;

namespace MDX
{
    /// <summary>A node of a parsed MDX expression: an operator, function or value, and its arguments.</summary>
    internal class MDXNode
    {
        internal string Text;
        internal List<MDXNode> Children = new List<MDXNode>();

        internal MDXNode()
        {
        }

        internal MDXNode(string text, params MDXNode[] children)
        {
            Text = text;
            Children.AddRange(children);
        }

        internal TreeNode ToTreeNode()
        {
            TreeNode t = new TreeNode(Text);
            foreach (MDXNode c in Children)
                t.Nodes.Add(c.ToTreeNode());
            return t;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
