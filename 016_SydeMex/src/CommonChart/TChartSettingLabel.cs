/*
 * Settings for axis labels: a text format with an arbitrary angle, inherited, plus tick type and
 * length, a format string, a size constraint and a text gap. It presents itself through
 * ISettingsText, ISettingsColor and ISettingsSizing; the text members pass through to the
 * inherited properties, TextGap maps to a private padding, and every decoration member
 * (background, borders, gradients, lights, shadow, radii, image placement) returns a fixed neutral
 * value and discards writes. Assign copies the label fields, lets the base chain copy the rest,
 * then raises OnAssigned.
 */
namespace SydeMex.CommonChart
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using SydeMex.Common;
  using System.Windows.Forms;
  using System.Runtime.CompilerServices;

  public class TChartSettingLabel : TSettingDirectedArbitrary, ISettingsColor, ISettings, ISettingsText, ISettingsSizing
  {
    /// <summary>
    /// Set to 3 in the constructor and exposed read-only through TickLength.
    /// </summary>
    private int FTickLength;
    private Padding FDecreases;
    private TTicksType FTickType;
    private String FFormat;
    private int FConstrain;
    /// <summary>
    /// Read and written through ISettingsText.TextGap; Padding(2) puts 2 on each of the four sides.
    /// </summary>
    private Padding FPadding = new System.Windows.Forms.Padding(2);

    /// <summary>
    /// TextAngle 0 goes through the inherited setter's -90..90 restriction. The flags keep a label
    /// on one line: NoWrap stops wrapping, LineLimit lays out only whole lines,
    /// MeasureTrailingSpaces counts trailing blanks in the measured width, and NoFontFallback keeps
    /// the chosen font for unsupported glyphs. With clipping on and EllipsisCharacter trimming, an
    /// overlong label ends in an ellipsis.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public TChartSettingLabel()
    {
      FTickType = TTicksType.tkInner;
      FFormat = string.Empty;
      TextAngle = 0;

      StringFormat.FormatFlags |= StringFormatFlags.NoFontFallback;
      StringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
      StringFormat.FormatFlags |= StringFormatFlags.LineLimit;
      StringFormat.FormatFlags |= StringFormatFlags.NoWrap;
      StringFormat.Trimming = StringTrimming.EllipsisCharacter;
      // Cleared with a mask, so only NoClip changes and the flags set above stay; drawing is then
      // clipped to the layout rectangle.
      StringFormat.FormatFlags &= ~StringFormatFlags.NoClip;
      FTickLength = 3;
      FDecreases = Padding.Empty;
    }

    /// <summary>
    /// Chains to the parameterless constructor; the axis direction argument has no effect on the
    /// resulting settings.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public TChartSettingLabel(TAxisDirection AAxisDirection): this()
    {
      
    }

    internal int TickLength
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FTickLength;
      }
    }

    public TTicksType TickType
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FTickType;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FTickType = value;
      }
    }

    internal string Format
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FFormat;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FFormat = value;
      }
    }

    /// <summary>
    /// Must be zero or more; a negative value throws ArgumentException and leaves the stored value
    /// unchanged.
    /// </summary>
    [Browsable(false)]
    internal int Constrain
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FConstrain;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        if (value < 0)
          throw new ArgumentException("Constrain");
        FConstrain = value;
      }
    }

    /// <summary>
    /// Raised at the end of Assign, after both the label fields and the inherited fields have been
    /// copied.
    /// </summary>
    internal event EventHandler OnAssigned;

    /// <summary>
    /// Precondition: ASource is a non-null TChartSettingLabel, since its members are read before
    /// any type check. Label fields are copied first, then the angle and text format by the base
    /// chain, and only then is OnAssigned raised, so handlers see the complete state.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal override void Assign(object ASource)
    {
      TChartSettingLabel Src = ASource as TChartSettingLabel;

      FFormat = Src.Format;
      FTickType = Src.TickType;
      FConstrain = Src.Constrain;
      // Padding is a struct, so this instance gets its own copy of the value.
      FPadding = Src.FPadding;
      base.Assign(ASource);
      if (OnAssigned != null)
        OnAssigned(this, EventArgs.Empty);
    }

    #region ISettingsText Members

    /// <summary>
    /// The ISettingsText text members pass straight through to the inherited AlignLine, AlignText,
    /// Font and StringFormat, so both views share one state.
    /// </summary>
    StringAlignment ISettingsText.AlignLine
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return AlignLine;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        AlignLine = value;
      }
    }

    StringAlignment ISettingsText.AlignText
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return AlignText;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        AlignText = value;
      }
    }

    /// <summary>
    /// Labels never hyphenate: reads are false and writes are discarded.
    /// </summary>
    Boolean ISettingsText.AllowHyphernation
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return false;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    #endregion

    #region ISettingsColor Members

    /// <summary>
    /// Labels draw no background, border or outer color: these read Transparent and ignore writes,
    /// and the other decoration members below follow the same pattern of fixed reads and empty
    /// setters.
    /// </summary>
    Color ISettingsColor.Background
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return Color.Transparent;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    Color ISettingsColor.BorderColor
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return Color.Transparent;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    /// <summary>
    /// Always Padding.Empty through the interface, independent of the FDecreases field; writes are
    /// ignored.
    /// </summary>
    Padding ISettingsSizing.Decreases
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return Padding.Empty;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    TFillType ISettingsColor.FillType
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return TFillType.gtUsual;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    Font ISettingsText.Font
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return Font;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        Font = value;
      }
    }

    /// <summary>
    /// ForeColor is the one color member that passes through to the inherited property, so the
    /// label text color can be set through ISettingsColor.
    /// </summary>
    Color ISettingsColor.ForeColor
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return ForeColor;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        ForeColor = value;
      }
    }

    TGradientColor ISettingsColor.Gradient
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        // Returns the empty gradient from TGradientColor.GetEmpty rather than null.
        return TGradientColor.GetEmpty();
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    TImagePosition ISettingsSizing.ImagePosition
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return TImagePosition.ipLeftOnText;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    Boolean ISettingsSizing.ImageStretch
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return false;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    /// <summary>
    /// Null, not an empty object, so callers reading Lines3D through the interface must handle
    /// null; OutingLight, InnerLight and Shadow below also return null.
    /// </summary>
    TLines3D ISettingsColor.Lines3D
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    Color ISettingsColor.Outer
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return Color.Transparent;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    /// <summary>
    /// A new TRadiuses(0) is built on each read, so changes made to a returned value are not kept.
    /// </summary>
    TRadiuses ISettingsSizing.Radiuses
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return new TRadiuses(0);
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        
      }
    }

    VM_StringFormat ISettingsText.StringFormat
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return StringFormat;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        StringFormat = value;
      }
    }
    #endregion

    

    TGradientColorMarginal ISettingsColor.OutingLight
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {

      }
    }

    TGradientColorMarginal ISettingsColor.InnerLight
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {

      }
    }

    TGradientColorMarginal ISettingsColor.Shadow
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {

      }
    }


    /// <summary>
    /// Unlike the decoration members, this value is stored: reads and writes go to FPadding, which
    /// Assign also copies.
    /// </summary>
    Padding ISettingsText.TextGap
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FPadding;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FPadding = value;
      }
    }
  }
}
