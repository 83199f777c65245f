/*
 * Byte-sized visibility codes; Visible is 0, so a default value means visible.
 */
namespace SydeMex.WinForms
{
    internal enum BoundSheetVisibility : byte
    {
        Hidden = 0x01,
        VeryHidden = 0x02,
        Visible = 0x00
    }
}
