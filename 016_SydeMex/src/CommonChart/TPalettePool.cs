using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Builds each palette once and hands out its colours by index; an index past the end of the
    /// palette wraps around.
    /// </summary>
    internal class TPalettePool
    {
        private readonly Dictionary<TPaletteKind, List<Color>> FPalettes = new Dictionary<TPaletteKind, List<Color>>();

        private List<Color> GetPalette(TPaletteKind AKind)
        {
            List<Color> result;
            if (!FPalettes.TryGetValue(AKind, out result))
            {
                result = new TPalette(AKind).ToList();
                FPalettes.Add(AKind, result);
            }
            return result;
        }

        internal Color GetColor(TPaletteKind AKind, int AIndex)
        {
            List<Color> palette = GetPalette(AKind);
            if (palette.Count == 0)
                return Color.Empty;
            return palette[Math.Abs(AIndex) % palette.Count];
        }

        /// <summary>
        /// Simple gives a gradient from a pale tint to the index-th colour of the excel palette;
        /// Rainbow gives the rainbow started at the index-th of its seven colours.
        /// </summary>
        internal TGradientColorMarginal GetGradient(TPaletteKindGradient AKind, int AIndex)
        {
            if (AKind == TPaletteKindGradient.Rainbow)
            {
                Color[] rainbow = { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.SkyBlue, Color.Blue, Color.Violet };
                int shift = Math.Abs(AIndex) % rainbow.Length;
                return new TGradientColorMarginal(rainbow.Skip(shift).Concat(rainbow.Take(shift)).ToArray());
            }
            Color end = GetColor(TPaletteKind.excel, AIndex);
            Color start = Color.FromArgb(end.A, (end.R + 3 * 255) / 4, (end.G + 3 * 255) / 4, (end.B + 3 * 255) / 4);
            return new TGradientColorMarginal(start, end);
        }
    }
}
