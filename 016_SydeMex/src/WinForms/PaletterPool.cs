/*
 * Hands out colours from fixed named palettes in round-robin order. The static constructor builds
 * each palette once, passes every colour through darkerColorFunc, and registers it with
 * AddNewPalette, which also starts that palette's cursor at zero. GetColor returns the colour at
 * the cursor and advances it, wrapping to the start after the last entry. ResetIndex puts the
 * cursor back so the sequence repeats from the first colour. Both dictionaries are keyed by the
 * same Palette values and are shared by every caller, with no locking.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	internal static class PaletterPool
	{
		/// <summary>
		/// Colour lists per palette; the order of each list is the order in which GetColor hands
		/// its colours out.
		/// </summary>
		static Dictionary<Palette, List<Color>> palettes = new Dictionary<Palette, List<Color>>();
		/// <summary>
		/// The next position to read in each palette. After a read it can equal the list count;
		/// GetColor wraps it back on the following call.
		/// </summary>
		static Dictionary<Palette, int> dictionaryIndices = new Dictionary<Palette, int>();
		/// <summary>
		/// Identity by default. The palettes are built during type initialization, and any outside
		/// access to this field triggers that initialization first, so the stored palettes are
		/// built with this identity mapping.
		/// </summary>
		internal static Func<Color, Color> darkerColorFunc = x => x;
		static PaletterPool()
		{
			#region ColorPalette1
			List<Color> lst = new List<Color>() { Color.FromArgb(255, 60, 255, 0), Color.FromArgb(255, 255, 198, 0), Color.FromArgb(255, 0, 132, 255), Color.FromArgb(255, 255, 66, 0), Color.FromArgb(255, 49, 0, 255), Color.FromArgb(255, 255, 153, 0), Color.FromArgb(255, 144, 255, 0), Color.FromArgb(255, 0, 228, 255), Color.FromArgb(255, 255, 0, 138), Color.FromArgb(255, 0, 0, 255), Color.FromArgb(255, 255, 239, 87), Color.FromArgb(255, 255, 170, 23), Color.FromArgb(255, 255, 210, 00), Color.FromArgb(255, 0, 138, 255), Color.FromArgb(255, 255, 0, 255), Color.FromArgb(255, 255, 00, 00), Color.FromArgb(255, 0, 255, 198), Color.FromArgb(255, 0, 78, 255), Color.FromArgb(255, 0, 150, 255), Color.FromArgb(255, 255, 162, 0), Color.FromArgb(255, 76, 203, 154), Color.FromArgb(255, 255, 255, 0), Color.FromArgb(255, 0, 128, 255), Color.FromArgb(255, 255, 0, 50), Color.FromArgb(255, 203, 04, 64), Color.FromArgb(255, 38, 175, 00), Color.FromArgb(255, 70, 70, 195), Color.FromArgb(255, 153, 51, 102), Color.FromArgb(255, 255, 255, 50), Color.FromArgb(255, 0, 255, 255), Color.FromArgb(255, 102, 0, 102), Color.FromArgb(255, 255, 255, 100), Color.FromArgb(255, 0, 128, 255), Color.FromArgb(255, 100, 0, 255), Color.FromArgb(255, 0, 0, 128), Color.FromArgb(255, 255, 50, 255), Color.FromArgb(255, 255, 255, 150), Color.FromArgb(255, 150, 255, 255), Color.FromArgb(255, 128, 00, 128), Color.FromArgb(255, 255, 50, 50), Color.FromArgb(255, 130, 255, 255), Color.FromArgb(255, 50, 50, 255), Color.FromArgb(255, 0, 204, 255), Color.FromArgb(255, 50, 230, 255), Color.FromArgb(255, 0, 255, 0), Color.FromArgb(255, 240, 240, 40), Color.FromArgb(255, 50, 180, 255), Color.FromArgb(255, 255, 132, 00), Color.FromArgb(255, 255, 192, 00), Color.FromArgb(255, 230, 60, 40) };
			// The colours parsed from hex strings are appended after the ARGB entries, so they
			// come last in the cycle.
			lst.AddRange(new Color[] { "#ffe900".GetColorFromString(), "#007100".GetColorFromString(), "#007fe7".GetColorFromString(), "#45a739".GetColorFromString(), "#092795".GetColorFromString(), "#913ebc".GetColorFromString(), "#e93585".GetColorFromString(), "#f75f00".GetColorFromString() });
			AddNewPalette(Palette.Colored, lst.Select(darkerColorFunc).Cast<Color>().ToList());
			#endregion ColorPalette1

			#region ColorPalette2
			lst = new List<Color>() { Color.FromArgb(255, 226, 234, 224), Color.FromArgb(255, 244, 231, 185), Color.FromArgb(255, 207, 221, 233), Color.FromArgb(255, 243, 215, 206), Color.FromArgb(255, 163, 149, 222), Color.FromArgb(255, 242, 202, 142), Color.FromArgb(255, 228, 242, 233), Color.FromArgb(255, 158, 208, 214), Color.FromArgb(255, 252, 229, 225), Color.FromArgb(255, 212, 212, 252), Color.FromArgb(255, 248, 243, 200), Color.FromArgb(255, 221, 217, 195), Color.FromArgb(255, 215, 226, 235), Color.FromArgb(255, 204, 169, 204), Color.FromArgb(255, 167, 124, 124), Color.FromArgb(255, 171, 205, 197), Color.FromArgb(255, 217, 226, 248), Color.FromArgb(255, 156, 192, 218), Color.FromArgb(255, 217, 192, 149), Color.FromArgb(255, 230, 242, 230), Color.FromArgb(255, 225, 225, 174), Color.FromArgb(255, 181, 200, 218), Color.FromArgb(255, 221, 168, 168), Color.FromArgb(255, 241, 230, 233), Color.FromArgb(255, 152, 188, 142), Color.FromArgb(255, 153, 153, 255), Color.FromArgb(255, 181, 111, 164), Color.FromArgb(255, 255, 255, 204), Color.FromArgb(255, 176, 208, 208), Color.FromArgb(255, 227, 204, 227), Color.FromArgb(255, 233, 154, 154), Color.FromArgb(255, 158, 199, 239), Color.FromArgb(255, 156, 156, 190), Color.FromArgb(255, 107, 107, 171), Color.FromArgb(255, 229, 160, 229), Color.FromArgb(255, 247, 246, 200), Color.FromArgb(255, 199, 246, 246), Color.FromArgb(255, 193, 143, 193), Color.FromArgb(255, 228, 136, 136), Color.FromArgb(255, 135, 176, 176), Color.FromArgb(255, 103, 103, 241), Color.FromArgb(255, 184, 220, 229), Color.FromArgb(255, 127, 201, 201), Color.FromArgb(255, 174, 218, 174), Color.FromArgb(255, 254, 254, 160), Color.FromArgb(255, 153, 204, 255), Color.FromArgb(255, 177, 183, 161), Color.FromArgb(255, 228, 173, 179), Color.FromArgb(255, 229, 196, 81) };
			lst.AddRange(new Color[] { "#fff467".GetColorFromString(), "#3bb878".GetColorFromString(), "#00bff3".GetColorFromString(), "#a2d39c".GetColorFromString(), "#8493ca".GetColorFromString(), "#a187be".GetColorFromString(), "#f49ac2".GetColorFromString(), "#f26c4f".GetColorFromString(), "#fbaf5c".GetColorFromString() });
			AddNewPalette(Palette.ColoredLight, lst.Select(darkerColorFunc).Cast<Color>().ToList());
			#endregion ColorPalette2
			// Black and White are one-colour palettes, so GetColor returns the same colour on
			// every call.
			lst = new List<Color>();
			lst.AddRange(new Color[] { "#000000".GetColorFromString() });
			AddNewPalette(Palette.Black, lst.Select(darkerColorFunc).Cast<Color>().ToList());
			lst = new List<Color>();
			lst.AddRange(new Color[] { "#FFFFFF".GetColorFromString() });
			AddNewPalette(Palette.White, lst.Select(darkerColorFunc).Cast<Color>().ToList());
			// The gray colours are already mapped inside Get_GrayColors, so they are not passed
			// through darkerColorFunc again here.
			AddNewPalette(Palette.Gray, Get_GrayColors());
		}

		static Color DarkerColor(this Color a)
		{
			return darkerColorFunc(a);
		}
		/// <summary>
		/// Dictionary.Add throws ArgumentException if the palette is already registered, so each
		/// Palette value can be added only once. The cursor is created alongside so that GetColor
		/// finds both entries.
		/// </summary>
		static void AddNewPalette(Palette a, List<Color> list)
		{
			palettes.Add(a, list);
			dictionaryIndices.Add(a, 0);
		}

		static List<Color> Get_GrayColors()
		{
			List<Color> l_res = new List<Color>();
			Color colorMin = Color.FromArgb(0xff, 0xa0, 0xa0, 0xa0);
			Color colorMax = Color.FromArgb(0xff, 0xeb, 0xeb, 0xeb);
			const int colorDifferenceCoef = 3;
			for (int i = 0; i < colorDifferenceCoef; ++i)
			{
				// Steps the gray level evenly up from colorMin. The red span 0xeb - 0xa0 = 75
				// divided by 3 gives 25, so i = 0, 1, 2 yields 160, 185 and 210, and colorMax
				// (235) itself is not reached. Only R is read because both bounds are gray.
				byte c = Convert.ToByte(i * ((colorMax.R - colorMin.R) / colorDifferenceCoef) + colorMin.R);
				l_res.Add(Color.FromArgb(0xff, c, c, c).DarkerColor());
			}
			return l_res;
		}
		internal static Color GetColor(Palette aPalette)
		{
			// Wrapping before the read keeps the index in range after the previous call's
			// increment. For the one-colour Black palette, the cursor goes from 0 to 1 after the
			// first call and back to 1 % 1 = 0 on the next. An unregistered palette throws
			// KeyNotFoundException; every palette registered above has at least one colour.
			dictionaryIndices[aPalette] %= palettes[aPalette].Count;
			// The post-increment returns the current colour and leaves the cursor on the next one.
			return palettes[aPalette][dictionaryIndices[aPalette]++];
		}
		internal static void ResetIndex(Palette aPalette)
		{
			dictionaryIndices[aPalette] = 0;
		}

	}
}
