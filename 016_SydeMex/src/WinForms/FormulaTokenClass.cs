/*
 * Token class codes 0 to 2; Reference is 0 and the default.
 */
namespace SydeMex.WinForms
{
    internal enum FormulaTokenClass
    {
        Reference = 0,
        Variable = 1,
        Array = 2
    }
}
