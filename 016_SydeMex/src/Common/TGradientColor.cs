/*
 * Holds a colour gradient as parallel arrays: colours (kept in the base class's Data) and float
 * stop positions, plus a continuous or discrete mode. Stops are added, moved or replaced through
 * SetColor, ReplaceColor and GradientStops_Add, and these re-sort the arrays by position through
 * LoadFrom or Normalize. ColorBetween looks up the stop pair around a fraction and blends channel
 * by channel in PartOfColors, while the static ColorBlend builders turn the arrays into a GDI+
 * ColorBlend. ReadXml accepts two layouts, and WriteXml produces only the newer one. Equality
 * compares colours, mode and positions, but the hash code mixes only colours.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SydeMex.WinForms;

namespace SydeMex.Common
{
    public class TGradientColor : TGradient<Color>, IXmlSerializable, ITextProperty
    {
        /// <summary>
        /// Only this field decides discrete or continuous mode; IsDiscrete is a boolean view of it.
        /// </summary>
        private TGradientType _GradientType;
        /// <summary>
        /// Parallel to Data: Positions[i] is the offset of colour Data[i]. Most operations expect
        /// both arrays to have the same length, sorted ascending in 0..1.
        /// </summary>
        private float[] _positions;

        /// <summary>
        /// True maps to Discrete and false to Continuous, so setting false also clears any other
        /// mode.
        /// </summary>
        internal bool IsDiscrete
        {
            get
            {
                return GradientType == TGradientType.Discrete;
            }

            set
            {
                if (value)
                {
                    GradientType = TGradientType.Discrete;
                }
                else
                {
                    GradientType = TGradientType.Continuous;
                }
            }
        }

        [DefaultValue(TGradientType.Continuous)]
        public TGradientType GradientType
        {
            get
            {
                return _GradientType;
            }
            set
            {
                if (_GradientType == value) return;
                _GradientType = value;
            }
        }

        [Browsable(false)]
        public float[] Positions
        {
            get { return _positions; }
            set { _positions = value; }
        }
        
        /// <summary>
        /// Another name for the base class's Data array, so writes through Colors and Data change
        /// the same stops.
        /// </summary>
        [Browsable(false)]
        public Color[] Colors
        {
            get
            {
                return Data;
            }
            set
            {
                Data = value;
            } 
        }

        /// <summary>
        /// Two transparent stops at 0 and 1, with an empty name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TGradientColor GetEmpty()
        {
            return new TGradientColor("", Color.Transparent, Color.Transparent);
        }

        /// <summary>
        /// The default gradient runs from black at 0 to transparent at 1, in continuous mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientColor() 
            : base()
        {
            _positions = new float[] { 0f, 1f };
            Data = new Color[] { Color.Black, Color.Transparent };
            _GradientType = TGradientType.Continuous;
        }

        /// <summary>
        /// Spaces the stops evenly over 0..1, with stop i at i/(n-1). For example, three colours
        /// get positions 0, 0.5 and 1. A single colour is doubled first, giving 0 and 1, so the
        /// division never has a zero divisor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientColor(string AName, params Color[] colors)
            : base(AName, colors)
        {
            if (colors.Length == 1)
            {
                colors = new Color[] { colors[0], colors[0] };
                Data = colors;
            }
            _positions = new float[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                _positions[i] = (float)(i * 1d / (colors.Length - 1));
            }
        }

        /// <summary>
        /// Stores the positions array itself, with no check of its length, order or end value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientColor(string AName, Color[] colors, float[] positions)
            : base(AName, colors)
        {
            _positions = positions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientColor(params Color[] colors)
            : this(string.Empty, colors)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientColor(Color[] colors, float[] positions)
            : this(string.Empty, colors, positions)
        {
        }

        /// <summary>
        /// Builds a ColorBlend with evenly spaced stops, adding 1/(n-1) each step and pinning the
        /// last stop to exactly 1. For example, four colours give 0, 0.333, 0.667 and 1. A single
        /// colour is doubled, because a blend needs at least two stops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ColorBlend ColorBlend(Color[] AColors)
        {
            if (AColors.Length == 1)
            {
                AColors = new Color[] { AColors[0], AColors[0] };
            }
            var cb = new ColorBlend();
            cb.Colors = AColors;
            var poss = new float[AColors.Length];
            poss[0] = 0F;
            poss[poss.Length - 1] = 1F;
            for (int i = 1; i < AColors.Length - 1; i++)
            {
                poss[i] = poss[i - 1] + 1F / (AColors.Length - 1);
            }
            cb.Positions = poss;
            return cb;
        }

        /// <summary>
        /// GDI+ requires a ColorBlend's last position to be 1. When the given last position is not
        /// 1, the last colour is repeated at 1: for example, positions {0, 0.6} become {0, 0.6, 1},
        /// and the colour at 0.6 is held to the end. The first position is passed through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ColorBlend ColorBlend(Color[] AColors, float[] APositions)
        {
            var cb = new ColorBlend();
            if (APositions[APositions.Length - 1] == 1F)
            {
                cb.Colors = AColors;
                cb.Positions = APositions;
            }
            else
            {
                cb.Colors = AColors.Concat(new System.Drawing.Color[] { AColors[AColors.Length - 1] }).ToArray();
                cb.Positions = APositions.Concat(new float[] { 1F}).ToArray();
            }
            return cb;
        }

        /// <summary>
        /// Moves an interior stop to position p, then re-sorts. The first and last stops are fixed,
        /// so an index at either end (or outside the range) sets notplace to true and leaves the
        /// gradient unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReplaceColor(int index, float p, out bool notplace)
        {
            notplace = true;
            if (index <= 0 || index >= Data.Length - 1)
            {
                return;
            }
            notplace = false;
            List<TPair> lst = GetPairList();
            lst[index].Position = p;
            LoadFrom(lst);
        }

        /// <summary>
        /// Inserts a new stop and keeps the arrays sorted. A position that exactly equals an
        /// existing one is rejected, with the out flag set to true and nothing changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetColor(Color AColor, float APosition, out bool NotPlacedIfPlaced)
        {
            List<float> l = new List<float>();
            l.AddRange(Positions);
            if (l.Contains(APosition))
            {
                NotPlacedIfPlaced = true;
                return;
            }
            List<TPair> l2 = new List<TPair>();
            for (int i = 0; i < Data.Length; i++)
            {
                l2.Add(new TPair(Data[i], Positions[i]));
            }
            l2.Add(new TPair(AColor, APosition));
            l2.Sort(new Comparison<TPair>(Compare));
            LoadFrom(l2);
            NotPlacedIfPlaced = false;
        }

        /// <summary>
        /// Unlike the overload above, an exact position match overwrites that stop's colour instead
        /// of rejecting it. Otherwise the stop is appended at the end and Normalize restores the
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetColor(Color AColor, float APosition)
        {
            List<float> l = new List<float>();
            l.AddRange(Positions);
            if (l.Contains(APosition))
            {
                int i = l.IndexOf(APosition);
                Data[i] = AColor;
                return;
            }            
            GradientStops_Add(new SydeMex.WinForms.GradientStop(AColor, APosition));
            Normalize();
        }

        /// <summary>
        /// Rebuilds both arrays ordered by position. OrderBy is a stable sort, so stops with equal
        /// positions keep their relative order before LoadFrom sorts them again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Normalize()
        {
            List<TPair> l2 = new List<TPair>();
            for (int i = 0; i < Data.Length; i++)
            {
                l2.Add(new TPair(Data[i], Positions[i]));
            }
            l2 = l2.OrderBy(x => x.Position).ToList();
            LoadFrom(l2);
        }

        /// <summary>
        /// Replaces both arrays from the markers after sorting the list itself in place, so the
        /// caller's list is reordered too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadFrom(List<TMarker> AList)
        {
            Data = new Color[AList.Count()];
            Positions = new float[AList.Count()];
            AList.Sort(new Comparison<TMarker>(CompareMarker));
            for (int i = 0; i < AList.Count(); i++)
            {
                Data[i] = AList.ElementAt(i).Color;
                Positions[i] = AList.ElementAt(i).Position;
            }
        }

        /// <summary>
        /// Same rebuild as the TMarker overload: the caller's list is sorted in place, and its
        /// colours and positions are copied into fresh arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadFrom(List<TPair> AList)
        {
            Data = new Color[AList.Count];
            Positions = new float[AList.Count];
            AList.Sort(new Comparison<TPair>(Compare));
            for (int i = 0; i < AList.Count; i++)
            {
                Data[i] = AList[i].Color;
                Positions[i] = AList[i].Position;
            }
        }

        /// <summary>
        /// One TPair per stop, built from this gradient and the stop's index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<TPair> GetPairList()
        {
            var res = new List<TPair>();
            for (int i = 0; i < Data.Length; i++)
            {
                res.Add(new TPair(this, i));
            }
            return res;
        }

        /// <summary>
        /// Returns a value with the sign of x.Position minus y.Position, scaled through
        /// log10(|d|+1) so it fits in an int. For example, 0.5 against 0.25 gives log10(1.25) ≈
        /// 0.097, which times Int32.MaxValue is about 208 million, a positive result. Equal
        /// positions give log10(1) = 0, so the result is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Compare(TPair x, TPair y)
        {
            float a = x.Position - y.Position;
            bool b = a > 0f;
            a = Convert.ToSingle(Math.Log10(Math.Abs(a) + 1f));
            if (b == false)
            {
                a *= -1f;
            }
            return Convert.ToInt32(a * Int32.MaxValue);
        }

        /// <summary>
        /// Same signed log-scaled comparison as Compare, applied to TMarker positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CompareMarker(TMarker x, TMarker y)
        {
            float a = x.Position - y.Position;
            bool b = a > 0f;
            a = Convert.ToSingle(Math.Log10(Math.Abs(a) + 1f));
            if (b == false)
            {
                a *= -1f;
            }
            return Convert.ToInt32(a * Int32.MaxValue);
        }

        /// <summary>
        /// Assumes evenly spaced stops at i/(n-1), with the last forced to exactly 1 so that
        /// rounding cannot leave a gap at the top end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color ColorBetween(Color[] colors, double APart)
        {
            float[] xpart = new float[colors.Length];
            float fl = 1f / ((float)colors.Length - 1f);
            for (int i = 0; i < xpart.Length; i++)
            {
                xpart[i] = 1f * ((float)i * fl);
            }
            xpart[xpart.Length - 1] = 1f;
            return ColorBetween(colors, xpart, APart);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color ColorBetween(Color[] colors, float[] APositions, double APart)
        {
            return ColorBetween(colors, APositions, APart, TGradientType.Continuous);
        }

        /// <summary>
        /// APart must pass InLine over 0..1, or an ArgumentOutOfRangeException is thrown. With one
        /// colour, that colour is returned. With two colours, the positions are ignored and APart
        /// blends directly, or the first colour is returned in discrete mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorBetween(Color[] colors, float[] APositions, double APart, TGradientType GradType)
        {
            if (!APart.InLine(0d, 1d))
            {
                throw new ArgumentOutOfRangeException("APart not from 0 to 1!");
            }
            Color Result;
            switch (colors.Length)
            {
                case 1:
                    Result = colors[0];
                    break;
                case 2:
                    if (GradType == TGradientType.Discrete)
                    {
                        Result = colors[0];
                    }
                    else
                    {
                        Result = PartOfColors(colors[0], colors[1], APart);
                    }
                    break;
                case 0:
                    throw new ArgumentException("Can't use gradient with zero color's!");
                // The loop does not stop at the first match, so the last segment that contains
                // APart wins. With positions {0, 0.5, 1} and APart 0.5, both segments match, so c1
                // is the stop at 0.5, NewPart is 0, and that stop's colour is returned.
                default:
                    TPair c1 = null;
                    TPair c2 = null;
                    double NewPart;
                    for (int i = 0; i < APositions.Length - 1; i++)
                    {
                        if (APositions[i] <= APart && APositions[i + 1] >= APart)
                        {
                            c1 = new TPair(colors[i], APositions[i]);
                            c2 = new TPair(colors[i + 1], APositions[i + 1]);
                        }
                    }
                    // No segment contains APart only when it lies outside the first..last range,
                    // so the nearer end colour is returned.
                    if (c1 == null && c2 == null)
                    {
                        if (APositions.Count() > 0)
                        {
                            if (APositions.Last() < APart)
                                return colors.Last();
                            if (APositions.First() > APart)
                                return colors.First();
                        }
                    }

                    // NewPart rescales APart to the local segment. For example, APart 0.75 between
                    // stops 0.5 and 1 gives 0.5. Discrete mode ignores NewPart and holds c1's
                    // colour over the whole segment.
                    NewPart = (APart - c1.Position) / (c2.Position - c1.Position);
                    NewPart = Math.Max(0, NewPart);
                    if (GradType == TGradientType.Discrete)
                    {
                        Result = c1.Color;
                    }
                    else
                    {
                        Result = PartOfColors(c1.Color, c2.Color, NewPart);
                    }
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Evaluates this gradient with its own stops and mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color ColorBetween(double APart)
        {
            return ColorBetween(this.Data, this.Positions, APart, this.GradientType);
        }


        /// <summary>
        /// Linear blend of each ARGB channel: c1 + APart*(c2-c1). Convert.ToInt32 rounds halves to
        /// even, so alpha from 0 to 255 at APart 0.5 gives 127.5, which becomes 128. APart outside
        /// 0..1 could push a channel outside 0..255, and Color.FromArgb rejects that.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color PartOfColors(Color c1, Color c2, double APart)
        {
            int aa = Convert.ToInt32(APart * (c2.A - c1.A) + c1.A);
            int rr = Convert.ToInt32(APart * (c2.R - c1.R) + c1.R);
            int gg = Convert.ToInt32(APart * (c2.G - c1.G) + c1.G);
            int bb = Convert.ToInt32(APart * (c2.B - c1.B) + c1.B);

            return Color.FromArgb(aa, rr, gg, bb);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads two layouts. The newer one has a name, an ArrayOfTxmlColor list, a float list and
        /// an optional TGradientType. The older one has a name followed by repeated color elements,
        /// with positions spread evenly. An outer TGradientColor element is consumed only when the
        /// reader is positioned on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            XmlSerializer sSingle = TxmlSerializator.GetXmlSerializer(typeof(TxmlColor));
            XmlSerializer sString = TxmlSerializator.GetXmlSerializer(typeof(String));
            if (reader.IsEmptyElement)
            {
                return;
            }
            string WrapName = "TGradientColor";
            bool IsWrapper = reader.Name == WrapName;
            if (IsWrapper) reader.ReadStartElement();
            List<Color> list = new List<Color>();
            reader.ReadStartElement("name");
            _Name = (String)(sString).Deserialize(reader);
            reader.ReadEndElement();
            // Newer layout, as written by WriteXml. Positions are taken exactly as stored, with no
            // re-sorting or length check against the colours. A missing GradientType element
            // leaves the current mode.
            if (reader.Name == "ArrayOfTxmlColor")
            {
                sSingle = TxmlSerializator.GetXmlSerializer(typeof(List<TxmlColor>));
                List<TxmlColor> l = (List<TxmlColor>)sSingle.Deserialize(reader);
                Data = new Color[l.Count];
                for (int i = 0; i < l.Count; i++)
                {
                    Data[i] = l[i].GetBack();
                }
                sSingle = TxmlSerializator.GetXmlSerializer(typeof(List<float>));
                List<float> l2 = (List<float>)sSingle.Deserialize(reader);
                Positions = l2.ToArray();
                Type t = typeof(TGradientType);
                if (reader.Name == t.Name)
                {
                    sSingle = TxmlSerializator.GetXmlSerializer(t);
                    GradientType = (TGradientType)sSingle.Deserialize(reader);
                }
            }
            else
            {
                // Older layout: reads color elements until the enclosing end tag. A single colour
                // is doubled, and positions are computed as i/(n-1), as the params constructor
                // does.
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.ReadStartElement("color");
                    TxmlColor e = (TxmlColor)sSingle.Deserialize(reader);
                    reader.ReadEndElement();
                    list.Add(e.GetBack());
                    reader.MoveToContent();
                }
                Data = list.ToArray();
                if (Data.Length == 1)
                {
                    Data = new Color[] { list[0], list[0] };
                }
                _positions = new float[Data.Length];
                for (int i = 0; i < Data.Length; i++)
                {
                    _positions[i] = (float)(i * 1d / (Data.Length - 1));
                }
            }
            // When a trailing int element follows, the next five sibling nodes are skipped.
            if (reader.Name == "int")
            {
                reader.Skip();
                reader.Skip();
                reader.Skip();
                reader.Skip();
                reader.Skip();
            }
            if (IsWrapper) reader.ReadEndElement();
        }

        /// <summary>
        /// Writes the name, the colour list, the position list and the gradient type, in the order
        /// that the newer-layout branch of ReadXml expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            TxmlSerializator.GetXmlSerializer(typeof(TxmlColor));
            XmlSerializer sString = TxmlSerializator.GetXmlSerializer(typeof(String));
            writer.WriteStartElement("name");
            sString.Serialize(writer, _Name);
            writer.WriteEndElement();
            List<TxmlColor> lc = new List<TxmlColor>();
            List<float> lf = new List<float>();
            foreach (var item in Data)
            {
                lc.Add(new TxmlColor(item));
            }
            TxmlSerializator.GetXmlSerializer(typeof(List<TxmlColor>)).Serialize(writer, lc);
            lf.AddRange(Positions);
            TxmlSerializator.GetXmlSerializer(typeof(List<float>)).Serialize(writer, lf);
            TxmlSerializator.GetXmlSerializer(typeof(TGradientType)).Serialize(writer, GradientType);
        }

        /// <summary>
        /// Two nulls are equal. Otherwise the instance Equals of whichever argument is non-null
        /// decides.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool Equals(TGradientColor g1, TGradientColor g2)
        {
            if (g1 == null && g2 == null)
                return true;
            if (g1 != null)
                return g1.Equals((object)g2);
            if (g2 != null)
                return g2.Equals((object)g1);
            return false;
        }

        /// <summary>
        /// Requires the exact same runtime type, the same stop count and the same mode. Colours are
        /// compared with TCommon.ColorEquals, and positions are compared exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (obj.GetType() != this.GetType()) return false;
            var g = (TGradientColor)obj;
            if (this.Data.Length != g.Data.Length) return false;
            if (this.GradientType != g.GradientType) return false;
            if (this.Data != null)
            {
                for (int i = 0; i < this.Data.Length; i++)
                {
                    if (!TCommon.ColorEquals(this.Data[i], g.Data[i])) return false;
                }
            }
            if (this.Positions != null && g.Positions.Length > 1)
            {
                for (int i = 0; i < this.Positions.Length; i++)
                {
                    if (this.Positions[i] != g.Positions[i]) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Mixes only the colours: the low 16 bits of each ARGB value feed h1 and the high 16 bits
        /// feed h2. Positions and mode do not affect the hash, so gradients that differ only there
        /// collide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            int h1 = 0x15051505;
            int h2 = h1;
            foreach (Color c in this.Data)
            {
                int clr = c.ToArgb();
                h1 = ((h1 << 5) + h1 + (h1 >> 27)) ^ (clr & 0x0000FFFF);
                h2 = (int)((((h2 << 5) + h2 + (h2 >> 27)) ^ (clr & 0xFFFF0000L)) & 0xFFFFFFFFL);
            }
            return h1 + h2 * 0x5d588b65;
        }

        string ITextProperty.Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Name;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                _Name = value;
            }
        }
        
        /// <summary>
        /// Copies the arrays into fresh ones, so later edits to either gradient do not affect the
        /// other. The name is not copied, and an argument that is not a TGradientColor is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Assign(object Arg)
        {
            TGradientColor gc = Arg as TGradientColor;
            if (gc == null)
                return;
            Color[] carr = new Color[gc.Data.Length];
            gc.Data.CopyTo(carr, 0);
            float[] farr = new float[gc.Positions.Length];
            gc.Positions.CopyTo(farr, 0);
            this.Data = carr;
            this.Positions = farr;
            this.GradientType = gc.GradientType;
        }

        /// <summary>
        /// Cached two-colour view built from the first and last stops.
        /// </summary>
        private TGradData _GradData;

        /// <summary>
        /// Rebuilt only when the cached first or last colour no longer matches the current end
        /// colours, so interior stops never affect it.
        /// </summary>
        [Obsolete("Use only for get GradData similar this")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TGradData GetGradData()
        {
            if ((_GradData.Inner != Data[0]) || (_GradData.Inner2 != Data[Data.Length - 1]))
            {
                _GradData = new TGradData(Data[0], Data[Data.Length - 1]);
            }
            return _GradData;
        }

        /// <summary>
        /// Replaces all stops with two, at 0 and 1. The mode is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("Use only for get GradData similar this")]
        internal void LoadGradData(TGradData value)
        {
            this.Data = new Color[] { value.Inner, value.Inner2 };
            this.Positions = new float[] { 0F, 1F };
        }

        /// <summary>
        /// True when either array is null or when every colour passes TCommon.IsEmpty. A gradient
        /// with zero stops therefore counts as empty.
        /// </summary>
        public virtual bool IsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Data == null || Positions == null)
                    return true;

                for (int i = 0; i < Data.Length; i++)
                    if (!TCommon.IsEmpty(Data[i]))
                        return false;
                return true;
            }
        }

        /// <summary>
        /// Reverses only the colours; positions stay where they are. With uneven stops such as {0,
        /// 0.2, 1}, the colours move to mirrored slots while the offsets stay unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Reverse()
        {
            Array.Reverse(Data, 0, Data.Length);
        }

        /// <summary>
        /// Leaves zero stops. ColorBetween then throws an ArgumentException until stops are added
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Clear()
        {
            Colors = new Color[0];
            Positions = new float[0];
        }

        /// <summary>
        /// Yields one stop per colour only when the two arrays have equal length. Otherwise it
        /// yields nothing.
        /// </summary>
        internal IEnumerable<SydeMex.WinForms.GradientStop> GradientStops
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (Data.Length == Positions.Length)
                {
                    for (int i = 0; i < Data.Length; i++)
                    {
                        SydeMex.WinForms.GradientStop gs = new SydeMex.WinForms.GradientStop();
                        gs.Color = Data[i];
                        gs.Offset = Positions[i];
                        yield return gs;
                    }
                }
            }            
        }

        /// <summary>
        /// Matches the offset exactly after conversion to float. A match overwrites that colour;
        /// otherwise the stop is appended at the end, unsorted, so callers such as SetColor run
        /// Normalize afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void GradientStops_Add(SydeMex.WinForms.GradientStop gs)
        {
            int index = Array.IndexOf<float>(this._positions, (float)gs.Offset);
            if (index != -1)
            {
                Data[index] = gs.Color;
                return;
            }
            _positions = _positions.Concat(new float[] { Convert.ToSingle(gs.Offset) }).ToArray();
            Data = Data.Concat(new Color[] { gs.Color }).ToArray();
        }
        
    }
}
