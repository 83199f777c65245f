/*
 * Copies a Font into public fields and rebuilds one from them.
 */
using System.Drawing;
using System.ComponentModel;

namespace SydeMex.Common {
  public class TxmlFontInfo : TxmlWrapper<Font> {

    [DefaultValue("")]
    public string fontFamilyName;
    public float fontSize;
    public FontStyle fontStyle;
    public System.Drawing.GraphicsUnit fontUnit;
    public byte gdiCharSet;
    public bool gdiVerticalFont;
    public string systemFontName;

    public TxmlFontInfo() {
    }

    /// <summary>
    /// AFont must not be null, as its properties are read directly.
    /// </summary>
    public TxmlFontInfo(Font AFont) {
      this.fontFamilyName = AFont.FontFamily.Name;
      this.fontSize = AFont.Size;
      this.fontStyle = AFont.Style;
      this.fontUnit = AFont.Unit;
      this.gdiCharSet = AFont.GdiCharSet;
      this.gdiVerticalFont = AFont.GdiVerticalFont;
      this.systemFontName = AFont.SystemFontName;
    }

    /// <summary>
    /// The font is rebuilt from family name, size, style, unit, char set and vertical flag. Each
    /// call returns a new Font object.
    /// </summary>
    public override Font GetBack() {
      return new Font(this.fontFamilyName, this.fontSize, this.fontStyle, this.fontUnit, this.gdiCharSet, this.gdiVerticalFont);
    }
  }
}
