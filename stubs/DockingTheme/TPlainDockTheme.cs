// Stand-in for a docking theme package. DockPanelSuite 3 draws its panes, tabs, captions,
// splitters and drag indicators through a theme (its own placeholder theme refuses to show
// anything), and no theme package is served here. This theme draws them plainly with the system
// colours; the document window comes from a factory the dock panel hands in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Docking
{
    /// <summary>
    /// A plain docking theme: captions, tab strips, auto-hide strips, splitters and drag
    /// indicators drawn with the system colours.
    /// </summary>
    internal class TPlainDockTheme : ThemeBase
    {
        public TPlainDockTheme(Func<DockPanel, DockState, DockWindow> ADocumentWindowFactory)
        {
            Skin = new DockPanelSkin();
            ColorPalette = new DockPanelColorPalette(new PaletteFactory());
            ImageService = new PlainImageService();
            PaintingService = new PlainPaintingService();
            Extender.DockPaneCaptionFactory = new Factories();
            Extender.DockPaneStripFactory = new Factories();
            Extender.AutoHideStripFactory = new Factories();
            Extender.AutoHideWindowFactory = new Factories();
            Extender.DockPaneSplitterControlFactory = new Factories();
            Extender.WindowSplitterControlFactory = new Factories();
            Extender.PaneIndicatorFactory = new Factories();
            Extender.PanelIndicatorFactory = new Factories();
            Extender.DockOutlineFactory = new Factories();
            Extender.DockIndicatorFactory = new Factories();
            Extender.DockWindowFactory = new DockWindowFactory(ADocumentWindowFactory);
        }

        private static int TextHeight
        {
            get { return SystemFonts.MenuFont.Height; }
        }

        private class PaletteFactory : IPaletteFactory
        {
            /// <summary>
            /// The palette keeps whatever colours DockPanelColorPalette starts with; the theme
            /// packages fill it here from their colour scheme. The drawing in this theme uses
            /// SystemColors instead.
            /// </summary>
            public void Initialize(DockPanelColorPalette palette)
            {
            }
        }

        private class DockWindowFactory : DockPanelExtender.IDockWindowFactory
        {
            private readonly Func<DockPanel, DockState, DockWindow> fCreate;

            public DockWindowFactory(Func<DockPanel, DockState, DockWindow> ACreate)
            {
                fCreate = ACreate;
            }

            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState)
            {
                return dockState == DockState.Document ? fCreate(dockPanel, dockState) : new PlainDockWindow(dockPanel, dockState);
            }
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState)
                : base(dockPanel, dockState)
            {
            }
        }

        private class Factories : DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IDockIndicatorFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PaneIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PanelIndicator(style); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
        }

        /// <summary>A tool window's caption: its text and a close box.</summary>
        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }

            private Rectangle CloseRect
            {
                get { return new Rectangle(Width - Height, 0, Height, Height); }
            }

            protected override int MeasureHeight()
            {
                return TextHeight + 6;
            }

            /// <summary>
            /// Only the caption text and a close box are drawn. The theme packages' captions also
            /// carry an auto-hide pin and an options button, so a tool window cannot be auto-hidden
            /// from its caption here.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = DockPane.IsActivated;
                e.Graphics.FillRectangle(active ? SystemBrushes.ActiveCaption : SystemBrushes.Control, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, SystemFonts.MenuFont, new Rectangle(4, 0, Width - Height - 4, Height),
                    active ? SystemColors.ActiveCaptionText : SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                if (DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButtonVisible)
                    TextRenderer.DrawText(e.Graphics, "\u00D7", SystemFonts.MenuFont, CloseRect, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && CloseRect.Contains(e.Location) && DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButton)
                {
                    DockPane.CloseActiveContent();
                    return;
                }
                base.OnMouseUp(e);
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        /// <summary>The tabs of a pane: on top for documents, at the bottom for tool windows.</summary>
        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }

            private bool IsDocument
            {
                get { return Appearance == DockPane.AppearanceStyle.Document; }
            }

            protected override int MeasureHeight()
            {
                if (!IsDocument && Tabs.Count <= 1)
                    return 0;
                return TextHeight + 8;
            }

            /// <summary>
            /// Tabs are laid end to end from x = 2, each as wide as its text plus 28 for documents
            /// or 12 for tool windows, with no shrinking. The theme packages also squeeze tabs that
            /// do not fit and offer a list button for the hidden ones. For example, texts 60 and 80
            /// wide in a document pane give tabs at x = 2 (width 88) and x = 90 (width 108).
            /// </summary>
            private Rectangle TabRect(int AIndex)
            {
                int x = 2;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent c = DockPane.DisplayingContents[i];
                    int w = TextRenderer.MeasureText(c.DockHandler.TabText ?? string.Empty, SystemFonts.MenuFont).Width + (IsDocument ? 28 : 12);
                    if (i == AIndex)
                        return new Rectangle(x, 2, w, Height - 2);
                    x += w;
                }
                return Rectangle.Empty;
            }

            private static Rectangle CloseRect(Rectangle ATab)
            {
                return new Rectangle(ATab.Right - 16, ATab.Top, 14, ATab.Height);
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return TabRect(Tabs.IndexOf(tab));
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (TabRect(i).Contains(point))
                        return i;
                return -1;
            }

            /// <summary>
            /// Only a repaint is asked for, with no scrolling, so a tab lying past the strip's
            /// right edge stays out of sight and cannot be clicked.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
                Invalidate();
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                Rectangle tab = RectangleToScreen(TabRect(index));
                Rectangle pane = DockPane.RectangleToScreen(DockPane.ClientRectangle);
                path.AddRectangle(tab);
                path.AddRectangle(pane);
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent c = DockPane.DisplayingContents[i];
                    Rectangle r = TabRect(i);
                    bool active = DockPane.ActiveContent == c;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, c.DockHandler.TabText, SystemFonts.MenuFont, new Rectangle(r.X + 4, r.Y, r.Width - (IsDocument ? 20 : 4), r.Height),
                        SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    if (IsDocument && c.DockHandler.CloseButtonVisible)
                        TextRenderer.DrawText(e.Graphics, "\u00D7", SystemFonts.MenuFont, CloseRect(r), SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                int index = HitTest(e.Location);
                if (IsDocument && e.Button == MouseButtons.Left && index >= 0 && CloseRect(TabRect(index)).Contains(e.Location))
                {
                    TryCloseTab(index);
                    return;
                }
                base.OnMouseUp(e);
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        /// <summary>The tabs of the auto-hidden contents along the panel's edges.</summary>
        private class AutoHideStrip : AutoHideStripBase
        {
            private static readonly DockState[] States = { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide };

            public AutoHideStrip(DockPanel panel) : base(panel)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }

            protected override int MeasureHeight()
            {
                return TextHeight + 6;
            }

            /// <summary>
            /// The strip spans the whole panel and relies on its region to show only at the edges;
            /// where regions of child windows are not kept (Mono), it stays behind the dock windows.
            /// </summary>
            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                    SendToBack();
            }

            /// <summary>The tabs of all edges with their places.</summary>
            private IEnumerable<KeyValuePair<IDockContent, Rectangle>> TabRects()
            {
                // Text is drawn level on the left and right strips as well, so a tab there is only
                // as wide as the strip and its text ends in an ellipsis. The theme packages turn
                // the text to run along vertical strips.
                foreach (DockState state in States)
                {
                    Rectangle strip = GetTabStripRectangle(state);
                    bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    int pos = 0;
                    foreach (Pane pane in GetPanes(state))
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            int len = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? string.Empty, SystemFonts.MenuFont).Width + 12;
                            yield return new KeyValuePair<IDockContent, Rectangle>(tab.Content, vertical
                                ? new Rectangle(strip.X, strip.Y + pos, strip.Width, len)
                                : new Rectangle(strip.X + pos, strip.Y, len, strip.Height));
                            pos += len + 2;
                        }
                }
            }

            protected override IDockContent HitTest(Point point)
            {
                return TabRects().Where(x => x.Value.Contains(point)).Select(x => x.Key).FirstOrDefault();
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return TabRects().Where(x => x.Key == tab.Content).Select(x => x.Value).FirstOrDefault();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                foreach (KeyValuePair<IDockContent, Rectangle> t in TabRects())
                {
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, t.Value.X, t.Value.Y, t.Value.Width - 1, t.Value.Height - 1);
                    TextRenderer.DrawText(e.Graphics, t.Key.DockHandler.TabText, SystemFonts.MenuFont, t.Value, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        /// <summary>The splitter of a dock window; dragging it resizes the window unless the panel forbids splitting.</summary>
        private class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost fHost;

            public WindowSplitter(ISplitterHost AHost)
            {
                fHost = AHost;
                BackColor = SystemColors.Control;
            }

            protected override int SplitterSize
            {
                get { return 4; }
            }

            protected override void StartDrag()
            {
                TDockPanel panel = fHost.DockPanel as TDockPanel;
                if (panel != null && !panel.AllowEndUserSplitting)
                    return;
                fHost.DockPanel.BeginDrag(fHost, fHost.DragControl.RectangleToScreen(Bounds));
            }
        }

        /// <summary>The five-part target shown over a pane while a content is dragged.</summary>
        private class PaneIndicator : Control, DockPanel.IPaneIndicator
        {
            /// <summary>
            /// The five targets are plain squares filled by SystemBrushes. The theme packages draw
            /// a diamond from their indicator images, which this theme leaves blank.
            /// </summary>
            private const int Part = 24;

            public PaneIndicator()
            {
                Size = new Size(Part * 3, Part * 3);
                BackColor = SystemColors.Control;
            }

            public DockStyle Status { get; set; }

            private static Rectangle PartRect(DockStyle AStyle)
            {
                switch (AStyle)
                {
                    case DockStyle.Left: return new Rectangle(0, Part, Part, Part);
                    case DockStyle.Right: return new Rectangle(2 * Part, Part, Part, Part);
                    case DockStyle.Top: return new Rectangle(Part, 0, Part, Part);
                    case DockStyle.Bottom: return new Rectangle(Part, 2 * Part, Part, Part);
                    default: return new Rectangle(Part, Part, Part, Part);
                }
            }

            private static readonly DockStyle[] Parts = { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom, DockStyle.Fill };

            public DockStyle HitTest(Point pt)
            {
                if (!Visible) return DockStyle.None;
                Point p = PointToClient(pt);
                foreach (DockStyle s in Parts)
                    if (PartRect(s).Contains(p))
                        return s;
                return DockStyle.None;
            }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    GraphicsPath path = new GraphicsPath();
                    foreach (DockStyle s in Parts)
                        path.AddRectangle(PartRect(s));
                    return path;
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (DockStyle s in Parts)
                {
                    Rectangle r = PartRect(s);
                    e.Graphics.FillRectangle(s == Status ? SystemBrushes.Highlight : SystemBrushes.ControlLight, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }
        }

        /// <summary>The target shown at an edge of the panel while a content is dragged.</summary>
        private class PanelIndicator : Control, DockPanel.IPanelIndicator
        {
            private readonly DockStyle fDockStyle;

            public PanelIndicator(DockStyle ADockStyle)
            {
                fDockStyle = ADockStyle;
                Size = new Size(24, 24);
                BackColor = SystemColors.ControlLight;
            }

            public DockStyle Status { get; set; }

            public DockStyle HitTest(Point pt)
            {
                return Visible && ClientRectangle.Contains(PointToClient(pt)) ? fDockStyle : DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(Status == fDockStyle ? SystemBrushes.Highlight : SystemBrushes.ControlLight, ClientRectangle);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>The place a dragged content would dock to; this plain theme does not draw it.</summary>
        private class Outline : DockOutlineBase
        {
            /// <summary>
            /// Showing and closing draw nothing, so no preview of the drop place appears during a
            /// drag. The theme packages show a shaded outline there.
            /// </summary>
            protected override void OnShow()
            {
            }

            protected override void OnClose()
            {
            }
        }

        /// <summary>The pictures of the default panes and indicators, which this theme does not use: one blank picture.</summary>
        private class PlainImageService : IImageService
        {
            private static readonly Bitmap Blank = new Bitmap(16, 16);

            public Bitmap Dockindicator_PaneDiamond { get { return Blank; } }
            public Bitmap Dockindicator_PaneDiamond_Fill { get { return Blank; } }
            public Bitmap Dockindicator_PaneDiamond_Hotspot { get { return Blank; } }
            public Bitmap DockIndicator_PaneDiamond_HotspotIndex { get { return Blank; } }
            public Image DockIndicator_PanelBottom { get { return Blank; } }
            public Image DockIndicator_PanelFill { get { return Blank; } }
            public Image DockIndicator_PanelLeft { get { return Blank; } }
            public Image DockIndicator_PanelRight { get { return Blank; } }
            public Image DockIndicator_PanelTop { get { return Blank; } }
            public Bitmap DockPane_Close { get { return Blank; } }
            public Bitmap DockPane_List { get { return Blank; } }
            public Bitmap DockPane_Dock { get { return Blank; } }
            public Bitmap DockPaneActive_AutoHide { get { return Blank; } }
            public Bitmap DockPane_Option { get { return Blank; } }
            public Bitmap DockPane_OptionOverflow { get { return Blank; } }
            public Bitmap DockPaneActive_Close { get { return Blank; } }
            public Bitmap DockPaneActive_Dock { get { return Blank; } }
            public Bitmap DockPaneActive_Option { get { return Blank; } }
            public Bitmap DockPaneHover_Close { get { return Blank; } }
            public Bitmap DockPaneHover_List { get { return Blank; } }
            public Bitmap DockPaneHover_Dock { get { return Blank; } }
            public Bitmap DockPaneActiveHover_AutoHide { get { return Blank; } }
            public Bitmap DockPaneHover_Option { get { return Blank; } }
            public Bitmap DockPaneHover_OptionOverflow { get { return Blank; } }
            public Bitmap DockPanePress_Close { get { return Blank; } }
            public Bitmap DockPanePress_List { get { return Blank; } }
            public Bitmap DockPanePress_Dock { get { return Blank; } }
            public Bitmap DockPanePress_AutoHide { get { return Blank; } }
            public Bitmap DockPanePress_Option { get { return Blank; } }
            public Bitmap DockPanePress_OptionOverflow { get { return Blank; } }
            public Bitmap DockPaneActiveHover_Close { get { return Blank; } }
            public Bitmap DockPaneActiveHover_Dock { get { return Blank; } }
            public Bitmap DockPaneActiveHover_Option { get { return Blank; } }
            public Image TabActive_Close { get { return Blank; } }
            public Image TabInactive_Close { get { return Blank; } }
            public Image TabLostFocus_Close { get { return Blank; } }
            public Image TabHoverActive_Close { get { return Blank; } }
            public Image TabHoverInactive_Close { get { return Blank; } }
            public Image TabHoverLostFocus_Close { get { return Blank; } }
            public Image TabPressActive_Close { get { return Blank; } }
            public Image TabPressInactive_Close { get { return Blank; } }
            public Image TabPressLostFocus_Close { get { return Blank; } }
        }

        /// <summary>Pens and brushes kept per colour.</summary>
        private class PlainPaintingService : IPaintingService
        {
            private readonly Dictionary<KeyValuePair<Color, int>, Pen> fPens = new Dictionary<KeyValuePair<Color, int>, Pen>();
            private readonly Dictionary<Color, SolidBrush> fBrushes = new Dictionary<Color, SolidBrush>();

            public Pen GetPen(Color color, int thickness)
            {
                KeyValuePair<Color, int> key = new KeyValuePair<Color, int>(color, thickness);
                Pen pen;
                if (!fPens.TryGetValue(key, out pen))
                    fPens[key] = pen = new Pen(color, thickness);
                return pen;
            }

            public SolidBrush GetBrush(Color color)
            {
                SolidBrush brush;
                if (!fBrushes.TryGetValue(color, out brush))
                    fBrushes[color] = brush = new SolidBrush(color);
                return brush;
            }

            public void CleanUp()
            {
                foreach (Pen p in fPens.Values) p.Dispose();
                foreach (SolidBrush b in fBrushes.Values) b.Dispose();
                fPens.Clear();
                fBrushes.Clear();
            }
        }
    }
}
