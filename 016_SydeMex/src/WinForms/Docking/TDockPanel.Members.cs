using System;
using System.Linq;
using System.Windows.Forms;
using SydeMex.Common;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Docking
{
    /// <summary>
    /// What the product's dock panel adds to the docking package's panel: events for contents
    /// that hide or close, the layout's finishing step, the default lookup of saved contents,
    /// the panel's settings, and the notice of the panel's moves.
    /// </summary>
    public partial class TDockPanel
    {
        private const int WM_WINDOWPOSCHANGED_MSG = 0x0047;

        /// <summary>A content was hidden.</summary>
        public event EventHandler<DockContentEventArgs> ContentHide;

        /// <summary>A content was closed.</summary>
        public event EventHandler<DockContentEventArgs> ContentClose;

        /// <summary>The panel was moved or resized.</summary>
        public event EventHandler WM_WINDOWPOSCHANGED;

        /// <summary>Whether the user may drag the splitters between the panes.</summary>
        public bool AllowEndUserSplitting { get; set; } = true;

        /// <summary>A double click on a pane's caption minimizes or restores the pane.</summary>
        public virtual bool IsMinimizeRestorePaneOnDoubleClick
        {
            get { return false; }
        }

        /// <summary>The control whose panes the panel docks.</summary>
        internal virtual ITOLAPControlGeneral Grid
        {
            get { return null; }
        }

        /// <summary>The colours and fonts of the panel's parts.</summary>
        internal virtual TOLAPDockSettings Settings { get; set; }

        /// <summary>Runs after a layout was loaded.</summary>
        protected virtual void LoadFromXml_Finished()
        {
        }

        /// <summary>Starts the dragging of a pane or content by the user.</summary>
        internal virtual void BeginDrag(IDockDragSource ASource)
        {
        }

        /// <summary>The content of the panel that a layout names, or null.</summary>
        internal IDockContent DefaultGetContentFromPersistString(string APersistString)
        {
            foreach (IDockContent content in Contents)
            {
                TDockContent dc = content as TDockContent;
                string persistString = dc != null ? dc.PersistString : content.GetType().ToString();
                if (persistString == APersistString)
                    return content;
            }
            return null;
        }

        /// <summary>Closes (or hides) every document but the given one.</summary>
        internal void CloseButThisContent(IDockContent AContent)
        {
            TDockingExtensions.CloseButThisContent(this, AContent);
        }

        /// <summary>
        /// Side panes that a loaded layout sized in pixels beyond the panel are cut to half of
        /// the panel's width or height (a portion of 0.5: a panel not laid out yet is 0 wide).
        /// </summary>
        internal void CorrectPortions()
        {
            if (DockLeftPortion > 1 && DockLeftPortion > Width) DockLeftPortion = 0.5;
            if (DockRightPortion > 1 && DockRightPortion > Width) DockRightPortion = 0.5;
            if (DockTopPortion > 1 && DockTopPortion > Height) DockTopPortion = 0.5;
            if (DockBottomPortion > 1 && DockBottomPortion > Height) DockBottomPortion = 0.5;
        }

        protected override void OnContentAdded(DockContentEventArgs e)
        {
            base.OnContentAdded(e);
            e.Content.DockHandler.DockStateChanged += Content_DockStateChanged;
            e.Content.DockHandler.Form.FormClosed += Content_FormClosed;
        }

        protected override void OnContentRemoved(DockContentEventArgs e)
        {
            e.Content.DockHandler.DockStateChanged -= Content_DockStateChanged;
            FClosedContents.Remove(e.Content);
            e.Content.DockHandler.Form.FormClosed -= Content_FormClosed;
            base.OnContentRemoved(e);
        }

        /// <summary>The contents that closed (a closed content that hides while it is disposed is not hidden).</summary>
        private readonly System.Collections.Generic.HashSet<IDockContent> FClosedContents = new System.Collections.Generic.HashSet<IDockContent>();

        /// <summary>
        /// A content in a pane hides while the panel's form is on screen: not while the panel is
        /// built, nor while a layout is loaded (its contents are hidden before they get panes), nor
        /// while a new content passes through Hidden on its way to be shown (it has no handle yet).
        /// </summary>
        private void Content_DockStateChanged(object sender, EventArgs e)
        {
            DockContentHandler handler = (DockContentHandler)sender;
            if (handler.DockState == DockState.Hidden && handler.Pane != null && FindForm() != null && FindForm().Visible &&
                !FClosedContents.Contains(handler.Content) && handler.Form.IsHandleCreated && ContentHide != null)
                ContentHide(this, new DockContentEventArgs(handler.Content));
        }

        private void Content_FormClosed(object sender, FormClosedEventArgs e)
        {
            FClosedContents.Add((IDockContent)sender);
            if (ContentClose != null)
                ContentClose(this, new DockContentEventArgs((IDockContent)sender));
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_WINDOWPOSCHANGED_MSG && WM_WINDOWPOSCHANGED != null)
                WM_WINDOWPOSCHANGED(this, EventArgs.Empty);
        }
    }
}
