/*
 * Conditional action that recolours the background of a span or cell, with the colour fixed once,
 * when the action is built, from the option and the action's clamped part.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    class TOIActionBackColor : TOIAction<Color>, IOIChangeAble
    {
        /// <summary>
        /// Computed in the constructor from PartReal, so later changes to Part do not alter it.
        /// </summary>
        Color ResColor;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIActionBackColor(TConditionalAction AOwner, TOIOptionValue AOption, double AValue, double APart)
            : base(AOwner, AOption, AValue, APart)
        {
            _FormatKind = TFormatType.BackColor;
            ResColor = Option.ConvertTo(this, PartReal);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Change(TCustomSpan ASpan)
        {
            // The span is touched only when its background differs or its fill is not a plain
            // colour. In that case its changeable draw data is replaced by a clone before the
            // write and selection is switched off, which requires the span to be a TSpanData.
            bool f1 = !TCommon.ColorEquals(ASpan.DBU.Background, ResColor);
            bool f2 = ASpan.DBU.FillType != TFillType.gtUsual;
            if (f1 || f2)
            {
                ASpan.DrawData.DrawDataChangeble = ((TDrawDataChangeAbleCell)ASpan.DrawData.DrawDataChangeble).Clone(true);
                ((TSpanData)ASpan).EnabledSelection = false;
            }
            if (f1)
            {
                ASpan.DBU.Background = ResColor;
            }
            if (f2)
            {
                ASpan.DBU.FillType = TFillType.gtUsual;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Change(TCell ACell)
        {
            ACell.View.Background = ResColor;
        }
    }
}
