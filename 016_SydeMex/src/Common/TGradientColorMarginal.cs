/*
 * Extends TGradientColor with a gradient width, given in pixels or percent as chosen by WidthUnit,
 * and with a point offset. It turns the colors and positions into GDI+ ColorBlend objects, either
 * as stored or reversed for path gradients. Emptiness and equality add the width fields to the
 * base checks. XML persistence writes a fixed sequence: name, color list, position list, offset X,
 * offset Y, pixel width, percent width, unit. ReadXml must consume the values in that same order,
 * and it also accepts a layout of repeated "color" elements that restores only the colors.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

#endregion
namespace SydeMex.Common
{
    #region Class TGradientColorMarginal...
    /// <summary>
    /// ExpandableObjectConverter lets a property grid expand the width, unit and offset properties
    /// inline.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TGradientColorMarginal : TGradientColor, IXmlSerializable
    {
        #region Variables...

        /// <summary>
        /// Backing field for Offset, which is copied by Assign and persisted in XML, but Equals
        /// does not compare it.
        /// </summary>
        private Point _shift;

        private TWidthUnit _WidthUnit;
        private int _absGradientWidth;
        /// <summary>
        /// Holds a percent-scale value, for example 50 for half; PerGradientWidth exposes the same
        /// value as the fraction 0.5.
        /// </summary>
        private float _perGradientWidth;

        #endregion

        #region Properties...

        [Browsable(false)]
        public override bool IsEmpty
        {
            get
            {
                if (base.IsEmpty) return true;
                // Both widths must be zero, whatever the unit: with WidthUnit Percent, WidthPixel
                // 5 and WidthPercent 0, the gradient is still not empty.
                if ((WidthPercent == 0) && (WidthPixel == 0)) return true;
                return false;
            }
        }

        #endregion

        #region Static...

        /// <summary>
        /// Null-tolerant shortcut, so callers need no separate null check before testing IsEmpty.
        /// </summary>
        public static bool IsNullOrEmpty(TGradientColorMarginal tgcp)
        {
            if ((tgcp == null) || tgcp.IsEmpty) return true;
            return false;
        }


        #endregion

        #region Offset...

        [Description("The offset of the gradient in relation to the center.")]
        [XmlIgnore]
        public Point Offset
        {
            get { return _shift; }
            set { _shift = value; }
        }

        #endregion

        #region Absolute...

        [Browsable(false)]
        [XmlIgnore]
        [Obsolete("Use WidthUnit property !!!")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool Absolute
        {
            // Maps the bool onto WidthUnit: true selects Pixel, and false selects Percent.
            get { return WidthUnit == TWidthUnit.Pixel; }
            set
            {
                if (value == true) WidthUnit = TWidthUnit.Pixel;
                else WidthUnit = TWidthUnit.Percent;
            }
        }

        #endregion

        #region WidthUnit...

        [Description("The unit measure of the gradient's width")]
        [DefaultValue(TWidthUnit.Pixel)]
        [TypeConverter(typeof (TEnumTypeConverter))]
        [System.ComponentModel.Category("Appearance")]
        [Browsable(true)]
        public TWidthUnit WidthUnit
        {
            get { return _WidthUnit; }
            set { _WidthUnit = value; }
        }

        #endregion

        #region PerGradientWidth...

        [XmlIgnore]
        internal float PerGradientWidth
        {
            // Converts between fraction and percent, for example WidthPercent 25 reads as 0.25,
            // and setting 0.25 stores 25.
            get { return WidthPercent/100; }
            set { WidthPercent = value*100; }
        }

        #endregion

        #region WidthPixel..
        [Description("The gradient's width in pixels")]
        [DefaultValue(0)]
        [XmlIgnore]
        public int WidthPixel
        {
            get { return _absGradientWidth; }
            set { _absGradientWidth = value; }
        }
        #endregion

        #region WidthPercent
        [Description("The width of the gradient in per cent from the minimal size of the object the")]
        [XmlIgnore]
        [DefaultValue(0f)]
        public float WidthPercent
        {
            get { return _perGradientWidth; }
            set { _perGradientWidth = value; }
        }
        #endregion

        #region Empty...

        internal static TGradientColorMarginal Empty
        {
            // The literal 0 is an int, so overload resolution picks the pixel constructor, giving
            // Pixel unit, zero widths, two default colors at positions 0 and 1, and a fresh
            // instance on every call.
            get { return new TGradientColorMarginal(new Color[2], new float[2] {0, 1}, 0); }
        }

        #endregion

        #region Constructor, Destructor ...

        static TGradientColorMarginal()
        {
        }

        /// <summary>
        /// Pixel unit with both widths zero, so a new instance reports IsEmpty until a width is
        /// set.
        /// </summary>
        public TGradientColorMarginal()
        {
            WidthUnit = TWidthUnit.Pixel;
            _perGradientWidth = 0;
            _absGradientWidth = 0;
        }

        /// <summary>
        /// Widths stay at their zero defaults here, so IsEmpty stays true until a width is
        /// assigned.
        /// </summary>
        public TGradientColorMarginal(params Color[] colors)
            : base(colors)
        {
            WidthUnit = TWidthUnit.Pixel;
        }

        public static void CreatePixelGradient()
        {
        }

        /// <summary>
        /// part is a fraction that is stored as percent: 0.3 becomes WidthPercent 30.
        /// </summary>
        public TGradientColorMarginal(Color[] colors, float[] positions, float part) :
            base(colors, positions)
        {
            WidthUnit = TWidthUnit.Percent;
            PerGradientWidth = part;
        }

        public TGradientColorMarginal(Color[] colors, float[] positions, int pixel) :
            base(colors, positions)
        {
            WidthUnit = TWidthUnit.Pixel;
            WidthPixel = pixel;
        }

        #endregion

        /// <summary>
        /// Uses the Data and Positions values as they are, in their stored order, for linear
        /// gradient brushes.
        /// </summary>
        internal ColorBlend AssignToLinearColorBlend()
        {
            ColorBlend cb = new ColorBlend
                                {
                                    Colors = Data,
                                    Positions = Positions
                                };
            return cb;
        }

        internal void AssignToPathColorBlend(ColorBlend ACB)
        {
            ACB.Colors = Data;
            ACB.Positions = Positions;
            return;
        }

        /// <summary>
        /// Reverses the color order and mirrors the positions, for example colors A, B, C at 0,
        /// 0.4, 1 become C, B, A at 0, 0.6, 1. Both arrays are sized from Data.Length, so Positions
        /// needs at least that many entries.
        /// </summary>
        internal void AssignToPathColorBlendInvert(ColorBlend ACB)
        {
            ACB.Colors = new Color[Data.Length];
            ACB.Positions = new float[Data.Length];

            Color[] cs = Data;
            float[] ps = Positions;

            for (int i = 0; i < ACB.Colors.Length; i++)
            {
                ACB.Colors[i] = cs[cs.Length - 1 - i];
                ACB.Positions[i] = 1 - ps[cs.Length - 1 - i];
            }
        }

        #region Assign...

        /// <summary>
        /// The base copies its own state first; the width, unit and offset are copied only when Arg
        /// is also a TGradientColorMarginal.
        /// </summary>
        public override void Assign(object Arg)
        {
            base.Assign(Arg);
            TGradientColorMarginal tgcp = Arg as TGradientColorMarginal;
            if (tgcp != null)
            {
                WidthPixel = tgcp.WidthPixel;
                WidthPercent = tgcp.WidthPercent;
                WidthUnit = tgcp.WidthUnit;
                Offset = tgcp.Offset;
            }
        }

        #endregion

        #region Equals ...

        [SuppressMessage("Microsoft.Usage", "CA2303:Do not hardcode the type specified in this TypeConverter declaration", 
            Justification = "")]
        public override int GetHashCode()
        {
            // The hash comes from the base only; the width fields do not change it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Null-aware comparison: two nulls are equal, and one null against an instance defers to
        /// that instance's Equals, which returns false for null.
        /// </summary>
        internal static bool Equals(TGradientColorMarginal g1, TGradientColorMarginal g2)
        {
            if (g1 == null && g2 == null) return true;
            if (g1 != null) return g1.Equals(g2);
            if (g2 != null) return g2.Equals(g1);
            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Requires an exact runtime type match, so a TGradientColorMarginal never equals a
            // plain TGradientColor or a subclass.
            if (obj.GetType() != GetType()) return false;

            var tgcp = (TGradientColorMarginal) obj;

            // When this instance has colors, the other must have the same count, and each pair
            // must match under TCommon.ColorEquals.
            if (Data != null)
            {
                if (tgcp.Data == null || tgcp.Data.Length != Data.Length) return false;
                for (int i = 0; i < Data.Length; i++)
                {
                    if (!TCommon.ColorEquals(Data[i], tgcp.Data[i])) return false;
                }
            }

            if (Positions != null)
            {
                if (tgcp.Positions == null || tgcp.Positions.Length != Positions.Length) return false;
                for (int i = 0; i < Positions.Length; i++)
                {
                    if (Positions[i] != tgcp.Positions[i]) return false;
                }
            }

            // Floats are compared exactly, with no tolerance.
            if (WidthPercent != tgcp.WidthPercent) return false;
            if (WidthPixel != tgcp.WidthPixel) return false;
            if (WidthUnit != tgcp.WidthUnit) return false;

            return true;
        }

        #endregion
        #region Count...
        /// <summary>
        /// Number of colors; it reads Data directly.
        /// </summary>
        internal int Count { get { return this.Data.Length; } }
        #endregion


        #region IXmlSerializable
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            XmlSerializer xmlc = TxmlSerializator.GetXmlSerializer(typeof(TxmlColor));
            XmlSerializer xmlS = TxmlSerializator.GetXmlSerializer(typeof(string));
            // A self-closing element leaves the current state untouched.
            if (reader.IsEmptyElement) return;
            // The wrapper element is optional, and it is consumed here and closed at the end only
            // when the reader sits on one of these two names.
            bool hasRoot = "TGradientColor" == reader.Name || "TGradientColorMarginal" == reader.Name;
            if (hasRoot)
                reader.ReadStartElement(); // <TGradientColor>
            List<Color> _list = new List<Color>();

            // The name element always comes first in both layouts.
            reader.ReadStartElement("name");
            _Name = (string)xmlS.Deserialize(reader);
            reader.ReadEndElement();	 

            // A following ArrayOfTxmlColor element selects the full layout, which must be read in
            // exactly the order that WriteXml emits.
            if ("ArrayOfTxmlColor" == reader.Name)
            {
                xmlc = TxmlSerializator.GetXmlSerializer(typeof(List<TxmlColor>));
                var listC = 
                    (List<TxmlColor>)xmlc.Deserialize(reader);
                Data = new Color[listC.Count];
                for (int i = 0; i < listC.Count; i++)
                {
                    Data[i] = listC[i].GetBack();
                }
                xmlc = TxmlSerializator.GetXmlSerializer(typeof(List<float>));
                List<float> listF =
                    (List<float>)xmlc.Deserialize(reader);
                Positions = listF.ToArray();


                // One int serializer reads three consecutive values: offset X, offset Y, then the
                // pixel width.
                xmlc = TxmlSerializator.GetXmlSerializer(typeof(int));
                var offsetX = (int) xmlc.Deserialize(reader);
                var offsetY = (int)xmlc.Deserialize(reader);
                Offset = new Point(offsetX, offsetY) ;
                WidthPixel = (int) xmlc.Deserialize(reader);
                xmlc = TxmlSerializator.GetXmlSerializer(typeof(float));
                WidthPercent = (float) xmlc.Deserialize(reader);
                xmlc = TxmlSerializator.GetXmlSerializer(typeof (TWidthUnit));
                WidthUnit = (TWidthUnit) xmlc.Deserialize(reader);
            }
            else
            {
                // In the color-only layout, the loop reads "color" elements until the closing tag,
                // and Positions, the widths and Offset keep their prior values. MoveToContent
                // skips whitespace between elements.
                while (XmlNodeType.EndElement != reader.NodeType)
                {
                    reader.ReadStartElement("color");
                    var cn = (TxmlColor)xmlc.Deserialize(reader);
                    reader.ReadEndElement();
                    _list.Add(cn.GetBack());
                    reader.MoveToContent();
                }
                Data = _list.ToArray();
            }
            if (hasRoot) reader.ReadEndElement();
        }

        /// <summary>
        /// Writes no wrapper element of its own, because the caller's element encloses the content,
        /// which matches the optional root handling in ReadXml.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            TxmlSerializator.GetXmlSerializer(typeof(TxmlColor));
            XmlSerializer xmlS = TxmlSerializator.GetXmlSerializer(typeof(string));
            writer.WriteStartElement("name");
            xmlS.Serialize(writer, _Name);
            writer.WriteEndElement();
 
            var listC = new List<TxmlColor>();
            var listF = new List<float>();
            // Data and Positions must be non-null here, since both are enumerated without a check.
            foreach (var cl in Data)
            {
                listC.Add(new TxmlColor(cl));
            }
            XmlSerializer xmlc = TxmlSerializator.GetXmlSerializer(typeof(List<TxmlColor>));
            xmlc.Serialize(writer, listC);
            listF.AddRange(Positions);
            xmlc = TxmlSerializator.GetXmlSerializer(typeof(List<float>));
            xmlc.Serialize(writer, listF);

            // The value order here defines the order that ReadXml depends on, so both methods must
            // change together.
            xmlc = TxmlSerializator.GetXmlSerializer(typeof (int));
            xmlc.Serialize(writer, Offset.X);
            xmlc.Serialize(writer, Offset.Y);
            xmlc.Serialize(writer, WidthPixel);
            xmlc = TxmlSerializator.GetXmlSerializer(typeof(float));
            xmlc.Serialize(writer, WidthPercent);
            xmlc = TxmlSerializator.GetXmlSerializer(typeof(TWidthUnit));
            xmlc.Serialize(writer, WidthUnit);
        }
        #endregion
    }

    #endregion
}
