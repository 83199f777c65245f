/*
 * Holds the display settings of one chart axis: label and title text styles, whether the title is
 * shown, tick length and kind, label spacing bounds and a starting label count, on top of the
 * background and border from TSettingsBackAndBorder. The constructor sets defaults and gives the
 * label a single-line, clipped, ellipsis-trimmed string format. Init then orients the title once,
 * for a horizontal or a vertical axis. TextBndOnce derives a text margin from the label font size,
 * and TextBnd and TextBndDbl round it to whole numbers. Assign copies only the label, title, title
 * visibility and zero-label flag from another axis, then passes the object on to the base class.
 */
namespace SydeMex.CommonChart
{
    using SydeMex;
    using SydeMex.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public class TChartSettingAxis : TSettingsBackAndBorder
    {
        private TShowMode titleShow;
        private TSettingDirectedArbitrary label;
        private TSettingDirectedDiscrete title;
        private bool zeroLabelInclude;
        private double sparseMin;
        private double sparseMax;
        private int countLabelStart;
        /// <summary>
        /// Both constructors leave this false, and the first Init call sets it, so later Init calls
        /// cannot change the title direction.
        /// </summary>
        private bool initialized;
        private string labelFormat;
        private int tickLength;
        private TTicksType labelKind;

        public TChartSettingAxis()
        {
            this.titleShow = TShowMode.smShow;
            this.label = new TSettingDirectedArbitrary();
            this.title = new TSettingDirectedDiscrete();
            this.zeroLabelInclude = false;
            this.sparseMin = 0.25;
            this.sparseMax = 1.0;
            this.countLabelStart = 10;
            this.tickLength = 3;
            this.labelKind = TTicksType.tkInner;
            this.labelFormat = string.Empty;
            // Each flag is ORed in, so flags already set on the label's format stay set. NoWrap
            // together with LineLimit keeps the label on one line, and EllipsisCharacter ends text
            // that does not fit with an ellipsis.
            this.Label.StringFormat.FormatFlags |= StringFormatFlags.NoFontFallback;
            this.Label.StringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            this.Label.StringFormat.FormatFlags |= StringFormatFlags.LineLimit;
            this.Label.StringFormat.FormatFlags |= StringFormatFlags.NoWrap;
            this.Label.StringFormat.Trimming = StringTrimming.EllipsisCharacter;
            // Clearing NoClip makes GDI+ clip label text to its layout rectangle instead of
            // drawing past it.
            this.Label.StringFormat.FormatFlags &= ~StringFormatFlags.NoClip;
            this.Background = System.Drawing.Color.White;
            this.initialized = false;
        }

        internal TChartSettingAxis(TAxisDirection ADir) : this()
        {
            this.Init(ADir);
        }

        internal void Init(TAxisDirection ADir)
        {
            // Only the first call has any effect. A direction other than the two handled below
            // leaves the title direction unchanged.
            if (this.initialized)
            {
                return;
            }
            this.initialized = true;
            switch (ADir)
            {
                case TAxisDirection.adHorizontal:
                    this.Title.Direction = TTextDirection.Horizontal;
                    return;

                case TAxisDirection.adVertical:
                    this.Title.Direction = TTextDirection.ToTop;
                    return;
            }
        }

        internal string LabelFormat
        {
            get
            {
                return this.labelFormat;
            }
            set
            {
                this.labelFormat = value;
            }
        }

        internal int TextBnd
        {
            get
            {
                // Convert.ToInt32 rounds half to even, so the three bands give 2, 1 (from 1.2) and
                // 0 (from 0.45): small fonts get no margin here.
                return Convert.ToInt32(this.TextBndOnce);
            }
        }

        internal int TextBndDbl
        {
            get
            {
                // Doubling happens before rounding, so the bands give 4, 2 (from 2.4) and 1 (from
                // 0.9). For small fonts this is therefore not twice TextBnd.
                return Convert.ToInt32((float) (2f * this.TextBndOnce));
            }
        }

        internal float TextBndOnce
        {
            get
            {
                // Sizes above 10 use largeFontTextBound (2), and sizes above 4 up to 10 use 1.2. A
                // size of 4 or less uses 0.45, and a size of exactly 10 falls in the middle band.
                if (this.Label.Font.Size > 10f)
                {
                    return (float) this.largeFontTextBound;
                }
                if (this.Label.Font.Size > 4f)
                {
                    return 1.2f;
                }
                return 0.45f;
            }
        }

        [Category("Appearance"), Browsable(true)]
        internal int TickLength
        {
            get
            {
                return this.tickLength;
            }
            set
            {
                this.tickLength = value;
            }
        }

        [Browsable(true), Category("Appearance")]
        internal TTicksType LabelKind
        {
            get
            {
                return this.labelKind;
            }
            set
            {
                this.labelKind = value;
            }
        }

        [Browsable(true), Category("Appearance"), DefaultValue(10)]
        internal int CountLabelStart
        {
            get
            {
                return this.countLabelStart;
            }
            set
            {
                // Only 4 to 999 are kept. Any other value is dropped without an error and the old
                // count stays.
                if ((value > 3) && (value < 0x3e8))
                {
                    this.countLabelStart = value;
                }
            }
        }

        private int largeFontTextBound = 2;

        [DefaultValue(1.0), Browsable(true), Category("Appearance")]
        internal double SparseMin
        {
            get
            {
                return this.sparseMin;
            }
            set
            {
                // Each bound is checked against the current value of the other, so the order of
                // setting matters. From 0.25/1.0, setting SparseMin to 2 is ignored, but setting
                // SparseMax to 5 and then SparseMin to 2 keeps both.
                if ((value > 0.0) && (value < this.SparseMax))
                {
                    this.sparseMin = value;
                }
            }
        }

        [Browsable(true), Category("Appearance"), DefaultValue(2.0)]
        internal double SparseMax
        {
            get
            {
                return this.sparseMax;
            }
            set
            {
                // The value must lie above SparseMin and below 10; anything else is ignored.
                if ((value > this.SparseMin) && (value < 10.0))
                {
                    this.sparseMax = value;
                }
            }
        }

        [Category("Appearance"), Browsable(true), Obsolete]
        internal TTextDirection TextDirection
        {
            get
            {
                // Reads always return Horizontal and writes are discarded. The title's direction
                // comes from Init instead.
                return TTextDirection.Horizontal;
            }
            set
            {
            }
        }

        [Category("Appearance"), DefaultValue(false), Browsable(true)]
        internal bool ZeroLabelInclude
        {
            get
            {
                return this.zeroLabelInclude;
            }
            set
            {
                this.zeroLabelInclude = value;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter)), Category("Appearance"), Browsable(false)]
        internal TSettingDirectedDiscrete Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        [Browsable(true), Category("Appearance"), TypeConverter(typeof(ExpandableObjectConverter)), RefreshProperties(RefreshProperties.All)]
        public TSettingDirectedArbitrary Label
        {
            get
            {
                return this.label;
            }
            set
            {
                // Null is ignored, so Label, which the constructor fills, never returns null.
                if (value != null)
                {
                    this.label = value;
                }
            }
        }

        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.All)]
        public TShowMode TitleShow
        {
            get
            {
                return this.titleShow;
            }
            set
            {
                this.titleShow = value;
            }
        }

        internal override void Assign(object o)
        {
            // o must be a TChartSettingAxis, because any other object casts to null and the next
            // line throws. Tick, sparse, count and format settings are not copied.
            TChartSettingAxis axis = o as TChartSettingAxis;
            this.Label.Assign(axis.Label);
            this.Title.Assign(axis.Title);
            this.TitleShow = axis.TitleShow;
            this.zeroLabelInclude = axis.zeroLabelInclude;
            base.Assign(o);
        }
    }
}
