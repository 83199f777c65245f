/*
 * Lists the five palettes, each tagged with a resource key for its localized display name.
 */
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Describes the color palette
    /// </summary>
    public enum Palette
    {
        /// <summary>
        /// Colored has the value zero, so it is also default(Palette).
        /// </summary>
        [LocalizedDisplayName("rsPaletteColored")]
        Colored = 0,
        [LocalizedDisplayName("rsPaletteColoredLight")]
        ColoredLight = 1,
        [LocalizedDisplayName("rsPaletteGray")]
        Gray = 2,
        [LocalizedDisplayName("rsPaletteBlack")]
        Black = 3,
        [LocalizedDisplayName("rsPaletteWhite")]
        White = 4
    }
}
