/*
 * Abstract transparent panel that hosts a drop-down tool strip and tracks whether the mouse is
 * over it. SetToolStrip must run before Active means anything, since only the strip's enter and
 * leave events change it. Pressing a menu item toggles all items in its owning button's hidden
 * list and swaps the item's settings between the show and hide settings, using the static
 * TddMenuItem.Open flag as the shared expanded state.
 */
using SydeMex.Common;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    internal abstract class TToolStripPanelBase : TPanelTransparent
    {
        /// <summary>
        /// ToolStrip
        /// </summary>
        public TddToolStripFunctBase ddToolStrip;
        private TSettings additionalButtonShowSettings = null;
        private TSettings additionalButtonHideSettings = null;
        /// <summary>
        /// True while the mouse is over the current tool strip.
        /// </summary>
        private bool fActive = false;

        /// <summary>
        /// Creates a new strip parented to this panel and wires its hover events to fActive.
        /// </summary>
        internal void SetToolStrip(TSettings ToolTipSettings)
        {
            ddToolStrip = new TddToolStripFunctBase(ToolTipSettings);
            ddToolStrip.Parent = this;
            ddToolStrip.MouseLeave += new EventHandler(ddToolStrip_MouseLeave);
            ddToolStrip.MouseEnter += new EventHandler(ddToolStrip_MouseEnter);
        }

        void ddToolStrip_MouseEnter(object sender, EventArgs e)
        {
            fActive = true;
        }

        void ddToolStrip_MouseLeave(object sender, EventArgs e)
        {
            fActive = false;
        }

        public TSettings AdditionalButtonShowSettings
        {
            get { return additionalButtonShowSettings; }
            set { additionalButtonShowSettings = value; }
        }

        public TSettings AdditionalButtonHideSettings
        {
            get { return additionalButtonHideSettings; }
            set { additionalButtonHideSettings = value; }
        }

        internal void ddMI_MouseDownNew(object sender, MouseEventArgs e)
        {
            // The panel takes mouse capture before anything else, even when the sender is not a
            // TddMenuItem.
            this.Capture = true;

            TddMenuItem item = sender as TddMenuItem;
            // OwnerItem is cast directly, so it must be a TddDropDownButton whenever the sender is
            // a menu item.
            TddDropDownButton btn = item != null ? (TddDropDownButton)item.OwnerItem : null;

            if (item != null)
            {
                btn.DropDown.SuspendLayout();

                // Settings are chosen from the state before the toggle: while closed, the item
                // gets the show settings.
                if (!TddMenuItem.Open)
                {
                    item.Settings = this.AdditionalButtonShowSettings;
                }
                else
                {
                    item.Settings = this.AdditionalButtonHideSettings;
                }

                foreach (ToolStripItem ItemTo in btn.HiddenList)
                {
                    // Visibility takes the old Hidden value, then Hidden flips; an item with
                    // Hidden true becomes visible and Hidden false.
                    ItemTo.Visible = ((IHiddenableItem)ItemTo).Hidden;
                    ((IHiddenableItem)ItemTo).Hidden = !((IHiddenableItem)ItemTo).Hidden;
                }
                // Open is static, so this expanded state is shared by every menu item.
                TddMenuItem.Open = !TddMenuItem.Open;

                btn.RefreshDropDownSize();

                // Layout was suspended so the visibility changes and size refresh are laid out
                // once.
                btn.DropDown.ResumeLayout();
            }
        }

        /// <summary>
        /// Read-only view of the hover state kept by the strip's mouse handlers.
        /// </summary>
        public bool Active { get { return fActive; } }

        /// <summary>
        /// Only positions the panel; derived classes can override to add more.
        /// </summary>
        internal virtual void Show(Point ALocation)
        {
            this.Location = ALocation;
        }


    }
}
