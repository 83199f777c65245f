/*
 * Models the labels shown along a chart axis, each carrying either text or an image plus an
 * optional linked data object. A label has no stored coordinates: its position is worked out from
 * its index in the owning axis's RealLabels list, the per-label length and the axis margins.
 * Measurement and drawing read the owning axis's AxisSettings, so Axis must be set before any
 * geometry or drawing call. TChartLabelContunuesly gives each label a numeric range and maps
 * values to pixels and pixels back to values. TChartLabels holds the labels and sets each one's
 * owning axis when it is added or removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Represents a label in TPlotAxis
    /// </summary>
    public class TChartLabel: IPTPlacement, IDisposable
    {
        /// <summary>
        /// Holds the label's text or image, its rectangle and its colours; drawing and measuring
        /// both read it.
        /// </summary>
        private TChartDrawData FChartDrawData;
        private TPlotAxisBase FAxis;		// owner
        private object FData;
        private TSettingDirectedArbitrary FSetting;
        private TEventTextChanged FTextChanged;
        private int? FIndexY;
        private int? FIndexX;
        internal List<TChartPoint> _Points;
        /// <summary>
        /// These are read and written only from outside this class.
        /// </summary>
        internal int Add1, Add2;//axis additional size

        internal TChartDrawData ChartDrawData
        {
            get { return FChartDrawData; }
        }
        /// <summary>
        /// Creates a new instance of <see cref="SydeMex.CommonChart.TChartLabel"/>
        /// </summary>
        /// <param name="Axis"></param>
        private TChartLabel(TPlotAxisBase Axis)
        {
            // The draw data is built from the axis label format, so Axis must not be null here.
            _Points = new List<TChartPoint>();
            FAxis = Axis;
            FSetting = Axis.LabelFormat;
            FChartDrawData = new TChartDrawData(FSetting);
            // The label's draw data is linked to the draw data shared by the whole axis list.
            FChartDrawData.DrawDataChangeble = Axis.ListAxis.ChartDrawData;
        }

        /// <summary>
        /// Creates a new instance of TChartLabel
        /// </summary>
        /// <param name="Axis"></param>
        /// <param name="AData">typeof(AData) - string, typeof(value) - text | image</param>
        private TChartLabel(TPlotAxisBase Axis, object AData)
            : this(Axis)
        {
            // Any non-string value is cast with as, so an object that is neither a string nor an
            // Image leaves Image null and TextSTART unset.
            if (AData is string)
                FChartDrawData.TextSTART = AData as string;
            else
                FChartDrawData.Image = AData as Image;
        }

        /// <summary>
        /// Creates a new instance of TChartLabel
        /// </summary>
        /// <param name="Axis"></param>
        /// <param name="AData">typeof(AData) - string, typeof(value) - text | image</param>
        /// <param name="member"></param>
        internal TChartLabel(TPlotAxisBase Axis, object AData, object member)
            : this(Axis, AData)
        {
            // member is the object HasData compares against, and the Data property returns it.
            FData = member;
        }

        internal TPlotAxisBase Axis
        {
            get { return FAxis; }
            set { FAxis = value; }
        }

        /// <summary>
        /// Specifies the text of TChartLabel
        /// </summary>
        public string Text
        {
            get { return FChartDrawData.DrawingText; }
            set
            {
                // The local is true when the new text differs from the current one, so the event
                // fires only on a real change.
                var Same = FChartDrawData.TextSTART != value;
                FChartDrawData.TextSTART = value;
                if (Same)
                {
                    TEventTextChangedArgs e = new TEventTextChangedArgs(value);
                    TextChanged(e);
                    // Reapplying e.Text lets a handler replace the text that is finally stored.
                    FChartDrawData.TextSTART = e.Text;
                }
            }
        }

        internal event TEventTextChanged OnTextChanged
        {
            add { FTextChanged += value; }
            remove { FTextChanged -= value; }
        }

        /// <summary>
        /// Raises the OnTextChanged event.
        /// </summary>
        internal void TextChanged(TEventTextChangedArgs e)
        {
            if (FTextChanged != null)
                FTextChanged(this, e);
        }

        /// <summary>
        /// Reference to a text data
        /// </summary>
        public object Data
        {
            get { return FData; }
        }

        /// <summary>
        /// Returns a string that represents the label, i.e., the value of "Text" property
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return FChartDrawData.DrawingText;
        }

        private Size GetSize()
        {
            int w = 0, h = 0;
            // One side comes from the per-label length along the axis and the other from the axis
            // thickness, so every label on an axis has the same size.
            Size s = Axis.SizeNow;
            if (Axis.Direction == TAxisDirection.adHorizontal)
            {
                w = Axis.LengthLabelNow;
                h = s.Height;
            }
            else
            {
                w = s.Width;
                h = Axis.LengthLabelNow;
            }
            return new Size(w, h);
        }

        internal int IndexX
        {
            get
            {
                if (FIndexX.HasValue)
                    return FIndexX.Value;
                // The index is looked up once and cached. If the label is not in RealLabels.list,
                // IndexOf returns -1 and that value is cached.
                FIndexX = Axis.RealLabels.list.IndexOf(this);
                return FIndexX.Value;
            }
        }
        internal int IndexY
        {
            get
            {
                if (FIndexY.HasValue)
                    return FIndexY.Value;
                // Uses the same lookup as IndexX, but the result is cached separately.
                FIndexY = Axis.RealLabels.list.IndexOf(this);
                return FIndexY.Value;
            }
        }
        /// <summary>
        /// Specifies the X-coordinate of the label
        /// </summary>
        public int Left
        {
            get
            {
                // For example, index 2, a label length of 40 and AxAdding1 of 10 give Left = 90.
                if (Axis.Direction == TAxisDirection.adHorizontal)
                    return IndexX * Axis.LengthLabelNow + Axis.AxAdding1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Specifies the width of the label, in pixels
        /// </summary>
        public int Width { get { return GetSize().Width; } }
        /// <summary>
        /// Specifies the Y-coordinate of the label in pixels
        /// </summary>
        public int Top
        {
            get
            {
                // Vertical labels are stacked from the bottom up, so index 0 is the lowest. With 4
                // labels, index 0, a length of 30 and AxAdding2 of 5, Top = 3*30+5 = 95.
                if (Axis.Direction == TAxisDirection.adHorizontal)
                    return 0;
                else
                    return (Axis.RealLabels.Count - 1 - IndexY) * Axis.LengthLabelNow + Axis.AxAdding2;
            }
        }
        /// <summary>
        /// Specifies the height of the label, in pixels
        /// </summary>
        public int Height { get { return GetSize().Height; } }

        /// <summary>
        /// Gives the absolute label's position in Graphic
        /// </summary>
        public Rectangle BoundsAbsolete
        {
            get
            {
                // Adds the axis offset and then the axis list offset to the label's axis-relative
                // position. For example, Left 90, axis Left 20 and list Left 5 give X = 115.
                Size Sz = GetSize();
                Rectangle R = new Rectangle(Left, Top, Sz.Width, Sz.Height);
                R.X += Axis.Left + FAxis.ListAxis.Left;
                R.Y += Axis.Top + FAxis.ListAxis.Top;
                return R;
            }
        }

        internal virtual bool HasData(object AData)
        {
            // A null argument never matches, even when the label's own data is null.
            if (AData == null)
                return false;
            else
                return AData.Equals(this.FData);
        }

        internal void DrawText(Graphics g, Rectangle ARect, Point ARotateCenter)
        {
            // Text is drawn only when there is no image; an image takes precedence.
            if ((FChartDrawData.Image == null))
            {
                DrawTextString(g, ToString(), ARect, ARotateCenter);
            }
            else
            {
                FChartDrawData.Rect = ARect;
                TDrawRouting.DrawTextImage(g, FChartDrawData);
            }
        }

        private void DrawTextString(Graphics g, string FStr, Rectangle ARect, Point ARotateCenter)
        {
            // Loads the rectangle, text, colour and font into the shared draw data, then draws it
            // rotated by the axis's TextAngle around ARotateCenter.
            FChartDrawData.Rect = ARect;
            FChartDrawData.TextSTART = FStr;
            FChartDrawData.ForeColor = FTextSettings.ForeColor;
            FChartDrawData.Font = FTextSettings.Font;
            TCommonChart.DrawTextByAngle(g, FChartDrawData, Axis.LabelFormat.TextAngle, Axis.Direction, ARotateCenter);
        }
        private TSettingDirectedArbitrary FTextSettings
        {
            get
            {
                return Axis.AxisSettings.Label;
            }
        }
        private TChartSettingAxis FAxisSettings
        {
            get
            {
                return Axis.AxisSettings;
            }
        }

        private Size MeasureByString(string Text)
        {
            Size sz = Size.Empty;
            // Measures with a Graphics object shared through TRadarChartAdaptor rather than one
            // passed in.
            System.Drawing.Graphics g = TRadarChartAdaptor.Graphics;
            // A non-empty LabelFormat is treated as a composite format with the text as {0}. For
            // example, the format "[{0}]" and the text "5" are measured as "[5]".
            if (string.IsNullOrEmpty(FAxisSettings.LabelFormat))
                sz = g.MeasureString(Text, FTextSettings.Font).ToSize();
            else
                sz = g.MeasureString(string.Format(FAxisSettings.LabelFormat, Text), FTextSettings.Font).ToSize();
            return sz;
        }

        /// <summary>
        /// Measures the size in pixels of the label in specified axis
        /// </summary>
        /// <param name="ALabel"></param>
        /// <returns></returns>		
        internal Size Measure(TChartLabel ALabel)
        {
            // An image label reports the draw data's minimum size and skips text measurement.
            if (FChartDrawData.Image != null) return FChartDrawData.MinSizeFULL;
            Padding P = Padding.Empty;
            Size Sz = MeasureByString(ToString());

            if (Axis.Direction == TAxisDirection.adHorizontal)		// horizontal
            {
                P = new Padding(0, FAxisSettings.TickLength, 0, 0);
                // If the string format draws vertically, the width and height are swapped before
                // the tick space is added.
                if (TCommon.PresentParam(FTextSettings.StringFormat.FormatFlags, System.Drawing.StringFormatFlags.DirectionVertical))
                    Sz = TCommon.Invert(Sz);
                // For example, text of 30x12 with TickLength 5 and TextBndDbl 4 gives 30x21. On a
                // vertical axis the same values widen it to 39x12.
                Sz.Height += FAxisSettings.TickLength + FAxisSettings.TextBndDbl;
            }
            else		// vertical
            {
                P = new Padding(0, 0, FAxisSettings.TickLength, 0);
                Sz.Width += FAxisSettings.TickLength + FAxisSettings.TextBndDbl;
            }
            return Sz;
        }

        /// <summary>
        /// Draws the label with specified parameters
        /// </summary>
        /// <param name="ALabel"></param>
        /// <param name="g"></param>
        /// <returns></returns>
        internal void Draw(TChartLabel ALabel, Graphics g, Rectangle ARect, Point ARotateCenter)
        {
            Rectangle R = ARect;
            Rectangle R1 = ARect;
            FChartDrawData.Rect = ARect;
            // Resets the draw data's change tracking before this drawing pass.
            FChartDrawData.ResetChanges();
            Padding P = Padding.Empty;
            if (Axis.Direction == TAxisDirection.adVertical)		// vertical
            {
                P = new Padding(0, 0, FAxisSettings.TickLength + FAxisSettings.TextBnd, 0);
                R1.Inflate(-FAxisSettings.TextBnd, 0);
            }
            else
            {	// horizontal
                P = new Padding(0, FAxisSettings.TickLength + FAxisSettings.TextBnd, 0, 0);
            }
            R1 = TCommon.RectDecrease(R1, P);

            // The text is drawn into the full ARect (R); the padded R1 is not used for it.
            DrawText(g, R, ARotateCenter);
            int k1 = 0, k2 = 0, k3 = 0;
            if (Axis.Direction == TAxisDirection.adHorizontal)
            {
                k3 = P.Top;
            }
            else
            {
                k3 = P.Right;
            }
            k3 = Axis.__LabelMargin;
            // The tick direction depends on LabelKind. With a margin of 4 and R.Top 100 on a
            // horizontal axis: tkInner draws from 104 to 100, tkOuter from 100 to 96, and tkAcross
            // from 104 to 96. Any other kind gives a zero-length line.
            switch (FAxisSettings.LabelKind)
            {
                case TTicksType.tkInner:
                    k1 = -k3;
                    break;
                case TTicksType.tkOuter:
                    k2 = k3;
                    break;
                case TTicksType.tkAcross:
                    k1 = -k3;
                    k2 = k3;
                    break;
            }
            Point p1, p2;
            if (Axis.Direction == TAxisDirection.adHorizontal)		// horizontal
            {
                p1 = new Point(ARotateCenter.X, R.Top);
                p2 = p1;
                p1.Y -= k1;
                p2.Y -= k2;
            }
            else
            {		// vertical
                // On a vertical axis the tick starts at the rectangle's right edge. Inner ticks
                // move left into the label and outer ticks move right.
                p1 = new Point(R.Right, ARotateCenter.Y);
                p2 = p1;
                p1.X += k1;
                p2.X += k2;
            }

            g.DrawLine(new Pen(FAxisSettings.BorderColor), p1, p2);
        }

        internal void SetObjectDataFrom(Point ALocation, TPointObject APoint)
        {
            // On a continuous axis the label must be a TChartLabelContunuesly; otherwise the
            // as-cast gives null and the Segment access throws.
            if (Axis.ItsContunues)
            {
                TChartLabelContunuesly lc = this as TChartLabelContunuesly;
                double tan = lc.Segment.Y - lc.Segment.X;
                int width = lc.Axis.LengthLabelNow;
                // This is the value change per pixel across one label. With Segment (0,100) and a
                // length of 50 it is 2.
                double l1 = tan / width;
                double b = 0;
                if (Axis.Direction == TAxisDirection.adVertical)
                {
                    // A vertical axis counts values downward from Segment.Y. With the example
                    // above, 10 pixels below Top gives 100 - 20 = 80.
                    l1 = -l1;
                    b = lc.Segment.Y;
                    ALocation.Y -= (lc.Top + Axis.Top);
                    APoint.val = l1 * ALocation.Y + b;
                }
                else
                {
                    // A horizontal axis counts from Segment.X, so an offset of 10 pixels gives 20.
                    ALocation.X -= (lc.Left + Axis.Left);
                    b = lc.Segment.X;
                    APoint.val = l1 * ALocation.X + b;
                }
            }
            else
            {
                // On a discrete axis the pixel offset does not matter; the label's linked object
                // is returned.
                APoint.obj = this.Data;
            }
        }

        internal void getObjectFrom(Point ALocation, TPointObject point)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal virtual void Close()
        {
            // Drops all TextChanged subscribers. Dispose calls this, and subclasses can extend it.
            FTextChanged = null;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Close();
        }

        #endregion
    }


    /// <summary>
    /// A label that covers the numeric range Segment.X to Segment.Y on a continuous axis.
    /// </summary>
    internal class TChartLabelContunuesly : TChartLabel
    {
        public struct PointD
        {
            public double X;
            public double Y;
            public PointD(double AX, double AY)
            {
                X = AX;
                Y = AY;
            }
        }

        private readonly PointD FSegment;

        public TChartLabelContunuesly(TPlotAxisBase Axis, string AText, object AData, double From, double To)
            : base(Axis, AText, AData)
        {
            FSegment = new PointD(From, To);
        }

        public PointD Segment
        {
            get { return FSegment; }
        }

        internal override bool HasData(object AData)
        {
            if (AData == null)
                return false;
            else
            {
                // The value is converted through Convert.ToSingle, so it must be convertible to a
                // number or this throws.
                double d = Convert.ToSingle(AData);
                return TCommon.InLine(d, FSegment.X, FSegment.Y);
            }
        }

        internal int getY(object p)
        {
            // This is the fraction of the segment that p covers. If Segment.X equals Segment.Y the
            // division is by zero.
            double d = (Convert.ToSingle(p) - FSegment.X) / (FSegment.Y - FSegment.X);
            if (Axis.Direction == TAxisDirection.adVertical)
            {
                // Flipped so that larger values sit higher on screen. For example, with Segment
                // (0,100), p = 25, Top 200 and Height 40: d = 0.25, flipped to 0.75, giving 230.
                d = 1 - d;
            }
            // Convert.ToInt32 on a double rounds to the nearest integer, with halves going to the
            // even value.
            return Convert.ToInt32(Top + (d) * Height);
        }

        internal int getX(object p)
        {
            double d = (Convert.ToSingle(p) - FSegment.X) / (FSegment.Y - FSegment.X);
            // For example, with Segment (0,100), p = 50, Left 90 and Width 40, the result is 110.
            return Convert.ToInt32(Left + d * Width);
        }

    }

    /// <summary>
    /// Represents the elements aggregation - labels
    /// </summary>
    public class TChartLabels : IEnumerable<TChartLabel>
    {
        private TPlotAxisBase FAxis;
        /// <summary>
        /// The labels are kept in insertion order. Each label's IndexX and IndexY come from its
        /// position in the owning axis's RealLabels list.
        /// </summary>
        internal List<TChartLabel> list;

        /// <summary>
        /// Creates a new instance of TChartLabels containing AOwner as the owner
        /// </summary>
        /// <param name="Axis"></param>
        internal TChartLabels(TPlotAxisBase Axis)
            : base()
        {
            FAxis = Axis;
            list = new List<TChartLabel>();
        }

        /// <summary>
        /// Adds a new label to the tail of collection
        /// </summary>
        /// <param name="ALabel"></param>
        internal void Add(TChartLabel ALabel)
        {
            list.Insert(list.Count, ALabel);
            // Adding a label makes this collection's axis its owner and replaces any previous
            // owner.
            ALabel.Axis = FAxis;
        }

        /// <summary>
        /// Removes cpecified label from collection
        /// </summary>
        /// <param name="ALabel"></param>
        public void Remove(TChartLabel ALabel)
        {
            list.Remove(ALabel);
            // The owner is set to null even if the label was not in the list. After that, any
            // geometry call on the label throws.
            ALabel.Axis = null;
        }

        /// <summary>
        /// Clears collection
        /// </summary>
        public void Clear()
        {
            // Clearing leaves each label's Axis as it was.
            list.Clear();
        }

        /// <summary>
        /// Returns a reference to a TChartLabel with specified index from collection
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public TChartLabel this[int index]
        {
            get { return list[index]; }
            // Setting through the indexer does not change the new label's Axis.
            set { list[index] = value; }
        }

        #region IEnumerable<TChartLabel> Members

        IEnumerator<TChartLabel> IEnumerable<TChartLabel>.GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Gets a number of labels in collection
        /// </summary>
        public int Count { get { return list.Count; } }

        internal bool Contains(TChartLabel ALabel)
        {
            foreach (TChartLabel c in list)
            {
                // The Data objects are compared with == on object, which is a reference
                // comparison, and the displayed texts must also be equal.
                if ((c.Data == ALabel.Data) && (c.ToString() == ALabel.ToString()))
                {
                    return true;
                }
            }
            return false;
        }


    }

}
