using System;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A host that shows its child beside its own vertical and horizontal scroll bars. Derived
    /// classes move the child when the bars scroll and set the bars' ranges in ResetScroll.
    /// </summary>
    internal abstract class TScrollable<T> : UserControl where T : Control
    {
        private T FChild;

        internal readonly VScrollBar VScrollBar;

        internal readonly HScrollBar HScrollBar;

        protected TScrollable(T AChild)
        {
            VScrollBar = new VScrollBar { Dock = DockStyle.Right };
            HScrollBar = new HScrollBar { Dock = DockStyle.Bottom };
            Controls.Add(VScrollBar);
            Controls.Add(HScrollBar);
            Child = AChild;
        }

        internal T Child
        {
            get { return FChild; }
            set
            {
                if (FChild == value)
                    return;
                if (FChild != null)
                    FChild.Resize -= Child_Resize;
                FChild = value;
                if (FChild != null)
                    FChild.Resize += Child_Resize;
            }
        }

        protected virtual void Child_Resize(object sender, EventArgs e)
        {
            ResetScroll();
        }

        /// <summary>
        /// Called once when the host is disposed, before its controls go.
        /// </summary>
        protected virtual void ClosePanel()
        {
            Child = null;
        }

        protected virtual void ResetScroll()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ClosePanel();
            base.Dispose(disposing);
        }
    }
}
