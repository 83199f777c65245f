/*
 * A modal picker that edits a private copy of a StringFormat's horizontal and vertical alignment
 * through a 3-by-3 grid of radio buttons. The constructor clones the given format and checks the
 * button whose column matches Alignment and whose row matches LineAlignment. ShowEditor shows the
 * dialog and, on OK, writes the checked button's position back into the copy. The caller's own
 * StringFormat is never changed, so the result must be read from StringFormat, Alignment or
 * LineAlign after ShowEditor returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The alignment picker of the export settings dialog: nine buttons, one for each place of the
    /// text in its box (left/centre/right by top/middle/bottom). Cancelling keeps the alignment.
    /// </summary>
    internal class rsAlignEditor : IcForm
    {
        private readonly StringFormat FStringFormat;
        /// <summary>
        /// Indexed [row, column], where the row is the LineAlignment value and the column is the
        /// Alignment value.
        /// </summary>
        private readonly RadioButton[,] FButtons = new RadioButton[3, 3];

        public rsAlignEditor(StringFormat AStringFormat)
        {
            // Cloning leaves the caller's object unchanged; the edited copy is what StringFormat
            // returns later.
            FStringFormat = (StringFormat)AStringFormat.Clone();
            Text = RadarUtils.GetResStr("exprt_Alignment");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(180, 150);

            TableLayoutPanel grid = new TableLayoutPanel();
            grid.ColumnCount = 3;
            grid.RowCount = 3;
            grid.Bounds = new Rectangle(10, 10, 160, 96);
            grid.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            for (int i = 0; i < 3; i++)
            {
                grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
                grid.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3f));
            }
            for (int line = 0; line < 3; line++)
                for (int text = 0; text < 3; text++)
                {
                    RadioButton b = new RadioButton();
                    b.Anchor = AnchorStyles.None;
                    b.AutoSize = true;
                    // StringAlignment has Near = 0, Center = 1 and Far = 2, so a cell index casts
                    // straight to an alignment. For Alignment Far and LineAlignment Center, only
                    // the button in row 1, column 2 starts checked.
                    b.Checked = (int)FStringFormat.Alignment == text && (int)FStringFormat.LineAlignment == line;
                    FButtons[line, text] = b;
                    // All nine buttons share the grid as their container, so WinForms keeps at
                    // most one of them checked at a time.
                    grid.Controls.Add(b, text, line);
                }
            Controls.Add(grid);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Bounds = new Rectangle(10, 116, 75, 24);
            Button cancel = new Button();
            cancel.Text = RadarUtils.GetResStr("exprt_Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Bounds = new Rectangle(95, 116, 75, 24);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Shows the picker; when it is confirmed, StringFormat takes the chosen alignment.
        /// </summary>
        public void ShowEditor()
        {
            if (ShowDialog() != DialogResult.OK)
                return;
            // At most one button is checked, so the copy is written at most once. If none is
            // checked, the copy keeps its alignment.
            for (int line = 0; line < 3; line++)
                for (int text = 0; text < 3; text++)
                    if (FButtons[line, text].Checked)
                    {
                        FStringFormat.Alignment = (StringAlignment)text;
                        FStringFormat.LineAlignment = (StringAlignment)line;
                    }
        }

        public StringFormat StringFormat
        {
            get { return FStringFormat; }
        }

        public StringAlignment Alignment
        {
            get { return FStringFormat.Alignment; }
        }

        public StringAlignment LineAlign
        {
            get { return FStringFormat.LineAlignment; }
        }
    }
}
