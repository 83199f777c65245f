using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Null and Color.Empty mean the property is unset and carry no formatting.
    /// </summary>
    public class TCellFormattingProperties
    {
        private Color        fBackColor = Color.Empty;
        private Color        fForeColor = Color.Empty;
        private FontStyle?   fFontStyle = null;
        private string       fFontFamily = null;
        private double?      fFontSize = null;
        private string       fFormattedValue = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TCellFormattingProperties() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TCellFormattingProperties(string formattedValue)
        {
            fFormattedValue = formattedValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TCellFormattingProperties(string formattedValue,
            Color backColor, Color foreColor, FontStyle? fontStyle, string fontName, double? fontSize)
        {
            fFormattedValue = formattedValue;

            fBackColor = backColor;
            fForeColor = foreColor;
            fFontStyle = fontStyle;
            fFontFamily = fontName;
            fFontSize = fontSize;
        }

        public string FormattedValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fFormattedValue = value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fFormattedValue; }
        }

        public Color BackColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fBackColor = value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fBackColor; }
        }

        public Color ForeColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fForeColor = value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fForeColor; }
        }

        public FontStyle? FontStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fFontStyle = value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fFontStyle; }
        }

        public string FontFamily
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fFontFamily = value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fFontFamily; }
        }

        public double? FontSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fFontSize = value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fFontSize; }
        }
    }
}
