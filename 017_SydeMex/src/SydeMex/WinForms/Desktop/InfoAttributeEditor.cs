/*
 * A modal dialog that edits a cube hierarchy's info attributes in place through an embedded editor
 * control, after copying them so Cancel can undo the edits. Show builds the dialog at the mouse
 * position and returns ShowDialog's result. The constructor binds the control and takes the copy.
 * OK defers to the base class, while Cancel refills the live list from the copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Desktop;
using SydeMex.WinForms.Desktop.Controls;

namespace SydeMex.WinForms.Desktop
{
    internal class InfoAttributeEditor : TDialogOKCancel
    {
        // Fields
        private TInfoAttributes fSavedInfoAttributes;
        private TCubeHierarchy fCubeHierarchy;
        private IContainer components;
        private InfoAttributeEditorControl infoAttributeEditorControl1;
        private GroupBox gbInfo;

        public TCubeHierarchy CubeHierarchy
        {
            get { return fCubeHierarchy; }
        }

        // Methods
        public InfoAttributeEditor() => InitializeComponent();

        /// <summary>
        /// Setting Left and Top takes effect because InitializeComponent sets StartPosition to
        /// Manual.
        /// </summary>
        public static DialogResult Show(TCubeHierarchy ACubeHierarchy, TCubeEditor AEditor) => new InfoAttributeEditor(ACubeHierarchy, AEditor) { Left = MousePosition.X, Top = MousePosition.Y }.ShowDialog();

        private InfoAttributeEditor(TCubeHierarchy ACubeHierarchy, TCubeEditor AEditor) : this()
        {
            fCubeHierarchy = ACubeHierarchy;
            infoAttributeEditorControl1.SetData(ACubeHierarchy, AEditor);
            // The copy is taken here, before the control can change the live list, because Cancel
            // relies on it.
            fSavedInfoAttributes = new TInfoAttributes(ACubeHierarchy);
            fSavedInfoAttributes.AddRange(CubeHierarchy.InfoAttributes);
            Text = string.Format(RadarUtils.GetResStr("rsInfoAttributesEditor"));
            gbInfo.Text = string.Format(RadarUtils.GetResStr("rsFor_Hierarchy"), CubeHierarchy.DisplayName);
        }

        internal override void btnOK_Click(object sender, EventArgs e) => base.btnOK_Click(sender, e);

        internal override void btnCancel_Click(object sender, EventArgs e)
        {
            base.btnCancel_Click(sender, e);
            // Clearing and refilling keeps the same list object on the hierarchy and only restores
            // its contents.
            CubeHierarchy.InfoAttributes.Clear();
            CubeHierarchy.InfoAttributes.AddRange(fSavedInfoAttributes);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            infoAttributeEditorControl1 = new InfoAttributeEditorControl();
            gbInfo = new GroupBox();
            gbInfo.SuspendLayout();
            SuspendLayout();
            infoAttributeEditorControl1.BackColor = SystemColors.Control;
            infoAttributeEditorControl1.Dock = DockStyle.Fill;
            infoAttributeEditorControl1.Location = new Point(3, 19);
            infoAttributeEditorControl1.Margin = new Padding(10);
            infoAttributeEditorControl1.Name = "infoAttributeEditorControl1";
            infoAttributeEditorControl1.Size = new Size(185, 232);
            infoAttributeEditorControl1.TabIndex = 3;
            gbInfo.Controls.Add(infoAttributeEditorControl1);
            gbInfo.Dock = DockStyle.Fill;
            gbInfo.Location = new Point(0, 5);
            gbInfo.Name = "gbInfo";
            gbInfo.Padding = new Padding(3, 6, 3, 3);
            gbInfo.Size = new Size(191, 254);
            gbInfo.TabIndex = 4;
            gbInfo.TabStop = false;
            AutoScaleDimensions = new SizeF(6f, 13f);
            ClientSize = new Size(191, 303);
            Controls.Add(gbInfo);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimumSize = new Size(188, 200);
            Name = "InfoAttributeEditor";
            Padding = new Padding(0, 5, 0, 0);
            StartPosition = FormStartPosition.Manual;
            Text = "Info Editor";
            Controls.SetChildIndex(gbInfo, 0);
            gbInfo.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
