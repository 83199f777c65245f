/*
 * Carries one conditional-format action to the code that paints or exports a grid cell, and lets a
 * handler run the action's stock effect. One constructor wraps an on-screen span together with
 * span drawing callbacks; the other wraps a plain cell together with export drawing callbacks and
 * the text to draw. Each constructor sets only its own group of fields, so the span fields stay
 * null in the export case and the cell fields stay null in the span case. Statistics, rectangles,
 * command and kinds are copied from the action at construction, while Part and Value are read from
 * the action on each access. A handler can read the properties and draw by itself, or call
 * DoDefaultDraw or its pieces to get the stock rendering.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
namespace SydeMex.WinForms.Grid 
{
    public class TEventDrawCellFormatArgs : CellEventArgs
    {
        #region Property
        public TActivityType ActivityKind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ActivityKind;
            }
        }
        public TFormatType FormatKind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _FormatKind;
            }
        }

        public TConditionalCommand Command
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Command;
            }
        }

        /// <summary>
        /// Read from the action on every access, so a part that a convert handler wrote back after
        /// construction shows up here; no copy is stored.
        /// </summary>
        public double Part
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Action.Part;
            }
        }
        public Color Background
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Prefers the span's settings, then the cell view; when the args wrap neither, it
                // reports Transparent.
                if (_SpanData != null)
                    return _SpanData.DBU.Background;
                else if (_Cell != null)
                    return _Cell.View.Background;
                return Color.Transparent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writes to whichever target the constructor set; with neither set the value is
                // dropped.
                if (_SpanData != null)
                    _SpanData.DBU.Background = value;
                if (_Cell != null)
                    _Cell.View.Background = value;
            }
        }
        public double Min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Min;
            }
        }
        public double Max
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Max;
            }
        }
        public double Average
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Average;
            }
        }
        public double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Action.Value;
            }
        }

        /// <summary>
        /// Returns the rectangle taken from the action's parent at construction, not the cell's own
        /// rectangle, which RectangleCell gives.
        /// </summary>
        public Rectangle RectangleOwner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RectangleInner;
            }
        }
        public Rectangle RectangleCell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RectangleOuter;
            }
        }
        public Graphics Graphics
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Graphics;
            }
        }
        #endregion
        #region Fields
        #region Format
        /// <summary>
        /// Snapshot of the parent's statistics taken in the constructor; later changes to the stats
        /// are not seen through these fields.
        /// </summary>
        private double _Min;
        private double _Max;
        private double _Average;
        private Rectangle _RectangleInner;
        private Rectangle _RectangleOuter;
        private TOIActionEmpty _Action;
        private TConditionalCommand _Command;
        private TFormatType _FormatKind;
        private TActivityType _ActivityKind;
        private TOICell _OICell;
        private TSpanData _SpanData;
        private Graphics _Graphics;
        private IOIChangeAble _IOIChangeAble;
        private IOIDrawAble _IOIDrawAble;
        #endregion
        #region Draw
        /// <summary>
        /// Set only by the span constructor; DrawBackground and DrawText call them with the span's
        /// settings.
        /// </summary>
        private TDrawSpanDataCell _OnDrawSpanBackground;
        private TDrawSpanDataCell _OnDrawSpanText;
        private TCell _Cell;
        private string _Text;
        private Font _Font;
        private Color _Color;
        private Rectangle _DrawTRect;
        private StringFormat _DrawTFormat;
        /// <summary>
        /// Set only by the export constructor, together with _Cell and the text fields that
        /// DrawText forwards.
        /// </summary>
        private TDrawExportCellBack _DrawExportBack;
        private TDrawExportCellText _DrawExportText;
        #endregion
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEventDrawCellFormatArgs(TSpanData ACell, TOIActionEmpty Action, Graphics AGraphics, TDrawSpanDataCell ADrawBack, TDrawSpanDataCell ADrawText)
            : base(ACell.Cell)
        {
            _SpanData = ACell;
            _OICell = ACell.OICell;
            _Action = Action;

            // Either cast may give null; DoDefaultActivity skips whichever interface the action
            // does not implement.
            _IOIChangeAble = Action as IOIChangeAble;
            _IOIDrawAble = Action as IOIDrawAble;
            _OnDrawSpanBackground = ADrawBack;
            _OnDrawSpanText = ADrawText;

            // Throws if the action has no parent, for example after Dispose has cleared that link.
            TActionMakerStats Val = Action.Parent.ActionMakerStat;
            _Min = Val.Min;
            _Max = Val.Max;
            _Average = Val.Aver;

            _RectangleInner = Action.Parent.Rect;
            // The outer rectangle is the span's own; DoDefaultActivity draws bars and images into
            // it.
            _RectangleOuter = ACell.Rect;
            _Command = Action.Command;
            _Graphics = AGraphics;
            _FormatKind = Action.FormatKind;
            _ActivityKind = Action.Parent.ActionMaker.ActivityKind;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEventDrawCellFormatArgs(TCell cell, TOIActionEmpty Action, Graphics g, Rectangle rect, String DrawTstr, Color DrawTfore, Rectangle DrawTrect, Font DrawTfont, StringFormat DrawTFormat, TDrawExportCellBack tDrawExportCellBack, TDrawExportCellText tDrawExportCellText)
            : base(cell.Cell)
        {
            _Cell = cell;
            _Action = Action;

            _IOIChangeAble = Action as IOIChangeAble;
            _IOIDrawAble = Action as IOIDrawAble;
            _Text = DrawTstr;
            _Font = DrawTfont;
            _Color = DrawTfore;
            _DrawTRect = DrawTrect;
            _DrawTFormat = DrawTFormat;
            _DrawExportBack = tDrawExportCellBack;
            _DrawExportText = tDrawExportCellText;

            TActionMakerStats Val = Action.Parent.ActionMakerStat;
            _Min = Val.Min;
            _Max = Val.Max;
            _Average = Val.Aver;

            _RectangleInner = Action.Parent.Rect;
            // A plain cell is not asked for a rectangle, so the caller passes the cell rectangle
            // in explicitly.
            _RectangleOuter = rect;
            _Command = Action.Command;
            _Graphics = g;
            _FormatKind = Action.FormatKind;
            _ActivityKind = Action.Parent.ActionMaker.ActivityKind;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoDefaultActivity()
        {
            // Colour changes run only for the BackColor kind; the fore-colour action keeps the
            // BackColor kind set by TOIActionEmpty, so it passes this test as well.
            if (_FormatKind == TFormatType.BackColor)
            {
                if (_IOIChangeAble != null)
                {
                    // The export constructor sets only _Cell and the span constructor only
                    // _OICell, so at most one Change call runs.
                    if (_Cell != null)
                        _IOIChangeAble.Change(_Cell);
                    if(_OICell != null)
                        _IOIChangeAble.Change(_OICell.SpanData);
                }
            }
            // Runs for any format kind and draws a bar or image into the cell rectangle on the
            // stored Graphics.
            if (_IOIDrawAble != null)
            {
                _IOIDrawAble.Draw(_Graphics, _RectangleOuter);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoDefaultDraw()
        {
            // Order matters: a new back colour is stored before the background is painted so that
            // it shows, and a bar is drawn after the background but before the text so the text
            // stays on top. Kinds other than BackColor and ChartBar get only the background and
            // the text.
            if(_FormatKind == TFormatType.BackColor)
                DoDefaultActivity();
            DrawBackground();
            if(_FormatKind == TFormatType.ChartBar)
                DoDefaultActivity();
            DrawText();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawBackground()
        {
            // A given constructor sets only one callback pair, so painting goes through either the
            // span callback or the export callback.
            if (_OnDrawSpanBackground != null)
                _OnDrawSpanBackground(_SpanData, _Graphics, _SpanData.Settings);
            if(_DrawExportBack != null)
                _DrawExportBack(_Cell.View, _Graphics, _RectangleOuter);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawText()
        {
            if (_OnDrawSpanText != null)
                _OnDrawSpanText(_SpanData, _Graphics, _SpanData.Settings);
            // The export callback receives the text, font, colour, rectangle and format captured
            // by the export constructor.
            if (_DrawExportText != null)
                _DrawExportText(_Graphics, _Text, _Font, _Color, _DrawTRect, _DrawTFormat);
        }
    }
}
