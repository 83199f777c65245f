/*
 * Lets the user enter an ADOMD connection string, press Connect to list the cubes that connection
 * exposes, and pick one. Show preloads the text box, lists the cubes once before the dialog opens,
 * reselects the given cube if it is still listed, and writes both values back only on OK.
 * ListCubes serves both the Connect button and Show and rebuilds the list each time.
 */
namespace SydeMex.WinForms.MSAS.Design
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.AnalysisServices.AdomdClient;

    /// <summary>
    /// The dialog that picks a TMDCube's connection: the connection string, then one of the cubes
    /// the connection lists.
    /// </summary>
    public class MDConnectionEditor : Form
    {
        private readonly TextBox tbConnection = new TextBox { Dock = DockStyle.Top };
        /// <summary>
        /// DropDownList style limits the choice to listed cube names, so free text cannot be
        /// entered.
        /// </summary>
        private readonly ComboBox cbCube = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Label lbMessage = new Label { Dock = DockStyle.Fill };

        public MDConnectionEditor()
        {
            Text = "Connection to an OLAP cube";
            ClientSize = new Size(520, 170);
            StartPosition = FormStartPosition.CenterParent;
            Button connect = new Button { Text = "Connect", Dock = DockStyle.Top };
            connect.Click += (s, e) => ListCubes();
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // Docked controls added later take the outer edges first, so this reverse order puts
            // the button strip at the bottom, then the caption, text box, Connect button and cube
            // list from the top down, with the message label filling the rest.
            Controls.Add(lbMessage);
            Controls.Add(cbCube);
            Controls.Add(connect);
            Controls.Add(tbConnection);
            Controls.Add(new Label { Text = "Connection string:", Dock = DockStyle.Top });
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Fills the cube list from the connection; a failed connection shows its message.</summary>
        private void ListCubes()
        {
            // Clearing first means a failed connection leaves an empty list rather than cubes from
            // an earlier string.
            cbCube.Items.Clear();
            lbMessage.Text = "";
            try
            {
                // The using block closes the connection even when Open or the cube listing throws.
                using (AdomdConnection c = new AdomdConnection(tbConnection.Text))
                {
                    c.Open();
                    foreach (CubeDef cube in c.Cubes)
                        cbCube.Items.Add(cube.Name);
                }
                if (cbCube.Items.Count > 0) cbCube.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                lbMessage.Text = e.Message;
            }
        }

        /// <summary>Edits the connection and the cube; false when the user cancels.</summary>
        public static bool Show(ref string ConnectionString, ref string CubeName)
        {
            using (MDConnectionEditor fm = new MDConnectionEditor())
            {
                fm.tbConnection.Text = ConnectionString;
                fm.ListCubes();
                // A saved cube that the connection no longer lists is ignored, leaving the first
                // cube selected.
                if (!string.IsNullOrEmpty(CubeName) && fm.cbCube.Items.Contains(CubeName))
                    fm.cbCube.SelectedItem = CubeName;
                if (fm.ShowDialog() != DialogResult.OK) return false;
                ConnectionString = fm.tbConnection.Text;
                // With no cube listed, SelectedItem is null and the name becomes an empty string.
                CubeName = fm.cbCube.SelectedItem as string ?? "";
                return true;
            }
        }
    }
}
