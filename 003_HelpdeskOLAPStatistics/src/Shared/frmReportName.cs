using System;
using System.Windows.Forms;

/// <summary>
/// Asks for the name a view or report is saved under. strReportName holds the name typed when OK
/// is pressed, and stays empty when the dialog is cancelled.
/// </summary>
public class frmReportName : Form
{
    public string strReportName = "";

    private readonly TextBox txtReportName = new TextBox();

    public frmReportName()
    {
        Label lblName = new Label { Text = "Report name:", AutoSize = true, Location = new System.Drawing.Point(12, 15) };
        txtReportName.SetBounds(100, 12, 220, 20);
        Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        btnOK.SetBounds(164, 45, 75, 23);
        Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        btnCancel.SetBounds(245, 45, 75, 23);
        btnOK.Click += btnOK_Click;
        Controls.AddRange(new Control[] { lblName, txtReportName, btnOK, btnCancel });
        AcceptButton = btnOK;
        CancelButton = btnCancel;
        Text = "Report Name";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new System.Drawing.Size(332, 80);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        strReportName = txtReportName.Text.Trim();
    }
}
