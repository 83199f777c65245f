/*
 * Turns three optional, loosely typed font values into one settings object, where a null field
 * means that value was not given. GetFontSettings builds it and returns null when all three inputs
 * are null.
 */
using System;

namespace SydeMex.WinForms
{
    internal class T_CellFontSettings
    {
        #region fields

        /// <summary>
        /// Null means no style was given, which is different from an explicit Regular.
        /// </summary>
        internal System.Drawing.FontStyle? Style;

        internal string FontName;

        internal double? FontSize;

        #endregion fields

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T_CellFontSettings()
        {
        }

        #region  static

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static T_CellFontSettings GetFontSettings(object fontFlags, object fontName, object fontSize)
        {
            if (fontFlags == null && fontName == null && fontSize == null)
                return null;
            T_CellFontSettings result = new T_CellFontSettings();
            if (fontFlags != null)
            {
                // Starting from Regular makes a flags value of 0 give an explicit Regular style
                // instead of null.
                result.Style = System.Drawing.FontStyle.Regular;
                // Each bit adds one style: for example, flags 5 (bits 1 and 4) gives Bold |
                // Underline.
                int flags = Convert.ToInt32(fontFlags);
                if ((flags & 1) > 0) result.Style |= System.Drawing.FontStyle.Bold;
                if ((flags & 2) > 0) result.Style |= System.Drawing.FontStyle.Italic;
                if ((flags & 4) > 0) result.Style |= System.Drawing.FontStyle.Underline;
                if ((flags & 8) > 0) result.Style |= System.Drawing.FontStyle.Strikeout;
            }
            if (fontName != null) result.FontName = fontName.ToString();
            if (fontSize != null) result.FontSize = Convert.ToDouble(fontSize);
            return result;
        }

        #endregion static
    }
}
