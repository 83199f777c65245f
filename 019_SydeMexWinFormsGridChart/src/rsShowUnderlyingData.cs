/*
 * Shows the underlying data of chart cells in a read-only grid. Initialize asks each cell for its
 * row values while it collects column keys and captions, builds a DataTable with dimension columns
 * as text and measure columns as double, then binds it and sets the headers to the captions.
 */
using System;
using System.Collections.Generic;
using SydeMex.Common;
using SydeMex.CommonChart;
namespace SydeMex.WinForms.GridChart {
internal class rsShowUnderlyingData : System.Windows.Forms.Form
{
    public rsShowUnderlyingData() {
        InitializeComponent();
    }

    /// <summary>
    /// Table bound to dataGrid, rebuilt on each call to Initialize.
    /// </summary>
    private System.Data.DataTable DT;
    private void button1_Click(System.Object sender, System.EventArgs e)
    {
        Close();
    }

    internal void Initialize(IList<TChartCellDetails> data, TCustomOLAPControl grid)
    {
        // With no cells the grid keeps no data source and stays empty.
        if(data.Count == 0) return;
        Dictionary<string, string> measures = new Dictionary<string, string>();
        Dictionary<string, string> dimensions = new Dictionary<string, string>();

        List<Dictionary<string, object>> rowdata = new List<Dictionary<string, object>>();
        Dictionary<string, object> d;
        foreach(var c in data)
        {
            // Every cell adds its column keys and captions to the shared dictionaries and returns
            // its own row keyed by those columns.
            c.MakeUnderlyingData(measures, dimensions, out d);
            rowdata.Add(d);
        }

        // create dataset
        DT = new System.Data.DataTable();

        System.Data.DataColumn dc;
        foreach(var kv in dimensions)
        {
            dc = new System.Data.DataColumn(kv.Key, typeof(string));
            dc.Caption = kv.Value;
            DT.Columns.Add(dc);
        }
        foreach(var kv in measures)
        {
            dc = new System.Data.DataColumn(kv.Key, typeof(double));
            dc.Caption = kv.Value;
            DT.Columns.Add(dc);
        }

        System.Data.DataRow dr;
        foreach(var row in rowdata)
        {
            dr = DT.NewRow();
            // Each value is placed by column key, so a row only needs the columns that cell
            // reported.
            foreach(var kv in row) dr[kv.Key] = kv.Value;
            DT.Rows.Add(dr);
        }

        dataGrid.DataSource = DT;
        // Header texts are set after binding, so the grid shows captions instead of column keys.
        foreach(var kv in dimensions) dataGrid.Columns[kv.Key].HeaderText = kv.Value;
        foreach(var kv in measures) dataGrid.Columns[kv.Key].HeaderText = kv.Value;
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.DataGridView dataGrid;
    private void InitializeComponent()
    {
        panel1 = new System.Windows.Forms.Panel();
        button1 = new System.Windows.Forms.Button();
        dataGrid = new System.Windows.Forms.DataGridView();
        panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
        SuspendLayout();
        //
        //panel1
        //
        panel1.Controls.Add(button1);
        panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        panel1.Location = new System.Drawing.Point(0, 88);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(630, 49);
        panel1.TabIndex = 0;
        //
        //button1
        //
        button1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        button1.Location = new System.Drawing.Point(543, 14);
        button1.Name = "button1";
        button1.Size = new System.Drawing.Size(75, 23);
        button1.TabIndex = 0;
        button1.Text = RadarUtils.GetResStr("rsClose");
        button1.UseVisualStyleBackColor = true;
        button1.Click += button1_Click;
        //
        //dataGrid
        //
        dataGrid.AllowUserToAddRows = false;
        dataGrid.AllowUserToDeleteRows = false;
        dataGrid.AllowUserToOrderColumns = true;
        dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
        dataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
        dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        dataGrid.Location = new System.Drawing.Point(0, 0);
        dataGrid.Name = "dataGrid";
        dataGrid.ReadOnly = true;
        dataGrid.RowHeadersVisible = false;
        dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        dataGrid.Size = new System.Drawing.Size(630, 88);
        dataGrid.TabIndex = 1;
        //
        //rsShowUnderlyingData
        //
        AcceptButton = button1;
        AutoScaleDimensions = new System.Drawing.SizeF(6, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(630, 137);
        Controls.Add(dataGrid);
        Controls.Add(panel1);
        Name = "rsShowUnderlyingData";
        Text = RadarUtils.GetResStr("mnShowUnderlying");
        panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
        ResumeLayout(false);
    }
}
}
