/*
 * Grid mode bit flags that are combined and tested by bitwise AND; cgNone is 0, meaning no bit is
 * set.
 */
using System;

namespace SydeMex.CommonChart
{
    [Flags]
    internal enum TChartsGridMode
    {
        cgNone = 0x0000,
        cgNormal = 0x0001,
        cgResize = 0x0002,
        cgScaleTo = 0x0004,
        cgCutCubeTo = 0x0008,
        cgShiftAxis = 0x0010,
        ResizeColumn = 0x0020,
        ResizeAxisY = 0x0040,
        ReScaleX = 0x0080,
        ReScaleY = 0x0100,
        /// <summary>
        /// AnyReSize is the OR of the four resize and rescale bits, 0x01E0. A test of (mode &amp;
        /// AnyReSize) != 0 detects any one of them.
        /// </summary>
        AnyReSize = ResizeColumn | ResizeAxisY | ReScaleX | ReScaleY,

        ReSelection = 0x0200
    };

}
