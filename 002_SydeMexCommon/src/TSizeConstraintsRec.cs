/*
 * Value type holding minimum and maximum width and height as four public, mutable Int32 fields.
 */
using System;

namespace SydeMex.Common
{
    public struct TSizeConstraintsRec
    {
        public Int32 MinWidth, MinHeight, MaxWidth, MaxHeight;

        /// <summary>
        /// Arguments fill MinWidth, MinHeight, MaxWidth and MaxHeight in that order, with no range
        /// checks.
        /// </summary>
        public TSizeConstraintsRec(int iw, int ih, int mw, int mh)
        {
            MinWidth = iw;
            MinHeight = ih;
            MaxWidth = mw;
            MaxHeight = mh;
            return;
        }
    }
}
