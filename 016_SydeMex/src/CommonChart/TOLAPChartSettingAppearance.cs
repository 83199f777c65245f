/*
 * Collects the overall look of an OLAP chart: background and border from the base class, gradient
 * and fill type, shadow, horizontal and vertical hatch lines, a zero line, palette choice,
 * interlace settings and a per-layer TChartSettingLayer. The constructor fills in defaults and
 * builds its own line and shadow objects, while the layer object is created lazily on the first
 * read of LayerSettings. Assign copies another instance's values into the existing sub-objects.
 * Clone builds a default instance and assigns into it, so only what Assign copies reaches the
 * clone.
 */
namespace SydeMex.CommonChart
{
    using SydeMex;
    using SydeMex.Common;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Xml.Serialization;

    public class TOLAPChartSettingAppearance : TSettingsBackAndBorder
    {
        private TPaletteKind paletteType;
        private TPaletteKindGradient _PaletteKindGradient;
        private TChartSettingLayer layerSettings;
        private TSettingLine hatchHorizontal;
        private TSettingLine hatchVertical;
        private TSettingLine zeroLine;
        private bool showShadow;
        private bool interlace;
        private bool interlaceOddFirst;
        private bool interlaceAutoDirection;
        private System.Drawing.Color interlaceColor;
        private TAxisDirection interlaceDirection;

        public TOLAPChartSettingAppearance()
        {
            this.Background = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.Black;
            this.hatchHorizontal = new TSettingLine();
            this.hatchVertical = new TSettingLine();
            this.zeroLine = new TSettingLine();
            // Only the shadow object is created here; no gradient is assigned in this constructor.
            this._Shadow = new TGradientColorMarginal();
            this.showShadow = true;
            // PaletteType is marked obsolete, but it still defaults to excel here and Assign still
            // copies it.
            this.paletteType = TPaletteKind.excel;
            this._PaletteKindGradient = TPaletteKindGradient.Simple;
            this.interlace = false;
            this.interlaceOddFirst = true;
            this.interlaceColor = System.Drawing.Color.LightBlue;
            this.interlaceDirection = TAxisDirection.adHorizontal;
            this.interlaceAutoDirection = true;
        }

        [RefreshProperties(RefreshProperties.Repaint), Browsable(true), Category("Appearance"), DisplayName("Gradient")]
        public virtual TGradientColor Gradient
        {
            // DebuggerStepThrough makes the debugger step over these accessors instead of into
            // them.
            [DebuggerStepThrough]
            get
            {
                return this._Gradient;
            }
            [DebuggerStepThrough]
            set
            {
                this._Gradient = value;
            }
        }

        [Browsable(true), RefreshProperties(RefreshProperties.All), Category("Appearance")]
        public virtual TGradientColorMarginal Shadow
        {
            get
            {
                return this._Shadow;
            }
            set
            {
                this._Shadow = value;
            }
        }

        [Category("Appearance"), Browsable(true), TypeConverter(typeof(ExpandableObjectConverter)), RefreshProperties(RefreshProperties.Repaint)]
        public TSettingLine HatchHorizontal
        {
            get
            {
                return this.hatchHorizontal;
            }
            set
            {
                // The setter stores the given object itself, so two appearances given the same
                // line share it. Assign instead copies into each appearance's own line.
                this.hatchHorizontal = value;
            }
        }

        [Category("Appearance"), Browsable(true), TypeConverter(typeof(ExpandableObjectConverter)), RefreshProperties(RefreshProperties.Repaint)]
        public TSettingLine HatchVertical
        {
            get
            {
                return this.hatchVertical;
            }
            set
            {
                this.hatchVertical = value;
            }
        }

        [Category("Appearance"), Browsable(true), TypeConverter(typeof(ExpandableObjectConverter)), RefreshProperties(RefreshProperties.Repaint)]
        public TSettingLine ZeroLine
        {
            get
            {
                return this.zeroLine;
            }
            set
            {
                this.zeroLine = value;
            }
        }

        [RefreshProperties(RefreshProperties.Repaint), Obsolete(""), Browsable(true), Category("Appearance")]
        public TPaletteKind PaletteType
        {
            get
            {
                return this.paletteType;
            }
            set
            {
                this.paletteType = value;
            }
        }

        [Browsable(true), RefreshProperties(RefreshProperties.Repaint)]
        public virtual bool ShowShadow
        {
            get
            {
                return this.showShadow;
            }
            set
            {
                this.showShadow = value;
            }
        }

