/*
 * Shows a modal dialog at the mouse pointer for editing a cube hierarchy's info attributes through
 * an embedded editor control. Before editing begins, the private constructor copies the
 * hierarchy's current attribute list into a separate list. Cancel rebuilds the hierarchy's list
 * from that copy. OK only calls the base handler, so the edits made through the control stay in
 * place.
 */
#region

using System;
using System.Windows.Forms;
using MDX;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web.Design;

#endregion

namespace SydeMex.CyriTia.Web
{
    internal partial class InfoAttributeEditor : TDialogOKCancel
    {
        /// <summary>
        /// Holds the attributes as they were when the dialog opened. Only the cancel handler reads
        /// it.
        /// </summary>
        private TInfoAttributes _InfoAttributesCancel = null;
        private TCubeHierarchy _CubeHierarchy = null;

        public TCubeHierarchy CubeHierarchy
        {
            get { return _CubeHierarchy; }
        }

        new public static DialogResult Show(TCubeHierarchy ACubeHierarchy, TCubeEditor AEditor)
        {
            return
                new InfoAttributeEditor(ACubeHierarchy, AEditor) { Left = Control.MousePosition.X, Top = Control.MousePosition.Y }
                    .ShowDialog();
        }

        public InfoAttributeEditor()
        {
            InitializeComponent();
        }

        private InfoAttributeEditor(TCubeHierarchy ACubeHierarchy, TCubeEditor AEditor)
            : this()
        {
            _CubeHierarchy = ACubeHierarchy;
            infoAttributeEditorControl1.SetData(ACubeHierarchy, AEditor);
            _InfoAttributesCancel = new TInfoAttributes();
            _InfoAttributesCancel.AddRange(CubeHierarchy.InfoAttributes);

            Text = string.Format(RadarUtils.GetResStr("rsInfoAttributesEditor"));
            gbInfo.Text = string.Format(RadarUtils.GetResStr("rsFor_Hierarchy"), CubeHierarchy.DisplayName);
        }

        internal override void btnOK_Click(object sender, EventArgs e)
        {
            base.btnOK_Click(sender, e);
        }

        internal override void btnCancel_Click(object sender, EventArgs e)
        {
            base.btnCancel_Click(sender, e);
            // Clearing first means that adding the copy back leaves only the original entries,
            // without the edited ones or duplicates.
            CubeHierarchy.InfoAttributes.Clear();
            CubeHierarchy.InfoAttributes.AddRange(_InfoAttributesCancel);
        }
    }
}
