/*
 * Provides the cube editor's tree control. It sorts items by SortOrder, image index and text,
 * paints the selected node itself, and finds items by text or by Tag. It builds on TTreeCubeView:
 * the constructor replaces the base sorter with its own and hooks DrawNode, and the name search
 * reuses the base FindItemInternal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SydeMex.CyriTia;
using SydeMex.CyriTia.Common;
using System.Drawing;

namespace SydeMex.CyriTia.Web.Design
{
    /// <summary>
    /// Класс представляющий элемент CCE
    /// </summary>
    internal class TCubeEditorTree : TTreeCubeView
    {

        /// <summary>
        /// Соритировщик элементов дерева CCE
        /// </summary>
        internal class NodeSorterCubeEditor : System.Collections.IComparer
        {
            /// <summary>
            /// When both items have a SortOrder other than -1, only SortOrder decides. Otherwise
            /// the text comparison is shifted by 10 toward the item with the larger image index.
            /// Example: texts "B" and "A" give a positive value, but if tx has the smaller image
            /// index, subtracting 10 makes the result negative, so tx sorts first.
            /// </summary>
            public virtual int Compare(object x, object y)
            {
                int result = 0;
                TCubeEditorTreeItem tx = x as TCubeEditorTreeItem;
                TCubeEditorTreeItem ty = y as TCubeEditorTreeItem;
                result = String.Compare(tx.Text, ty.Text);
                if ((tx.ImageIndex == ty.ImageIndex) && (tx.SortOrder == -1) && (ty.SortOrder == -1))
                    return result;
                if (tx.ImageIndex != ty.ImageIndex)
                {
                    if (tx.ImageIndex > ty.ImageIndex) result += 10; else result -= 10;
                }
                // Applies only when both items have a SortOrder. With SortOrder 3 and 1 the result
                // is 2 and the text is ignored; if either is -1, the text and image result stands.
                if (tx.SortOrder > -1 && ty.SortOrder > -1)
                {
                    return tx.SortOrder - ty.SortOrder;
                }

                return result;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public TCubeEditorTree()
            : base()
        {
            TreeViewNodeSorter = new NodeSorterCubeEditor();
            // DrawNode is raised only in an owner-draw mode; the handler leaves every unselected
            // node to default drawing.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            DrawNode += new DrawTreeNodeEventHandler(TCubeEditorTree_DrawNode);
        }

        private void TCubeEditorTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
            if (e.Node == SelectedNode)
            {
                // The selected node is painted by hand, with a system highlight background and
                // text in the window color.
                e.DrawDefault = false;
                Color selColor = SystemColors.Highlight;
                Color letCol = SystemColors.Window;

                SolidBrush myBrush = new SolidBrush(selColor);

                e.Graphics.FillRectangle(myBrush, e.Bounds);
                myBrush.Dispose();
                myBrush = new SolidBrush(letCol);
                e.Graphics.DrawString(e.Node.Text, Font, myBrush, e.Bounds.Location);
                myBrush.Dispose();
            }
        }

        /// <summary>
        /// Hides the base method of the same name. The `as` cast returns null when the found node
        /// is not a TCubeEditorTreeItem.
        /// </summary>
        internal new TCubeEditorTreeItem FindItemByName(TreeNodeCollection RootNodes, string AStr, bool SearchAllChild)
        {
            return FindItemInternal(RootNodes, AStr, SearchAllChild) as TCubeEditorTreeItem;
        }

        internal TCubeEditorTreeItem FindByTag(TreeNodeCollection nodes, object AData)
        {
            // Depth-first: each node is checked before its subtree, and Tag is matched by
            // reference identity, so an equal but distinct object is not found.
            foreach (TreeNode n in nodes)
            {
                if (object.ReferenceEquals(n.Tag, AData))
                    return (TCubeEditorTreeItem)n;
                object o = FindByTag(n.Nodes, AData);
                if (o != null)
                    return (TCubeEditorTreeItem)o;
            }
            return null;
        }
    }
}
