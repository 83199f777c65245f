using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web.Design
#else
using SydeMex.Common;
namespace SydeMex.WinForms.Desktop
#endif
{
	/// <summary>
	/// Modal dialog that asks the user for the fact table and then offers to auto-fill an empty
	/// cube structure; the same form serves both steps by swapping which group box is parented to
	/// it.
	/// </summary>
	internal sealed class TCubeWizard : IcForm
	{
		private enum TInvokePlase
		{
			SelectFactTable = 1,
			AutoFillStructure = 2
		}

		private IList<TCubeTable> FCubeTables;

		private IList<TCubeTable> FRecommendedTables;

		private TCubeEditor FCubeEditor;

		private TInvokePlase FForm;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox cbShowall;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ListBox lbTables;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox gbfact;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.GroupBox gbautifillenabled;
		private System.Windows.Forms.RichTextBox richTextBox2;
		private System.Windows.Forms.RadioButton rbNo;
		private System.Windows.Forms.RadioButton rbYes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;

        public TCubeEditor CubeEditor
	    {
	        get { return FCubeEditor; }
	    }

	    private TCubeWizard()
		{
			InitializeComponent();
			this.lbTables.DrawMode = DrawMode.OwnerDrawFixed;
			this.lbTables.DrawItem += DrawTheTables;
			this.cbShowall.Text = "Show all";

			this.richTextBox1.Text =
                "The cube needs to know what table is a Fact Table." +
                "We recommend that you choose the Fact Table from the given list.\n" +
                "If needed you see all tables ticking the \"Show All\" check-box.";

            this.richTextBox2.Text =
                "The cube structure is not defined." +
                "\nThe Master can help you fill the structure automatically." +
                "Every table will produce a dimension, which will hold the hierarchies given from the table." +
                "\n\n" +
                "\nYou can create the cube structure later by clicking the \"Create cube structure\" button on the toolbar of the Cube Editor.";
        }

		private void DrawTheTables(object sender, DrawItemEventArgs e)
		{
			TCheckBoxItem<TCubeTable> item = (lbTables.Items[e.Index] as TCheckBoxItem<TCubeTable>);
			e.DrawBackground();
			SolidBrush aBrush = new SolidBrush(Color.Black);
			if (item.Data.ItsOutSider)
			{
				aBrush = new SolidBrush(Color.Gray);
			}
			if (item.Data.ItsRecommeded)
			{
				aBrush = new SolidBrush(Color.Green);
			}
			if (TCommon.PresentParam(e.State, DrawItemState.Selected))
			{
				aBrush = new SolidBrush(Color.Yellow);
			}
			e.Graphics.DrawString(item.Text, e.Font, aBrush, e.Bounds);
		}

		public static void ShowFor(TCubeEditor ACubeEditor)
		{
			new TCubeWizard(ACubeEditor);
		}

		/// <summary>
		/// Runs both steps from the constructor: the fact-table step only when no fact table has
		/// measures, the auto-fill step only when the cube is empty. Either step may be skipped, so
		/// the form can close without ever being shown.
		/// </summary>
		private TCubeWizard(TCubeEditor ACubeEditor) : this()
		{
			FCubeEditor = ACubeEditor;
			FCubeTables = (FCubeEditor.CubeTables).CubeTables.List;
			FRecommendedTables = new List<TCubeTable>();
            TCubeTables.SetTableRoles(FCubeTables);
            foreach (TCubeTable Table in FCubeTables)
            {
                if (Table.ItsRecommeded)
                {
                    FRecommendedTables.Add(Table);
                }
            }
            // FForm must be set before ShowDialog so the list and Cancel handlers know which step
            // is active.
            FForm = TInvokePlase.SelectFactTable;
			bool HasMeasures = true;
			TCubeTable fact = CubeEditor.CubeTables.FactTable;
			if (fact != null)
			{
				// Despite its name, HasMeasures is true when the fact table has no measure, or
				// when there is no fact table, and it gates the selection step.
				HasMeasures = !fact.PresentAnyMeasure();
			}
			else
			{
				HasMeasures = true;
			}
			if (HasMeasures)
			{
				btnOK.Enabled = false;
				gbfact.Parent = this;
				gbfact.Location = new Point(147, 12);
				// Detaching the other group box keeps its controls out of this step; btnOK_Click
				// tells the steps apart by gbfact.Parent.
				gbautifillenabled.Parent = null;
				// ThereAreMeasures marks the first table holding a measure as the fact table, so
				// this call also changes state. With a single table there is nothing to choose.
				if (!ThereAreMeasures() && FCubeTables.Count > 1)
				{
                    if (FRecommendedTables.Count == 0)
                    {
                        // With no recommended tables, the full list is shown and "Show all" is
                        // disabled, since it would add nothing.
                        cbShowall.Enabled = false;
                        FillWithTables(FCubeTables, true);
                    }
                    else
                    {
                        FillWithTables(FRecommendedTables, true);
                    }
					this.ShowDialog();
				}
				// A lone table becomes the fact table without asking. Non-short-circuit & is used,
				// but both operands are side-effect free.
				if ((CubeEditor.CubeTables.FactTable == null) & (FCubeTables.Count == 1))
				{
					FCubeTables[0].ItsFactTable = true;
				}
			}
			// Switched before the second ShowDialog so selection handlers stop marking tables as
			// fact.
			FForm = TInvokePlase.AutoFillStructure;
			if (TCubeEditor.EmptyCube(FCubeEditor.Cube))
			{
				btnOK.Enabled = false;
				gbfact.Parent = null;
				gbautifillenabled.Parent = this;
				gbautifillenabled.Location = new Point(147, 12);
				this.ShowDialog();
			}
		}

		/// <summary>
		/// Returns on the first measure found and marks that table as the fact table.
		/// </summary>
		private bool ThereAreMeasures()
		{
			foreach (TCubeTable table in FCubeEditor.CubeTables)
			{
				for (int i = 0; i < table.RadarList.ItemsCount; i++)
				{
					if (table.RadarList.Item(i).Measure != null)
					{
						table.ItsFactTable = true;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// When the flag is true, a current fact table that is not in the list loses its fact role.
		/// When it is false, the current fact table is preselected. OK stays disabled until a new
		/// selection is made.
		/// </summary>
		private void FillWithTables(IList<TCubeTable> AList, bool a)
		{
			lbTables.Items.Clear();
			var FactTable = FCubeEditor.CubeTables.FactTable;
			if ((!AList.Contains(FactTable)) & (FactTable != null) & a)
			{
				FactTable.ItsFactTable = false;
			}
			foreach (TCubeTable Table in AList)
			{
                TCheckBoxItem<TCubeTable> item = new TCheckBoxItem<TCubeTable>(Table.TableName, Table);
				lbTables.Items.Add(item);
				if (!a && (Table == FactTable) && (FactTable != null))
				{
					lbTables.SelectedItem = item;
				}
			}
			btnOK.Enabled = false;
		}

		/// <summary>
		/// The dialog result is OK from the button itself; this only applies the chosen step's
		/// effect.
		/// </summary>
		private void btnOK_Click(Object sender, EventArgs e)
		{
			if (gbfact.Parent != null)
			{
				if (lbTables.SelectedItem is TCheckBoxItem<TCubeTable>)
				{
					(lbTables.SelectedItem as TCheckBoxItem<TCubeTable>).Data.ItsFactTable = true;
				}
			}
			else
			{
				if (rbYes.Checked)
					FCubeEditor.tsbAutoStructured_Click(this, EventArgs.Empty);
			}
		}

		private void lbTables_SelectedValueChanged(Object sender, EventArgs e)
		{
			btnOK.Enabled = true;
			// Choosing an item marks it as fact at once, not only on OK, so Cancel must undo it.
			if (FForm == TInvokePlase.SelectFactTable)
			{
				if (lbTables.SelectedItem is TCheckBoxItem<TCubeTable>)
				{
					(lbTables.SelectedItem as TCheckBoxItem<TCubeTable>).Data.ItsFactTable = true;
					lbTables.Invalidate();
				}
			}
		}

		private void lbTables_MouseDoubleClick(Object sender, MouseEventArgs e)
		{
			if (lbTables.SelectedValue != null)
			{
				btnOK_Click(this, EventArgs.Empty);
			}
		}

		private void cbShowall_CheckedChanged(Object sender, EventArgs e)
		{
			if (!cbShowall.Checked)
			{
				label1.Text = "Recommended tables";
				FillWithTables(FRecommendedTables, false);
			}
			else
			{
				label1.Text = "All tables";
				FillWithTables(FCubeTables, false);
			}
		}

		private void rb_CheckedChanged(Object sender, EventArgs e)
		{
			btnOK.Enabled = true;
		}

		private void btnCancel_Click(Object sender, EventArgs e)
		{
			// Cancel in the first step clears whichever table is the fact table now, including one
			// set by an earlier selection.
			if ((FForm == TInvokePlase.SelectFactTable) & (FCubeEditor.CubeTables.FactTable != null))
			{
				FCubeEditor.CubeTables.FactTable.ItsFactTable = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.lbTables = new System.Windows.Forms.ListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gbfact = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbShowall = new System.Windows.Forms.CheckBox();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.gbautifillenabled = new System.Windows.Forms.GroupBox();
			this.rbNo = new System.Windows.Forms.RadioButton();
			this.rbYes = new System.Windows.Forms.RadioButton();
			this.richTextBox2 = new System.Windows.Forms.RichTextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gbfact.SuspendLayout();
			this.gbautifillenabled.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(266, 308);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lbTables
			// 
			this.lbTables.FormattingEnabled = true;
			this.lbTables.Location = new System.Drawing.Point(6, 140);
			this.lbTables.Name = "listBox1";
			this.lbTables.Size = new System.Drawing.Size(269, 121);
			this.lbTables.TabIndex = 2;
			this.lbTables.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbTables_MouseDoubleClick);
			this.lbTables.SelectedValueChanged += new System.EventHandler(this.lbTables_SelectedValueChanged);
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = OLAPRes.logo;
			this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panel1.Location = new System.Drawing.Point(12, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(127, 290);
			this.panel1.TabIndex = 4;
			// 
			// gbfact
			// 
			this.gbfact.Controls.Add(this.label1);
			this.gbfact.Controls.Add(this.cbShowall);
			this.gbfact.Controls.Add(this.lbTables);
			this.gbfact.Controls.Add(this.richTextBox1);
			this.gbfact.Location = new System.Drawing.Point(147, 12);
			this.gbfact.Name = "gbfact";
			this.gbfact.Size = new System.Drawing.Size(281, 290);
			this.gbfact.TabIndex = 5;
			this.gbfact.TabStop = false;
			this.gbfact.Text = "Select the fact table";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label1.Location = new System.Drawing.Point(6, 124);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Recommended tables";
			// 
			// cbShowall
			// 
			this.cbShowall.AutoSize = true;
			this.cbShowall.Location = new System.Drawing.Point(6, 267);
			this.cbShowall.Name = "checkBox2";
			this.cbShowall.Size = new System.Drawing.Size(80, 17);
			this.cbShowall.TabIndex = 2;
			this.cbShowall.Text = "checkBox2";
			this.cbShowall.UseVisualStyleBackColor = true;
			this.cbShowall.CheckedChanged += new System.EventHandler(this.cbShowall_CheckedChanged);
			// 
			// richTextBox1
			// 
			this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox1.Location = new System.Drawing.Point(6, 19);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(269, 95);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			// 
			// gbautifillenabled
			// 
			this.gbautifillenabled.Controls.Add(this.rbNo);
			this.gbautifillenabled.Controls.Add(this.rbYes);
			this.gbautifillenabled.Controls.Add(this.richTextBox2);
			this.gbautifillenabled.Location = new System.Drawing.Point(446, 12);
			this.gbautifillenabled.Name = "gbautifillenabled";
			this.gbautifillenabled.Size = new System.Drawing.Size(281, 290);
			this.gbautifillenabled.TabIndex = 6;
			this.gbautifillenabled.TabStop = false;
			this.gbautifillenabled.Text = "Auto-fill cube struct";
			// 
			// rbNo
			// 
			this.rbNo.AutoSize = true;
			this.rbNo.Location = new System.Drawing.Point(6, 259);
			this.rbNo.Name = "rbNo";
			this.rbNo.Size = new System.Drawing.Size(77, 17);
			this.rbNo.TabIndex = 2;
			this.rbNo.Text = "No, thanks";
			this.rbNo.UseVisualStyleBackColor = true;
			this.rbNo.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// rbYes
			// 
			this.rbYes.AutoSize = true;
			this.rbYes.Location = new System.Drawing.Point(6, 236);
			this.rbYes.Name = "rbYes";
			this.rbYes.Size = new System.Drawing.Size(158, 17);
			this.rbYes.TabIndex = 1;
			this.rbYes.Text = "I want to auto-fill cube struct";
			this.rbYes.UseVisualStyleBackColor = true;
			this.rbYes.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// richTextBox2
			// 
			this.richTextBox2.BackColor = System.Drawing.SystemColors.Control;
			this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox2.Location = new System.Drawing.Point(6, 19);
			this.richTextBox2.Name = "richTextBox2";
			this.richTextBox2.ReadOnly = true;
			this.richTextBox2.Size = new System.Drawing.Size(269, 211);
			this.richTextBox2.TabIndex = 0;
			this.richTextBox2.Text = "";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(347, 308);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// TCubeWizard
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(430, 333);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.gbautifillenabled);
			this.Controls.Add(this.gbfact);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TCubeWizard";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Cube wizard";
			this.gbfact.ResumeLayout(false);
			this.gbfact.PerformLayout();
			this.gbautifillenabled.ResumeLayout(false);
			this.gbautifillenabled.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
