/*
 * Shows a checkbox list of the hierarchies in the cube table that belongs to a given cube
 * hierarchy, and keeps that hierarchy's InfoAttributes matching the checked entries. SetData
 * stores the hierarchy and editor, finds the table through the editor's manager and calls Restore.
 * Restore fills the list and ticks each entry whose unique name is already among the info
 * attributes. Every later tick or untick rebuilds the whole InfoAttributes collection from the
 * list.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using SydeMex.WinForms.Desktop.Design;
using SydeMex.WinForms.Desktop.Controls;

namespace SydeMex.WinForms.Desktop.Controls
{
    internal class InfoAttributeEditorControl : UserControl
    {

        private TCubeHierarchy FCubeHierarchy;

        public TCubeHierarchy CubeHierarchy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return FCubeHierarchy; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public InfoAttributeEditorControl()
        {
            InitializeComponent();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void SetData(TCubeHierarchy ACubeHierarchy, TCubeEditor AEditor)
        {
            FCubeHierarchy = ACubeHierarchy;
            FEditor = AEditor;
            // FindTableItemByTag maps the hierarchy to its table item; when no item is found
            // FCubeTable is left as it was before this call.
            TRadarListItem item = AEditor.Manager.FindTableItemByTag(ACubeHierarchy);
            if (item != null)
                FCubeTable = item.CubeTable;
            Restore();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void Restore()
        {
            lvItems.Items.Clear();
            // The handler is detached while the items are rebuilt so that filling the list cannot
            // clear and rewrite InfoAttributes; it is attached again after the loop.
            this.lvItems.ItemChecked -= this.lvItems_ItemChecked;
            if (FCubeTable == null)
                return;
            foreach (TRadarListItem item in FCubeTable)
            {
                ListViewItem lvi;
                lvi = new ListViewItem(item.Text);
                if (item.Hierarchy == null)
                    continue;

                lvi.Checked = CubeHierarchy.InfoAttributes.Find(item.Hierarchy.UniqueName) != null;
                // The Tag holds the entry's data object, which the check handler casts to
                // TCubeHierarchy and copies into a new info attribute.
                lvi.Tag = item.Data;
                lvItems.Items.Add(lvi);
            }

            this.lvItems.ItemChecked += this.lvItems_ItemChecked;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void lvItems_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            TInfoAttribute ia;
            lvItems.BeginUpdate();
            // The collection is emptied and refilled from every checked item, so its order follows
            // the list order; e.g. with items A, B, C and A, C checked, ticking B yields A, B, C.
            CubeHierarchy.InfoAttributes.Clear();
            foreach (ListViewItem lvi in lvItems.Items)
            {
                if (lvi.Checked)
                {
                    TCubeHierarchy ch = (TCubeHierarchy)lvi.Tag;
                    ia = new TInfoAttribute();
                    ia.DisplayName = ch.DisplayName;
                    ia.fDescription = ch.Description;
                    ia.SourceField = ch.FDisplayField;
                    ia.SourceFieldType = ch.DisplayFieldType;
                    ia.UniqueName = ch.UniqueName;
                    CubeHierarchy.InfoAttributes.Add(ia);
                }
            }
            lvItems.EndUpdate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lvItems = new ListView();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lvItems);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(174, 341);
            this.panel1.TabIndex = 0;
            // 
            // lvItems
            // 
            this.lvItems.CheckBoxes = true;
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.Location = new Point(0, 0);
            this.lvItems.Name = "lvItems";
            this.lvItems.Size = new Size(170, 337);
            this.lvItems.TabIndex = 0;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = View.List;
            this.lvItems.ItemChecked += new ItemCheckedEventHandler(this.lvItems_ItemChecked);
            // 
            // InfoAttributeEditorControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "InfoAttributeEditorControl";
            this.Size = new Size(174, 341);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Table whose entries are listed; set only by SetData, when the editor's manager finds a
        /// matching table item.
        /// </summary>
        private TCubeTable FCubeTable;
        private TCubeEditor FEditor;
        private Panel panel1;
        private ListView lvItems;
        #endregion
    }
}
