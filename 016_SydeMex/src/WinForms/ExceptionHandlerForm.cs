using System;
using System.Drawing;
using System.Windows.Forms;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Shows an error to the user: its message, and the full details (type and stack) below it.
    /// </summary>
    internal class ExceptionHandlerForm : Form
    {
        private ExceptionHandlerForm(Exception ex)
        {
            Text = "Error";
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(520, 300);

            Label message = new Label();
            message.Text = ex.Message;
            message.SetBounds(12, 12, 496, 40);
            Controls.Add(message);

            TextBox details = new TextBox();
            details.Multiline = true;
            details.ReadOnly = true;
            details.ScrollBars = ScrollBars.Both;
            details.Text = ex.ToString();
            details.SetBounds(12, 56, 496, 196);
            Controls.Add(details);

            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.OK;
            close.SetBounds(420, 262, 88, 26);
            Controls.Add(close);
            AcceptButton = close;
            CancelButton = close;
        }

        internal static void ShowException(Exception ex)
        {
            using (ExceptionHandlerForm form = new ExceptionHandlerForm(ex))
                form.ShowDialog();
        }
    }
}
