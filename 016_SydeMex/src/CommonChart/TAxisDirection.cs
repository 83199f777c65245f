/*
 * Flags enum with no zero member, so a default value names no direction.
 */
using System;

namespace SydeMex.CommonChart
{
    [Flags]
    public enum TAxisDirection { adHorizontal = 0x01, adVertical = 0x02 }

}
