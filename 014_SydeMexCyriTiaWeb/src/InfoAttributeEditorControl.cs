/*
 * A checkbox list that lets the user pick which hierarchies of a cube table become info attributes
 * of one cube hierarchy. SetData stores the hierarchy and editor, asks the editor's manager for
 * the list item tagged with that hierarchy, and takes its CubeTable. LoadInfo then fills the list,
 * ticking entries already present in InfoAttributes. Tick changes rebuild InfoAttributes from the
 * list, so SetData must run before the user interacts.
 */
namespace SydeMex.CyriTia.Web
{
    using SydeMex.CyriTia.Web.Design;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class InfoAttributeEditorControl : UserControl
    {
        private TCubeHierarchy _CubeHierarchy;
        private TCubeTable _CubeTable;
        private TCubeEditor _Editor;
        private IContainer components;
        private Panel panel1;
        private ListView lvItems;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InfoAttributeEditorControl()
        {
            this.InitializeComponent();
        }

        public TCubeHierarchy CubeHierarchy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._CubeHierarchy;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lvItems = new ListView();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lvItems);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0xae, 0x155);
            this.panel1.TabIndex = 0;
            this.lvItems.CheckBoxes = true;
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.Location = new Point(0, 0);
            this.lvItems.Name = "lvItems";
            this.lvItems.Size = new Size(170, 0x151);
            this.lvItems.TabIndex = 0;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = View.List;
            this.lvItems.ItemChecked += new ItemCheckedEventHandler(this.lvItems_ItemChecked);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel1);
            base.Name = "InfoAttributeEditorControl";
            base.Size = new Size(0xae, 0x155);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadInfo()
        {
            ListViewItem item;
            this.lvItems.Items.Clear();
            // Detaches the handler while items are added, so setting Checked during loading does
            // not trigger a rebuild of InfoAttributes.
            this.lvItems.ItemChecked -= new ItemCheckedEventHandler(this.lvItems_ItemChecked);
            if (this._CubeTable == null)
            {
                return;
            }
            foreach (TRadarListItem current in (IEnumerable<TRadarListItem>)this._CubeTable)
            {
                item = new ListViewItem(current.Text);
                // Entries without a Hierarchy are left out of the list entirely.
                if (current.Hierarchy != null)
                {
                    // An entry starts ticked when InfoAttributes holds an attribute with the same
                    // UniqueName. Tag keeps current.Data, which the check handler later casts to
                    // TCubeHierarchy.
                    item.Checked = this.CubeHierarchy.InfoAttributes.Find(current.Hierarchy.UniqueName) != null;
                    item.Tag = current.Data;
                    this.lvItems.Items.Add(item);
                }
            }
            this.lvItems.ItemChecked += new ItemCheckedEventHandler(this.lvItems_ItemChecked);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lvItems_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            this.lvItems.BeginUpdate();
            // Rebuilds the whole collection from every ticked item instead of adding or removing
            // just the changed one. For example, three ticked items yield three attributes in list
            // order.
            this.CubeHierarchy.InfoAttributes.Clear();
            foreach (ListViewItem current in this.lvItems.Items)
            {
                if (current.Checked)
                {
                    TCubeHierarchy tag = (TCubeHierarchy)current.Tag;
                    TInfoAttribute item = new TInfoAttribute
                    {
                        DisplayName = tag.DisplayName,
                        fDescription = tag.Description,
                        SourceField = tag.FDisplayField,
                        SourceFieldType = tag.FDisplayFieldType,
                        FUniqueName = tag.UniqueName
                    };
                    this.CubeHierarchy.InfoAttributes.Add(item);
                }
            }
            this.lvItems.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetData(TCubeHierarchy ACubeHierarchy, TCubeEditor AEditor)
        {
            this._CubeHierarchy = ACubeHierarchy;
            this._Editor = AEditor;
            TRadarListItem item = AEditor.Manager.FindTableItemByTag(ACubeHierarchy);
            // If no item is found, _CubeTable keeps its earlier value, which is null on the first
            // call and leaves the list empty.
            if (item != null)
            {
                this._CubeTable = item.CubeTable;
            }
            this.LoadInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
