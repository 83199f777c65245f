using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using SydeMex.Common;
namespace SydeMex.CommonChart {

    /// <summary>
	/// A color in the L*a*b* color space.
	/// </summary>
    internal class TLABColor {
        public double L, a, b;

        /// <summary>
		/// This function is used when you palette builds, parts of palette not specific, but free distanced.
		/// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Distance(TLABColor c1, TLABColor c2) {
            // Both colours are brought back to System.Drawing.Color and compared in RGB, so the
            // result depends on the rounding and clamping done in XYZtosRGB.
            Color RGBc1 = c1.ToRGB;
            Color RGBc2 = c2.ToRGB;
            return TCommon.Distance(RGBc1, RGBc2);
        }

        /// <summary>
		/// This function is used when you palette builds, parts of palette not specific, but free distanced.
		/// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Distance(TLABColor c1, Color c2) {
            return TCommon.Distance(c1.ToRGB, c2);
        }


		/// <summary>
		/// Gamma compressing.
		/// </summary>
        private double Gamma = 2.2;
        /// <summary>
        /// Used on both sides of the CIE split: XYZ to Lab takes the cube root above this value,
        /// and LAB to XYZ compares cubed terms with it.
        /// </summary>
        private double epsilon = 0.008856;
        /// <summary>
        /// kappa * epsilon is about 8.0, the L threshold in LABtoXYZ below which Y comes from L /
        /// kappa instead of a cube.
        /// </summary>
        private double kappa = 903.3;

		/// <summary>
		/// Creates white.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TLABColor() {
            L = 100;
            a = 0;
            b = 0;
        }

        /// <summary>
		/// Converts color to LAB.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TLABColor(Color RGB) {
            // Gamma 1 makes sRGBToXYZ use channel/255 unchanged, and every later ToRGB on this
            // instance exponentiates by 1/1, so a round trip stays linear on both sides.
            Gamma = 1;
            double[] rgb = sRGBToXYZ(RGB);
            double[] lab = XYZtoLAB(rgb);
            L = lab[0];
            a = lab[1];
            b = lab[2];
        }
		
		/// <summary>
		/// Converts RGB to LMS
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double[] RGBtoLMS(Color c) {
            double X = 0.3811 * c.R + 0.5783 * c.G + 0.0402 * c.B;
            double Y = 0.1967 * c.R + 1.7244 * c.G + 0.0782 * c.B;
            double Z = 0.0241 * c.R + 0.1288 * c.G + 0.8444 * c.B;
            return new double[] { X, Y, Z };
        }
        
		/// <summary>
		/// Converts l-alpha-beta to LMS
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double[] LogLABtoLMS(TLABColor color) {
            double X = 0.5774 * (color.L + color.a + color.b);
            return new double[] { Math.Pow(10, X), Math.Pow(10, X), Math.Pow(10, X) };
        }

		/// <summary>
		/// Converts LMS to l-alpha-beta
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double[] LMStoLogLAB(double[] c) {
            double l = 0.5774 * (Math.Log10(c[0]) + Math.Log10(c[1]) + Math.Log10(c[2]));
            double alpha = 0.4082 * (Math.Log10(c[0]) + Math.Log10(c[1]) + -2 * Math.Log10(c[2]));
            double beta = 0.7071 * (Math.Log10(c[0]) + -1 * Math.Log10(c[1]) + 0 * Math.Log10(c[2]));

            return new double[] { l, alpha, beta };
        }
		
		/// <summary>
		/// Converts TLABColor to Color
		/// </summary>
        public Color ToRGB {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                double[] xyz = LABtoXYZ(this);
                return XYZtosRGB(xyz);
            }
        }

		/// <summary>
		/// Converts sRGB to XYZ
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double[] sRGBToXYZ(Color rgb) {
            // Channels are scaled to 0..1 before the power; with Gamma 1 a channel of 128 gives
            // 0.502.
            double R = Math.Pow((double)rgb.R / 255, Gamma);
            double G = Math.Pow((double)rgb.G / 255, Gamma);
            double B = Math.Pow((double)rgb.B / 255, Gamma);
            double X = 0.5767 * R + 0.297361 * G + 0.02700328 * B;
            double Y = 0.185556 * R + 0.627355 * G + 0.0706879 * B;
            double Z = 0.188212 * R + 0.0752847 * G + 0.991248 * B;
            return new double[] { X, Y, Z };
        }

		/// <summary>
		/// Converts XYZ to LAB
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double Functino_fXYZtoLab(double t) {
            if (t > epsilon)
                return Math.Pow(t, 1.0 / 3.0);
            else
                return (kappa * t + 16.0) / 116.0;
        }
 
		/// <summary>
		/// Converts XYZ to LAB
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double[] XYZtoLAB(double[] c) {
            // Only Y feeds lightness; Y is not divided by a white point, so white gives Y about
            // 1.0 and L about 100.
            double l = 116 * Functino_fXYZtoLab(c[1]) - 16;
            double a = 500 * (Functino_fXYZtoLab(c[0]) - Functino_fXYZtoLab(c[1]));
            double b = 200 * (Functino_fXYZtoLab(c[1]) - Functino_fXYZtoLab(c[2]));
            return new double[] { l, a, b };
        }

		/// <summary>
		/// Helper for LAB to XYZ
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double FX(TLABColor c, double fY) {
            return c.a / 500.0 + FY(c, fY);
        }

		/// <summary>
		/// Helper for LAB to XYZ
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double FY(TLABColor c, double fY) {
            // The argument is the Y ratio computed in LABtoXYZ, and the result feeds both FX and
            // FZ, so a and b are offsets from this same base.
            if (fY > epsilon)
                return (c.L + 16) / 116;
            else
                return (kappa * fY + 16) / 116;
        }

		/// <summary>
		/// Helper for LAB to XYZ
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double FZ(TLABColor c, double fY) {
            return FY(c, fY) - c.b / 200.0;
        }
        
		/// <summary>
		/// Converts LAB to XYZ
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double[] LABtoXYZ(TLABColor c) {
            // Example: L = 50 gives ((50+16)/116)^3, about 0.184; L = 5 gives 5 / 903.3, about
            // 0.0055.
            double yr = c.L > kappa * epsilon ? Math.Pow((c.L + 16) / 116, 3) : c.L / kappa;
            double fx3 = Math.Pow(FX(c, yr), 3);
            // When the cubed value is at or below epsilon the linear branch is used, keeping very
            // dark or strongly negative a values from collapsing to zero.
            double xr = fx3 > epsilon ? fx3 : (116 * FX(c, yr) - 16) / kappa;
            double fz3 = Math.Pow(FZ(c, yr), 3);
            double zr = fz3 > epsilon ? fz3 : (116 * FZ(c, yr) - 16) / kappa;
            return new double[] { xr, yr, zr };
        }
		
		/// <summary>
		/// Converts XYZ to sRGB
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Color XYZtosRGB(double[] c) {
            double R = 2.04148 * c[0] - 0.969258 * c[1] + 0.0134455 * c[2];
            double G = -0.564977 * c[0] + 1.87599 * c[1] - 0.118373 * c[2];
            double B = -0.344713 * c[0] + 0.0415557 * c[1] + 1.011527 * c[2];
            // Clamping to just inside 0..1 keeps Math.Pow from receiving negatives, which would
            // give NaN and make Convert.ToInt32 throw.
            TCommon.RestrictDouble(ref R, 0.00001, 0.99999);
            TCommon.RestrictDouble(ref G, 0.00001, 0.99999);
            TCommon.RestrictDouble(ref B, 0.00001, 0.99999);
            // Convert.ToInt32 rounds half to even; the integer clamp then keeps the result a valid
            // byte for Color.FromArgb.
            int ir = Convert.ToInt32(255 * Math.Pow(R, 1 / Gamma)),
                ig = Convert.ToInt32(255 * Math.Pow(G, 1 / Gamma)),
                ib = Convert.ToInt32(255 * Math.Pow(B, 1 / Gamma));
            TCommon.RestrictInteger(ref ir, 0, 255);
            TCommon.RestrictInteger(ref ig, 0, 255);
            TCommon.RestrictInteger(ref ib, 0, 255);
            return Color.FromArgb(ir, ig, ib);
        }

    }
}
