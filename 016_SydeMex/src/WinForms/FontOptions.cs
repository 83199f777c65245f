/*
 * Ushort flag bits; only 0x0002 and 0x0008 are named.
 */
using System;

namespace SydeMex.WinForms
{
    [Flags]
    internal enum FontOptions : ushort
    {
        Italic = 0x0002,
        Strikeout = 0x0008
    }
}
