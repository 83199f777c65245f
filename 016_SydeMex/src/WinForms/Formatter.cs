using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The text forms the layouts store and the legends show: colours as "#AARRGGBB" (read back
    /// by GetColorFromString), numbers with group separators and up to two decimals.
    /// </summary>
    internal static class Formatter
    {
        internal static string Format(Color AColor)
        {
            return RadarUtils.ColorToStringMedia(AColor);
        }

        internal static string Format(double AValue)
        {
            return RadarUtils.InternalFormatValue(AValue, null, null, null, string.Empty);
        }
    }
}
