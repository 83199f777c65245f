/*
 * Holds the appearance settings for table cells: colors, font, image, border geometry, gradient
 * fill, and light and shadow effects. Text alignment and wrapping live inside a wrapped
 * StringFormat rather than in fields of their own. The constructor fills in system defaults.
 * Assign copies values from another ISettings or IDrawData object, and SetColoredProperty and
 * SetSizeProperty push this object's values onto targets seen through the narrower interfaces.
 * Many members are reachable both as public properties and as explicit interface members that read
 * and write the same backing fields. XML persistence goes through IXmlSerializable, whose explicit
 * methods forward to protected virtual ones that delegate to TxmlSerializator.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace SydeMex.Common
{
    /// <summary>
    /// Sets general properties of the table cells
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Sets general properties of the table cells")]

    public class TSettings : System.Xml.Serialization.IXmlSerializable, IDisposable, IAssignable, ISettings, ISettingsText, ISettingsSizing, ISettingsColor
    {
        #region Fields

        public const int TextBnd = 2;
        internal const int BtnBound = 3;
        internal const int SenseSizing = 2;

        /// <summary>
        /// Filled once by the static constructor and shared by every instance as its initial Font.
        /// </summary>
        private static Font fDefaultFont;

        /// <summary>
        /// Never set by the constructor, so it keeps the enum's zero value, RightToLeft.No, until
        /// assigned.
        /// </summary>
        private RightToLeft fRightToLeft;
        internal RightToLeft RightToLeft
        {
            get { return fRightToLeft; }
            set { fRightToLeft = value; }
        }

        private Color fBackground, fForeColor, fBorderColor;
        private TRadiuses fRadiuses;
        private Padding fDecreases;
        private TLines3D fLines3D;
        private TFillType fFillType;
        /// <summary>
        /// AlignText, AlignLine and AllowHyphernation have no fields of their own and read and
        /// write through this wrapper, so it must be non-null when they are used.
        /// </summary>
        private VM_StringFormat fStringFormat;
        private TGradientColor fGradient;
        private TGradientColorMarginal fOutingLight; 
        private TGradientColorMarginal fInnerLight; 
        private TGradientColorMarginal fShadow;
        /// <summary>
        /// One field serves three members: the internal BoundImages, ISettingsSizing.BorderWidth,
        /// and the value the interface exposes as border width.
        /// </summary>
        private float fBorderWidth;
        private Image fImage;
        private TImagePosition fImagePosition;
        /// <summary>
        /// Only reachable through the obsolete Constraints property; the constructor does not
        /// initialize it.
        /// </summary>
        private TSizeConstraintsRec fMinConstraints;
        private Font fFont;

        /// <summary>
        /// Starts at Padding(2), giving 2 pixels on every side.
        /// </summary>
        private Padding fTextGap;
        [Description("Text Gap")]
        [Category("Text")]
        public Padding TextGap
        {
            get { return fTextGap; }
            set { fTextGap = value; }
        }

        /// <summary>
        /// Internal light settings.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Browsable(false)]
        public TGradientColorMarginal InnerLight
        {
            get { return fInnerLight; }
            set { fInnerLight = value; }
        }
        /// <summary>
        /// Reads and writes fBorderWidth, the same storage as ISettingsSizing.BorderWidth.
        /// </summary>
        internal float BoundImages
        {
            get { return fBorderWidth; }
            set { fBorderWidth = value; }
        }
        /// <summary>
        /// Outer light settings
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public TGradientColorMarginal OutingLight
        {
            get { return fOutingLight; }
            set { fOutingLight = value; }
        }
        /// <summary>
        /// Shadow options
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public TGradientColorMarginal Shadow
        {
            get { return fShadow; }
            set { fShadow = value; }
        }

        #endregion

        #region ==== Interface property implementation ====
        /// <summary>
        /// The explicit interface members below share their backing fields with the public
        /// properties above, so a write through either path is visible through the other.
        /// </summary>
        float ISettingsSizing.BorderWidth
        {
            get { return fBorderWidth; }
            set { fBorderWidth = value; }
        }

        TGradientColorMarginal ISettingsColor.OutingLight
        {
            get { return fOutingLight; }
            set { fOutingLight = value; }
        }

        TGradientColorMarginal ISettingsColor.InnerLight
        {
            get { return fInnerLight; }
            set { fInnerLight = value; }
        }

        TGradientColorMarginal ISettingsColor.Shadow
        {
            get { return fShadow; }
            set { fShadow = value; }
        }
        Padding ISettingsText.TextGap
        {
            get { return fTextGap; }
            set { fTextGap = value; }
        }

        private bool fImageStretch=false;
        /// <summary>
        /// Same field as ISettingsSizing.ImageStretch; it defaults to false and is reset to false
        /// again in the constructor.
        /// </summary>
        internal bool ImageStretch
        {
            get { return fImageStretch; }
            set { fImageStretch = value; }
        }
        bool ISettingsSizing.ImageStretch
        {
            get { return fImageStretch; }
            set { fImageStretch = value; }
        }
        #endregion == Interface

        #region Constructor & Destructor

        /// <summary>
        /// Runs once, before the first instance is created, so every default-constructed instance
        /// receives the same Font object.
        /// </summary>
        static TSettings()
        {
            fDefaultFont = SystemFonts.DefaultFont;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TSettings()
        {
            // The shared default font is assigned by reference, not cloned.
            Font = fDefaultFont;
            ForeColor = SystemColors.WindowText;
            Background = SystemColors.Control;
            BorderColor = SystemColors.ActiveBorder; 
            fImagePosition = TImagePosition.ipLeftOnText;
            fRadiuses = new TRadiuses(0);
            // Padding is a value type, so this writes into the field in place and zeroes all four
            // sides.
            fDecreases.All = 0;
            fLines3D = new TLines3D();
            fFillType = TFillType.gtUsual;
            // NoWrap is not among these flags, so AllowHyphernation starts out true, matching its
            // DefaultValue(true) attribute.
            fStringFormat = new VM_StringFormat(new StringFormat(StringFormatFlags.FitBlackBox|StringFormatFlags.MeasureTrailingSpaces));
            // These setters write into fStringFormat, so they must run after the wrapper is
            // created on the previous line.
            AlignText = StringAlignment.Near;
            AlignLine = StringAlignment.Near;
            fImageStretch = false;

            fOutingLight = TGradientColorMarginal.Empty;
            fInnerLight = TGradientColorMarginal.Empty;
            fTextGap = new Padding(2);
            fGradient = TGradientColor.GetEmpty();
            fShadow = TGradientColorMarginal.Empty;
        }
        #endregion

        #region ==== Properties ====

        /// <summary>
        /// Horizontal text alignment
        /// </summary>
        [Description("Horizontal text alignment")]
        [Category("Text")]
        [DefaultValue(StringAlignment.Near)]        
        public virtual StringAlignment AlignText
        {
            get { return fStringFormat.Alignment; }
            set { fStringFormat.Alignment = value; }
        }

        /// <summary>
        /// Vertical text alignment
        /// </summary>
        [Description("Vertical text alignment")]
        [Category("Text")]
        [DefaultValue(StringAlignment.Near)]
        public virtual StringAlignment AlignLine
        {
            get { return fStringFormat.LineAlignment; }
            set { fStringFormat.LineAlignment = value; }
        }

        /// <summary>
        /// StringFormat
        /// </summary>
        [Browsable(false)]
        [Description("StringFormat")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Text")]
        [System.Obsolete("Use AlignLine and AlignText and other")]
        public StringFormat StringFormat
        {
            // The getter exposes the wrapped model. The setter replaces the whole wrapper around
            // the given object, which discards any alignment set earlier unless that object
            // already carries it.
            get { return fStringFormat.Model; }
            set { fStringFormat = new VM_StringFormat(value); }
        }
        VM_StringFormat ISettingsText.StringFormat
        {
            get { return fStringFormat; }
            set { fStringFormat = value; }
        }

        /// <summary>
        /// Font
        /// </summary>
        [Category("Text")]
        [Description("Sets the font for the text")]
        public Font Font
        {
            get { return fFont; }
            set { fFont = value; }
        }

        /// <summary>
        /// Image
        /// </summary>
        [Description("Defines whether an image will be displayed in the cell")]
        [Category("Appearance")]
        [DefaultValue((Image)null)]
        [Editor(typeof(ImageDropDownEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public virtual Image Image
        {
            get { return fImage; }
            set { fImage = value; }
        }

        /// <summary>
        /// ImagePosition
        /// </summary>
        [Description("Sets the position of the image within the cell against the cell text")]
        [Category("Appearance")]
        [DefaultValue(TImagePosition.ipLeftOnText)]
        [TypeConverter(typeof(TEnumTypeConverter))]
        public virtual TImagePosition ImagePosition
        {
            get { return fImagePosition; }
            set { fImagePosition = value; }
        }

        /// <summary>
        /// AllowHyphernation property. Allows hyphernation of the text in the cell.
        /// </summary>
        [Description("Allows hyphernation of the text")]
        [Category("Text")]
        [DefaultValue(true)]
        public bool AllowHyphernation
        {
            // The getter returns true when NoWrap is absent from the model's flags. The setter
            // clears or adds that single bit in place and leaves all other flags untouched. For
            // example, with FitBlackBox|MeasureTrailingSpaces, setting false adds NoWrap and the
            // getter then returns false.
            get { return !TCommon.PresentParam(StringFormat.FormatFlags, StringFormatFlags.NoWrap); }
            set
            {
                if (value) StringFormat.FormatFlags &= ~StringFormatFlags.NoWrap;
                else StringFormat.FormatFlags |= StringFormatFlags.NoWrap;
            }
        }

        /// <summary>
        /// Constraints
        /// </summary>
        [Browsable(false)]
        [Description("Cell size constraints")]
        [Obsolete("This properties is obsolete")]
        public TSizeConstraintsRec Constraints
        {
            get { return fMinConstraints; }
            set { fMinConstraints = value; }
        }

        /// <summary>
        /// ForeColor
        /// </summary>
        [Category("Text")]
        [Description("Allows selecting a font color of the text")]
        public virtual Color ForeColor
        {
            get { return fForeColor; }
            set { fForeColor = value; }
        }
        /// <summary>
        /// BorderColor
        /// </summary>
        [Category("Appearance")]
        [Description("Cell border color")]
        public virtual Color BorderColor
        {
            get { return fBorderColor; }
            set { fBorderColor = value; }
        }
        /// <summary>
        /// Background
        /// </summary>
        [Category("Appearance")]
        [Description("Cell background color")]
        public virtual Color Background
        {
            get { return fBackground; }
            set { fBackground = value; }
        }


        /// <summary>
        /// Defaults to Transparent, so the outer area is not painted unless a color is set.
        /// </summary>
        Color fOuterColor = Color.Transparent;

        /// <summary>
        /// Outer color for external area of cell.
        /// </summary>
        [Category("Appearance")]
        [Description("Color to fill the outer area with, if the Decreases property is null")]
        public Color Outer
        {
            get { return fOuterColor; }
            set { fOuterColor = value; }
        }
        /// <summary>
        /// Decreases
        /// </summary>
        [Category("Appearance")]
        [Description("The value of the indents from the cell area border to draw the cell border")]
        public Padding Decreases
        {
            get { return fDecreases; }
            set { fDecreases = value; }
        }
        /// <summary>
        /// Radiuses
        /// </summary>
        [Category("Appearance")]
        [Description("The radiuses of the curve for cell corners")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public TRadiuses Radiuses
        {
            get { return fRadiuses; }
            set { fRadiuses = value; }
        }

        /// <summary>
        /// Lines3D
        /// </summary>
        [DisplayName("Edge lines")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Color array for lines bordering a cell. Determines 4 arrays of the Color[] type which is to be used for building a set of lines along each cell border")]
        [Editor(typeof(TLines3DEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public TLines3D Lines3D
        {
            get { return fLines3D; }
            set { fLines3D = value; }
        }
        /// <summary>
        /// FillType
        /// </summary>
        [DefaultValue(TFillType.gtUsual)]
        [Category("Appearance")]
        [Description("Type of cell filling")]
        [TypeConverter(typeof(TEnumTypeConverter))]
        public TFillType FillType
        {
            get { return fFillType; }
            set { fFillType = value; }
        }

        /// <summary>
        /// GradData
        /// </summary>
        [Browsable(false)]
        [Obsolete("The gradient type and its properties to fill the font")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XmlIgnore]
        internal TGradData GradData
        {
            // Holds no state of its own; it converts to and from fGradient on every access.
            get { return fGradient.GetGradData(); }
            set { fGradient.LoadGradData(value); }
        }

        /// <summary>
        /// Gradient
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content)]
        [DisplayName("Gradient")]
        [Category("Appearance")]
        public TGradientColor Gradient
        {
            get { return fGradient; }
            set { fGradient = value; }
        }
        TGradientColor ISettingsColor.Gradient
        {
            get { return fGradient; }
            set { fGradient = value; }
        }

        /// <summary>
        /// GradientColor
        /// </summary>
        [Browsable(true)]
        [Description("First color of gradient fill")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Appearance")]
        [XmlIgnore]
        public Color GradientColor
        {
            get { return fGradient.From; }
            // Writes to the gradient only when the color actually differs, so an unchanged value
            // never reaches the gradient's setter.
            set { if( fGradient .From!=value ) fGradient.From = value; }
        }
        /// <summary>
        /// GradientColor2
        /// </summary>
        [Browsable(true)]
        [Description("Second color of gradient fill")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XmlIgnore]
        [Category("Appearance")]
        public Color GradientColor2
        {
            get { return fGradient.To; }
            set { if (fGradient.To != value) fGradient.To = value; }
        }
        #endregion

        #region ==== Methods ====
        /// <summary>
        /// Assign
        /// </summary>
        public virtual void Assign(object o)
        {
            // Tries ISettings first and then IDrawData. An object implementing neither, including
            // null, leaves this instance unchanged.
            ISettings data = o as ISettings;
            if (data != null)
            {
                this.fDecreases = data.Decreases;
                // Radiuses goes through the TRadiuses constructor, but Lines3D on the next line is
                // copied by reference, so both objects then share the same Lines3D.
                this.fRadiuses = new TRadiuses(data.Radiuses);
                this.fOuterColor = data.Outer;
                this.fLines3D = data.Lines3D;
                this.FillType = data.FillType;
                // The gradient is filled in place by Assign, so fGradient must already be
                // non-null.
                this.fGradient.Assign( data.Gradient );
                // The source's format is cloned, so later changes to flags or alignment here do
                // not affect the source.
                this.fStringFormat = new VM_StringFormat((StringFormat)data.StringFormat.Model.Clone());
                this.Background = data.Background;
                this.BorderColor = data.BorderColor;
                // The font is cloned rather than shared; this requires the source font to be
                // non-null.
                this.fFont = (Font)data.Font.Clone();
                this.ForeColor = data.ForeColor;
                if (((TSettings)data).Image != null)
                {
                    // The clone is cast to Bitmap and MakeTransparent is called, which turns the
                    // bitmap's default transparent color transparent in the copy. The source image
                    // is never changed.
                    this.Image = (Bitmap)((TSettings)data).Image.Clone();
                    if (this.Image!=null)
                       (this.Image as Bitmap).MakeTransparent();
                }
                else this.Image = null;

                this.fImagePosition = data.ImagePosition;
                // The outer and inner light objects are filled in place, so both must be non-null
                // on this instance.
                fOutingLight.Assign(data.OutingLight);
                fInnerLight.Assign(data.InnerLight);
                // A null source shadow is kept as null. Otherwise fShadow is set to
                // TGradientColorMarginal.Empty and then filled from the source through Assign.
                if (data.Shadow == null) fShadow = null;
                else
                {
                    fShadow = TGradientColorMarginal.Empty;
                    fShadow.Assign(data.Shadow);
                }

                // Padding is a value type, so the gap is copied by value.
                fTextGap = data.TextGap;
            }
            else
            {
                // Unlike the ISettings branch, this one keeps the existing fStringFormat and sets
                // only the two alignments into it. It also writes fFillType directly and does not
                // copy Shadow.
                IDrawData data1 = o as IDrawData;
                if (data1 != null)
                {
                    this.fDecreases = data1.Decreases;
                    this.fRadiuses = new TRadiuses(data1.Radiuses);
                    this.fOuterColor = data1.Outer;
                    this.fLines3D = data1.Lines3D;
                    this.fFillType = data1.FillType;
                    this.fGradient.Assign( data1.Gradient );
                    this.AlignText = data1.AlignText;
                    this.AlignLine = data1.AlignLine;
                    this.Background = data1.Background;
                    this.BorderColor = data1.BorderColor;
                    this.fFont = (Font)data1.Font.Clone();
                    this.ForeColor = data1.ForeColor;
                    if (data1.Image != null)
                    {
                        this.Image = (Bitmap)data1.Image.Clone();
                        (this.Image as Bitmap).MakeTransparent();
                    }
                    else this.Image = null;
                    this.fImagePosition = data1.ImagePosition;
                    fOutingLight.Assign(data1.OutingLight);
                    fInnerLight.Assign(data1.InnerLight);
                    fTextGap = data1.TextGap;
                }
            }
        }
        #endregion
        #region "Added for 3.12"

        /// <summary>
        /// Makes the colors, fill and effects invisible. Font, image, radiuses, decreases, text gap
        /// and alignment are left as they are.
        /// </summary>
        internal virtual void ResetToTransparent()
        {
            Background = Color.Transparent;
            Gradient = TGradientColor.GetEmpty();
            InnerLight = TGradientColorMarginal.Empty;
            OutingLight = TGradientColorMarginal.Empty;
            Outer = Color.Transparent;
            Shadow = TGradientColorMarginal.Empty;
            ForeColor = Color.Transparent;
            FillType = TFillType.gtUsual;
            BorderColor = Color.Transparent;
        }

        /// <summary>
        /// Utility method
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="AForeColor"></param>
        internal virtual void SetColoredProperty(ISettingsColor Data, bool AForeColor)
        {
            // Copies the color-related settings onto Data. Lines3D, Gradient, InnerLight,
            // OutingLight and Shadow are passed by reference, so the target shares those objects
            // with this instance afterwards.
            Data.Background = this.Background;
            Data.BorderColor = this.BorderColor;
            Data.FillType = this.FillType;
            Data.Lines3D = this.Lines3D;
            // ForeColor is copied only when the caller asks for it and TCommon.IsEmpty reports
            // this color as not empty; otherwise the target keeps its own value.
            if (AForeColor && !TCommon.IsEmpty(this.ForeColor)) Data.ForeColor = this.ForeColor;
            Data.Gradient = this.Gradient;
            Data.InnerLight = this.InnerLight;
            Data.OutingLight = this.OutingLight;
            Data.Shadow = this.Shadow;
        }

        internal void SetSizeProperty(ISettingsSizing Data)
        {
            // Decreases is copied unconditionally; the radiuses below are copied only selectively.
            Data.Decreases = Decreases;
            // Each corner of R takes this object's radius only where the target's matching corner
            // is already nonzero. For example, if the target has LeftTop 5 and every other corner
            // 0, and this object has 8 on every corner, then R gets LeftTop 8 and the other
            // corners keep the value from new TRadiuses().
            TRadiuses R = new TRadiuses();
            if (Data.Radiuses.LeftBottom != 0) R.LeftBottom = this.Radiuses.LeftBottom;
            if (Data.Radiuses.LeftTop != 0) R.LeftTop = this.Radiuses.LeftTop;
            if (Data.Radiuses.RightTop != 0) R.RightTop = this.Radiuses.RightTop;
            if (Data.Radiuses.RightBottom != 0) R.RightBottom = this.Radiuses.RightBottom;
            
            // The target's radiuses are replaced only when its CornersRound is nonzero; otherwise
            // they stay untouched.
            if (Data.Radiuses.CornersRound!=0) Data.Radiuses = R;
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// IDisposable interface implementation
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize is called before Close(true), which releases the references.
            GC.SuppressFinalize(this);
            Close(true);
        }

        /// <summary>
        /// Closes the object
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected virtual void Close(bool disposing)
        {
            // Locks on the instance itself while clearing the fields.
            lock (this)
            {
                if (disposing)
                {
                    // The references are only set to null; Dispose is not called on the font or
                    // the image here. Afterwards, properties that read through fStringFormat or
                    // fGradient have nothing to work on.
                    fFont = null;
                    fGradient = null;
                    fImage = null;
                    fLines3D = null;
                    fRadiuses = null;
                    fStringFormat = null;
                }
            }
        }
        #endregion

        #region IXmlSerializable Members
        /// <summary>
        /// Returns the data description
        /// </summary>
        protected virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            // Returning null from GetSchema is what IXmlSerializable expects of implementers.
            return null;
        }

        /// <summary>
        /// Loads the data from an xml document attached
        /// </summary>
        protected virtual void ReadXml(XmlReader reader)
        {
            // Reading is delegated entirely to TxmlSerializator, which fills this existing
            // instance from the reader.
            TxmlSerializator.DeSerialize(reader, this);
        }

        /// <summary>
        /// Stores the data for an xml-document
        /// </summary>
        protected virtual void WriteXml(XmlWriter writer)
        {
            // Writing is likewise delegated to TxmlSerializator with this instance as the source.
            TxmlSerializator.Serialize(writer, this);
        }
        #endregion
        #region IXmlSerializable Members

        /// <summary>
        /// The explicit GetSchema returns null on its own and does not call the protected virtual
        /// GetSchema, so overriding that method does not change what XmlSerializer sees.
        /// </summary>
        System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
        {
            return null;
        }

        void System.Xml.Serialization.IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Forwards to the protected virtual ReadXml, so a derived class's override is the one
            // that runs during XML deserialization.
            ReadXml(reader);
        }

        void System.Xml.Serialization.IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Forwards to the protected virtual WriteXml in the same way, so an override in a
            // derived class controls serialization.
            WriteXml(writer);
        }
        #endregion
    }
}
