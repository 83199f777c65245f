/*
 * Generic holder for the values that an action converts between, with conversion and cleanup that
 * subclasses override.
 */
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    class TOIOption<T>
    {
        private T[] _Data;
        public T[] Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Data = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual T ConvertTo(TOIActionEmpty Act, double APart)
        {
            // The base conversion ignores its arguments and returns default(T), so an option has
            // to override this method to produce a value.
            return default(T);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Close()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Close();
        }
    }
}
