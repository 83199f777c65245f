namespace SydeMex.CyriTia.Web
{
    partial class InfoAttributeEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.infoAttributeEditorControl1 = new SydeMex.CyriTia.Web.InfoAttributeEditorControl();
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.gbInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoAttributeEditorControl1
            // 
            this.infoAttributeEditorControl1.BackColor = System.Drawing.SystemColors.Control;
            this.infoAttributeEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoAttributeEditorControl1.Location = new System.Drawing.Point(3, 19);
            this.infoAttributeEditorControl1.Margin = new System.Windows.Forms.Padding(10);
            this.infoAttributeEditorControl1.Name = "infoAttributeEditorControl1";
            this.infoAttributeEditorControl1.Size = new System.Drawing.Size(185, 232);
            this.infoAttributeEditorControl1.TabIndex = 3;
            // 
            // gbInfo
            // 
            this.gbInfo.Controls.Add(this.infoAttributeEditorControl1);
            this.gbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbInfo.Location = new System.Drawing.Point(0, 5);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Padding = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.gbInfo.Size = new System.Drawing.Size(191, 254);
            this.gbInfo.TabIndex = 4;
            this.gbInfo.TabStop = false;
            // 
            // InfoAttributeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(191, 303);
            this.Controls.Add(this.gbInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(188, 200);
            this.Name = "InfoAttributeEditor";
            this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Info Editor";
            this.Controls.SetChildIndex(this.gbInfo, 0);
            this.gbInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private InfoAttributeEditorControl infoAttributeEditorControl1;
        private System.Windows.Forms.GroupBox gbInfo;
    }
}
