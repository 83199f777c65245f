/*
 * Two smoothing levels, each with a display string in a Description attribute.
 */
using System.ComponentModel;

namespace SydeMex.CommonChart
{
    public enum TDrawSmooth { 
        [Description("Default")]
        dsDefault,
        [Description("High quality")]
        dsHigh 
    };
}
