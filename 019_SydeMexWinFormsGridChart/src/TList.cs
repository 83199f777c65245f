using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// Equality is by content and by exact runtime type, so two lists of equal elements compare
    /// equal.
    /// </summary>
    internal class TList<T> : List<T> where T: class
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TList()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            System.Type t = obj.GetType();
            if (this.GetType() != t)
            {
                return false;
            }
            IList<T> tobj = obj as IList<T>;
            if (tobj.Count != Count)
            {
                return false;
            }
            for (int i = 0; i < Count; i++)
            {
                // The elements are compared with Equals; an element that is null in the other list
                // throws here.
                if (!tobj[i].Equals(this[i]))
                {
                    return false;
                }
            }
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // The hash stays reference-based while Equals is content-based, so hashed lookups of
            // equal lists may not find each other.
            return base.GetHashCode();
        }
    }
}
