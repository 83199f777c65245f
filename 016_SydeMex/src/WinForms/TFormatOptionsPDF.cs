/*
 * Holds the settings for PDF export: an indent value plus three nested text-format objects for the
 * page header, the page number and the date. The constructor builds these objects and gives the
 * header and page number their own fonts and alignments. Assign copies another instance's values
 * into these existing objects rather than replacing them. THeaderFormat and TPageNumberFormat
 * derive from TTextFormat and expose the inherited Text under the names Header and NumberFormat.
 * They override the alignment properties only to attach DefaultValue attributes that match what
 * their constructors set.
 */
using System.Drawing;
using System.Drawing.Imaging;
using SydeMex.Common;
using System.ComponentModel;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Options for PDF-export (Indent, page header format, page number format, date format)
    /// </summary>
    public class TFormatOptionsPDF : TFormatOptions {

        /// <summary>
        /// These nested objects are created once in the constructor; Assign copies values into them
        /// instead of swapping in other objects.
        /// </summary>
        private THeaderFormat fHeader;
        private TPageNumberFormat fPageNumber;
        private TDateFormat fDateFormat;
        private int fIndent;

        /// <summary>
        /// Creates a new instance of TFormatOptionsPDF
        /// </summary>
        public TFormatOptionsPDF() {
            // Indent starts at 16.
            fIndent = 16;
            fHeader = new THeaderFormat();
            // Font sizes cannot be changed on an existing Font, so a new one is built. It keeps
            // the family of the header's initial font and uses 24 points.
            fHeader.Font = new Font(fHeader.Font.FontFamily, 24);
            fHeader.AlignText = StringAlignment.Center;
            fHeader.AlignLine = StringAlignment.Center;

            fPageNumber = new TPageNumberFormat();
            // The page number font takes the header's family at 14 points, so both texts share one
            // family.
            fPageNumber.Font = new Font(fHeader.Font.FontFamily, 14);

            fDateFormat = new TDateFormat();
        }

        /// <summary>
        /// Indent for atypical hierarchy
        /// </summary>
        [Description("Indent for atypical hierarchy ")]
        [DefaultValue(16)]
        public int Indent {
            get { return fIndent; }
            set { fIndent = value; }
        }

        /// <summary>
        /// Page header text
        /// </summary>
        [Description("Page header text")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public THeaderFormat Header {
            get { return fHeader; }
            set { fHeader = value; }
        }

        /// <summary>
        /// Page bottom text
        /// </summary>
        [Description("Page bottom text")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TPageNumberFormat PageNumber {
            get { return fPageNumber; }
            set { fPageNumber = value; }
        }

        /// <summary>
        /// Additional text
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TDateFormat DateFormat {
            get { return fDateFormat; }
            set { fDateFormat = value; }
        }

        internal void Assign(TFormatOptionsPDF AFO) {
            // Header, PageNumber and DateFormat keep this instance's own objects and receive the
            // source's values through their Assign methods. Only Indent is copied as a plain
            // value.
            Header.Assign(AFO.Header);
            Indent = AFO.Indent;
            PageNumber.Assign(AFO.PageNumber);
            DateFormat.Assign(AFO.DateFormat);
        }
    }

    /// <summary>
    /// Header of page
    /// </summary>
    public class THeaderFormat : TTextFormat {

        /// <summary>
        /// Creates a new instance of THeaderFormat
        /// </summary>
        public THeaderFormat() {
            // Centers both the text and the line, matching the DefaultValue attributes on the
            // overrides below.
            AlignText = StringAlignment.Center;
            AlignLine = StringAlignment.Center;
            // The default header text comes from the resource strings.
            Text = RadarUtils.GetResStr("exprt_ExportDataSlice");
        }

        /// <summary>
        /// Header of page
        /// </summary>
        [Description("Header of page")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(true)]
        public string Header {
            // Header is another name for the inherited Text, so setting either one changes both.
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// These overrides only pass through to the base. They add DefaultValue(Center) so the
        /// designer treats the centered values set by the constructor as defaults.
        /// </summary>
        [DefaultValue(StringAlignment.Center)]
        public override StringAlignment AlignText {
            get { return base.AlignText; }
            set { base.AlignText = value; }
        }
        [DefaultValue(StringAlignment.Center)]
        public override StringAlignment AlignLine {
            get { return base.AlignLine; }
            set { base.AlignLine = value; }
        }
    }

    /// <summary>
    /// Page bottom text
    /// </summary>
    public class TPageNumberFormat : TTextFormat {

        /// <summary>
        /// Creates a new instance of TPageNumberFormat
        /// </summary>
        public TPageNumberFormat() {
            // Page numbers default to Far alignment, matching the DefaultValue on the override
            // below; the line alignment stays as TTextFormat sets it.
            AlignText = StringAlignment.Far;
            Text = RadarUtils.GetResStr("exprt_PageSegmentFormat");
        }

        /// <summary>
        /// Format string for number of page
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Description("Format string for number of page")]
        public string NumberFormat {
            // NumberFormat is another name for the inherited Text, and its default comes from the
            // resource strings.
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// A pass-through override that only adds DefaultValue(Far) to match the constructor.
        /// </summary>
        [DefaultValue(StringAlignment.Far)]
        public override StringAlignment AlignText {
            get { return base.AlignText; }
            set { base.AlignText = value; }
        }
    }
}
