using System;
using System.Diagnostics;

namespace SydeMex.Common
{
    /// <summary>
    /// A reference held together with the one it replaced: ValueLast is the value from before the
    /// last real change, and OnChanged fires only when the reference changes.
    /// </summary>
    internal class TPropertyForClass<T> where T : class
    {
        public event EventHandler OnChanged;
        private T FValue;
        private T FValueLast;

        public T ValueLast
        {
            get { return FValueLast; }
        }

        public T Value
        {
            [DebuggerStepThrough]
            get { return FValue; }
            set
            {
                if (ReferenceEquals(value, FValue))
                    return;
                FValueLast = FValue;
                FValue = value;
                if (OnChanged != null)
                    OnChanged(this, EventArgs.Empty);
            }
        }
    }
}
