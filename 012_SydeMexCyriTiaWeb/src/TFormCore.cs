/*
 * Holds per-cell display data: a raw value, its formatted text, and optional color and font
 * settings. Both settings classes are built by static factories from loosely typed objects. Each
 * factory returns null when every input is null, so a null settings reference means nothing was
 * specified for that cell. Colors come from a packed integer; fonts come from a bit-flag integer
 * plus an optional name and size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using SydeMex.CyriTia.Web;

namespace SydeMex.CyriTia.Web
{
    #region Internal Types
    /// <summary>
    /// Colors and Fonts may be null; callers must check them before reading their fields.
    /// </summary>
    internal struct TLineData
    {
        internal object Value;
        internal string FormattedValue;
        internal T_CellColorSettings Colors;
        internal T_CellFontSettings Fonts;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TLineData(object value, string formattedValue, T_CellColorSettings colors, T_CellFontSettings fonts)
        {
            Value = value;
            FormattedValue = formattedValue;
            Colors = colors;
            Fonts = fonts;
        }
    }

    internal class T_CellColorSettings
    {
       internal Color BackColor = Color.Empty;
       internal Color ForeColor = Color.Empty;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static T_CellColorSettings GetColorSettings(object backColor, object foreColor)
        {
            // Returning null here, rather than an empty object, lets callers tell "no colors
            // given" apart from colors left as Color.Empty.
            if (backColor == null && foreColor == null)
                return null;

            T_CellColorSettings result = new T_CellColorSettings();

            if (backColor != null)
            {
                // The low byte is red, the next is green and the third is blue, so 0x00336699
                // gives red 0x99, green 0x66 and blue 0x33. The top byte is dropped, and
                // FromArgb(r, g, b) makes the color fully opaque.
                UInt32 col = Convert.ToUInt32(backColor);
                result.BackColor = Color.FromArgb(
                    Convert.ToInt32(col & 0x000000FF), 
                    Convert.ToInt32(col & 0x0000FF00) >> 8, 
                    Convert.ToInt32(col & 0x00FF0000) >> 16);
            }

            if (foreColor != null)
            {
                UInt32 col = Convert.ToUInt32(foreColor);
                result.ForeColor = Color.FromArgb(
                    Convert.ToInt32(col & 0x000000FF),
                    Convert.ToInt32(col & 0x0000FF00) >> 8,
                    Convert.ToInt32(col & 0x00FF0000) >> 16);
            }

            return result;
        }
    }

    internal class T_CellFontSettings
    {
        /// <summary>
        /// Each null field means that font property was not given.
        /// </summary>
        internal FontStyle? Style = null;
        internal string     FontName = null;
        internal double?    FontSize = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static T_CellFontSettings GetFontSettings(object fontFlags, object fontName, object fontSize)
        {
            if (fontFlags == null && fontName == null && fontSize == null)
                return null;

            T_CellFontSettings result = new T_CellFontSettings();

            if (fontFlags != null)
            {
                // Starting from Regular means a flag value of 0 still yields a non-null Regular
                // style.
                result.Style = FontStyle.Regular;

                // Bit 1 is bold, 2 is italic, 4 is underline and 8 is strikeout, so 5 gives Bold |
                // Underline. Higher bits are ignored.
                int flags = Convert.ToInt32(fontFlags);

                if ((flags & 1) > 0) result.Style |= FontStyle.Bold;
                if ((flags & 2) > 0) result.Style |= FontStyle.Italic;
                if ((flags & 4) > 0) result.Style |= FontStyle.Underline;
                if ((flags & 8) > 0) result.Style |= FontStyle.Strikeout;
            }

            if (fontName != null)
                result.FontName = fontName.ToString();

            if (fontSize != null)
                result.FontSize = Convert.ToDouble(fontSize);

            return result;
        }
    }
    #endregion

    #region Additional Serialization classes


    #endregion
}
