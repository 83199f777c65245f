/*
 * Builds tree nodes whose image indices come from TImages values, cast to int, so callers pass
 * enum members rather than raw list positions.
 */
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
    /// A node of the cube structure tree, made with the images of the control's image list.
    /// </summary>
    internal class TTreeCubeViewNode : TreeNode {
        /// <summary>
        /// Text-only node; the image indices keep the TreeNode defaults.
        /// </summary>
        internal TTreeCubeViewNode(string AText) : base(AText) {
        }

        /// <summary>
        /// One image is used for both the normal and the selected state.
        /// </summary>
        internal TTreeCubeViewNode(string AText, SydeMex.WinForms.TOLAPControlGeneral.TImages AImage)
            : this(AText, AImage, AImage) {
        }

        internal TTreeCubeViewNode(string AText, SydeMex.WinForms.TOLAPControlGeneral.TImages AImage,
            SydeMex.WinForms.TOLAPControlGeneral.TImages ASelectedImage)
            : base(AText, (int)AImage, (int)ASelectedImage) {
        }
    }
}
