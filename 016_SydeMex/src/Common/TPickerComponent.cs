/*
 * A popup color chooser built as a UserControl: ten color columns, each a base swatch above five
 * generated shades, a row of ten single standard swatches, and a button that opens the system
 * color dialog. TColorPalit objects hold each column's colors and positions, and the two
 * TbuffPanel paint handlers ask them to draw. A swatch under the mouse while painting becomes
 * SelectColor, which raises OnSelectedColorChanged. Mouse moves invalidate both panels, so
 * hovering keeps reselecting. A press on a panel marks the result OK, while a press on the header,
 * labels, background or close button restores the start color; each then raises OnCloseNeed so the
 * host can hide the control. Shade strength comes from the static scrollvalue shared by all
 * pickers, so the scroll bar handler rebuilds the palettes after changing it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;

namespace SydeMex.Common
{
    internal class TPickerComponent : UserControl
    {
        /// <summary>
        /// Swatch edge in pixels; the positions and sizes below are built from this and bnd.
        /// </summary>
        internal static int widthonce = 12;
        /// <summary>
        /// Gap in pixels between swatches and around the grid edges.
        /// </summary>
        internal static int bnd = 4;
        /// <summary>
        /// Number of columns; AddPalits indexes both lists from 0 to count-1, so each list needs at
        /// least this many entries.
        /// </summary>
        internal static int count = 10;
        /// <summary>
        /// Swatches per custom column: the base color plus countpalit-1 generated shades.
        /// </summary>
        internal static int countpalit = 6;
        internal static int[] RowLimiter = new int[countpalit - 1];
        internal static int[] ColLimiter = new int[count - 1];
        /// <summary>
        /// Static, so it is shared by every picker and kept between openings; Colors reads it when
        /// a palette is built, and Init copies it back into the scroll bar.
        /// </summary>
        internal static int scrollvalue = 12;
        internal List<TColorPalit> Custom;
        internal List<TColorPalit> Standard;


        public TPickerComponent()
        {
            InitializeComponent();
            Init();
        }

        public void Init()
        {
            Custom = new List<TColorPalit>();
            Standard = new List<TColorPalit>();
            AddPalits();

            // Ten 12-pixel swatches with eleven 4-pixel gaps come to 164, plus the scroll bar and
            // one more gap; with the 15-pixel bar set in InitializeComponent the width is 183.
            var width = widthonce * count + bnd * (count + 1) + vScrollBar1.Width + bnd;
            // Six swatches plus three gaps gives 72+12=84, matching TColorPalit.Paint: the base
            // runs from y 4 to 16, then a gap, five shades from 20 to 80, and a bottom gap.
            var height = widthonce * countpalit + (3 * bnd);

            vScrollBar1.Value = scrollvalue;
            pnCustom.MinimumSize = new Size(width, height);
            pnCustom.Size = pnCustom.MinimumSize;
            // The standard row is one swatch high with a gap above and below, 20 pixels.
            pnStandard.MinimumSize = new Size(width, widthonce + 2 * bnd);
            // Lays out the flow panel with the new minimum sizes so its measured size can set the
            // control size below.
            flpnBack.PerformLayout();
            flpnBack.Location = new Point(0, 0);
            Width = flpnBack.Width - 2;
            Height = flpnBack.Height - 2;

            label4.Text = RadarUtils.GetResStr("rsStandardColors");
            label3.Text = RadarUtils.GetResStr("rsCustomColors");
            btnOtherColor.Text = RadarUtils.GetResStr("rsOtherColors");
        }

        private void AddPalits()
        {
            // Clearing makes the method repeatable, since the scroll handler calls it again after
            // scrollvalue changes.
            Custom.Clear();
            Standard.Clear();

            Custom.Add(new TColorPalit(this, SystemColors.ControlText));
            Custom.Add(new TColorPalit(this, SystemColors.ControlDark));
            Custom.Add(new TColorPalit(this, SystemColors.ActiveCaption));
            Custom.Add(new TColorPalit(this, Color.SlateBlue));
            Custom.Add(new TColorPalit(this, Color.DodgerBlue));
            Custom.Add(new TColorPalit(this, Color.IndianRed));
            Custom.Add(new TColorPalit(this, Color.SeaGreen));
            Custom.Add(new TColorPalit(this, Color.DarkKhaki));
            Custom.Add(new TColorPalit(this, Color.Peru));
            Custom.Add(new TColorPalit(this, Color.Gold));

            Standard.Add(new TColorPalit(this, Color.Black, true));
            Standard.Add(new TColorPalit(this, Color.White, true));
            Standard.Add(new TColorPalit(this, Color.Red, true));
            Standard.Add(new TColorPalit(this, Color.Orange, true));
            Standard.Add(new TColorPalit(this, Color.Yellow, true));
            Standard.Add(new TColorPalit(this, Color.FromArgb(255, 0, 255, 0), true));
            Standard.Add(new TColorPalit(this, Color.SkyBlue, true));
            Standard.Add(new TColorPalit(this, Color.DeepSkyBlue, true));
            Standard.Add(new TColorPalit(this, Color.Blue, true));
            Standard.Add(new TColorPalit(this, Color.Violet, true));

            for (var i = 0; i < count; i++)
            {
                // Column i sits at x = 4 + 16*i, so the last column (i=9) spans 148 to 160; both
                // lists use the same x values, each in its own panel's coordinates.
                Custom[i].Location = new Point(bnd + i * (widthonce + bnd), bnd);
                Standard[i].Location = new Point(bnd + i * (widthonce + bnd), bnd);
            }
        }

        public event EventHandler OnCloseNeed;

        protected virtual void CloseNeed(EventArgs e)
        {
            if (OnCloseNeed != null)
                OnCloseNeed(this, e);
        }

        /// <summary>
        /// Wired to the header, labels and background: a press there cancels by restoring the
        /// opening color, which raises OnSelectedColorChanged if hover had changed it, then asks
        /// the host to close.
        /// </summary>
        void TPickerComponent_MouseDown(object sender, MouseEventArgs e)
        {
            SelectColor = _StartColor;
            CloseNeed(EventArgs.Empty);
        }


        internal DialogResult _DialogResult;
        internal Color _SelectColor;
        internal Color _StartColor;
        /// <summary>
        /// Resets state for a new session and places the control at the cursor's screen position;
        /// it returns at once, so the result is the Cancel set here, and later handlers update
        /// _DialogResult and SelectColor.
        /// </summary>
        public DialogResult ShowDialog(Color AColor)
        {
            _DialogResult = DialogResult.Cancel;

            _SelectColor = AColor;
            _StartColor = AColor;


            Location = MousePosition;
            return _DialogResult;
        }

        /// <summary>
        /// The setter raises OnSelectedColorChanged only when the value differs, so repeated
        /// repaints over the same swatch don't repeat the event.
        /// </summary>
        public Color SelectColor
        {
            get
            {
                return _SelectColor;
            }
            set
            {
                if (_SelectColor != value)
                {
                    _SelectColor = value;
                    ColorChange(new TEventColorChangeArgs(value));
                }
            }
        }
    
        /// <summary>
        /// Handles presses on both swatch panels; the hover repaint has already made the swatch
        /// under the cursor SelectColor, so this only marks OK and asks to close.
        /// </summary>
        void pnCustom_MouseDown(object sender, MouseEventArgs e)
            {
                _DialogResult = DialogResult.OK;
                CloseNeed(EventArgs.Empty);
            }

            /// <summary>
            /// Shared by both panels; invalidating both makes each repaint and rerun the hover test
            /// in DrawRect, which is how moving the mouse changes SelectColor.
            /// </summary>
            void panel_MouseMove(object sender, MouseEventArgs e)
            {
                pnCustom.Invalidate();
                pnStandard.Invalidate();
            }

            /// <summary>
            /// Cursor position in the client coordinates of whichever panel is painting; each paint
            /// handler sets it before its palettes' DrawRect calls compare against it.
            /// </summary>
            internal Point MouseLocation;

            void pnStandard_Paint(object sender, PaintEventArgs e)
            {
                var pnt = Control.MousePosition;
                MouseLocation = pnStandard.PointToClient(pnt);
                var rects = new List<Rectangle>();
                foreach (var ps in Standard)
                {
                    rects.AddRange(ps.Paint(e.Graphics, SelectColor));
                }

                // Outlines are drawn in a second pass after every swatch is filled, so a later
                // neighbor's fill cannot cover the outline that DrawSelected extends one pixel
                // beyond the swatch.
                foreach (var rect in rects)
                {
                    TColorPalit.DrawSelected(e.Graphics, rect);
                }
            }

            void pnCustom_Paint(object sender, PaintEventArgs e)
            {
                var pnt = Control.MousePosition;
                MouseLocation = pnCustom.PointToClient(pnt);
                var rects = new List<Rectangle>();
                foreach (var ps in Custom)
                {
                    rects.AddRange(ps.Paint(e.Graphics, SelectColor));
                }

                foreach (var rect in rects)
                {
                    TColorPalit.DrawSelected(e.Graphics, rect);
                }
            }

            /// <summary>
            /// Only OK in the system dialog applies its color; the picker closes only when the
            /// color ends up different, so cancelling or picking the same color leaves it open.
            /// </summary>
            void pnLoad_Click(object sender, EventArgs e)
            {
                ColorDialog cd = new ColorDialog();
                cd.AllowFullOpen = true;
                var _old = SelectColor;
                cd.Color = SelectColor;
                if (cd.ShowDialog() == DialogResult.OK)
                {
                    _DialogResult = DialogResult.OK;
                    SelectColor = cd.Color;
                }

                if (SelectColor != _old)
                    CloseNeed(EventArgs.Empty);
            }

            public event TEventColorChange OnSelectedColorChanged;

            protected virtual void ColorChange(TEventColorChangeArgs e)
            {
                if (OnSelectedColorChanged != null)
                    OnSelectedColorChanged(this, e);
            }


            /// <summary>
            /// Stores the position in the shared static and rebuilds all palettes, because shades
            /// are computed at construction; Invalidate(true) also repaints the child panels.
            /// </summary>
            void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
            {
                scrollvalue = vScrollBar1.Value;
                AddPalits();
                Invalidate(true);

            }


        /// <summary>
        /// Creates the Normal renderer on first paint when visual styles are available; without
        /// them it draws an X from (4,4) to (width-6,width-6), which is (4,4)-(10,10) on the square
        /// 16-pixel button.
        /// </summary>
        void btnClose_Paint(object sender, PaintEventArgs e)
            {
                if ((_renderer == null) && (VisualStyleRenderer.IsSupported))
                {
                    _renderer = new VisualStyleRenderer(VisualStyleElement.Window.CloseButton.Normal);
                }

                if (_renderer == null)
                {
                    var g = e.Graphics;
                    var pen = new Pen(SystemColors.ControlText, 2);
                    g.DrawLine(pen, 4, 4, btnClose.Width - 6, btnClose.Width - 6);
                    g.DrawLine(pen, 4, btnClose.Width - 6, btnClose.Width - 6, 4);
                }
                else
                    _renderer.DrawBackground(e.Graphics, e.ClipRectangle);
            }

            /// <summary>
            /// Wired to MouseUp; acts as a cancel, like TPickerComponent_MouseDown.
            /// </summary>
            void btnClose_Click(object sender, MouseEventArgs e)
            {
                SelectColor = _StartColor;
                CloseNeed(EventArgs.Empty);
            }

            /// <summary>
            /// The enter, leave and down handlers only swap the renderer's close-button state;
            /// btnClose_Paint draws with whichever one is current.
            /// </summary>
            void btnClose_MouseEnter(object sender, EventArgs e)
            {
                if (VisualStyleRenderer.IsSupported)
                {
                    _renderer = new VisualStyleRenderer(VisualStyleElement.Window.CloseButton.Hot);
                }
            }

            void btnClose_MouseLeave(object sender, EventArgs e)
            {
                if (VisualStyleRenderer.IsSupported)
                {
                    _renderer = new VisualStyleRenderer(VisualStyleElement.Window.CloseButton.Normal);
                }
            }

            private void btnClose_MouseDown(object sender, MouseEventArgs e)
            {
                if (VisualStyleRenderer.IsSupported)
                {
                    _renderer = new VisualStyleRenderer(VisualStyleElement.Window.CloseButton.Pressed);
                }
            }

            /// <summary>
            /// Stays null when visual styles are unsupported, so btnClose_Paint falls back to
            /// drawing lines.
            /// </summary>
            private VisualStyleRenderer _renderer;

            private System.ComponentModel.IContainer _internalComponents;
            private Button btnOtherColor;
            private TbuffPanel pnStandard;
            private Label label4;
            private TbuffPanel pnCustom;
            private Label label3;
            private Panel panel3;
            private FlowLayoutPanel flpnBack;
            private Panel panel1;
            private Button btnClose;
            private VScrollBar vScrollBar1;

            // Clean up any resources being used.
            protected override void Dispose(bool disposing)
            {
                if (disposing && (_internalComponents != null))
                {
                    _internalComponents.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Init later overrides the minimum sizes of pnCustom and pnStandard and the control's
            /// size, so the sizes set here are only starting values.
            /// </summary>
            private void InitializeComponent()
            {
                this.btnOtherColor = new Button();
                this.label4 = new Label();
                this.label3 = new Label();
                this.panel3 = new Panel();
                this.flpnBack = new FlowLayoutPanel();
                this.panel1 = new Panel();
                this.btnClose = new Button();
                this.pnCustom = new TbuffPanel();
                this.vScrollBar1 = new VScrollBar();
                this.pnStandard = new TbuffPanel();
                this.flpnBack.SuspendLayout();
                this.panel1.SuspendLayout();
                this.pnCustom.SuspendLayout();
                this.SuspendLayout();
                // 
                // btnOtherColor
                // 
                this.btnOtherColor.Dock = DockStyle.Top;
                this.btnOtherColor.Location = new Point(3, 164);
                this.btnOtherColor.MinimumSize = new Size(0, 14);
                this.btnOtherColor.Name = "btnOtherColor";
                this.btnOtherColor.Size = new Size(150, 24);
                this.btnOtherColor.TabIndex = 6;
                this.btnOtherColor.Text = "Other color";
                this.btnOtherColor.UseVisualStyleBackColor = true;
                this.btnOtherColor.Click += new EventHandler(this.pnLoad_Click);
                // 
                // label4
                // 
                this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                this.label4.AutoSize = true;
                this.label4.Location = new Point(3, 122);
                this.label4.Name = "label4";
                this.label4.Size = new Size(81, 13);
                this.label4.TabIndex = 4;
                this.label4.Text = "Standard colors";
                this.label4.MouseDown += new MouseEventHandler(this.TPickerComponent_MouseDown);
                // 
                // label3
                // 
                this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                this.label3.AutoSize = true;
                this.label3.Location = new Point(6, 6);
                this.label3.Name = "label3";
                this.label3.Size = new Size(73, 13);
                this.label3.TabIndex = 2;
                this.label3.Text = "Custom colors";
                this.label3.MouseDown += new MouseEventHandler(this.TPickerComponent_MouseDown);
                // 
                // panel3
                // 
                this.panel3.AutoSize = true;
                this.panel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                this.panel3.Dock = DockStyle.Top;
                this.panel3.Location = new Point(3, 26);
                this.panel3.Name = "panel3";
                this.panel3.Size = new Size(150, 0);
                this.panel3.TabIndex = 1;
                // 
                // flpnBack
                // 
                this.flpnBack.AutoSize = true;
                this.flpnBack.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                this.flpnBack.BackColor = Color.Transparent;
                this.flpnBack.BorderStyle = BorderStyle.FixedSingle;
                this.flpnBack.Controls.Add(this.panel1);
                this.flpnBack.Controls.Add(this.panel3);
                this.flpnBack.Controls.Add(this.pnCustom);
                this.flpnBack.Controls.Add(this.label4);
                this.flpnBack.Controls.Add(this.pnStandard);
                this.flpnBack.Controls.Add(this.btnOtherColor);
                this.flpnBack.FlowDirection = FlowDirection.TopDown;
                this.flpnBack.Location = new Point(1, 1);
                this.flpnBack.Margin = new Padding(0);
                this.flpnBack.Name = "flpnBack";
                this.flpnBack.Size = new Size(158, 193);
                this.flpnBack.TabIndex = 10;
                this.flpnBack.MouseDown += new MouseEventHandler(this.TPickerComponent_MouseDown);
                // 
                // panel1
                // 
                this.panel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                this.panel1.Controls.Add(this.btnClose);
                this.panel1.Controls.Add(this.label3);
                this.panel1.Location = new Point(0, 0);
                this.panel1.Margin = new Padding(0);
                this.panel1.Name = "panel1";
                this.panel1.Size = new Size(156, 23);
                this.panel1.TabIndex = 7;
                this.panel1.MouseDown += new MouseEventHandler(this.TPickerComponent_MouseDown);
                // 
                // btnClose
                // 
                this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                this.btnClose.DialogResult = DialogResult.Cancel;
                this.btnClose.Location = new Point(137, 3);
                this.btnClose.Name = "btnClose";
                this.btnClose.Size = new Size(16, 16);
                this.btnClose.TabIndex = 3;
                this.btnClose.UseVisualStyleBackColor = false;
                this.btnClose.MouseLeave += new EventHandler(this.btnClose_MouseLeave);
                this.btnClose.MouseDown += new MouseEventHandler(this.btnClose_MouseDown);
                this.btnClose.MouseEnter += new EventHandler(this.btnClose_MouseEnter);
                this.btnClose.Paint += new PaintEventHandler(this.btnClose_Paint);
                this.btnClose.MouseUp += new MouseEventHandler(this.btnClose_Click);
                // 
                // pnCustom
                // 
                this.pnCustom.Controls.Add(this.vScrollBar1);
                this.pnCustom.Location = new Point(3, 29);
                this.pnCustom.Margin = new Padding(3, 0, 3, 3);
                this.pnCustom.MinimumSize = new Size(150, 90);
                this.pnCustom.Name = "pnCustom";
                this.pnCustom.Padding = new Padding(1, 1, 0, 1);
                this.pnCustom.Size = new Size(150, 90);
                this.pnCustom.TabIndex = 3;
                this.pnCustom.MouseDown += new MouseEventHandler(this.pnCustom_MouseDown);
                this.pnCustom.MouseMove += new MouseEventHandler(this.panel_MouseMove);
                this.pnCustom.Paint += new PaintEventHandler(this.pnCustom_Paint);
                // 
                // vScrollBar1
                // 
                this.vScrollBar1.Dock = DockStyle.Right;
                this.vScrollBar1.Location = new Point(135, 1);
                this.vScrollBar1.Maximum = 32;
                this.vScrollBar1.Name = "vScrollBar1";
                this.vScrollBar1.Size = new Size(15, 88);
                this.vScrollBar1.TabIndex = 0;
                this.vScrollBar1.Value = 12;
                this.vScrollBar1.Scroll += new ScrollEventHandler(this.vScrollBar1_Scroll);
                // 
                // pnStandard
                // 
                this.pnStandard.Dock = DockStyle.Top;
                this.pnStandard.Location = new Point(3, 138);
                this.pnStandard.MinimumSize = new Size(0, 16);
                this.pnStandard.Name = "pnStandard";
                this.pnStandard.Size = new Size(150, 20);
                this.pnStandard.TabIndex = 5;
                this.pnStandard.MouseDown += new MouseEventHandler(this.pnCustom_MouseDown);
                this.pnStandard.MouseMove += new MouseEventHandler(this.panel_MouseMove);
                this.pnStandard.Paint += new PaintEventHandler(this.pnStandard_Paint);
                // 
                // TPickerComponent
                // 
                this.AutoScaleDimensions = new SizeF(6F, 13F);
                this.AutoScaleMode = AutoScaleMode.Font;
                this.AutoSize = true;
                this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                this.ClientSize = new Size(161, 198);
                this.Controls.Add(this.flpnBack);
                this.Name = "TColorPicker";
                this.flpnBack.ResumeLayout(false);
                this.flpnBack.PerformLayout();
                this.panel1.ResumeLayout(false);
                this.panel1.PerformLayout();
                this.pnCustom.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }

    /// <summary>
    /// Carries the newly selected color to OnSelectedColorChanged handlers.
    /// </summary>
    class TEventColorChangeArgs : EventArgs
        {
            Color _AColor;

            public TEventColorChangeArgs(Color AColor)
            {
                _AColor = AColor;

            }

            public Color Color
            {
                get
                {
                    return _AColor;
                }
            }
        }

    /// <summary>
    /// One column of swatches drawn at Location inside a panel of _Picker; painting it also updates
    /// the picker's SelectColor on hover.
    /// </summary>
    class TColorPalit
        {
            private Color _MainColor;
            private Color[] _Colors;
            private Point _Location;
            private List<Rectangle> _focusRects;
            private TPickerComponent _Picker;

            public Point Location { get { return _Location; } set { _Location = value; } }

            /// <summary>
            /// AOnce gives a single swatch, as in the standard row; otherwise the base color plus
            /// countpalit-1 shades derived from the current scrollvalue.
            /// </summary>
            public TColorPalit(TPickerComponent APicker, Color AMainColor, bool AOnce)
            {
                _Picker = APicker;
                _MainColor = AMainColor;
                _focusRects = new List<Rectangle>();
                if (AOnce)
                    _Colors = new Color[] { AMainColor };
                else
                    _Colors = Colors(AMainColor);
            }

            public TColorPalit(TPickerComponent APicker, Color AMainColor)
                : this(APicker, AMainColor, false)
            {
            }

            private Color[] Colors(Color aColor)
            {
                int shades = TPickerComponent.countpalit;

                Color[] Colors = new Color[shades];
                Colors[0] = aColor;

                // black
                float startValue = 0;

                // With scrollvalue 12: (35-12)/32 = 0.71875, times 100 is 71.875, and over 5 steps
                // the increment is 14.375. So j=1 gets factor 4*14.375/100 = 0.575, falling by
                // 0.14375 per step to 0 at j=5; a lower scrollvalue gives larger factors (0.875 at
                // j=1 for scrollvalue 0).
                float increment = (100 * ((35 - TPickerComponent.scrollvalue) / 32f) - startValue) / (shades - 1);
                for (int j = 1; j < shades; j++)
                {
                    Colors[j] = TCommon.ColorBrightUp(aColor, (startValue + (shades - j - 1) * increment) / 100);
                }
                return Colors;
            }

            /// <summary>
            /// Draws the base swatch, skips a bnd gap, then stacks the remaining colors with no
            /// gap; returns the rectangles whose color equals AFocused, which is more than one if
            /// colors repeat.
            /// </summary>
            public Rectangle[] Paint(Graphics g, Color AFocused)
            {
                // Cleared on each call so only this paint's matches are returned.
                _focusRects.Clear();
                // Вывод
                Rectangle rect = new Rectangle(_Location, new Size(TPickerComponent.widthonce, TPickerComponent.widthonce));
                DrawRect(g, rect, _Colors[0], AFocused);

                rect.Y += TPickerComponent.widthonce + TPickerComponent.bnd;
                for (int i = 1; i < _Colors.Length; i++)
                {
                    DrawRect(g, rect, _Colors[i], AFocused);
                    rect.Y += TPickerComponent.widthonce;
                }

                return _focusRects.ToArray();
            }


            /// <summary>
            /// Drawing doubles as hit testing: if MouseLocation falls inside ARect, this swatch's
            /// color becomes SelectColor, which can raise OnSelectedColorChanged while painting.
            /// </summary>
            public void DrawRect(Graphics g, Rectangle ARect, Color AColor, Color AFocused)
            {
                if (ARect.Contains(_Picker.MouseLocation))
                    _Picker.SelectColor = AColor;

                g.FillRectangle(DrawCaches.GetBrush(AColor), ARect);

                if (AColor == AFocused)
                    _focusRects.Add(ARect);
            }

            /// <summary>
            /// Draws a yellow outline on the rectangle, then a blue one a pixel outside it.
            /// </summary>
            public static void DrawSelected(Graphics g, Rectangle ARect)
            {
                Pen pen = new Pen(Brushes.Yellow);
                g.DrawRectangle(pen, ARect);

                ARect.Inflate(1, 1);

                pen = new Pen(Brushes.Blue);
                g.DrawRectangle(pen, ARect);
            }
        }
}
