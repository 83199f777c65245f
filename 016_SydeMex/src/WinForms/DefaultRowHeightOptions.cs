/*
 * Four ushort flag bits, 0x1 through 0x8, combined by bitwise OR.
 */
using System;

namespace SydeMex.WinForms
{
    [Flags]
    internal enum DefaultRowHeightOptions : ushort
    {
        AllZeroHeight = 0x0002,
        SpaceAbove = 0x0004,
        SpaceBelow = 0x0008,
        Unsynced = 0x0001
    }
}
