/*
 * Holds one System.Drawing colour and gives its brightness as a weighted sum of R, G and B. The
 * weights add up to 1.0, so black gives 0 and white gives 255.
 */
namespace SydeMex.CommonChart {
    using System.Drawing;
    using System.Runtime.CompilerServices;

    internal class TALLColor {
        private Color color;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TALLColor(Color AColor) {
            color = AColor;
        }

        public Color AsColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return color;
            }
        }

        public double Brightless {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((0.2125 * color.R) + (0.7154 * color.G)) + (0.0721 * color.B);
            }
        }
    }
}
