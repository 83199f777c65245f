/*
 * Conditional action that sets the text colour of a span or cell, converting through the option on
 * each call with the action's current part.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    class TOIActionForeColor :TOIAction<Color>, IOIChangeAble
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIActionForeColor(TConditionalAction AOwner, TOIOptionValue AOption, double AValue, double APart)
            : base(AOwner, AOption, AValue, APart)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Change(TCustomSpan ASpan)
        {
            // The action keeps the BackColor format kind set by its base, and that kind is what
            // lets DoDefaultActivity apply it.
            ASpan.DBU.ForeColor = Option.ConvertTo(this, Part);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Change(TCell ACell)
        {
            ACell.View.ForeColor = Option.ConvertTo(this, Part);
        }
    }
}
