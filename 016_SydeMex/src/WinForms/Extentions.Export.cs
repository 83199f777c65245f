using System;
using System.Collections.Generic;

namespace SydeMex.Common
{
    public static partial class Extentions
    {
        /// <summary>
        /// Each element with the one after it: a, b, c gives (a, b) and (b, c).
        /// </summary>
        public static IEnumerable<Tuple<T, T>> GetCurrentAndNext<T>(this IEnumerable<T> source)
        {
            bool first = true;
            T prev = default(T);
            foreach (T item in source)
            {
                if (!first)
                    yield return Tuple.Create(prev, item);
                prev = item;
                first = false;
            }
        }
    }
}
