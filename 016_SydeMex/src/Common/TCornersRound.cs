using System;

namespace SydeMex.Common
{
    /// <summary>
    /// The corners of a rectangle that are drawn rounded.
    /// </summary>
    [Flags]
    public enum TCornersRound
    {
        crNone = 0,
        crLeftTop = 1,
        crRightTop = 2,
        crLeftBottom = 4,
        crRightBottom = 8
    }
}
