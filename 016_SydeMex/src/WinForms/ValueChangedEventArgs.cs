/*
 * Carries the value before and after a change, and only this assembly can create it.
 */
using System;

namespace SydeMex.WinForms
{
    public class ValueChangedEventArgs<T>: EventArgs
    {
        internal ValueChangedEventArgs(T old_value, T new_value)
        {
            OldValue = old_value;
            NewValue = new_value;
        }

        public T NewValue { get; private set; }
        public T OldValue { get; private set; }
    }
}
