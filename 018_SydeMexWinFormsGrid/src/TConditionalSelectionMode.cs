/*
 * Lists four modes of conditional grid selection, each paired with readable text through a
 * Description attribute.
 */
using System.ComponentModel;

namespace SydeMex.WinForms.Grid
{
    public enum TConditionalSelectionMode
    {
        [Description("Usial selection")]
        None,

        [Description("Left button")]
        LeftButton,

        [Description("Right button")]
        RightButton,

        [Description("Programmatically")]
        Programmatically
    }
}
