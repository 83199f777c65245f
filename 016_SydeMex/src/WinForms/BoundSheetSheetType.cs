/*
 * Byte-sized sheet type codes; WorksheetOrDialogSheet is 0 and the default.
 */
namespace SydeMex.WinForms
{
    internal enum BoundSheetSheetType : byte
    {
        Chart = 0x02,
        MSExcel40MacroSheet = 0x01,
        VisualBasicModule = 0x06,
        WorksheetOrDialogSheet = 0x00
    }
}
