using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Picks the alignment of a text in its box: nine buttons, one for each horizontal and vertical
    /// placement. StringFormat, Alignment and LineAlign give the choice (the given format's
    /// alignment when the dialog is cancelled).
    /// </summary>
    internal class rsAlignEditor : TDialogOKCancel
    {
        private readonly StringFormat fStringFormat;

        public rsAlignEditor(StringFormat AStringFormat)
        {
            fStringFormat = (StringFormat)AStringFormat.Clone();
            TableLayoutPanel grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3, Padding = new Padding(8) };
            StringAlignment[] values = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int row = 0; row < 3; row++)
            {
                grid.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3f));
                grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
                for (int col = 0; col < 3; col++)
                {
                    StringAlignment h = values[col], v = values[row];
                    RadioButton rb = new RadioButton { Appearance = Appearance.Button, Dock = DockStyle.Fill, Text = "Ab", TextAlign = ToContent(h, v) };
                    rb.Checked = fStringFormat.Alignment == h && fStringFormat.LineAlignment == v;
                    rb.CheckedChanged += delegate
                    {
                        if (!rb.Checked) return;
                        fStringFormat.Alignment = h;
                        fStringFormat.LineAlignment = v;
                    };
                    grid.Controls.Add(rb, col, row);
                }
            }
            Controls.Add(grid);
            Controls.SetChildIndex(grid, 0);
            ClientSize = new Size(200, 190);
            Text = RadarUtils.GetResStr("exprt_StyleAlign");
            btnCancel.Click += delegate { fStringFormat.Alignment = AStringFormat.Alignment; fStringFormat.LineAlignment = AStringFormat.LineAlignment; };
        }

        private static ContentAlignment ToContent(StringAlignment AHorizontal, StringAlignment AVertical)
        {
            int h = (int)AHorizontal, v = (int)AVertical;
            return (ContentAlignment)(1 << (v * 4 + h));
        }

        /// <summary>Shows the dialog.</summary>
        internal void ShowEditor()
        {
            ShowDialog();
        }

        internal StringFormat StringFormat
        {
            get { return fStringFormat; }
        }

        internal StringAlignment Alignment
        {
            get { return fStringFormat.Alignment; }
        }

        internal StringAlignment LineAlign
        {
            get { return fStringFormat.LineAlignment; }
        }
    }
}
