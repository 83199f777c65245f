/*
 * Formula flags; All is 0xB, the OR of the 0x1, 0x2 and 0x8 flags.
 */
using System;

namespace SydeMex.WinForms
{
    [Flags]
    internal enum FormulaOptions : ushort
    {
        All = 0xB,
        CalculateOnLoad = 0x2,
        RecalculateAlways = 0x1,
        SharedFormula = 0x8
    }
}
