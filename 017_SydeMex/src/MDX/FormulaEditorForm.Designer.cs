namespace MDX
{
    partial class FormulaEditorForm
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
            this.rTBoxInsertMDXQuerry = new System.Windows.Forms.RichTextBox();
            this.btnParse = new System.Windows.Forms.Button();
            this.tViewCategories = new System.Windows.Forms.TreeView();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblCubeStructure = new System.Windows.Forms.Label();
            this.grBoxDescription = new System.Windows.Forms.GroupBox();
            this.lblDescText = new System.Windows.Forms.Label();
            this.grBoxTemplate = new System.Windows.Forms.GroupBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.lblSetExpression = new System.Windows.Forms.Label();
            this.panelCubeTree = new System.Windows.Forms.Panel();
            this.grBoxDescription.SuspendLayout();
            this.grBoxTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // rTBoxInsertMDXQuerry
            // 
            this.rTBoxInsertMDXQuerry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.rTBoxInsertMDXQuerry.Location = new System.Drawing.Point(12, 32);
            this.rTBoxInsertMDXQuerry.Name = "rTBoxInsertMDXQuerry";
            this.rTBoxInsertMDXQuerry.Size = new System.Drawing.Size(625, 138);
            this.rTBoxInsertMDXQuerry.TabIndex = 3;
            this.rTBoxInsertMDXQuerry.Text = "";
            // 
            // btnParse
            // 
            this.btnParse.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnParse.Location = new System.Drawing.Point(539, 509);
            this.btnParse.Name = "btnParse";
            this.btnParse.Size = new System.Drawing.Size(98, 23);
            this.btnParse.TabIndex = 4;
            this.btnParse.Text = "Parse";
            this.btnParse.UseVisualStyleBackColor = true;
            this.btnParse.Click += new System.EventHandler(this.btnParse_Click);
            // 
            // tViewCategories
            // 
            this.tViewCategories.AllowDrop = true;
            this.tViewCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.tViewCategories.Location = new System.Drawing.Point(238, 203);
            this.tViewCategories.Name = "tViewCategories";
            this.tViewCategories.Size = new System.Drawing.Size(202, 300);
            this.tViewCategories.TabIndex = 5;
            this.tViewCategories.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tViewCategories_AfterSelect);
            this.tViewCategories.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tViewCategories_MouseMove);
            this.tViewCategories.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tViewCategories_MouseDown);
            // 
            // lblCategory
            // 
            this.lblCategory.AllowDrop = true;
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(235, 184);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(52, 13);
            this.lblCategory.TabIndex = 6;
            this.lblCategory.Text = "Category:";
            this.lblCategory.Click += new System.EventHandler(this.lblCategory_Click);
            // 
            // lblCubeStructure
            // 
            this.lblCubeStructure.AutoSize = true;
            this.lblCubeStructure.Location = new System.Drawing.Point(12, 184);
            this.lblCubeStructure.Name = "lblCubeStructure";
            this.lblCubeStructure.Size = new System.Drawing.Size(79, 13);
            this.lblCubeStructure.TabIndex = 8;
            this.lblCubeStructure.Text = "Cube structure:";
            // 
            // grBoxDescription
            // 
            this.grBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.grBoxDescription.Controls.Add(this.lblDescText);
            this.grBoxDescription.Location = new System.Drawing.Point(455, 203);
            this.grBoxDescription.Name = "grBoxDescription";
            this.grBoxDescription.Size = new System.Drawing.Size(182, 138);
            this.grBoxDescription.TabIndex = 9;
            this.grBoxDescription.TabStop = false;
            this.grBoxDescription.Text = "Description";
            // 
            // lblDescText
            // 
            this.lblDescText.AllowDrop = true;
            this.lblDescText.Location = new System.Drawing.Point(6, 16);
            this.lblDescText.Name = "lblDescText";
            this.lblDescText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDescText.Size = new System.Drawing.Size(164, 114);
            this.lblDescText.TabIndex = 11;
            this.lblDescText.Text = "lblDecsText";
            this.lblDescText.UseCompatibleTextRendering = true;
            this.lblDescText.Visible = false;
            // 
            // grBoxTemplate
            // 
            this.grBoxTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.grBoxTemplate.Controls.Add(this.lblTemplate);
            this.grBoxTemplate.Location = new System.Drawing.Point(455, 365);
            this.grBoxTemplate.Name = "grBoxTemplate";
            this.grBoxTemplate.Size = new System.Drawing.Size(182, 138);
            this.grBoxTemplate.TabIndex = 10;
            this.grBoxTemplate.TabStop = false;
            this.grBoxTemplate.Text = "Template";
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(3, 16);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(164, 106);
            this.lblTemplate.TabIndex = 12;
            this.lblTemplate.Text = "lblTemplate";
            this.lblTemplate.Visible = false;
            // 
            // lblSetExpression
            // 
            this.lblSetExpression.AutoSize = true;
            this.lblSetExpression.Location = new System.Drawing.Point(9, 16);
            this.lblSetExpression.Name = "lblSetExpression";
            this.lblSetExpression.Size = new System.Drawing.Size(79, 13);
            this.lblSetExpression.TabIndex = 11;
            this.lblSetExpression.Text = "Set expression:";
            // 
            // panelCubeTree
            // 
            this.panelCubeTree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.panelCubeTree.Location = new System.Drawing.Point(15, 203);
            this.panelCubeTree.Name = "panelCubeTree";
            this.panelCubeTree.Size = new System.Drawing.Size(200, 300);
            this.panelCubeTree.TabIndex = 12;
            // 
            // FormulaEditorForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 543);
            this.Controls.Add(this.panelCubeTree);
            this.Controls.Add(this.lblSetExpression);
            this.Controls.Add(this.grBoxTemplate);
            this.Controls.Add(this.grBoxDescription);
            this.Controls.Add(this.lblCubeStructure);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.tViewCategories);
            this.Controls.Add(this.btnParse);
            this.Controls.Add(this.rTBoxInsertMDXQuerry);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(656, 575);
            this.MinimumSize = new System.Drawing.Size(656, 575);
            this.Name = "FormulaEditorForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Expression";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.grBoxDescription.ResumeLayout(false);
            this.grBoxTemplate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SydeMex.WinForms.TOLAPControlGeneral grid;
        private SydeMex.WinForms.TTreeCubeView cubeStructureTree;
        private System.Windows.Forms.RichTextBox rTBoxInsertMDXQuerry;
        private System.Windows.Forms.Button btnParse;
        private System.Windows.Forms.TreeView tViewCategories;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.Label lblCubeStructure;
        private System.Windows.Forms.GroupBox grBoxDescription;
        private System.Windows.Forms.GroupBox grBoxTemplate;
        private System.Windows.Forms.Label lblDescText;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Label lblSetExpression;
        private System.Windows.Forms.Panel panelCubeTree;
    }
}
