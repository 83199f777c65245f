/*
 * Holds the settings for HTML export: charset, document title, and the table's border, cell
 * padding and cell spacing. Assign copies these settings from another instance. WriteStream and
 * ReadStream move them to and from a binary stream. WriteStream writes an opening tag, then a tag
 * and value pair for each setting, then an end tag. ReadStream checks for the opening tag and
 * reads pairs until it meets the end tag, so the reader must be positioned where WriteStream began
 * writing.
 */
using System.Drawing.Imaging;
using SydeMex.Common;
using System.ComponentModel;
using System.IO;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Options for export in the HTML-file (charset, border, padding, spacing)
    /// </summary>
    public class TFormatOptionsHTML : TFormatOptions {

        /// <summary>
        /// The constructor seeds these backing fields, and the tag pairs read in ReadStream
        /// overwrite them.
        /// </summary>
        private string fCharset;
        private string fTitle;
        private int fBorder;
        private int fCellPadding;
        private int fCellSpacing;

        /// <summary>
        /// Creates a new instance of TFormatOptionsHTML
        /// </summary>
        public TFormatOptionsHTML()
			: base() {
            fCharset = "UTF-8";
            // The default title is taken from the resource strings, so its text follows the loaded
            // resources rather than a fixed literal.
            fTitle = RadarUtils.GetResStr("exprt_Title_document");
            // Border, padding and spacing each start at 1.
            fBorder = 1;
            fCellPadding = 1;
            fCellSpacing = 1;
        }

        /// <summary>
        /// Html document charset
        /// </summary>
        [DefaultValue("UTF-8")]
        public string Charset {
            get { return fCharset; }
            set { fCharset = value; }
        }

        /// <summary>
        /// Html document title
        /// </summary>
        [DefaultValue("Title document")]
        public string Title {
            get { return fTitle; }
            set { fTitle = value; }
        }

        /// <summary>
        /// Table border
        /// </summary>
        [DefaultValue(1)]
        public int Border {
            get { return fBorder; }
            set { fBorder = value; }
        }

        /// <summary>
        /// Table padding
        /// </summary>
        [DefaultValue(1)]
        public int CellPadding {
            get { return fCellPadding; }
            set { fCellPadding = value; }
        }

        /// <summary>
        /// Table spacing
        /// </summary>
        [DefaultValue(1)]
        public int CellSpacing {
            get { return fCellSpacing; }
            set { fCellSpacing = value; }
        }

        /// <summary>
        /// Copies all five settings through the property setters. AFO must not be null, since its
        /// properties are read without a check.
        /// </summary>
        internal void Assign(TFormatOptionsHTML AFO) {

            Border = AFO.Border;
            CellPadding = AFO.CellPadding;
            CellSpacing = AFO.CellSpacing;
            Charset = AFO.Charset;
            Title = AFO.Title;
        }

        /// <summary>
        /// save options object to stream, using BinaryWriter
        /// </summary>
        /// <param name="writer">BinaryWriter for stream</param>
        /// <param name="options">options object for export</param>
        public void WriteStream(BinaryWriter writer, object options) {
            // The opening tag must come first, because ReadStream checks for exactly this tag
            // before it reads any pair.
            TStreamUtils.WriteTag(writer, Tags.tgExportOptionsHTML);

            // Each value is preceded by its own tag, which lets ReadStream accept the pairs in any
            // order.
            TStreamUtils.WriteTag(writer, Tags.tgExportOptionsHTML_Charset);
            TStreamUtils.WriteString(writer, this.Charset);

            TStreamUtils.WriteTag(writer, Tags.tgExportOptionsHTML_Title);
            TStreamUtils.WriteString(writer, this.Title);

            TStreamUtils.WriteTag(writer, Tags.tgExportOptionsHTML_Border);
            TStreamUtils.WriteInt32(writer, this.Border);

            TStreamUtils.WriteTag(writer, Tags.tgExportOptionsHTML_CellPadding);
            TStreamUtils.WriteInt32(writer, this.CellPadding);

            TStreamUtils.WriteTag(writer, Tags.tgExportOptionsHTML_CellSpacing);
            TStreamUtils.WriteInt32(writer, this.CellSpacing);

            // The end tag is the only thing that stops ReadStream's loop; without it the loop
            // would keep reading tags beyond this block.
            TStreamUtils.WriteTag(writer, Tags.tgExportOptionsHTML_EOT);
        }

        /// <summary>
        /// read options object from stream, using BinaryReader
        /// </summary>
        /// <param name="reader">BinaryReader for stream</param>
        /// <param name="options">options object for export</param>
        public void ReadStream(BinaryReader reader, object options) {
            // The reader must be positioned at the opening tag that WriteStream writes first.
            TStreamUtils.CheckTag(reader, Tags.tgExportOptionsHTML);

            // Each known tag sets one property. A setting whose tag is absent keeps its current
            // value, which for a new instance is the constructor default, such as Border 1. If a
            // tag appears twice, the last value read wins.
            bool endTag = false;
            while (!endTag) {
                Tags tag = TStreamUtils.ReadTag(reader);
                switch (tag) {
                    case Tags.tgExportOptionsHTML_Charset:
                        this.Charset = TStreamUtils.ReadString(reader);
                        break;
                    case Tags.tgExportOptionsHTML_Title:
                        this.Title = TStreamUtils.ReadString(reader);
                        break;
                    case Tags.tgExportOptionsHTML_Border:
                        // For example, WriteStream with Border = 3 writes the pair
                        // tgExportOptionsHTML_Border, 3, and this case sets Border to 3 again.
                        this.Border = TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgExportOptionsHTML_CellPadding:
                        this.CellPadding = TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgExportOptionsHTML_CellSpacing:
                        this.CellSpacing = TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgExportOptionsHTML_EOT:
                        endTag = true;
                        break;
                    // Tags this class does not know are handed to TStreamUtils.SkipValue instead
                    // of ending the read; only the end tag stops the loop.
                    default:
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }
    }
}
