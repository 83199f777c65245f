/*
 * Converts colors between RGB and an HSB form in which hue is in degrees from 0 to under 360, and
 * saturation and brightness are percentages from 0 to 100. The Color constructor fills the three
 * public fields from a color, and ToRGB turns whatever the fields hold back into an opaque color.
 * Callers can also set the fields directly between the two calls.
 */
using System;
using System.Drawing;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.CommonChart
{
    internal class THSBColor
    {
        // hue
        public double Hue;
        // saturation
        public double Saturation;
        // brightless
        public double Brightless;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public THSBColor()
            : base()
        {
            // The default is pure red: with hue 0 and both percentages at 100, ToRGB yields (255,
            // 0, 0).
            Brightless = 100;
            Saturation = 100;
            Hue = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public THSBColor(Color AColor)
            : base()
        {
            double n1; double n2; double n3;
            // Computes the hue
            Hue = 0;
            // Brightness is the largest channel and saturation is the channel range over that
            // maximum, both still on a 0–255 scale until rescaled at the end.
            n1 = Math.Min(Math.Min(AColor.R, AColor.G), AColor.B);
            n2 = Math.Max(Math.Max(AColor.R, AColor.G), AColor.B);
            n3 = n2 - n1;
            Brightless = n2;
            if (n2 != 0)
                Saturation = 255 * n3 / (double)n2;
            else
                Saturation = 0;

            // Zero saturation means a gray, whose hue ToRGB ignores.
            if (Saturation != 0)
            {
                // These checks are not exclusive, so when two channels tie for the maximum the
                // later one sets the hue. For yellow (255, 255, 0) both branches give 60°.
                if (AColor.R == n2)
                    Hue = (double)(AColor.G - AColor.B) / n3;
                if (AColor.G == n2)
                    Hue = 2.0 + (double)(AColor.B - AColor.R) / n3;
                if (AColor.B == n2)
                    Hue = 4.0 + (double)(AColor.R - AColor.G) / n3;
            }
            else
                Hue = -1;

            Hue *= 60;
            // The red branch goes negative when blue exceeds green: (255, 0, 128) gives -0.502 ×
            // 60 ≈ -30.1, which becomes 329.9°.
            if (Hue < 0) Hue += 360;

            Saturation *= 100.0 / 255.0;
            Brightless *= 100.0 / 255.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color ToRGB()
        {
            int n1; int n2; int n3;

            double d1 = 0; double d2 = 0; double d3 = 0;
            double h = 0; double s = 0; double l = 0;
            double f; double p; double q; double t;

            int i;


            if (Saturation > 0)
            {
                h = Hue / 60;
                l = Brightless / 100;
                s = Saturation / 100;
                // The modulo maps a hue of 360 back to sector 0. The f value is the position
                // inside the 60° sector.
                i = Convert.ToInt32(Math.Floor(h)) % 6;
                f = h - Math.Floor(h);
                p = l * (1 - s);
                q = l * (1 - s * f);
                t = l * (1 - s * (1 - f));
                switch (i)
                {
                    case 0:   // 0-60
                        d1 = l * 255;
                        d2 = t * 255;
                        d3 = p * 255;
                        break;

                    case 1:
                        d1 = q * 255;
                        d2 = l * 255;
                        d3 = p * 255;
                        break;

                    case 2:  // 120
                        d1 = p * 255;
                        d2 = l * 255;
                        d3 = t * 255;
                        break;

                    case 3:  // 180
                        d1 = p * 255;
                        d2 = q * 255;
                        d3 = l * 255;
                        break;

                    case 4:  // 240
                        d1 = t * 255;
                        d2 = p * 255;
                        d3 = l * 255;
                        break;

                    case 5:  // 300
                        d1 = l * 255;
                        d2 = p * 255;
                        d3 = q * 255;
                        break;
                }
            }
            else
            {
                //for gray scale
                d1 = Brightless * 255 / 100.0;
                // A gray sets all three channels from brightness alone.
                d2 = d1;
                d3 = d1;
            }

            // The clamps keep channels in range when the fields were set outside their usual
            // bounds.
            n1 = Convert.ToInt32(d1);
            n2 = Convert.ToInt32(d2);
            n3 = Convert.ToInt32(d3);
            TCommon.RestrictInteger(ref n1, 0, 255);
            TCommon.RestrictInteger(ref n2, 0, 255);
            TCommon.RestrictInteger(ref n3, 0, 255);

            return Color.FromArgb(n1, n2, n3);
        }
    }
}
