/*
 * Byte flag bits; no member is 0, so zero means no option is set.
 */
using System;

namespace SydeMex.WinForms
{
    [Flags]
    internal enum ExcelStringOptions : byte
    {
        AsianPhonetic = 0x04,
        RichText = 0x08,
        Uncompressed = 0x01
    }
}
