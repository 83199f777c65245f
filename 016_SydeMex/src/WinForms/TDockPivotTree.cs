using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The dockable pane of the cube structure tree.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class TDockPivotTree : TDockPivotList<TPivotTree>
    {
        /// <summary>The tree view of the cube structure.</summary>
        public TreeView CubeStructureTree
        {
            get { return List.Tree; }
        }
    }
}
