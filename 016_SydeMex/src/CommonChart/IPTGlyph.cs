/*
 * Anything exposing one read-only bounding Rectangle.
 */
using System.Drawing;

namespace SydeMex.CommonChart
{
    internal interface IPTGlyph
    {
        Rectangle Bounds { get; }
    }

}
