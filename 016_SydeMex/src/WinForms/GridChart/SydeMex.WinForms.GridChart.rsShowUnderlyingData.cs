/*
 * A dialog that lists the underlying data of chart cells in a read-only grid. Initialize has each
 * TChartCellDetails add its column names and captions to two shared dictionaries and return one
 * row keyed by column name. It then builds a DataTable from these (text columns first, numeric
 * after) and binds it to the grid. Handlers restore caption headers after binding and format cells
 * that belong to a measure.
 */
using SydeMex.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>Provides a window of viewing underlying data of cell in OLAP Chart.
	/// </summary>
	internal class rsShowUnderlyingData : Form
	{        		
		/// <summary>Initializes a new instance of the rsShowUnderlyingData class.</summary>
		public rsShowUnderlyingData()
		{
			InitializeComponent();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private DataTable dt;
		internal void Initialize(IList<TChartCellDetails> data, TCustomOLAPControl grid)
		{
			// With an empty list nothing is bound, so the dialog shows an empty grid.
			if(data.Count == 0)
				return;                       				

			// Both dictionaries are shared by every item, so the table gets the union of all
			// items' columns. dict maps numeric column names to captions, and dictTotals does the
			// same for text columns.
			Dictionary<string, string> dict = new Dictionary<string,string>();
			Dictionary<string, string> dictTotals = new Dictionary<string,string>();

			List<Dictionary<string, object>> dictRows = new List<Dictionary<string,object>>();

			foreach(TChartCellDetails item in data)
			{
				Dictionary<string, object> dictRow;
				item.MakeUnderlyingData(dict, dictTotals, out dictRow);
				dictRows.Add(dictRow);
			}
			dt = new DataTable();
			// Keys must be distinct across both dictionaries, because a DataTable rejects a second
			// column with the same name.
			foreach (KeyValuePair<string, string> key in dictTotals)
			{
				DataColumn col = new DataColumn(key.Key, typeof(string));
				col.Caption = key.Value;
				dt.Columns.Add(col);  
			}
			foreach (KeyValuePair<string, string> key in dict)
			{
				DataColumn col = new DataColumn(key.Key, typeof(Double));
				col.Caption = key.Value;
				dt.Columns.Add(col);
			}
			foreach (Dictionary<string, object> rs in dictRows)
			{
				DataRow r = dt.NewRow();
				// Columns an item did not supply stay DBNull in its row.
				foreach (KeyValuePair<string, object> key in rs)
				{
					r[key.Key] = key.Value;
				}
				dt.Rows.Add(r);
			}
			// Header text is set each time the grid has bound the table because the grid builds its
			// own columns from the table (again when it is shown).
			dataGrid.DataBindingComplete += delegate
			{
				foreach (KeyValuePair<string, string> key in dictTotals)
				{   
						dataGrid.Columns[key.Key].HeaderText = key.Value;
				}
				foreach (KeyValuePair<string, string> key in dict)
				{
						dataGrid.Columns[key.Key].HeaderText = key.Value;				
				}
			};
			// a measure's values as the grid shows them
			dataGrid.CellFormatting += (sender, e) =>
			{
				// A column name is used as the measure lookup key. Columns without a matching
				// measure, and values that are not double (such as DBNull), keep the grid's
				// default formatting. When a measure matches, FormatValue turns the double into
				// display text, and FormattingApplied stops further conversion.
				TMeasure m = grid.Measures.Find(dataGrid.Columns[e.ColumnIndex].Name);
				if (m == null || !(e.Value is double)) return;
				e.Value = m.FormatValue(e.Value);
				e.FormattingApplied = true;
			};
			// Bound last, after both handlers are attached, so the first binding pass already runs
			// them.
			dataGrid.DataSource = dt;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a bottom panel holding a Close button anchored bottom-right, with the read-only
		/// grid filling the rest. Close is the AcceptButton, so Enter closes the dialog.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.dataGrid = new System.Windows.Forms.DataGridView();
			this.panel1.SuspendLayout();
			((ISupportInitialize)(this.dataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 88);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(630, 49);
			this.panel1.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClose.Location = new System.Drawing.Point(543, 14);
			this.btnClose.Name = "button1";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = RadarUtils.GetResStr("rsClose");
			this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// dataGrid
			// 
			this.dataGrid.AllowUserToAddRows = false;
			this.dataGrid.AllowUserToDeleteRows = false;
      this.dataGrid.AllowUserToOrderColumns = true;
			this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid.Location = new System.Drawing.Point(0, 0);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.ReadOnly = true;
			this.dataGrid.RowHeadersVisible = false;
			this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGrid.Size = new System.Drawing.Size(630, 88);
			this.dataGrid.TabIndex = 1;
			// 
			// rsShowUnderlyingData
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(630, 137);
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.panel1);
			this.Name = "rsShowUnderlyingData";
			this.Text = RadarUtils.GetResStr("mnShowUnderlying");
			this.panel1.ResumeLayout(false);
			((ISupportInitialize)(this.dataGrid)).EndInit();
			this.ResumeLayout(false);

		}

		private IContainer components;
		private Panel panel1;
		private Button btnClose;
		private DataGridView dataGrid;
	}
}
