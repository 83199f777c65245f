/*
 * Shows a captioned picker of color gradients with a close button on its right. The constructor
 * builds a header label, an owner-drawn drop-down list and an image button, then sizes the panel
 * to fit them. It also sets LayoutArea, which makes the caption read as back or fore color. Each
 * list item is painted as a left-to-right gradient from its model, and a change to an item's
 * Positions repaints the control. Button clicks surface as CloseClick, the combo box's
 * EditingClick surfaces as EditClick, and selection is forwarded straight to the inner combo box.
 */
using SydeMex.Common;
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;


namespace SydeMex.WinForms
{
    class TMeasureLegend : StackPanel
    {

        TComboBox comboBox;
        ImageButton buttonEdit;
        Label labelHeader;

        public event EventHandler EditClick;
        public event EventHandler CloseClick;

        public TMeasureLegend()
        {
            SetStyle(TCommon.ControlStyles_Control | ControlStyles.DoubleBuffer 
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ContainerControl, true);

            SuspendLayout();

            buttonEdit = new ImageButton()
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Parent = this,
            };

            buttonEdit.Click += new EventHandler(buttonEditImg_Click);
            buttonEdit.Image = TCommonWF.GetResBitmap(@"DeleteX");
            buttonEdit.Padding = new Padding(0, 0, 3, 0);

            labelHeader = new Label()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left,
                Left = 0,
                Top = 2,
            };
            // Set only after labelHeader exists, because the LayoutArea setter writes the caption
            // into it.
            LayoutArea = TLayoutArea.laColor;
            labelHeader.AutoSize = true;
            labelHeader.Parent = this;

            comboBox = new TComboBox()
            {
                Parent = this,
                DrawMode = DrawMode.OwnerDrawFixed,
                DropDownStyle = ComboBoxStyle.DropDownList,
                Padding = new Padding(2, 0, 2, 0),
                IsDropOnlyByButton = true,
            };

            comboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            // Edit requests come from the combo box; buttonEdit's own Click raises CloseClick
            // instead.
            comboBox.EditingClick += new EventHandler(buttonEdit_Click);
            comboBox.Dock = DockStyle.Fill;
            buttonEdit.Dock = DockStyle.Right;
            // Height is the tallest child plus its vertical padding, with the label's height added
            // on top because OnLayout stacks the other controls below the label; e.g. a 21-pixel
            // combo box and a 13-pixel label give 34.
            this.Height = 0;

            foreach (Control c in Controls.Cast<Control>())
            {
                this.Height = Math.Max(this.Height, c.Height + c.Padding.Vertical);
            }

            this.Height += labelHeader.Height;
            ResumeLayout();
        }


        void buttonEdit_Click(object sender, EventArgs e)
        {
            if (EditClick != null)
                EditClick(sender, e);
        }


        public TMeasureLegend(TOLAPControlGeneral AOLAPGrid) : this() 
        {

        }

        void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            // Index -1 means no list item is being drawn, as for an empty selection, so only the
            // background is painted.
            if (e.Index < 0)
                return;

            // Items are expected to be VM_ColorGradient; each one's Model is painted as a
            // left-to-right fill over the item bounds.
            var item = comboBox.Items[e.Index] as VM_ColorGradient;

            TDrawDataAdvanced lDrawData = new TDrawDataAdvanced(new TSettings());
            lDrawData.Gradient = item.Model;
            lDrawData.Rect = e.Bounds;
            lDrawData.FillType = TFillType.gtToRight;
            TDrawRouting.DrawBackground(e.Graphics, lDrawData);

            // Removing before adding keeps a single subscription per item, although this runs on
            // every repaint of that item.
            item.PropertyChanged -= item_PropertyChanged;
            item.PropertyChanged += item_PropertyChanged;
        }

        void item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Positions")
                Refresh();
        }


        void buttonEditImg_Click(object sender, EventArgs e)
        {
            if (CloseClick != null)
                CloseClick(sender, e);
        }

        void buttonEdit_ClickFrm(object sender, EventArgs e)
        {
            if (EditClick != null)
                EditClick(sender, e);
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateSizes();
        }


        private void UpdateSizes()
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Right-docked controls are placed from the right edge leftwards, each taking its
            // width plus horizontal padding, and the fill control gets what remains. For Width 200
            // and a 20-pixel button with right padding 3, the button lands at 177; the combo box,
            // with padding 2 on each side, gets Left 2 and Width 173.
            int x = Width;
            var h = Height;

            var startcontrol = GetFilledControl();

            foreach (Control c in GetOtherControls(DockStyle.Right))
            {
                x -= (c.Width + c.Padding.Horizontal);
                c.Left = x;
            }

            // Clamped at zero when the right-docked controls are wider than the panel.
            x = Math.Max(x, 0);

            if (startcontrol != null)
            {
                startcontrol.SuspendLayout();
                startcontrol.Left = startcontrol.Padding.Left;
                startcontrol.Width = x - startcontrol.Padding.Horizontal;
            }

            if (labelHeader != null)
            {
                foreach (Control c in Controls.Cast<Control>())
                {
                    if (labelHeader != c)
                    {
                        var ch = c.Height + c.Padding.Vertical;
                        // Centers each control vertically in the band below the header label, then
                        // shifts it down by its own top padding.
                        c.Top = (this.Height - labelHeader.Height - ch) / 2 + c.Padding.Top + labelHeader.Height;
                    }
                }

                labelHeader.Left = 0;
                labelHeader.Top = 0;
            }

            if (startcontrol != null)
            {
                startcontrol.ResumeLayout();
            }

        }

        public int SelectedIndex
        {
            get { return comboBox.SelectedIndex; }
            set
            {
                // Skips the assignment when that index is already selected.
                if (comboBox.SelectedIndex == value) return;
                
                comboBox.SelectedIndex = value;
            }
        }

        public ComboBox.ObjectCollection Items
        {
            get { return comboBox.Items; }
        }

        public VM_ColorGradient SelectedItem
        {
            get { return comboBox.SelectedItem as VM_ColorGradient; }
        }

        /// <summary>
        /// Handlers are attached to the inner combo box, so the sender they receive is that combo
        /// box, not this legend.
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            add { comboBox.SelectedIndexChanged += value; }
            remove { comboBox.SelectedIndexChanged -= value; }
        }


        TLayoutArea FLayoutArea = TLayoutArea.laNone;


        public TLayoutArea LayoutArea
        {
            get { return FLayoutArea; }
            set
            {
                if (FLayoutArea == value) return;
                FLayoutArea = value;

                // Only laColor and laColorFore have a caption; any other value throws
                // ArgumentOutOfRangeException.
                switch (LayoutArea)
                {
                    case TLayoutArea.laColor:
                        labelHeader.Text = RadarUtils.GetResStr("rsBackColor");
                        break;

                    case TLayoutArea.laColorFore:
                        labelHeader.Text = RadarUtils.GetResStr("rsForeColor");
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("Unexpected value of LayoutArea");

                }
            }
        }
    }
}
