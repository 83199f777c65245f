/*
 * Trend curve degrees. Each LocalizedDescription carries an identifier string rather than literal
 * display text.
 */
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    public enum TrendType { 
        [LocalizedDescription("rsTrendLine")]
        Line, 
        [LocalizedDescription("rsTrendQuadratic")]
        Quadre, 
        [LocalizedDescription("rsTrendCubic")]
        Cubic
    }

}
