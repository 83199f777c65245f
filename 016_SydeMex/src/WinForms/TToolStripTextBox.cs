using System;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A tool strip text box that reports the Enter key as ReturnPressed (and keeps it out of the
    /// text).
    /// </summary>
    internal class TToolStripTextBox : ToolStripTextBox
    {
        public event EventHandler ReturnPressed;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                ReturnPressed?.Invoke(this, EventArgs.Empty);
            }
            base.OnKeyDown(e);
        }

        /// <summary>The width it is given (as on .NET): Mono's is that of its text, none while it is empty.</summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
        {
            return new System.Drawing.Size(TextBox.Width, base.GetPreferredSize(constrainingSize).Height);
        }
    }
}
