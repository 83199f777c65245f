/*
 * Shows one measure as a row holding its display name and two image buttons inside an auto-sizing
 * three-column table. The measure travels in Tag and is read back through Model, and the grid
 * passed to the constructor supplies the button image. The buttons show message boxes when
 * clicked. The panel grows in height to fit whichever child triggers a layout.
 */
using SydeMex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    class TMeasurePanel : Panel
    {

        SydeMex.WinForms.Grid.TOLAPGridObsolete FOLAPGrid;
        TableLayoutPanel mainLayout;

        /// <summary>
        /// Null when Tag isn't a TMeasure.
        /// </summary>
        TMeasure Model { get { return Tag as TMeasure; } }

        /// <summary>
        /// Yields the table's children that are Button instances, in the order the table holds
        /// them.
        /// </summary>
        public IEnumerable<Control> Buttons { get {
            return mainLayout.Controls.OfType<Button>().Cast<Control>(); } }


        public TMeasurePanel()
        {
            // With GrowStyle AddColumns, the table adds columns if more controls arrive than its
            // three auto-sized columns hold; the constructor fills one control per column in row
            // 0.
            mainLayout = new TableLayoutPanel()
            {
                Parent = this,
                Dock = DockStyle.Fill,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                GrowStyle = TableLayoutPanelGrowStyle.AddColumns,
            };

            mainLayout.ColumnStyles.Add(new ColumnStyle());
            mainLayout.ColumnStyles[0].SizeType = SizeType.AutoSize;
            mainLayout.ColumnStyles.Add(new ColumnStyle());
            mainLayout.ColumnStyles[1].SizeType = SizeType.AutoSize;
            mainLayout.ColumnStyles.Add(new ColumnStyle());
            mainLayout.ColumnStyles[2].SizeType = SizeType.AutoSize;


            this.Height = 10;
            
        }


        public TMeasurePanel(TMeasure AMeasure, TOLAPGridObsolete ATOLAPGrid) : this()
        {
            // Tag must be set before the label is built, since Model reads it for DisplayName.
            Tag = AMeasure;
            FOLAPGrid = ATOLAPGrid;

            var lbl = new Label()
            {
                Text = Model.DisplayName,
                Dock = DockStyle.Left,
                AutoSize = true,
            };
            mainLayout.Controls.Add(lbl, 0, 0);

            var butFilter = new ImageButton()
            {
                Margin = new Padding(3),
                Dock = DockStyle.Right,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
            };
            butFilter.Click += new EventHandler(butFilter_Click);
            // Both buttons take the same image from the grid's settings, so ATOLAPGrid must not be
            // null.
            butFilter.Image = FOLAPGrid.OLAPGridSettingsGeneral.ButtonNotFilteredFocused;

            mainLayout.Controls.Add(butFilter, 1, 0);

            butFilter = new ImageButton()
            {
                Margin = new Padding(3),
                Dock = DockStyle.Right,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
            };
            butFilter.Click += new EventHandler(butClose_Click);
            butFilter.Image = FOLAPGrid.OLAPGridSettingsGeneral.ButtonNotFilteredFocused;

            mainLayout.Controls.Add(butFilter, 2, 0);
            
        }

        void butFilter_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Filter");
        }

        void butClose_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Close");
        }



        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            // Layouts the panel raises about itself are ignored. For a child, Height becomes at
            // least that child's height plus 10 and is never reduced here; e.g. a 23-pixel button
            // lifts a 10-pixel panel to 33.
            if (levent.AffectedControl == this) return;

            Height = Math.Max(Height, levent.AffectedControl.Height + 10);

        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Each size change resets every button's margin to 3 pixels on all sides; the reversed
            // order has no effect on the result.
            foreach (Control c in Buttons.Reverse())
            {
                c.Margin = new Padding(3);
            }

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return base.GetPreferredSize(proposedSize);
        }


    }
}
