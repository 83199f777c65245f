using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A TrueType font embedded in the PDF as a composite (Type0) font with Identity-H encoding:
    /// text is written as glyph numbers, and a ToUnicode map lets readers get the characters back.
    /// Only the glyphs the document uses are kept in the embedded file.
    /// </summary>
    internal class pdfTrueTypeFont : pdfAbstractFont
    {
        private readonly byte[] _Data;
        private readonly Dictionary<string, DirectoryTable> _Tables = new Dictionary<string, DirectoryTable>();
        private readonly Dictionary<int, int> _CharToGlyph = new Dictionary<int, int>();
        private readonly SortedDictionary<int, int> _UsedGlyphs = new SortedDictionary<int, int>();
        private int _UnitsPerEm;
        private int _NumGlyphs;
        private int _NumberOfHMetrics;
        private int _IndexToLocFormat;
        private PostScriptTable _Post;

        internal documentFontType fontType
        {
            get { return documentFontType.csTrueTypeFont; }
        }

        internal documentFontEncoding encodingType
        {
            get { return documentFontEncoding.csIdentityH; }
        }

        public pdfTrueTypeFont(Stream AFontStream, string AName)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                AFontStream.CopyTo(ms);
                _Data = ms.ToArray();
            }
            ReadTables();
            fontDefinition.fontName = MakeFontName(AName);
        }

        #region Reading

        int U16(int pos) { return (_Data[pos] << 8) | _Data[pos + 1]; }
        int S16(int pos) { return (short)U16(pos); }
        uint U32(int pos) { return (uint)((_Data[pos] << 24) | (_Data[pos + 1] << 16) | (_Data[pos + 2] << 8) | _Data[pos + 3]); }
        string Tag(int pos) { return Encoding.ASCII.GetString(_Data, pos, 4); }

        int Table(string ATag)
        {
            DirectoryTable t;
            if (!_Tables.TryGetValue(ATag, out t))
                throw new InvalidDataException("The font has no '" + ATag + "' table");
            return t.Offset;
        }

        void ReadTables()
        {
            if (_Data.Length < 12 || Tag(0) == "ttcf" || Tag(0) == "OTTO")
                throw new InvalidDataException("Not a TrueType font file");
            int count = U16(4);
            for (int i = 0; i < count; i++)
            {
                int p = 12 + i * 16;
                DirectoryTable t = new DirectoryTable();
                t.Tag = Tag(p);
                t.Checksum = (int)U32(p + 4);
                t.Offset = (int)U32(p + 8);
                t.Length = (int)U32(p + 12);
                _Tables[t.Tag] = t;
            }

            int head = Table("head");
            _UnitsPerEm = U16(head + 18);
            fontDefinition.fontBBox = new int[] { Scale(S16(head + 36)), Scale(S16(head + 38)), Scale(S16(head + 40)), Scale(S16(head + 42)) };
            _IndexToLocFormat = S16(head + 50);

            int hhea = Table("hhea");
            fontDefinition.ascender = Scale(S16(hhea + 4));
            fontDefinition.descender = Scale(S16(hhea + 6));
            _NumberOfHMetrics = U16(hhea + 34);
            _NumGlyphs = U16(Table("maxp") + 4);

            fontDefinition.capHeight = fontDefinition.ascender * 7 / 10;
            DirectoryTable os2;
            if (_Tables.TryGetValue("OS/2", out os2) && U16(os2.Offset) >= 2 && os2.Length >= 90)
                fontDefinition.capHeight = Scale(S16(os2.Offset + 88));

            DirectoryTable post;
            if (_Tables.TryGetValue("post", out post))
            {
                _Post.ItalicAngle = S16(post.Offset + 4) + U16(post.Offset + 6) / 65536.0;
                _Post.UnderlinePosition = S16(post.Offset + 8);
                _Post.UnderlineThickness = S16(post.Offset + 10);
                _Post.IsFixedPitch = U32(post.Offset + 12) != 0;
                fontDefinition.italicAngle = (int)Math.Round(_Post.ItalicAngle);
            }
            ReadCmap();
        }

        /// <summary>
        /// Reads the Unicode character map: format 12 (full range) when present, else format 4
        /// (the basic plane).
        /// </summary>
        void ReadCmap()
        {
            int cmap = Table("cmap");
            int n = U16(cmap + 2);
            int best = -1, bestFormat = 0;
            for (int i = 0; i < n; i++)
            {
                int platform = U16(cmap + 4 + i * 8);
                int encoding = U16(cmap + 6 + i * 8);
                int sub = cmap + (int)U32(cmap + 8 + i * 8);
                int format = U16(sub);
                bool unicode = platform == 0 || (platform == 3 && (encoding == 1 || encoding == 10));
                if (unicode && (format == 12 || (format == 4 && bestFormat != 12)))
                {
                    best = sub;
                    bestFormat = format;
                }
            }
            if (best < 0)
                return;
            if (bestFormat == 12)
            {
                uint groups = U32(best + 12);
                for (uint g = 0; g < groups; g++)
                {
                    int p = best + 16 + (int)g * 12;
                    uint start = U32(p), end = U32(p + 4), glyph = U32(p + 8);
                    for (uint c = start; c <= end && c <= 0x10FFFF; c++)
                        _CharToGlyph[(int)c] = (int)(glyph + c - start);
                }
                return;
            }
            int segX2 = U16(best + 6);
            int ends = best + 14;
            int starts = ends + segX2 + 2;
            int deltas = starts + segX2;
            int ranges = deltas + segX2;
            for (int s = 0; s < segX2 / 2; s++)
            {
                int end = U16(ends + s * 2), start = U16(starts + s * 2);
                int delta = S16(deltas + s * 2), rangeOffset = U16(ranges + s * 2);
                for (int c = start; c <= end && c != 0xFFFF; c++)
                {
                    int glyph;
                    if (rangeOffset == 0)
                        glyph = (c + delta) & 0xFFFF;
                    else
                    {
                        int p = ranges + s * 2 + rangeOffset + (c - start) * 2;
                        glyph = U16(p);
                        if (glyph != 0)
                            glyph = (glyph + delta) & 0xFFFF;
                    }
                    _CharToGlyph[c] = glyph;
                }
            }
        }

        int Scale(int AUnits)
        {
            return AUnits * 1000 / _UnitsPerEm;
        }

        int Advance(int AGlyph)
        {
            int hmtx = Table("hmtx");
            int i = Math.Min(AGlyph, _NumberOfHMetrics - 1);
            return U16(hmtx + i * 4);
        }

        /// <summary>
        /// The PostScript name from the name table, else the registered name without spaces.
        /// </summary>
        string MakeFontName(string AName)
        {
            DirectoryTable name;
            if (_Tables.TryGetValue("name", out name))
            {
                int count = U16(name.Offset + 2), strings = name.Offset + U16(name.Offset + 4);
                for (int i = 0; i < count; i++)
                {
                    int p = name.Offset + 6 + i * 12;
                    if (U16(p + 6) != 6)
                        continue;
                    int platform = U16(p), len = U16(p + 8), off = U16(p + 10);
                    string s = platform == 3 || platform == 0
                        ? Encoding.BigEndianUnicode.GetString(_Data, strings + off, len)
                        : Encoding.ASCII.GetString(_Data, strings + off, len);
                    if (s.Length > 0)
                        return s;
                }
            }
            return (AName ?? "Font").Replace(" ", "");
        }

        #endregion

        int GlyphOf(int ACodePoint)
        {
            int g;
            return _CharToGlyph.TryGetValue(ACodePoint, out g) ? g : 0;
        }

        static IEnumerable<int> CodePoints(string AText)
        {
            for (int i = 0; i < AText.Length; i++)
            {
                if (char.IsHighSurrogate(AText[i]) && i + 1 < AText.Length && char.IsLowSurrogate(AText[i + 1]))
                {
                    yield return char.ConvertToUtf32(AText[i], AText[i + 1]);
                    i++;
                }
                else
                    yield return AText[i];
            }
        }

        public override int getWordWidth(string text, int fontSize)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            long units = 0;
            foreach (int c in CodePoints(text))
                units += Advance(GlyphOf(c));
            return (int)Math.Round((double)units * fontSize / _UnitsPerEm);
        }

        internal override string encodeText(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (int c in CodePoints(text))
            {
                int g = GlyphOf(c);
                if (!_UsedGlyphs.ContainsKey(g))
                    _UsedGlyphs.Add(g, c);
                sb.Append(g.ToString("X4"));
            }
            return sb.ToString();
        }

        #region Writing

        internal override int writeObjects(pdfObjectWriter AWriter)
        {
            int type0 = AWriter.NewObject();
            int cidFont = AWriter.NewObject();
            int descriptor = AWriter.NewObject();
            int fontFile = AWriter.NewObject();
            int toUnicode = AWriter.NewObject();
            string name = fontDefinition.fontName.Replace(" ", "");

            AWriter.WriteObject(type0, "<< /Type /Font /Subtype /Type0 /BaseFont /" + name +
                " /Encoding /Identity-H /DescendantFonts [" + cidFont + " 0 R] /ToUnicode " + toUnicode + " 0 R >>");

            StringBuilder w = new StringBuilder("[");
            foreach (int g in _UsedGlyphs.Keys)
                w.Append(g).Append(" [").Append(Scale(Advance(g))).Append("] ");
            w.Append("]");
            AWriter.WriteObject(cidFont, "<< /Type /Font /Subtype /CIDFontType2 /BaseFont /" + name +
                " /CIDSystemInfo << /Registry (Adobe) /Ordering (Identity) /Supplement 0 >> /FontDescriptor " + descriptor +
                " 0 R /DW " + Scale(Advance(0)) + " /W " + w + " /CIDToGIDMap /Identity >>");

            int flags = 32 | (_Post.IsFixedPitch ? 1 : 0) | (_Post.ItalicAngle != 0 ? 64 : 0);
            AWriter.WriteObject(descriptor, string.Format(CultureInfo.InvariantCulture,
                "<< /Type /FontDescriptor /FontName /{0} /Flags {1} /FontBBox [{2} {3} {4} {5}] /ItalicAngle {6} /Ascent {7} /Descent {8} /CapHeight {9} /StemV 80 /FontFile2 {10} 0 R >>",
                name, flags, fontDefinition.fontBBox[0], fontDefinition.fontBBox[1], fontDefinition.fontBBox[2], fontDefinition.fontBBox[3],
                fontDefinition.italicAngle, fontDefinition.ascender, fontDefinition.descender, fontDefinition.capHeight, fontFile));

            byte[] subset = Subset();
            AWriter.WriteStream(fontFile, "/Length1 " + subset.Length, subset);
            AWriter.WriteStream(toUnicode, "", Encoding.ASCII.GetBytes(ToUnicodeMap()));
            return type0;
        }

        /// <summary>
        /// The CMap that tells readers which character each glyph number stands for.
        /// </summary>
        string ToUnicodeMap()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n");
            sb.Append("/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n");
            sb.Append("/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n");
            sb.Append("1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n");
            List<KeyValuePair<int, int>> pairs = new List<KeyValuePair<int, int>>(_UsedGlyphs);
            for (int i = 0; i < pairs.Count; i += 100)
            {
                int n = Math.Min(100, pairs.Count - i);
                sb.Append(n).Append(" beginbfchar\n");
                for (int j = i; j < i + n; j++)
                {
                    string chars = char.ConvertFromUtf32(pairs[j].Value);
                    sb.Append('<').Append(pairs[j].Key.ToString("X4")).Append("> <");
                    foreach (char c in chars)
                        sb.Append(((int)c).ToString("X4"));
                    sb.Append(">\n");
                }
                sb.Append("endbfchar\n");
            }
            sb.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n");
            return sb.ToString();
        }

        static readonly string[] KeptTables = { "OS/2", "cmap", "cvt ", "fpgm", "glyf", "head", "hhea", "hmtx", "loca", "maxp", "name", "post", "prep" };

        int GlyphOffset(int loca, int AGlyph)
        {
            return _IndexToLocFormat == 0 ? U16(loca + AGlyph * 2) * 2 : (int)U32(loca + AGlyph * 4);
        }

        /// <summary>
        /// The font file with only the used glyphs' outlines (and the parts of composite glyphs)
        /// kept; the others are left empty, so glyph numbers stay the same.
        /// </summary>
        byte[] Subset()
        {
            int loca = Table("loca"), glyf = Table("glyf");
            HashSet<int> keep = new HashSet<int>(_UsedGlyphs.Keys);
            keep.Add(0);
            Stack<int> todo = new Stack<int>(keep);
            while (todo.Count > 0)
            {
                int g = todo.Pop();
                int start = GlyphOffset(loca, g), end = GlyphOffset(loca, g + 1);
                if (end <= start || S16(glyf + start) >= 0)
                    continue;
                // A composite glyph: each component names another glyph to keep.
                int p = glyf + start + 10;
                int flags;
                do
                {
                    flags = U16(p);
                    int component = U16(p + 2);
                    if (keep.Add(component))
                        todo.Push(component);
                    p += 4 + ((flags & (int)glyphType.csTwoArgs) != 0 ? 4 : 2);
                    if ((flags & (int)glyphType.csSingleScale) != 0) p += 2;
                    else if ((flags & (int)glyphType.csDoubleScale) != 0) p += 4;
                    else if ((flags & (int)glyphType.csTwoByTwo) != 0) p += 8;
                } while ((flags & (int)glyphType.csMoreComponents) != 0);
            }

            MemoryStream newGlyf = new MemoryStream();
            int[] offsets = new int[_NumGlyphs + 1];
            for (int g = 0; g < _NumGlyphs; g++)
            {
                offsets[g] = (int)newGlyf.Length;
                if (!keep.Contains(g))
                    continue;
                int start = GlyphOffset(loca, g), end = GlyphOffset(loca, g + 1);
                if (end > start)
                    newGlyf.Write(_Data, glyf + start, end - start);
                while (newGlyf.Length % 4 != 0)
                    newGlyf.WriteByte(0);
            }
            offsets[_NumGlyphs] = (int)newGlyf.Length;
            byte[] newLoca = new byte[(_NumGlyphs + 1) * (_IndexToLocFormat == 0 ? 2 : 4)];
            for (int g = 0; g <= _NumGlyphs; g++)
            {
                if (_IndexToLocFormat == 0)
                {
                    newLoca[g * 2] = (byte)(offsets[g] / 2 >> 8);
                    newLoca[g * 2 + 1] = (byte)(offsets[g] / 2);
                }
                else
                {
                    newLoca[g * 4] = (byte)(offsets[g] >> 24);
                    newLoca[g * 4 + 1] = (byte)(offsets[g] >> 16);
                    newLoca[g * 4 + 2] = (byte)(offsets[g] >> 8);
                    newLoca[g * 4 + 3] = (byte)offsets[g];
                }
            }

            List<KeyValuePair<string, byte[]>> tables = new List<KeyValuePair<string, byte[]>>();
            foreach (string tag in KeptTables)
            {
                DirectoryTable t;
                if (!_Tables.TryGetValue(tag, out t))
                    continue;
                byte[] data;
                if (tag == "glyf")
                    data = newGlyf.ToArray();
                else if (tag == "loca")
                    data = newLoca;
                else
                {
                    // The post table keeps only its header (version 3: no glyph names).
                    data = new byte[tag == "post" ? Math.Min(32, t.Length) : t.Length];
                    Array.Copy(_Data, t.Offset, data, 0, data.Length);
                    if (tag == "head")
                        data[8] = data[9] = data[10] = data[11] = 0;
                    if (tag == "post")
                    {
                        data[0] = 0; data[1] = 3; data[2] = 0; data[3] = 0;
                    }
                }
                tables.Add(new KeyValuePair<string, byte[]>(tag, data));
            }
            return BuildFont(tables);
        }

        static byte[] BuildFont(List<KeyValuePair<string, byte[]>> ATables)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriterBE w = new BinaryWriterBE(ms);
            int n = ATables.Count, pow = 1, log = 0;
            while (pow * 2 <= n) { pow *= 2; log++; }
            w.U32(0x00010000);
            w.U16(n);
            w.U16(pow * 16);
            w.U16(log);
            w.U16(n * 16 - pow * 16);
            int offset = 12 + n * 16;
            foreach (KeyValuePair<string, byte[]> t in ATables)
            {
                ms.Write(Encoding.ASCII.GetBytes(t.Key), 0, 4);
                w.U32(CheckSum(t.Value));
                w.U32((uint)offset);
                w.U32((uint)t.Value.Length);
                offset += (t.Value.Length + 3) & ~3;
            }
            foreach (KeyValuePair<string, byte[]> t in ATables)
            {
                ms.Write(t.Value, 0, t.Value.Length);
                while (ms.Length % 4 != 0)
                    ms.WriteByte(0);
            }
            return ms.ToArray();
        }

        static uint CheckSum(byte[] AData)
        {
            uint sum = 0;
            for (int i = 0; i < AData.Length; i += 4)
            {
                uint v = 0;
                for (int k = 0; k < 4; k++)
                    v = (v << 8) | (i + k < AData.Length ? AData[i + k] : 0u);
                sum += v;
            }
            return sum;
        }

        /// <summary>
        /// Big-endian writing of the font file's table directory.
        /// </summary>
        class BinaryWriterBE
        {
            readonly Stream _S;
            public BinaryWriterBE(Stream AStream) { _S = AStream; }
            public void U16(int v) { _S.WriteByte((byte)(v >> 8)); _S.WriteByte((byte)v); }
            public void U32(uint v) { U16((int)(v >> 16)); U16((int)(v & 0xFFFF)); }
        }

        #endregion
    }
}
