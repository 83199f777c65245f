using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Data.Common;
using System.Net.Mime;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;

using SydeMex.Common;

namespace SydeMex.Common {
    /// <summary>
    /// Tree node type with no members of its own; it adds nothing to TreeNode.
    /// </summary>
    internal class TTreeCubeViewNode : TreeNode {
    }
}
