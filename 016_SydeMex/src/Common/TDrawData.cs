using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.WinForms;

namespace SydeMex.Common
{
    /// <summary>
    /// Draw data of a text item (a cell, a button, a caption): its settings, the text as given
    /// (TextSTART) and as drawn (DrawingText), an optional image, margins kept free for buttons,
    /// and the measures the layout needs (StringOnce, StringLimit, MinSize).
    /// </summary>
    internal class TDrawData : TDrawDataBase
    {
        private readonly ISettings FModel;
        private readonly bool FOwnsChangeble;
        private string FTextStart;
        private string FDrawingText;
        private Image FImage;
        private bool FAllowWrappingText = true;

        private string FOnceText;
        private Font FOnceFont;
        private Size FOnce;
        private string FLimitText;
        private Font FLimitFont;
        private int FLimitWidth = -1;
        private Size FLimit;

        public TDrawData(ISettings ASettings)
        {
            FModel = ASettings;
        }

        /// <summary>
        /// With ACreateDrawDataChangeble the item gets its own changeable copy of the settings, so
        /// painting may alter colours without touching the shared settings.
        /// </summary>
        public TDrawData(ISettings ASettings, bool ACreateDrawDataChangeble)
            : this(ASettings)
        {
            if (ACreateDrawDataChangeble && ASettings != null)
            {
                TDrawDataChangeAbleCell c = new TDrawDataChangeAbleCell(new TSettings());
                TDrawDataChangeAble.LoadToClone(c, ASettings);
                DrawDataChangeble = c;
                FOwnsChangeble = true;
            }
        }

        internal override ISettings Model
        {
            get { return FModel; }
        }

        internal ISettings CCS
        {
            get { return FModel; }
        }

        /// <summary>
        /// Raised when MinSize or MinSizeFULL is worked out; handlers may change the size.
        /// </summary>
        internal event TSizeModificatorHandler SizeModificator;

        #region Text

        /// <summary>
        /// The text as given; setting it also sets DrawingText.
        /// </summary>
        public string TextSTART
        {
            get { return FTextStart; }
            set
            {
                FTextStart = value;
                FDrawingText = value;
                DoAfterTextChanged();
            }
        }

        public override string DrawingText
        {
            get { return FDrawingText; }
            set { FDrawingText = value; }
        }

        public override Image Image
        {
            get { return FImage; }
            set { FImage = value; }
        }

        /// <summary>
        /// False keeps the text on one line whatever the width.
        /// </summary>
        public bool AllowWrappingText
        {
            get { return FAllowWrappingText; }
            set
            {
                FAllowWrappingText = value;
                FLimitWidth = -1;
            }
        }

        protected virtual void DoAfterTextChanged()
        {
            RefreshStringOnce();
            RefreshStringLimited();
        }

        private StringFormat GetFormat(bool ANoWrap)
        {
            VM_StringFormat vm = StringFormat;
            StringFormat sf = vm != null && vm.Model != null ? (StringFormat)vm.Model.Clone() : (StringFormat)System.Drawing.StringFormat.GenericDefault.Clone();
            if (ANoWrap)
                sf.FormatFlags |= StringFormatFlags.NoWrap;
            return sf;
        }

        private static Size Ceiling(SizeF s)
        {
            return new Size((int)Math.Ceiling(s.Width), (int)Math.Ceiling(s.Height));
        }

        /// <summary>
        /// The size of DrawingText on one line; an empty text takes no room.
        /// </summary>
        public override Size StringOnce
        {
            get
            {
                string s = FDrawingText;
                Font f = Font;
                if (string.IsNullOrEmpty(s) || f == null) return Size.Empty;
                if (s != FOnceText || f != FOnceFont)
                {
                    using (StringFormat sf = GetFormat(true))
                        FOnce = Ceiling(Graphics.MeasureString(s, f, new PointF(0, 0), sf));
                    FOnceText = s;
                    FOnceFont = f;
                }
                return FOnce;
            }
        }

        /// <summary>
        /// The size of DrawingText laid out in the width of ContentRectangle (wrapped when both
        /// AllowWrappingText and AllowHyphernation allow it, and the item has a width).
        /// </summary>
        public override Size StringLimit
        {
            get
            {
                string s = FDrawingText;
                Font f = Font;
                if (string.IsNullOrEmpty(s) || f == null) return Size.Empty;
                bool wrap = FAllowWrappingText && AllowHyphernation;
                int width = ContentRectangle.Width;
                // Not placed yet (no width): the text takes its one-line size.
                if (!wrap || width <= 0) return StringOnce;
                if (s != FLimitText || f != FLimitFont || width != FLimitWidth)
                {
                    using (StringFormat sf = GetFormat(false))
                        FLimit = Ceiling(Graphics.MeasureString(s, f, new SizeF(Math.Max(width, 1), float.MaxValue), sf));
                    FLimitText = s;
                    FLimitFont = f;
                    FLimitWidth = width;
                }
                return FLimit;
            }
        }

