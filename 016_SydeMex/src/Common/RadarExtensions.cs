/*
 * Two extension helpers: AddSafe adds a dictionary entry only when the key is absent, leaving any
 * existing value as it is; HasFlag reports whether every bit of a nonzero flag is set in a value
 * of the same enum type.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SydeMex.Common
{
    internal static class RadarExtensions
    {
        public static void AddSafe<TKey, TValue>(this IDictionary<TKey, TValue> collection, TKey key, TValue value)
        {
            if (!collection.ContainsKey(key)) collection.Add(key, value);
        }
        
        public static bool HasFlag(this Enum Owner, Enum flag)
        {
            if (Convert.ToInt32(flag) == 0)
            {
                throw new ArgumentNullException("flag == 0");
            }
            
            if (Owner.GetType() != flag.GetType())
            {
                throw new ArgumentException("Argument EnumType Does Not Match");
            }

            // Example: Owner 0b0110 and flag 0b0010 give 0b0010, which equals flag, so true; flag
            // 0b1010 gives 0b0010, so false.
            return ((Convert.ToInt32(Owner) & Convert.ToInt32(flag)) == Convert.ToInt32(flag));
        }
    }
}
