/*
 * Gives the draw-data view model a typed face. Settings-change events are forwarded to the
 * protected Changed hook, and CCS returns the wrapped model cast to the settings type T.
 */
namespace SydeMex.Common
{
    using System;

    internal abstract class TDrawDataChangeAble<T> : TDrawDataChangeAble where T : ISettings
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDrawDataChangeAble(T ACCS) : base(ACCS)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void SettingChanged(object sender, EventArgs e)
        {
            // The incoming sender and arguments are dropped. The hook always receives this
            // instance and empty arguments.
            this.Changed(this, EventArgs.Empty);
        }

        public abstract TDrawDataChangeAble Clone(bool ResetToDefault);
        internal T CCS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (T)(object)this.Model;
            }
        }
    }
}
