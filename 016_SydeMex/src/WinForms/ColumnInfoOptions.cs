/*
 * Ushort flag bits; Hidden is bit 0 and Collapsed is bit 12.
 */
using System;

namespace SydeMex.WinForms
{
    [Flags]
    internal enum ColumnInfoOptions : ushort
    {
        Collapsed = 0x1000,
        Hidden = 0x0001
    }
}