        [RefreshProperties(RefreshProperties.Repaint), Browsable(true), Category("Appearance"), DefaultValue(true)]
        public bool InterlaceOddFirst
        {
            get
            {
                return this.interlaceOddFirst;
            }
            set
            {
                this.interlaceOddFirst = value;
            }
        }

        [RefreshProperties(RefreshProperties.Repaint), Browsable(true), Category("Appearance")]
        public System.Drawing.Color InterlaceColor
        {
            get
            {
                return this.interlaceColor;
            }
            set
            {
                this.interlaceColor = value;
            }
        }

        [RefreshProperties(RefreshProperties.Repaint), Category("Appearance"), Browsable(true), DefaultValue(TAxisDirection.adHorizontal)]
        public TAxisDirection InterlaceDirection
        {
            get
            {
                return this.interlaceDirection;
            }
            set
            {
                this.interlaceDirection = value;
            }
        }

        [Browsable(true), Category("Appearance"), RefreshProperties(RefreshProperties.Repaint), DefaultValue(true)]
        public bool InterlaceAutoDirection
        {
            get
            {
                return this.interlaceAutoDirection;
            }
            set
            {
                this.interlaceAutoDirection = value;
            }
        }

        [Browsable(true), Category("Appearance"), RefreshProperties(RefreshProperties.Repaint), DefaultValue(false)]
        public bool Interlace
        {
            get
            {
                return this.interlace;
            }
            set
            {
                this.interlace = value;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter)), RefreshProperties(RefreshProperties.Repaint), Browsable(true), Category("Appearance")]
        public TChartSettingLayer LayerSettings
        {
            get
            {
                // The layer is created on first read, so this getter never returns null, even
                // after Dispose has dropped the reference or a caller has set null.
                if (this.layerSettings == null)
                {
                    this.layerSettings = new TChartSettingLayer();
                }
                return this.layerSettings;
            }
            set
            {
                this.layerSettings = value;
            }
        }

        [DisplayName("FillType"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Category("Appearance")]
        public virtual TFillType FillType
        {
            [DebuggerStepThrough]
            get
            {
                return this._FillType;
            }
            [DebuggerStepThrough]
            set
            {
                this._FillType = value;
            }
        }

        [Browsable(true), Category("Appearance"), RefreshProperties(RefreshProperties.Repaint)]
        internal TPaletteKindGradient PaletteKindGradient
        {
            get
            {
                return this._PaletteKindGradient;
            }
            set
            {
                this._PaletteKindGradient = value;
            }
        }

        public override void Dispose()
        {
            // The base class is disposed first, and then the layer reference is released. A later
            // LayerSettings read yields a fresh default layer.
            base.Dispose();
            this.layerSettings = null;
        }

        internal override void Assign(object o)
        {
            // o must be a TOLAPChartSettingAppearance; any other object casts to null and the
            // first copy throws. Hatch lines are copied into this object's own TSettingLine
            // instances rather than shared.
            TOLAPChartSettingAppearance appearance = o as TOLAPChartSettingAppearance;
            this.hatchHorizontal.Assign(appearance.hatchHorizontal);
            this.hatchVertical.Assign(appearance.hatchVertical);
            // Both sides go through the LayerSettings getter, so a missing layer on either side is
            // created first. TChartSettingLayer.Assign then copies only its bar settings, so this
            // layer's ChartView stays as it was.
            this.LayerSettings.Assign(appearance.LayerSettings);
            // _Shadow can be null after the Shadow setter was given null, so a fresh object is
            // made to copy into.
            if (this._Shadow == null)
            {
                this._Shadow = new TGradientColorMarginal();
            }
            this._Shadow.Assign(appearance._Shadow);
            // The zero line is copied like the hatch lines, so each object keeps its own
            // TSettingLine. Gradient, FillType and PaletteKindGradient are not copied
            // here.
            this.zeroLine.Assign(appearance.zeroLine);
            this.showShadow = appearance.showShadow;
            this.paletteType = appearance.paletteType;
            this.interlace = appearance.interlace;
            this.interlaceOddFirst = appearance.interlaceOddFirst;
            this.interlaceAutoDirection = appearance.interlaceAutoDirection;
            this.interlaceColor = appearance.interlaceColor;
            this.interlaceDirection = appearance.interlaceDirection;
            // The base class receives the same object last, so background and border come from it
            // after this class's settings.
            base.Assign(o);
        }

        internal TOLAPChartSettingAppearance Clone()
        {
            // The clone begins with constructor defaults. Values that Assign skips keep those
            // defaults, and the clone's layer ChartView stays pvPoint.
            TOLAPChartSettingAppearance appearance = new TOLAPChartSettingAppearance();
            appearance.Assign(this);
            return appearance;
        }
    }
}
