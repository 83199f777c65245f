/*
 * Base classes for conditional actions. Each action stores its value, its part clamped to at most
 * 1 and its owning conditional action, and it adds itself to the owner's action list when built.
 * The typed subclass adds the option that turns the part into a colour or an image. Dispose clears
 * the owner link and, in the typed subclass, the option as well. After that, Command returns null
 * and any access that goes through Parent fails.
 */
using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    class TOIActionEmpty :IDisposable
    {
        /// <summary>
        /// Defaults to BackColor in the constructor; a subclass that needs another kind sets it
        /// after the base constructor runs.
        /// </summary>
        protected TFormatType _FormatKind;

        /// <summary>
        /// Fixed at construction and has no setter, so a part written back by a convert handler
        /// never changes it.
        /// </summary>
        double PartReal_Value;
        internal double PartReal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return PartReal_Value;
            }
        }
        double Part_Value;
        public double Part
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Part_Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Part_Value = value;
            }
        }
        double Value_Value;
        public double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Value_Value;
            }
        }
        TConditionalAction Parent_Value;
        public TConditionalAction Parent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Parent_Value;
            }
        }

        internal TFormatType FormatKind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _FormatKind;
            }
        }
        internal TConditionalCommand Command
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Parent_Value == null)
                    return null;
                return Parent_Value.Command;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIActionEmpty(TConditionalAction AOwner, double AValue, double APart)
        {
            Parent_Value = AOwner;
            // Only values above 1 are clamped, so 1.7 becomes 1, while negative parts are stored
            // as given.
            if (APart > 1)
            {
                PartReal_Value = 1;
                Part_Value = 1;
            }
            else
            {
                PartReal_Value = APart;
                Part_Value = APart;
            }
            Value_Value = AValue;
            // A null owner throws here, before the action is fully set up.
            AOwner.Actions.Add(this);
            _FormatKind = TFormatType.BackColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Close()
        {
            Parent_Value = null;
        }
    }
    class TOIAction<T> : TOIActionEmpty
    {
        private TOIOption<T> _Option;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIAction(TConditionalAction AOwner, TOIOption<T> AOption, double AValue, double APart)
            : base(AOwner, AValue, APart)
        {
            _Option = AOption;
        }
        public TOIOption<T> Option
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Option;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Option = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Close()
        {
            // Clears the owner link first, then drops the option.
            base.Close();
            _Option = null;
        }
    }
}
