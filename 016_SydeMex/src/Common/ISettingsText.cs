using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// Text part of a cell's look: font, alignment, wrapping and the gap around the text.
    /// </summary>
    internal interface ISettingsText
    {
        StringAlignment AlignLine { get; set; }
        StringAlignment AlignText { get; set; }
        bool AllowHyphernation { get; set; }
        Font Font { get; set; }
        VM_StringFormat StringFormat { get; set; }
        Padding TextGap { get; set; }
    }
}
