/*
 * Colour options for conditional actions. A colour comes from an attached convert handler, which
 * receives the action's value, its real part and the owner's statistics, and may return a colour,
 * a new part and draw settings. The new part is written back into the action, or into the caller's
 * variable for bars. Without a handler, the plain option yields Transparent and bars get no
 * settings, while the smooth variant falls back to interpolating across its colour array.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
namespace SydeMex.WinForms.Grid
{
    class TOIOptionValue:TOIOption<Color>
    {
        /// <summary>
        /// First and last entries of Data; with a single colour, both properties refer to the same
        /// entry.
        /// </summary>
        public Color MinColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Data[0];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Data[0] = value;
            }
        }
        public Color MaxColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Data[Data.Length - 1];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Data[Data.Length - 1] = value;
            }
        }
        private TEventConvertOption _OnEventConvertOption;
        public event TEventConvertOption OnEventConvertOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                _OnEventConvertOption += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                _OnEventConvertOption -= value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionValue()
        {
            // The default range runs from Transparent to Red.
            Data = new Color[2] 
            { 
                Color.Transparent,
                Color.Red
            };
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionValue(Color[] AColor)
        {
            // An empty array is rejected, while a one-colour array is allowed.
            if (AColor.Length < 1)
            {
                throw new ArgumentException("Number of Color must be more than 0!");
            }
            Data = AColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Color ConvertTo(TOIActionEmpty Act,  double APart)
        {
            if (_OnEventConvertOption != null)
            {
                // Requires the action to still have its owner, because the statistics come from
                // it.
                TActionMakerStats val = Act.Parent.ActionMakerStat;
                TEventConvertToArgs e = new TEventConvertToArgs(val.Min, val.Max, val.Aver, val.Part, Act.Value);
                // The part handed to the handler is the action's fixed PartReal, not the APart
                // argument, which this conversion does not use.
                TEventConvertOptionArgs arg = new TEventConvertOptionArgs(Act.Value, Act.PartReal, e);
                _OnEventConvertOption(this, arg);
                // Writing the handler's part back changes what Part, and so the draw args' Part,
                // report afterwards.
                Act.Part = arg.Part;
                return arg.Result;
            }
            else
                return Color.Transparent;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SydeMex.Common.ISettings ConvertAction(TOIActionBar ActionBar, ref double PartReal)
        {
            if (_OnEventConvertOption != null)
            {
                TActionMakerStats val = ActionBar.Parent.ActionMakerStat;
                TEventConvertToArgs e = new TEventConvertToArgs(val.Min, val.Max, val.Aver, val.Part, ActionBar.Value);
                TEventConvertOptionArgs arg = new TEventConvertOptionArgs(ActionBar.Value, ActionBar.PartReal, e);
                _OnEventConvertOption(this, arg);
                // Only the caller's local copy is updated here; the bar action's own Part is left
                // as it was.
                PartReal = arg.Part;
                return arg.DrawSettings;
            }
            else 
                return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Close()
        {
            // Once the handlers are dropped, later conversions return Transparent and
            // ConvertAction returns null.
            _OnEventConvertOption = null;
        }
    }
    class TEventConvertOptionArgs : TEventConvertToArgs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventConvertOptionArgs()
            : base()
        {

        }
        /// <summary>
        /// Used without statistics, so Min, Max and Average are NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventConvertOptionArgs(double value, double APart)
            : base(double.NaN, double.NaN, double.NaN, APart, value)
        {
           
        }
        /// <summary>
        /// Takes min, max and average from e but the part from APart, so the statistics' own part
        /// held in e is not passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventConvertOptionArgs(double value, double APart, TEventConvertToArgs e)
            : base(e.Min, e.Max, e.Average, APart, value)
        {

        }
    }
    class TOIOptionValueSmoolth:TOIOptionValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionValueSmoolth()
        { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionValueSmoolth(Color[] AColor)
            : base(AColor)
        { }
        /// <summary>
        /// The base is called with the action, so a convert handler's part is written back into it.
        /// A non-empty result from the handler wins over the gradient.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Color ConvertTo(TOIActionEmpty Act, double APart)
        {
            Color F1 = base.ConvertTo(Act, APart);
            if (!SydeMex.Common.TCommon.IsEmpty(F1))
                return F1;
            // Interpolates over the whole Data array with the caller's APart, not with any part a
            // handler may have written back.
            return SydeMex.Common.TGradientColor.ColorBetween(Data, APart);
        }
    }
}
