/*
 * A chart that can also give an image, draw into a supplied Graphics within a clip rectangle, and
 * mark its image invalid.
 */
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    internal interface IChartAdapter : IImagable

    {
        void InvalidateImage();
        Graphics Graphics { get; }
        void Draw(Graphics g, Rectangle Clip);
    }

}
