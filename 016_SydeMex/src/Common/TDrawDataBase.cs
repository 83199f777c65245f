/*
 * Every ISettings property of an item reads and writes Current, which is the attached changeable
 * layer while it is not disposed and the abstract Model otherwise. The placement members combine
 * Rect with padding taken from Current to give ContentRectangle. KeepChanges stores a separate
 * snapshot of the layer, and attaching another layer drops that snapshot. Dispose runs once and
 * hands cleanup to the virtual Close, whose base disposes the graphics path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// Draw data of one item: the settings it is painted with, where it lies and the text it
    /// shows. Settings are read from DrawDataChangeble when one is attached (a changeable copy
    /// that painting may alter and ResetChanges puts back), else from the model itself.
    /// </summary>
    internal abstract class TDrawDataBase : IDrawData, IDisposable
    {
        /// <summary>
        /// Shared by all instances and created on first read from a 1 x 1 bitmap; later reads
        /// return the same object, so callers must not dispose it.
        /// </summary>
        private static Graphics FGraphics;
        private TDrawDataChangeAble FDrawDataChangeble;
        private TDrawDataChangeAble FKeptChanges;
        private Rectangle FRect;
        private GraphicsPath FGraphicsPath;
        private bool FDisposed;

        /// <summary>
        /// A graphics surface for measuring text where no control is at hand.
        /// </summary>
        internal static Graphics Graphics
        {
            get
            {
                if (FGraphics == null)
                    FGraphics = Graphics.FromImage(new Bitmap(1, 1));
                return FGraphics;
            }
        }

        /// <summary>
        /// The settings the item was made with.
        /// </summary>
        internal abstract ISettings Model { get; }

        /// <summary>
        /// The changeable layer painting writes to; null leaves writes to the model.
        /// </summary>
        internal TDrawDataChangeAble DrawDataChangeble
        {
            get { return FDrawDataChangeble; }
            set
            {
                FDrawDataChangeble = value;
                // A snapshot taken from an earlier layer does not belong to the new one, so it is
                // dropped whenever a layer is set, including null.
                FKeptChanges = null;
            }
        }

        /// <summary>
        /// Keeps the values the changeable layer has now (the look a draw-cell handler gave the
        /// item): ResetChanges returns to them instead of to the settings.
        /// </summary>
        internal void KeepChanges()
        {
            // Cleared first, so a call made with no layer attached leaves no earlier snapshot
            // behind.
            FKeptChanges = null;
            if (FDrawDataChangeble == null) return;
            // The snapshot is a distinct cell layer over fresh TSettings, filled from the current
            // layer by LoadToClone, rather than a reference to the layer itself.
            FKeptChanges = new TDrawDataChangeAbleCell(new TSettings());
            TDrawDataChangeAble.LoadToClone(FKeptChanges, FDrawDataChangeble);
        }

        internal void ForgetKeptChanges()
        {
            FKeptChanges = null;
        }

        internal TDrawDataChangeAble KeptChanges
        {
            get { return FKeptChanges; }
        }

        /// <summary>
        /// The settings values are read from and written to.
        /// </summary>
        protected ISettings Current
        {
            get
            {
                // A disposed layer is skipped, so reads and writes fall back to Model instead of
                // going to it.
                if (FDrawDataChangeble != null && !FDrawDataChangeble.IsDisposed)
                    return FDrawDataChangeble;
                return Model;
            }
        }

        #region Placement

        public virtual Rectangle Rect
        {
            get { return FRect; }
            set { FRect = value; }
        }

        public GraphicsPath GraphicsPath
        {
            get { return FGraphicsPath; }
            set { FGraphicsPath = value; }
        }

        public bool ClipInPaint { get; set; }

        /// <summary>
        /// The room between Rect and the content, side by side: decreases, text gap and the 3-D
        /// border lines.
        /// </summary>
        internal virtual Padding Constraints
        {
            get
            {
                ISettings s = Current;
                // Null settings give no padding at all.
                if (s == null) return Padding.Empty;
                // Padding adds side by side. For example, Decreases of 2 and TextGap of 3 on every
                // side give 5 per side, and a Lines3D with two colours on Left and none elsewhere
                // then makes Left 7 while the other sides stay 5.
                Padding p = s.Decreases + s.TextGap;
                TLines3D l = s.Lines3D;
                if (l != null)
                    p += new Padding(Count(l.Left), Count(l.Top), Count(l.Right), Count(l.Bottom));
                return p;
            }
        }

        /// <summary>
        /// Public read of the internal Constraints, under this spelling.
        /// </summary>
        public Padding Constrains
        {
            get { return Constraints; }
        }

        public Rectangle ContentRectangle
        {
            get
            {
                // For example, Rect (0, 0, 100, 20) with padding 5 on every side gives (5, 5, 90,
                // 10). Padding wider than Rect clamps the width or height to 0 instead of going
                // negative.
                Padding p = Constraints;
                Rectangle r = Rect;
                return new Rectangle(r.Left + p.Left, r.Top + p.Top,
                    Math.Max(0, r.Width - p.Horizontal), Math.Max(0, r.Height - p.Vertical));
            }
        }

        private static int Count(Color[] ALines)
        {
            // A null side counts as zero lines; otherwise each colour in the array counts as one.
            return ALines == null ? 0 : ALines.Length;
        }

        #endregion

        #region Text and image

        public abstract string DrawingText { get; set; }
        public abstract Image Image { get; set; }
        public abstract Size StringLimit { get; }
        public abstract Size StringOnce { get; }

        #endregion

        #region ISettings

        /// <summary>
        /// Each property in this region forwards to Current, so setting one while a live layer is
        /// attached leaves Model unchanged.
        /// </summary>
        public StringAlignment AlignLine
        {
            get { return Current.AlignLine; }
            set { Current.AlignLine = value; }
        }

        public StringAlignment AlignText
        {
            get { return Current.AlignText; }
            set { Current.AlignText = value; }
        }

        public bool AllowHyphernation
        {
            get { return Current.AllowHyphernation; }
            set { Current.AllowHyphernation = value; }
        }

        public Font Font
        {
            get { return Current.Font; }
            set { Current.Font = value; }
        }

        public VM_StringFormat StringFormat
        {
            get { return Current.StringFormat; }
            set { Current.StringFormat = value; }
        }

        public Padding TextGap
        {
            get { return Current.TextGap; }
            set { Current.TextGap = value; }
        }

        public float BorderWidth
        {
            get { return Current.BorderWidth; }
            set { Current.BorderWidth = value; }
        }

        public Padding Decreases
        {
            get { return Current.Decreases; }
            set { Current.Decreases = value; }
        }

        public TImagePosition ImagePosition
        {
            get { return Current.ImagePosition; }
            set { Current.ImagePosition = value; }
        }

        public bool ImageStretch
        {
            get { return Current.ImageStretch; }
            set { Current.ImageStretch = value; }
        }

        public TRadiuses Radiuses
        {
            get { return Current.Radiuses; }
            set { Current.Radiuses = value; }
        }

        public Color Background
        {
            get { return Current.Background; }
            set { Current.Background = value; }
        }

        public Color BorderColor
        {
            get { return Current.BorderColor; }
            set { Current.BorderColor = value; }
        }

        public TFillType FillType
        {
            get { return Current.FillType; }
            set { Current.FillType = value; }
        }

        public Color ForeColor
        {
            get { return Current.ForeColor; }
            set { Current.ForeColor = value; }
        }

        public TGradientColor Gradient
        {
            get { return Current.Gradient; }
            set { Current.Gradient = value; }
        }

        public TLines3D Lines3D
        {
            get { return Current.Lines3D; }
            set { Current.Lines3D = value; }
        }

        public Color Outer
        {
            get { return Current.Outer; }
            set { Current.Outer = value; }
        }

        public TGradientColorMarginal OutingLight
        {
            get { return Current.OutingLight; }
            set { Current.OutingLight = value; }
        }

        public TGradientColorMarginal InnerLight
        {
            get { return Current.InnerLight; }
            set { Current.InnerLight = value; }
        }

        public TGradientColorMarginal Shadow
        {
            get { return Current.Shadow; }
            set { Current.Shadow = value; }
        }

        #endregion

        internal bool IsDisposed
        {
            get { return FDisposed; }
        }

        public void Dispose()
        {
            // Calls after the first do nothing.
            if (FDisposed) return;
            FDisposed = true;
            // Derived classes release their own resources by overriding Close; the base part
            // disposes GraphicsPath.
            Close(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Close(bool disposing)
        {
            // Setting the field to null after disposing keeps a later Close from disposing the
            // same path again.
            if (disposing && FGraphicsPath != null)
            {
                FGraphicsPath.Dispose();
                FGraphicsPath = null;
            }
        }
    }
}
