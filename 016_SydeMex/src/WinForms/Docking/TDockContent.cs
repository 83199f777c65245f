using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Docking
{
    /// <summary>
    /// The product's dock content over the docking package's DockContent: a picture for the
    /// pane lists, a persist string taken from the content's Name unless the content persists by
    /// its type, and OnBeforClose, raised when the content is about to close (not when it only
    /// hides).
    /// </summary>
    public class TDockContent : DockContent
    {
        private bool fIsPersistStringByName = true;

        /// <summary>The picture shown for the content in the pane lists.</summary>
        public virtual Image Image { get; set; }

        /// <summary>Raised before the content closes.</summary>
        public event EventHandler OnBeforClose;

        /// <summary>True when the layout stores the content under its Name, false for its type.</summary>
        public bool IsPersistStringByName
        {
            get { return fIsPersistStringByName; }
        }

        internal bool IsPersistStringByNameInner
        {
            get { return fIsPersistStringByName; }
            set { fIsPersistStringByName = value; }
        }

        /// <summary>The string the layout stores for the content.</summary>
        internal string PersistString
        {
            get
            {
                if (DockHandler.GetPersistStringCallback != null)
                    return DockHandler.GetPersistStringCallback();
                return GetPersistString();
            }
        }

        protected override string GetPersistString()
        {
            if (IsPersistStringByName && !string.IsNullOrEmpty(Name))
                return Name;
            return base.GetPersistString();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (OnBeforClose != null)
                OnBeforClose(this, EventArgs.Empty);
            base.OnFormClosing(e);
        }
    }
}