        internal void RefreshStringOnce()
        {
            FOnceText = null;
        }

        internal void RefreshStringLimited()
        {
            FLimitText = null;
            FLimitWidth = -1;
        }

        #endregion

        #region Margins and sizes

        /// <summary>
        /// Room kept free at the left of the content, e.g. for drill buttons.
        /// </summary>
        public int MarginLeft { get; set; }
        public int MarginTop { get; set; }

        /// <summary>
        /// Room kept free at the right of the content, e.g. for the filter button.
        /// </summary>
        public int MarginRight { get; set; }

        /// <summary>
        /// The width of the drill buttons of a member cell; the grid adds it to MarginLeft when it
        /// shows them.
        /// </summary>
        public int MarginByBtnsLEFT { get; set; }

        internal override Padding Constraints
        {
            get
            {
                Padding p = base.Constraints;
                p.Left += MarginLeft;
                p.Top += MarginTop;
                p.Right += MarginRight;
                return p;
            }
        }

        private Size WithImage(Size AText)
        {
            Image img = FImage;
            if (img == null) return AText;
            Size si = img.Size;
            if (AText.IsEmpty) return si;
            switch (ImagePosition)
            {
                case TImagePosition.ipTopOnText:
                case TImagePosition.ipBottomOnText:
                    return new Size(Math.Max(AText.Width, si.Width), AText.Height + si.Height + 2);
                case TImagePosition.ipLeftOnText:
                case TImagePosition.ipRightOnText:
                    return new Size(AText.Width + si.Width + 2, Math.Max(AText.Height, si.Height));
                default:
                    return new Size(Math.Max(AText.Width, si.Width), Math.Max(AText.Height, si.Height));
            }
        }

        /// <summary>
        /// The size the item needs to show AText and the image inside its constraints.
        /// </summary>
        internal Size MinSizeUniversal(Size AText)
        {
            Padding p = Constraints;
            Size s = WithImage(AText);
            s = new Size(s.Width + p.Horizontal, s.Height + p.Vertical);
            TSizeModificatorHandler h = SizeModificator;
            if (h != null)
            {
                TSizeModificatorArgs e = new TSizeModificatorArgs(s);
                h(this, e);
                s = e.Value;
            }
            return s;
        }

        /// <summary>
        /// The size needed with the text laid out in the current width.
        /// </summary>
        public Size MinSize
        {
            get { return MinSizeUniversal(StringLimit); }
        }

        /// <summary>
        /// The size needed with the text on one line.
        /// </summary>
        public Size MinSizeFULL
        {
            get { return MinSizeUniversal(StringOnce); }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Puts back the settings' own values (or the kept look a draw-cell handler gave the
        /// item), dropping what painting changed.
        /// </summary>
        public void ResetChanges()
        {
            TDrawDataChangeAble c = DrawDataChangeble;
            if (c == null || c.IsDisposed || FModel == null || ReferenceEquals(c, FModel)) return;
            c.ResetChanges();
            TDrawDataChangeAble.LoadToClone(c, (ISettings)KeptChanges ?? FModel);
        }

        /// <summary>
        /// Takes the values of ASettings (into the changeable copy when there is one).
        /// </summary>
        public void Assign(ISettings ASettings)
        {
            if (ASettings == null) return;
            TDrawDataChangeAble c = DrawDataChangeble;
            if (c != null && !c.IsDisposed)
                TDrawDataChangeAble.LoadToClone(c, ASettings);
            else if (FModel is IAssignable)
                ((IAssignable)FModel).Assign(ASettings);
            RefreshStringOnce();
            RefreshStringLimited();
        }

        /// <summary>
        /// Handler for a change of the settings: the item is measured and painted afresh.
        /// </summary>
        public void Refresh(object sender, EventArgs e)
        {
            ResetChanges();
            RefreshStringOnce();
            RefreshStringLimited();
        }

        #endregion

        protected override void Close(bool disposing)
        {
            if (disposing && FOwnsChangeble && DrawDataChangeble != null)
            {
                DrawDataChangeble.Dispose();
                DrawDataChangeble = null;
            }
            base.Close(disposing);
        }
    }
}
