/*
 * Concrete draw-data view model over a plain ISettings model. Clone builds a fresh settings object
 * and copies this instance's values into it.
 */
namespace SydeMex.Common
{
    using System.Diagnostics;
    using System.Windows.Forms;

    [DebuggerDisplay("ID={IDInner} Text Back={Background} Fore={ForeColor}")]
    internal class TDrawDataChangeAbleCell : TDrawDataChangeAble<ISettings>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDrawDataChangeAbleCell(ISettings AT) : base(AT)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override TDrawDataChangeAble Clone(bool ResetToDefault)
        {
            // The clone wraps a new TSettings and then receives this instance's values through
            // LoadToClone, so its StringFormat stays that of the new settings.
            TDrawDataChangeAbleCell clone = new TDrawDataChangeAbleCell(new TSettings());
            ISettings DBR = this;
            TDrawDataChangeAble.LoadToClone(clone, DBR);
            return clone;
        }
    }
}
