/*
 * Holds a mutable pair of values of two independent types, each read and written through a
 * property whose accessors the JIT is told never to inline.
 */
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Common
{
    public class Tuple<T1, T2>
    {
        private T1 _item1;
        public T1 Item1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _item1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _item1 = value; }
        }
        private T2 _item2;

        public T2 Item2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _item2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _item2 = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Tuple(T1 item1, T2 item2)
        {
            // Assigning through the properties rather than the fields means construction also runs
            // the non-inlined setters.
            Item1 = item1;
            Item2 = item2;
        }
    }
}
