/*
 * Two text-format variants that differ in how text direction is set: one keeps an integer angle,
 * the other a TTextDirection value. Both center text on both axes and trim with an ellipsis; in
 * Assign each requires a source of its own type, copies its direction value, then lets TTextFormat
 * copy the rest.
 */
namespace SydeMex.CommonChart
{
  using System;
  using SydeMex.Common;
  using System.Drawing.Design;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms.Design;
  using System.Runtime.CompilerServices;

  
  /// <summary>
  ///  Инвариантная установка направления текста,
  ///  любой угол от -90 до 90. Где 0 горизантально
  /// </summary>
  public class TSettingDirectedArbitrary : TTextFormat
  {
    private int FAngle;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public TSettingDirectedArbitrary()
    {
      AlignText = StringAlignment.Center;
      AlignLine = StringAlignment.Center;
      FAngle = 0;

      StringFormat.Trimming = StringTrimming.EllipsisCharacter;
    }

    /// <summary>
    /// The setter passes the value by reference to TCommon.RestrictInteger with -90 and 90 before
    /// storing it; Assign also goes through this setter.
    /// </summary>
    public int TextAngle
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FAngle;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        TCommon.RestrictInteger(ref value,-90,90);
        FAngle = value;
      }
    }


    /// <summary>
    /// Throws ArgumentException for null or a source of another type; otherwise copies the angle,
    /// then the base copies the remaining format state.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal override void Assign(object ASource)
    {
      TSettingDirectedArbitrary Src = ASource as TSettingDirectedArbitrary;
      if (Src == null)
        throw new ArgumentException("ASource");
      TextAngle = Src.TextAngle;
      base.Assign(ASource);
    }
  }


  /// <summary>
  /// Дискретная установка направления текста
  /// </summary>
  public class TSettingDirectedDiscrete : TTextFormat
  {
    private TTextDirection FDirection;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public TSettingDirectedDiscrete()
    {
      AlignText = StringAlignment.Center;
      AlignLine = StringAlignment.Center;
      FDirection = TTextDirection.Horizontal;

      StringFormat.Trimming = StringTrimming.EllipsisCharacter;
    }

    /// <summary>
    /// The DefaultValue matches the constructor's Horizontal, so the designer treats Horizontal as
    /// the unchanged state.
    /// </summary>
    [DefaultValue(TTextDirection.Horizontal)]
    public TTextDirection Direction
    {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      get
      {
        return FDirection;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      set
      {
        FDirection = value;
      }
    }


    /// <summary>
    /// Same contract as the angle variant: a non-matching source throws ArgumentException before
    /// anything is copied.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal override void Assign(object ASource)
    {
      TSettingDirectedDiscrete Src = ASource as TSettingDirectedDiscrete;
      if (Src == null)
        throw new ArgumentException("ASource");
      Direction = Src.Direction;
      base.Assign(ASource);
    }
  }
}
