/*
 * Builds a dialog around a new TLines3D made from the passed value and edits it in a docked
 * property grid. The dialog's result comes only from the two buttons' DialogResult values, and the
 * edited value is read back through Lines3D.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// The design-time dialog of a TLines3D value: its line colours in a property list, with OK
    /// and Cancel. The edited copy is Lines3D.
    /// </summary>
    internal class GridEditorLines3D : Form
    {
        private readonly TLines3D FLines3D;

        public GridEditorLines3D(TLines3D ALines3D)
        {
            // A null value starts from an empty TLines3D. When All is set, that one list is used
            // instead of the four sides, so a value set for all sides keeps that form in the copy.
            if (ALines3D == null)
                FLines3D = new TLines3D();
            else if (ALines3D.All != null)
                FLines3D = new TLines3D(ALines3D.All);
            else
                FLines3D = new TLines3D(ALines3D.Left, ALines3D.Top, ALines3D.Right, ALines3D.Bottom);

            Text = "Lines3D";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 300);
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = FLines3D;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 32;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            // In a right-to-left flow the first control added sits rightmost, so Cancel lands to
            // the right of OK.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(grid);
            Controls.Add(buttons);
            // With AcceptButton and CancelButton set, Enter and Escape close the dialog with the
            // same results as the buttons.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public TLines3D Lines3D
        {
            get { return FLines3D; }
        }
    }
}
