/*
 * Gives each string key a stable Color within a palette, kept in two separate caches: one for
 * backgrounds and one for foregrounds. Each cache maps a palette to a key→Color dictionary. A
 * lookup uses the palette currently selected for its side (PaletteBack or PaletteFore). A missing
 * key can draw a new colour from PaletterPool and remember it. Changing a palette property clears
 * the matching cache for every palette and calls PaletterPool.ResetIndex with the new palette, so
 * colours are assigned afresh.
 */
using System.Collections.Generic;
using SydeMex.CommonChart;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
    internal class BrushManager : ViewModel
    {
        #region Fields

        /// <summary>
        /// Never initialised here, so it starts at the default value of Palette, unlike
        /// _paletteBack.
        /// </summary>
        private Palette _paletteFore;

        private Palette _paletteChart;

        readonly Dictionary<Palette, Dictionary<string, Color>> _backgroundBrushes =
          new Dictionary<Palette, Dictionary<string, Color>>();

        readonly Dictionary<Palette, Dictionary<string, Color>> _foregroundBrushes =
          new Dictionary<Palette, Dictionary<string, Color>>();

        private Palette _paletteBack = Palette.ColoredLight;

        #endregion

        #region Ctor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrushManager()
        {

        }

        #endregion

        #region Properties

        public Palette PaletteBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _paletteBack; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the same palette again returns early, so the cache is kept and no
                // change notification is raised.
                if (_paletteBack == value)
                    return;
                _paletteBack = value;
                // Clear removes the entries of every palette, including colours stored through
                // SetBrushBackground for palettes that are not current.
                _backgroundBrushes.Clear();
                PaletterPool.ResetIndex(value);
                RaisePropertyChanged("PaletteBack");
            }
        }

        public Palette PaletteFore
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _paletteFore; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_paletteFore == value)
                    return;
                _paletteFore = value;
                _foregroundBrushes.Clear();
                PaletterPool.ResetIndex(value);
                RaisePropertyChanged("PaletteFore");
            }
        }

        public Palette PaletteChart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _paletteChart; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_paletteChart == value)
                    return;
                _paletteChart = value;
                _foregroundBrushes.Clear();
                PaletterPool.ResetIndex(value);
                RaisePropertyChanged("PaletteFore");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Shared lookup for both caches. A missing per-palette dictionary is created even when
        /// addIfAbsent is false. When the key is absent and addIfAbsent is false, the TryGetValue
        /// out value is returned, which is default(Color), i.e. Color.Empty, and nothing is stored.
        /// Example: with PaletteBack = ColoredLight, the first GetBrushBackground("Sales") stores
        /// PaletterPool.GetColor(ColoredLight) under "Sales", and later calls return that same
        /// colour. A null key throws ArgumentNullException from Dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Color GetBrush(string key, Palette palette, Dictionary<Palette, Dictionary<string, Color>> data,
          bool addIfAbsent)
        {
            Color brush;
            if (!data.TryGetValue(palette, out var dictionary))
            {
                dictionary = new Dictionary<string, Color>();
                data.Add(palette, dictionary);
            }
            if (!dictionary.TryGetValue(key, out brush) && addIfAbsent)
            {
                brush = PaletterPool.GetColor(palette);
                dictionary.Add(key, brush);
            }
            return brush;
        }

        /// <summary>
        /// Unlike the getters, this takes the palette explicitly, so colours can be preset for a
        /// palette that is not current. The indexer overwrites an existing key instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetBrush(string key, Color brush, Palette palette, Dictionary<Palette, Dictionary<string, Color>> data)
        {
            if (!data.TryGetValue(palette, out var dictionary))
            {
                dictionary = new Dictionary<string, Color>();
                data.Add(palette, dictionary);
            }
            dictionary[key] = brush;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetBrushBackground(string key)
        {
            return GetBrushBackground(key, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetBrushBackground(string key, bool AddIfAbsent)
        {
            return GetBrush(key, PaletteBack, _backgroundBrushes, AddIfAbsent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetBrushForeground(string key)
        {
            return GetBrushForeground(key, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetBrushForeground(string key, bool AddIfAbsent)
        {
            return GetBrush(key, PaletteFore, _foregroundBrushes, AddIfAbsent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBrushBackground(string key, Color brush, Palette palette)
        {
            SetBrush(key, brush, palette, _backgroundBrushes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBrushForeground(string key, Color brush, Palette palette)
        {
            SetBrush(key, brush, palette, _foregroundBrushes);
        }

        #endregion
    }
}
