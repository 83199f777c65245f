/*
 * Two gradient palette kinds; Simple is 0 and the default.
 */
namespace SydeMex.CommonChart
{
    internal enum TPaletteKindGradient { Simple, Rainbow };
}
