/*
 * The marker list is the working form of the gradient: LoadMarkers builds markers from the stored
 * gradient's colours and positions, and reading Gradient writes them back through LoadFrom, so
 * painting shows the stops as they stand. The strip's rectangle is recomputed from the control's
 * size on every read of GridientDrawData, and the hit tests and position mapping use it. The mouse
 * and key handlers change markers, then call OnGradientChanged, which repaints and raises
 * GradientChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// Edits a colour gradient: the gradient strip on top, a marker (TMarker) under it for each
    /// stop. A marker is chosen by a click and moved by dragging; a double click on it picks its
    /// colour; a click under the strip away from the markers adds a stop of the colour there;
    /// Delete removes the chosen stop while more than two are left.
    /// </summary>
    internal class TGradientEditor : Control
    {
        /// <summary>
        /// A two-stop black-to-white gradient, which is also used when Gradient is set to null.
        /// </summary>
        private TGradientColor fGradient = new TGradientColor(Color.Black, Color.White);
        private readonly List<TMarker> fMarkers = new List<TMarker>();
        private readonly TDrawData fGradientDrawData = new TDrawData(new TSettings(), true);
        private TMarker fActiveMarker;
        /// <summary>
        /// True from a left press on a marker until any button is released; only while it is true
        /// does mouse movement move the active marker.
        /// </summary>
        private bool fDragging;

        public event EventHandler GradientChanged;
        public event EventHandler MarkerPositionChanged;
        public event EventHandler ActiveMarkerChanged;

        public TGradientEditor()
        {
            // Selectable lets the control take focus on a click, which OnKeyDown needs to receive
            // Delete.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            fGradientDrawData.FillType = TFillType.gtToRight;
            LoadMarkers();
        }

        /// <summary>The gradient edited; reading it gives the stops as the markers stand.</summary>
        public TGradientColor Gradient
        {
            get
            {
                fGradient.LoadFrom(fMarkers.ToList());
                return fGradient;
            }
            set
            {
                fGradient = value ?? new TGradientColor(Color.Black, Color.White);
                LoadMarkers();
                Invalidate();
            }
        }

        /// <summary>The draw data of the gradient strip; its Rect is the strip's place.</summary>
        internal TDrawData GridientDrawData
        {
            get
            {
                int half = TMarker.Size.Width / 2;
                // The strip leaves half a marker's width on each side and a marker's height below.
                // For a 10 x 8 marker, a 200 x 40 control gives (5, 0, 189, 31). Max keeps the
                // width and height at least 1.
                fGradientDrawData.Rect = new Rectangle(half, 0, Math.Max(1, Width - 2 * half - 1), Math.Max(1, Height - TMarker.Size.Height - 1));
                return fGradientDrawData;
            }
        }

        internal TMarker ActiveMarker
        {
            get { return fActiveMarker; }
            private set
            {
                // Setting the marker that is already active repaints nothing and raises no event.
                if (fActiveMarker == value) return;
                fActiveMarker = value;
                Invalidate();
                ActiveMarkerChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>How many markers stand at the position.</summary>
        internal int GetCountMarkerWithPos(float APosition)
        {
            // Floating-point values are compared exactly, so only identical positions count.
            return fMarkers.Count(x => x.Position == APosition);
        }

        private void LoadMarkers()
        {
            // Handlers are detached before clearing so old markers stop reporting moves. The
            // active marker is reset through the field, so ActiveMarkerChanged is not raised here.
            foreach (TMarker m in fMarkers)
                m.OnPositionChange -= Marker_PositionChange;
            fMarkers.Clear();
            fActiveMarker = null;
            Color[] colors = fGradient.Colors;
            float[] positions = fGradient.Positions;
            for (int i = 0; i < colors.Length; i++)
                AddMarker(new TPair(colors[i], positions != null && i < positions.Length ? positions[i] : (colors.Length > 1 ? (float)i / (colors.Length - 1) : 0f)));
        }

        private TMarker AddMarker(TPair APair)
        {
            TMarker m = new TMarker(this, APair);
            m.OnPositionChange += Marker_PositionChange;
            fMarkers.Add(m);
            return m;
        }

        private void Marker_PositionChange(object sender, EventArgs e)
        {
            MarkerPositionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnGradientChanged()
        {
            Invalidate();
            GradientChanged?.Invoke(this, EventArgs.Empty);
        }

        private TMarker MarkerAt(Point APoint)
        {
            // Where markers overlap, LastOrDefault returns the one added last, which is also the
            // one painted last.
            return fMarkers.LastOrDefault(x => x.DrawData.Rect.Contains(APoint));
        }

        private float PositionAt(int X)
        {
            Rectangle r = GridientDrawData.Rect;
            // Maps X into the strip and clamps the result to 0..1. With the strip at X 5 and width
            // 189, X 100 gives about 0.503 and X 0 gives 0.
            return Math.Max(0f, Math.Min(1f, (float)(X - r.X) / r.Width));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TDrawData dd = GridientDrawData;
            // Reading Gradient writes the markers into the stored gradient before it is drawn.
            dd.Gradient = Gradient;
            TDrawRouting.DrawBackground(e.Graphics, dd, dd.Rect);
            foreach (TMarker m in fMarkers)
                m.DrawMarker(e.Graphics);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The markers take their places from the strip.
            foreach (TMarker m in fMarkers)
                m.DrawData = null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            // A press with any button takes focus, but only the left button selects, drags or
            // adds.
            if (e.Button != MouseButtons.Left) return;
            TMarker m = MarkerAt(e.Location);
            if (m != null)
            {
                ActiveMarker = m;
                // A double click opens the colour dialog; the marker takes whatever colour is in c
                // afterwards, and the gradient is reported changed either way.
                if (e.Clicks == 2)
                {
                    Color c = m.Color;
                    DialogAll.ShowDialog(ref c);
                    m.Color = c;
                    OnGradientChanged();
                }
                else
                    fDragging = true;
            }
            else if (e.Y > GridientDrawData.Rect.Bottom)
            {
                // A press below the strip and away from every marker adds a stop at that position,
                // coloured with the gradient's colour there, and makes it active.
                float pos = PositionAt(e.X);
                ActiveMarker = AddMarker(new TPair(Gradient.ColorBetween(pos), pos));
                OnGradientChanged();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!fDragging || ActiveMarker == null) return;
            ActiveMarker.Position = PositionAt(e.X);
            OnGradientChanged();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            fDragging = false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Delete never takes the count of stops below two.
            if (e.KeyCode == Keys.Delete && ActiveMarker != null && fMarkers.Count > 2)
            {
                ActiveMarker.OnPositionChange -= Marker_PositionChange;
                fMarkers.Remove(ActiveMarker);
                ActiveMarker = null;
                OnGradientChanged();
            }
        }
    }
}
