/*
 * Substream type codes on a ushort base, so each value fits a 16-bit field.
 */
namespace SydeMex.WinForms
{
    internal enum BOFSubstreamType : ushort
    {
        Chart = 0x0020,
        MacroSheet = 0x0040,
        VisualBasic = 0x0006,
        WorkbookGlobals = 0x0005,
        WorksheetDialogSheet = 0x0010,
        WorkspaceFile = 0x0100
    }
}
