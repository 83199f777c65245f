/*
 * A gradient-editor marker wraps a TPair's color and position and keeps a screen rectangle in step
 * with the editor's gradient strip. Setting Position clamps it to 0..1, leaves in place a marker
 * the editor counts as alone at 0 or 1, re-places the rectangle, then raises the change event and
 * a property notification. Drawing splits the rectangle into a lower square and an upper triangle,
 * and fills and outlines the active marker's path in black.
 */
namespace SydeMex.Common {

    using System;
    using System.Drawing;
    using SydeMex.WinForms;

    class TMarker:TViewModel<TPair> {

        EventHandler FPositionChange;
        int FNumInQueue;
        TDrawData FDrawData;
        TGradientEditor FGradEditor;

        #region GetSet

        public Color Color {
            get { return Model.Color; }
            set {
                if (TCommon.ColorEquals(value, this.Color))
                    return;
                Model.Color = value;
                RaisePropertyChanged("Color");
            }
        }

        /// <summary>
        /// The getter clamps whatever the model holds, so a stored 1.4 reads as 1.
        /// </summary>
        public float Position {
            get {
                if (Model.Position < 0)
                    return 0;
                if (Model.Position > 1)
                    return 1;
                return Model.Position;
            }
            set {
                if (value == Position)
                    return;
                var LOldPos = Position;
                //нельзя убрать первый или крайний
                if (Position == 0 && this.FGradEditor != null && this.FGradEditor.GetCountMarkerWithPos(0) == 1) {
                    Model.Position = 0;
                    return;
                }
                if (Position == 1 && this.FGradEditor != null && this.FGradEditor.GetCountMarkerWithPos(1) == 1) {
                    Model.Position = 1;
                    return;
                }
                double LvalueDouble = value;
                TCommon.RestrictDouble(ref LvalueDouble, 0, 1);
                Model.Position = (float)LvalueDouble;
                TuneRect();
                // The event needs a real change after clamping: with two markers at 1, assigning
                // 1.5 to one leaves it at 1 and raises only PropertyChanged.
                if (LOldPos != Position && FPositionChange != null)
                    FPositionChange(this, EventArgs.Empty);
                RaisePropertyChanged("Position");
            }
        }

        public event EventHandler OnPositionChange {
            add { FPositionChange += value; }
            remove { FPositionChange -= value; }
        }

        public int NumInQueue {
            get { return FNumInQueue; }
            set { FNumInQueue = value; }
        }

        public Rectangle SquareRect {
            get {
                var LRect = DrawData.Rect;
                // The bottom 70% is the square: at the default 8x16 the triangle gets (int)4.8 = 4
                // px and the square 12 px.
                return Rectangle.FromLTRB(LRect.Left, LRect.Top + (int)(0.3 * LRect.Height), LRect.Right, LRect.Bottom);
            }
        }

        public Rectangle TriangleRect {
            get {
                var LRect = DrawData.Rect;
                return Rectangle.FromLTRB(LRect.Left, LRect.Top, LRect.Right, LRect.Top + (int)(0.3 * LRect.Height));
            }
        }

        internal TDrawData DrawData {
            get {
                if (FDrawData == null) {
                    FDrawData = new TDrawData(new TSettings());
                    TuneRect();
                }
                // Colors are refreshed on every access with alpha forced to 255, so a translucent
                // stop still draws opaque.
                FDrawData.Background = Color.FromArgb(255, this.Color);
                FDrawData.BorderColor = Color.FromArgb(255, this.Color);
                return FDrawData;
            }
            set { FDrawData = value; }
        }

        public static Size Size = new Size(8, 16);

        #endregion

        #region Private

        void TuneRect() {
            if (this.FGradEditor != null) {
                var LRect = FGradEditor.GridientDrawData.Rect;
                // With a strip at X=10, width 200 and Position 0.5: 10 - 4 + 100 = 106, centring
                // the 8 px marker under that point.
                DrawData.Rect = new Rectangle((int)(LRect.X - Size.Width / 2 + Position * LRect.Width), LRect.Bottom, Size.Width, Size.Height);
            }
        }

        #endregion

        #region Constructors

        public TMarker(TGradientEditor AGradEditor, TPair APair)
            : base(APair) {
            this.FGradEditor = AGradEditor;
            // An in-range model value equals the getter's result and returns at once; an
            // out-of-range one is written back clamped.
            this.Position = Model.Position;
        }

        #endregion

        public bool IsActiveMarker {
            get { return this.FGradEditor.ActiveMarker == this; }
        }

        public void DrawMarker(Graphics g) {
            // The rectangle is restored after each call so the triangle and the active outline
            // start from the full marker rectangle.
            var LOldRect = DrawData.Rect;
            TDrawRouting.DrawBackground(g, DrawData, SquareRect);
            DrawData.Rect = LOldRect;
            TDrawRouting.DrawBackground(g, DrawData, TriangleRect, TMarkerType.UpTriangle);
            DrawData.Rect = LOldRect;
            if (IsActiveMarker == false)
                return;
            g.FillPath(System.Drawing.Brushes.Black, DrawData.GraphicsPath);
            g.DrawPath(System.Drawing.Pens.Black, DrawData.GraphicsPath);
        }
    }
}
