/*
 * Hierarchy panel that wraps a TAPTree filling the control and exposes its TreeView with dropping
 * allowed. Assigning Grid always clears the tree first, then binds a non-null grid through
 * InitGrid. A tree already bound to a different grid is removed, disposed and replaced by a new
 * one; drag-drop is registered with the grid's pivot manager.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using SydeMex.Common;
namespace SydeMex.WinForms
{
    /// <summary>
    /// Расширение стандартной панели формата эскиза, которое обеспечивает 
    /// возможность полноценного оформления заголовка по центру Грида. Является стандартной 
    /// панелью иерархии (в стандартном виде).
    /// </summary>
    [ToolboxBitmap(typeof(TPivotTree), "TPivotTree.bmp")]
    [DefaultProperty("Grid")]
    [DisplayName("CyriTia OLAP PivotTree")]
    [ToolboxItem(false)]
    public class TPivotTree : TPanelTransparent, ITAPPivotList
    {
        private TAPTree fTree;
        
        public TreeView Tree
        {
            get { return fTree.Tree; }
        }

        public TPivotTree()
        {
            // The tree must exist before Tree is read, because Tree reads fTree.
            InitTree();
            Tree.AllowDrop = true;
        }

        [Browsable(true)]
        public TOLAPControlGeneral Grid
        {
            get { return fTree.Grid; }
            set
            {
                fTree.Clear();
                if (value != null)
                    InitGrid(value);
            }
        }

        private void InitGrid(TOLAPControlGeneral AGrid)
        {
            // For the same grid, the tree stays bound after being cleared by the setter.
            if (fTree.Grid == AGrid)
                return;
            if (fTree.Grid == null)
            {
                fTree.Init(AGrid);
                AGrid.PivotManager.AssignedDragDropMethods(fTree);
            }
            else
            {
                // A tree bound to another grid is not rebound; a new tree is created and bound
                // instead.
                Controls.Remove(fTree);
                fTree.Dispose();
                InitTree();
                fTree.Init(AGrid);
                Grid.PivotManager.AssignedDragDropMethods(fTree);
            }
        }

        private void InitTree()
        {
            fTree = new TAPTree();
            fTree.Parent = this;
            fTree.Dock = DockStyle.Fill;
        }

        internal void Clear()
        {
            fTree.Clear();
        }

        Control ITAPPivotList.Parent
        {
            get
            {
                return Parent;
            }
            set
            {
                Parent = value;
            }
        }
    }
}
