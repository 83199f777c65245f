using System;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A dockable tool window of the chart (the modificator lists). Initialize runs once, when the
    /// window is first shown, so overrides can fill the tab page menu.
    /// </summary>
    public class TToolWindow : SydeMex.WinForms.Docking.TDockContent
    {
        private bool FInitialized;

        /// <summary>
        /// The picture the window shows beside its text.
        /// </summary>
        public Image Image { get; set; }

        internal virtual void Initialize()
        {
            FInitialized = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!FInitialized)
                Initialize();
        }
    }
}
