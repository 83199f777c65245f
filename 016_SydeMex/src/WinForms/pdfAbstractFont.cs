#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A font registered with a PDF document under a resource name such as "F1".
    /// </summary>
    internal abstract class pdfAbstractFont
    {
        public pdfFontDefinition fontDefinition = new pdfFontDefinition();

        internal string ResourceName;

        /// <summary>
        /// The width of the text at the given font size, in the same unit as the size.
        /// </summary>
        public abstract int getWordWidth(string text, int fontSize);

        /// <summary>
        /// The text as the hexadecimal string operand that the font's encoding expects.
        /// </summary>
        internal abstract string encodeText(string text);

        /// <summary>
        /// Writes the font's objects and returns the number of the font dictionary.
        /// </summary>
        internal abstract int writeObjects(pdfObjectWriter AWriter);
    }
}
