/*
 * Token kinds 0 to 5; Empty is 0, so a default field means Empty.
 */
namespace SydeMex.WinForms
{
    internal enum FormulaTokenType
    {
        Empty = 0,
        Binary = 1,
        Unary = 2,
        Operand = 3,
        Function = 4,
        Control = 5
    }
}
