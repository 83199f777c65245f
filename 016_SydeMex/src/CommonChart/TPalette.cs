namespace SydeMex.CommonChart {
    using SydeMex.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    internal class TPalette : IEnumerable<Color>, IEnumerable {
        private static int minHarmonicCount = 3;
        private static int maxHarmonicCount = 7;
        private TPaletteKind paletteKind;
        private int colorCount;
        private List<Color> colors;
        private TGradientColor gradient;
        private Random random;
        private Rectangle bounds;
        private int colorIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPalette(TPaletteKind paletteKind) {
            this.paletteKind = paletteKind;
            this.colors = new List<Color>();
            this.gradient = new TGradientColor("rainbow", new Color[] { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.SkyBlue, Color.Blue, Color.Violet });
            // Every palette is filled with 64 colours once, at construction.
            this.BuildPalette(this.paletteKind, 0x40);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double ZeroValue(double a) {
            return 0.0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RandomizeLightness(ref TLABColor a) {
            // Gives L from 75 up to 125, which can exceed the usual 0..100 range; the RGB
            // conversion clamps the result.
            a.L = 75.0 + (50.0 * this.random.NextDouble());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RandomizeChroma(ref TLABColor a) {
            // Keeps drawing a and b from -120..120 until the colour is at least 50 away from each
            // of the last five palette entries. With an empty palette the loop body runs once and
            // the minimum stays MaxValue, so the first draw is accepted.
            double z0 = 0.0;
            do {
                z0 = double.MaxValue;
                a.a = -120.0 + (240.0 * this.random.NextDouble());
                a.b = -120.0 + (240.0 * this.random.NextDouble());
                for (int i = Math.Max(0, this.colors.Count - 5); i < this.colors.Count; i++) {
                    double num2 = TLABColor.Distance(a, this.colors[i]);
                    z0 = Math.Min(z0, num2);
                }
            }
            while (z0 < 50.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildPalette(TPaletteKind kind, int b) {
            if (b < 4) {
                throw new ArgumentOutOfRangeException("ACount < 4");
            }
            this.colorCount = b;
            int num = 4;
            // One colour step on the gradient position; with 64 colours this is 1/64, about
            // 0.0156.
            double num2 = 1f / ((float)this.colorCount);
            double num3 = 0.0;
            // A fixed seed makes each palette kind produce the same colours on every run.
            this.random = new Random(0x80000);
            // The switch reads the field rather than the kind argument, so the argument does not
            // pick the branch.
            switch (this.paletteKind) {
                case TPaletteKind.excel: {
                    this.bounds = new Rectangle(-300, -300, 600, 600);
                    TLABColor a = new TLABColor(Color.Red);
                    // Lightness is reset to 90 each pass, so only chroma varies between
                    // candidates; duplicates of an existing RGB result are dropped and a new
                    // chroma is drawn.
                    while (this.colors.Count < this.colorCount) {
                        Color item;
                        a.L = 90.0;
                        TLABColor.Distance(a, Color.White);
                        if (TLABColor.Distance(a, Color.White) < 10.0) {
                            this.RandomizeChroma(ref a);
                        }
                        if (TLABColor.Distance(a, Color.Black) < 10.0) {
                            this.RandomizeChroma(ref a);
                        }
                        item = a.ToRGB;
                        if (!this.colors.Contains(item)) {
                            this.colors.Add(item);
                            this.RandomizeChroma(ref a);
                        }
                        else {
                            this.RandomizeChroma(ref a);
                        }
                    }
                    return;
                }
                case TPaletteKind.pastel: {
                    num = 8;
                    double num4 = 1f / ((float)num);
                    num3 = this.random.NextDouble();
                    while (this.colors.Count < this.colorCount) {
                        Color color = this.gradient.ColorBetween(num3);
                        // The integer mean of the channels turns the gradient colour into a grey,
                        // so this branch can only yield distinct grey levels, at most 256.
                        int num5 = ((color.R + color.G) + color.B) / 3;
                        color = Color.FromArgb(0xff, num5, num5, num5);
                        if (!this.colors.Contains(color)) {
                            this.colors.Add(color);
                            num3 += num4 + ((num2 * 1.0) * (1.0 + (1.0 * this.random.NextDouble())));
                        }
                        else {
                            num3 += num2 * (0.0 + (1.0 * this.random.NextDouble()));
                        }
                        // Wraps the position back into 0..1 so it stays on the gradient.
                        while (num3 > 1.0) {
                            num3 -= 1.0;
                        }
                    }
                    return;
                }
                case TPaletteKind.grayscale: {
                    num = 4;
                    double num6 = 1f / ((float)num);
                    num3 = this.random.NextDouble();
                    while (this.colors.Count < this.colorCount) {
                        Color color2 = this.gradient.ColorBetween(num3);
                        if (!this.colors.Contains(color2)) {
                            this.colors.Add(color2);
                            num3 += num6 + ((num2 * 1.0) * (1.0 + (3.0 * this.random.NextDouble())));
                        }
                        else {
                            num3 += num2 * (2.0 + (3.0 * this.random.NextDouble()));
                        }
                        // Only a single 1.0 is subtracted once the position leaves 0..1, so it is
                        // assumed never to go past 2.
                        if (!TCommon.InLine(num3, 0.0, 1.0)) {
                            num3 -= 1.0;
                        }
                    }
                    return;
                }
            }
            num = 5;
            double num7 = 1f / ((float)num);
            num3 = this.random.NextDouble();
            while (this.colors.Count < this.colorCount) {
                Color color3 = this.gradient.ColorBetween(num3);
                // Brightening is applied before the duplicate check, so two gradient colours that
                // brighten to the same RGB count as one.
                color3 = TCommon.ColorBrightUp(color3, 0.5f);
                if (!this.colors.Contains(color3)) {
                    this.colors.Add(color3);
                    num3 += num7 + (num2 * (0.0 + (4.0 * this.random.NextDouble())));
                }
                else {
                    num3 += num2 * (0.0 + (4.0 * this.random.NextDouble()));
                }
                while (num3 > 1.0) {
                    num3 -= 1.0;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetColor() {
            this.colorIndex = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color NextFreeColor() {
            // Wraps to the start once every colour has been returned, so calls cycle through the
            // palette.
            if (this.colorIndex > (this.colors.Count - 1)) {
                this.colorIndex = 0;
            }
            List<Color> paletteColors = this.colors;
            int index = this.colorIndex++;
            return paletteColors[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Color[] GetHarmonicColor(Color AStart, int ACount) {
            if ((ACount < minHarmonicCount) || (ACount > maxHarmonicCount)) {
                throw new ArgumentException("ACount");
            }
            List<Color> list = new List<Color>();
            double z1 = 0.0;
            double z0 = 0.0;
            double num3 = double.MaxValue;
            double num4 = double.MaxValue;
            Color color = AStart;
            // Scans the gradient in 0.01 steps and keeps the position closest to AStart; an exact
            // match is not required.
            while (z1 < 1.0) {
                color = this.gradient.ColorBetween(z1);
                num3 = TCommon.Distance(color, AStart);
                if (num3 < num4) {
                    num4 = num3;
                    z0 = z1;
                }
                z1 += 0.01;
            }
            z1 = z0;
            // Steps wrap back to the gradient's start, so ACount colours are always returned.
            double num5 = 1f / ((float)ACount);
            for (int i = 0; i < ACount; i++) {
                list.Add(this.gradient.ColorBetween(z1));
                z1 += num5;
                while (z1 > 1.0) {
                    z1 -= 1.0;
                }
            }
            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator<Color> IEnumerable<Color>.GetEnumerator() {
            return this.colors.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator() {
            return this.colors.GetEnumerator();
        }
    }
}
