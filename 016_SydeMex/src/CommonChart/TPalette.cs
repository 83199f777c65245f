/*
 * Builds a fixed list of 64 colours for charts, picked by palette kind, and hands them out in
 * turn. The constructor fills the list once through BuildPalette, which uses a fixed random seed,
 * so the same kind always gets the same colours in the same order. NextFreeColor walks the list
 * with a shared index and wraps at the end, and ResetColor sends that index back to the start.
 * GetHarmonicColor does not read the list. It samples the rainbow gradient and returns evenly
 * spaced colours, starting from the point nearest a given colour.
 */
namespace SydeMex.CommonChart {
    using SydeMex.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    internal class TPalette : IEnumerable<Color>, IEnumerable {
        /// <summary>
        /// Together with maxHarmonicCount this sets the inclusive range of counts that
        /// GetHarmonicColor accepts, from 3 to 7.
        /// </summary>
        private static int minHarmonicCount = 3;
        private static int maxHarmonicCount = 7;
        private TPaletteKind paletteKind;
        private int colorCount;
        private List<Color> colors;
        private TGradientColor gradient;
        private Random random;
        private Rectangle bounds;
        /// <summary>
        /// Position in colors of the next colour NextFreeColor returns.
        /// </summary>
        private int colorIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPalette(TPaletteKind paletteKind) {
            this.paletteKind = paletteKind;
            this.colors = new List<Color>();
            this.gradient = new TGradientColor("rainbow", new Color[] { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.SkyBlue, Color.Blue, Color.Violet });
            // 0x40 asks BuildPalette for 64 colours.
            this.BuildPalette(this.paletteKind, 0x40);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double ZeroValue(double a) {
            return 0.0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RandomizeLightness(ref TLABColor a) {
            a.L = 75.0 + (50.0 * this.random.NextDouble());
        }

        /// <summary>
        /// Picks random a and b values, each in the range -120 to 120, and keeps L as it is. It
        /// rerolls until the colour is at least 50 from each of the last five palette colours. When
        /// the list is empty the check loop does not run, so minDistance stays at MaxValue and the
        /// first pick is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RandomizeChroma(ref TLABColor a) {
            double minDistance = 0.0;
            do {
                minDistance = double.MaxValue;
                a.a = -120.0 + (240.0 * this.random.NextDouble());
                a.b = -120.0 + (240.0 * this.random.NextDouble());
                for (int i = Math.Max(0, this.colors.Count - 5); i < this.colors.Count; i++) {
                    double distance = TLABColor.Distance(a, this.colors[i]);
                    minDistance = Math.Min(minDistance, distance);
                }
            }
            while (minDistance < 50.0);
        }

        /// <summary>
        /// b is the number of colours to build; the branch is chosen by this.paletteKind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildPalette(TPaletteKind kind, int b) {
            if (b < 4) {
                throw new ArgumentOutOfRangeException("ACount < 4");
            }
            this.colorCount = b;
            int stepCount = 4;
            // For 64 colours this is 1/64 = 0.015625, the unit that the random gradient jitter is
            // scaled by.
            double colorStep = 1f / ((float)this.colorCount);
            double position = 0.0;
            // A fixed seed makes every build give the same palette.
            this.random = new Random(0x80000);
            switch (this.paletteKind) {
                case TPaletteKind.excel: {
                    this.bounds = new Rectangle(-300, -300, 600, 600);
                    TLABColor a = new TLABColor(Color.Red);
                    while (this.colors.Count < this.colorCount) {
                        Color item;
                        // Lightness is reset to 90 on each pass because RandomizeChroma changes
                        // only a and b.
                        a.L = 90.0;
                        TLABColor.Distance(a, Color.White);
                        // A colour within 10 of white or black gets a new chroma before it is
                        // used.
                        if (TLABColor.Distance(a, Color.White) < 10.0) {
                            this.RandomizeChroma(ref a);
                        }
                        if (TLABColor.Distance(a, Color.Black) < 10.0) {
                            this.RandomizeChroma(ref a);
                        }
                        item = a.ToRGB;
                        // Chroma is rerolled whether or not the colour was added, so a duplicate
                        // RGB result does not stall the loop.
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
                // Samples the gradient, then turns each sample grey by averaging R, G and B.
                case TPaletteKind.grayscale: {
                    stepCount = 8;
                    double grayscaleCycleStep = 1f / ((float)stepCount);
                    position = this.random.NextDouble();
                    while (this.colors.Count < this.colorCount) {
                        Color color = this.gradient.ColorBetween(position);
                        int grey = ((color.R + color.G) + color.B) / 3;
                        color = Color.FromArgb(0xff, grey, grey, grey);
                        if (!this.colors.Contains(color)) {
                            this.colors.Add(color);
                            // After an add the position moves 0.125 plus 1 to 2 colorSteps, which
                            // is 0.140625 to 0.15625 for 64 colours.
                            position += grayscaleCycleStep + ((colorStep * 1.0) * (1.0 + (1.0 * this.random.NextDouble())));
                        }
                        else {
                            position += colorStep * (0.0 + (1.0 * this.random.NextDouble()));
                        }
                        // Keeps the position inside the gradient's 0 to 1 range.
                        while (position > 1.0) {
                            position -= 1.0;
                        }
                    }
                    return;
                }
                case TPaletteKind.pastel: {
                    stepCount = 4;
                    double pastelCycleStep = 1f / ((float)stepCount);
                    position = this.random.NextDouble();
                    while (this.colors.Count < this.colorCount) {
                        Color gradientColor = this.gradient.ColorBetween(position);
                        if (!this.colors.Contains(gradientColor)) {
                            this.colors.Add(gradientColor);
                            // Moves 0.25 plus 1 to 4 colorSteps (0.265625 to 0.3125), so
                            // neighbouring colours sit far apart on the gradient.
                            position += pastelCycleStep + ((colorStep * 1.0) * (1.0 + (3.0 * this.random.NextDouble())));
                        }
                        else {
                            // A duplicate moves the position 2 to 5 colorSteps to reach a colour
                            // not yet in the list.
                            position += colorStep * (2.0 + (3.0 * this.random.NextDouble()));
                        }
                        // A single 1.0 is taken off here; each step is smaller than 1, so one
                        // subtraction is enough to bring it back.
                        if (!TCommon.InLine(position, 0.0, 1.0)) {
                            position -= 1.0;
                        }
                    }
                    return;
                }
            }
            // Any kind not matched above ends up here: step 0.2 plus 0 to 4 colorSteps, with each
            // gradient colour passed through ColorBrightUp.
            stepCount = 5;
            double cycleStep = 1f / ((float)stepCount);
            position = this.random.NextDouble();
            while (this.colors.Count < this.colorCount) {
                Color brightColor = this.gradient.ColorBetween(position);
                brightColor = TCommon.ColorBrightUp(brightColor, 0.5f);
                if (!this.colors.Contains(brightColor)) {
                    this.colors.Add(brightColor);
                    position += cycleStep + (colorStep * (0.0 + (4.0 * this.random.NextDouble())));
                }
                else {
                    position += colorStep * (0.0 + (4.0 * this.random.NextDouble()));
                }
                while (position > 1.0) {
                    position -= 1.0;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetColor() {
            this.colorIndex = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color NextFreeColor() {
            // Wraps to the first colour after the last one; the constructor always leaves 64
            // colours in the list.
            if (this.colorIndex > (this.colors.Count - 1)) {
                this.colorIndex = 0;
            }
            List<Color> paletteColors = this.colors;
            // Post-increment returns the current slot and moves the index on for the next call.
            int index = this.colorIndex++;
            return paletteColors[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Color[] GetHarmonicColor(Color AStart, int ACount) {
            if ((ACount < minHarmonicCount) || (ACount > maxHarmonicCount)) {
                throw new ArgumentException("ACount");
            }
            List<Color> harmonicColors = new List<Color>();
            double position = 0.0;
            double closestPosition = 0.0;
            double distance = double.MaxValue;
            double closestDistance = double.MaxValue;
            Color color = AStart;
            // Samples the gradient in steps of 0.01 (about 100 samples). Because the test is a
            // strict less-than, the earliest of several equally close positions is kept.
            while (position < 1.0) {
                color = this.gradient.ColorBetween(position);
                distance = TCommon.Distance(color, AStart);
                if (distance < closestDistance) {
                    closestDistance = distance;
                    closestPosition = position;
                }
                position += 0.01;
            }
            position = closestPosition;
            // Steps wrap back to the gradient's start, so ACount colours are always returned.
            double step = 1f / ((float)ACount);
            for (int i = 0; i < ACount; i++) {
                harmonicColors.Add(this.gradient.ColorBetween(position));
                position += step;
                while (position > 1.0) {
                    position -= 1.0;
                }
            }
            return harmonicColors.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator<Color> IEnumerable<Color>.GetEnumerator() {
            // Returns the palette's own list in build order.
            return this.colors.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator() {
            return this.colors.GetEnumerator();
        }
    }
}
