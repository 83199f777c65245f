/*
 * Provides a menu item that draws itself from a TDrawDataAdvanced built from TSettings instead of
 * the standard ToolStrip drawing, and owns a TToolStripDropDown whose child items it stacks into a
 * single column. The constructor is private, so items are built through the static GetMenuItem
 * factories. These assign Settings, SettingsSelect and the optional image-border settings first,
 * then set Image and/or Text, whose setters write into DrawData and resize the item. Inside a
 * drop-down with standard layout off (table mode), Bounds and painting follow FixedBounds, set
 * through BoundsToField. Before its own drop-down opens, RefreshDropDownSize stacks the visible
 * children and gives them a shared width.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SydeMex.Common;
using System.Reflection;
using System.Reflection.Emit;
using System.Linq;

namespace SydeMex.WinForms
{
    internal class TddMenuItem : ToolStripMenuItem, IDrawDataItem, IHiddenableItem, ISettingsSelect
    {
        /// <summary>
        /// Private bounds field of ToolStripItem, looked up once by reflection; BoundsToField
        /// writes it in table mode so the base class holds the same rectangle as FixedBounds.
        /// </summary>
        private static FieldInfo bounds = typeof(ToolStripItem).GetField("bounds", BindingFlags.Instance | BindingFlags.NonPublic);
        /// <summary>
        /// Rectangle assigned through BoundsToField; in table mode it replaces base.Bounds and is
        /// the area painted.
        /// </summary>
        Rectangle FixedBounds = new Rectangle();
        Size FixedSize = new Size(8, 0);
        int fixedHeight = 0;
        int IncreaseHeight = 0;
        /// <summary>
        /// Spacing in pixels added around items and drawn areas throughout sizing; the worked
        /// examples below use its initial value of 2.
        /// </summary>
        int IncreaseHeight2 = 2;
        /// <summary>
        /// Largest drop-down height reached in RefreshDropDownSize by any instance, shared across
        /// all of them.
        /// </summary>
        private static int maxIValue = 0;
        public static bool Open;

        /// <summary>
        /// True when the owner is a TToolStripDropDown with standard layout off, like the drop-down
        /// built in the constructor; switches painting and Bounds to the FixedBounds path.
        /// </summary>
        public bool IsTable
        {
            get { var d = Owner as TToolStripDropDown; return d != null && !d.LayoutStandard; }
        }

        internal void OnClick()
        {
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // In table mode the base painting is skipped and the background is drawn from DrawData
            // placed at FixedBounds.
            if (IsTable)
            {
                DrawData.Rect = BoundsToField;
                TDrawRouting.DrawBackground(e.Graphics, this.DrawData);
            }
            else
            {
                base.OnPaint(e);
            }
        }

        public override Rectangle Bounds
        {
            get
            {
                if (IsTable)
                {
                    var res = FixedBounds;
                    // Before BoundsToField has been set, a 1x1 rectangle is reported instead of an
                    // empty one.
                    if (res.IsEmpty) return new Rectangle(0, 0, 1, 1);
                    return res;
                }
                return base.Bounds;
            }
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            if (IsTable)
                return base.GetPreferredSize(constrainingSize);
            var tmp = base.GetPreferredSize(constrainingSize);
            // Outside table mode the item is widened to at least its parent's width.
            tmp.Width = Math.Max(this.Size.Width, this.Parent.Width);
            return tmp;
        }

        public Rectangle BoundsToField
        {
            get { return FixedBounds; }
            set
            {
                // SetBounds runs first so the base layout sees the rectangle; the reflection write
                // afterwards makes the stored field match it in table mode.
                this.SetBounds(value);
                FixedBounds = value;
                if (IsTable)
                    bounds.SetValue(this, value);
            }
        }

        protected override void SetBounds(Rectangle rect)
        {
            base.SetBounds(rect);
        }

        protected override void OnBoundsChanged()
        {
            base.OnBoundsChanged();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        }

        private TddMenuItem(TSettings DropDownSettings)
            : base()
        {
            // The Paint handler adds the border around the image on top of the base drawing.
            Paint += new PaintEventHandler(this.TDropDownMenuItem_Paint);

            DropDown = TToolStripDropDown.GetToolStripDropDownMenu(DropDownSettings);
            // Heights are checked just before the drop-down shows, so items added after
            // construction are measured.
            DropDown.Opening += new System.ComponentModel.CancelEventHandler(DropDownOpening);
            (DropDown as TToolStripDropDown).LayoutStandard = false;

            // Size is set explicitly by the Text and Image setters, so automatic sizing is off.
            AutoSize = false;
        }

        void DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Refreshes only when the drop-down is shorter than the larger of fixedHeight and
            // IncreaseHeight; a taller drop-down keeps its height.
            if (DropDown.Height < Math.Max(fixedHeight, IncreaseHeight))
                RefreshDropDownSize();
            else if (DropDown.Height > Math.Max(IncreaseHeight, fixedHeight))
            {
                var h = Math.Max(IncreaseHeight, fixedHeight);
                DropDown.Height = Math.Max(DropDown.Height, h);
            }
        }

        /// <summary>
        /// Stacks the drop-down's items in two passes: the first adds height plus 2 for each
        /// visible IHiddenableItem and finds the widest such item, hidden ones included; the second
        /// gives every visible item that width. For visible items 20 and 30 high and 100 and 120
        /// wide, height grows by 22 + 32 = 54, m becomes 122, each DrawData.Rect becomes 120 wide
        /// and 2 taller, each item ends 120 wide, and the drop-down is 122 wide.
        /// </summary>
        public void RefreshDropDownSize()
        {
            DropDown.SuspendLayout();
            // The size is reset so the height is rebuilt from the items rather than added to the
            // old value.
            DropDown.Size = Size.Empty;
            int m = 0;
            for (int i = 0; i < DropDown.Items.Count; i++)
            {
                var tmp = DropDown.Items[i] as IHiddenableItem;
                if (tmp != null)
                {
                    if (!tmp.Hidden)
                        DropDown.Height += DropDown.Items[i].Height + IncreaseHeight2;
                    m = Math.Max(m, DropDown.Items[i].Width);
                    // The width is read before this reset, so the fixed 300 for items without
                    // DrawData does not enter m.
                    if (!(DropDown.Items[i] is IDrawDataItem))
                        DropDown.Items[i].Width = 300;
                }
            }
            m += IncreaseHeight2;
            for (int i = 0; i < DropDown.Items.Count; i++)
            {
                var tmp = DropDown.Items[i] as IHiddenableItem;
                if (tmp != null)
                {
                    if (!tmp.Hidden)
                    {
                        DropDown.Items[i].Width = m;
                        var tmp2 = DropDown.Items[i] as IDrawDataItem;
                        if (tmp2 != null)
                        {
                            var rect = tmp2.DrawData.Rect;
                            tmp2.DrawData.Rect = new Rectangle(rect.Location, new Size(DropDown.Items[i].Width - IncreaseHeight2, rect.Height + IncreaseHeight2));
                        }
                        else DropDown.Items[i].Width = 250;
                        // Both branches lose the 2-pixel margin here, so a DrawData item ends as
                        // wide as its Rect and any other visible item ends at 248.
                        DropDown.Items[i].Width -= IncreaseHeight2;
                    }
                }
            }
            // The drop-down keeps the full m, 2 pixels wider than each visible item.
            DropDown.Width = m;

            TddMenuItem.maxIValue = Math.Max(TddMenuItem.maxIValue, DropDown.Height);
            DropDown.ResumeLayout();
        }

        private void TDropDownMenuItem_Paint(object sender, PaintEventArgs e)
        {
            // Draws the image border only for items with no drawing text; once Text has set
            // DrawingText the border is not drawn.
            if (string.IsNullOrEmpty(DrawData.DrawingText) && DrawDataAroundImage != null)
                TDrawRouting.DrawBackground(e.Graphics, DrawDataAroundImage);
        }

        TDrawData FDrawDataAroundImage = null;
        internal TDrawData DrawDataAroundImage
        {
            get
            {
                return FDrawDataAroundImage;
            }
            set
            {
                FDrawDataAroundImage = value;
            }
        }

        TSettings FSettingsAroundImage = null;
        public TSettings SettingsAroundImage
        {
            get
            {
                return FSettingsAroundImage;
            }
            set
            {
                FSettingsAroundImage = value;
            }
        }

        bool FAdditional = false;

        public bool Additional
        {
            get
            {
                return FAdditional;
            }
            set
            {
                FAdditional = value;
            }
        }

        public event MouseEventHandler MouseDownNew;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // With Additional set, mouse-down goes only to MouseDownNew subscribers and the base
            // handling is bypassed.
            if (Additional)
                MouseDownNew(this, e);
            else
                base.OnMouseDown(e);
        }

        internal TDrawDataAdvanced DrawData
        {
            get
            {
                // Built lazily and filled by Assign(Settings); the Settings setter clears
                // FDrawData, which also drops any text or image already stored, so Settings must
                // be set before Text and Image, as GetMenuItem does.
                if (FDrawData == null)
                {
                    FDrawData = new TDrawDataAdvanced(new TSettings());
                    FDrawData.Assign(Settings);
                }
                return FDrawData;
            }
        }

        TDrawDataAdvanced FDrawData = null;
        TSettings FSettings = null;
        public TSettings Settings
        {
            get
            {

                if (FSettings == null)
                    FSettings = new TSettings();
                return FSettings;
            }
            set
            {
                FSettings = value;
                FDrawData = null;
            }
        }

        TSettingsSelect FSelect = null;
        public TSettingsSelect SettingsSelect
        {
            get
            {

                if (FSelect == null)
                    FSelect = new TSettingsSelect();
                return FSelect;
            }
            set
            {
                FSelect = value;
            }
        }

        public override string Text
        {
            get
            {
                // The text is kept only in DrawData.DrawingText; the base class always reads an
                // empty string.
                return string.Empty;
            }
            set
            {
                DrawData.DrawingText = value;
                DrawData.AllowWrappingText = false;
                // Rect is the minimum text size plus 20 pixels of width, and the item is 2 larger
                // each way: a MinSizeFULL of 80x18 gives a Rect of 100x18 and an item of 102x20.
                DrawData.Rect = new Rectangle(Point.Empty, Size.Add(DrawData.MinSizeFULL, new Size(20, 0)));
                this.Width = DrawData.Rect.Width + IncreaseHeight2;
                this.Height = DrawData.Rect.Height + IncreaseHeight2;
            }
        }


        public override Image Image
        {
            // Like Text, the image is hidden from the base class; base.Image is also cleared at
            // the end of the setter.
            get { return null; }
            set
            {
                DrawData.Image = value;
                DrawData.AllowWrappingText = false;
                // The image sits 2 pixels in; after inflating by 2 the item gets 2 more width, so
                // a MinSizeFULL of 32x32 gives Rect (2,2,32,32), an inflated 36x36 and an item of
                // 38x36.
                DrawData.Rect = new Rectangle(new Point(IncreaseHeight2, IncreaseHeight2), DrawData.MinSizeFULL);
                if (SettingsAroundImage != null)
                {
                    DrawDataAroundImage = new TDrawData(SettingsAroundImage);
                    // The border area starts at (4,5) and is one pixel shorter than the image.
                    DrawDataAroundImage.Rect = new Rectangle(new Point(2 * IncreaseHeight2, 2 * IncreaseHeight2+1), 
                        new Size(DrawData.Image.Width, DrawData.Image.Height - 1));
                }
                DrawData.RefreshStringLimited();
                Rectangle rect = DrawData.Rect;
                rect.Inflate(IncreaseHeight2, IncreaseHeight2);
                this.Size = new Size(rect.Width + IncreaseHeight2, rect.Height);
                base.Image = null;
            }
        }

        #region IDrawDataItem Members

        TDrawDataAdvanced IDrawDataItem.DrawData
        {
            get { return DrawData; }
        }

        #endregion

        #region IHiddenableItem Members
        bool Hid = false;
        /// <summary>
        /// Read by the owning item's RefreshDropDownSize: a hidden item adds no height and is not
        /// resized, but its width still counts toward the shared width.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return Hid;
            }
            set
            {
                Hid = value;
            }
        }

        #endregion

        #region Filter Menu Items

        internal static TddMenuItem GetMenuItem(TSettings ASettings, TSettings ASettingsForImage, TSettingsSelect ASettingsSelect, bool WithImageBorder, TSettings DropDownSettings)
        {
            // Without WithImageBorder, SettingsAroundImage stays null and the Image setter creates
            // no border data.
            TddMenuItem res = new TddMenuItem(DropDownSettings);
            res.Settings = ASettings;
            res.SettingsSelect = ASettingsSelect;
            if (WithImageBorder)
                res.SettingsAroundImage = ASettingsForImage;
            return res;
        }

        internal static ToolStripMenuItem GetMenuItem(System.Drawing.Image image, TSettings Settings, TSettings SettingsForImageBorder,
            TSettingsSelect ASettingsSelect, bool WithImageBorder, TSettings DropDownSettings)
        {
            TddMenuItem res = GetMenuItem(Settings, SettingsForImageBorder, ASettingsSelect, WithImageBorder, DropDownSettings);
            res.Image = image;
            return res;
        }

        internal static ToolStripMenuItem GetMenuItem(string str, System.Drawing.Image image, TSettings Settings, TSettings SettingsForImageBorder, TSettingsSelect ASettingsSelect, bool WithImageBorder, TSettings DropDownSettings)
        {
            // Text is applied after Image, so DrawData.Rect and the item size come from the Text
            // setter while the image stays in DrawData.
            TddMenuItem res = GetMenuItem(Settings, SettingsForImageBorder, ASettingsSelect, WithImageBorder, DropDownSettings);
            res.Image = image;
            res.Text = str;
            return res;
        }

        internal static ToolStripMenuItem GetMenuItem(string str, TSettings Settings, TSettings SettingsForImageBorder, TSettingsSelect ASettingsSelect, bool WithImageBorder, TSettings DropDownSettings)
        {
            TddMenuItem res = GetMenuItem(Settings, SettingsForImageBorder, ASettingsSelect, WithImageBorder, DropDownSettings);
            res.Text = str;
            return res;
        }

        #endregion

        bool UnderMouseIE = false;
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The hover flag is updated and the item invalidated so the next paint can reflect it.
            UnderMouse = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            UnderMouse = false;
            Invalidate();
        }

        public bool UnderMouse
        {
            get
            {
                return UnderMouseIE;
            }
            set
            {
                UnderMouseIE = value;
            }
        }
    }
}
