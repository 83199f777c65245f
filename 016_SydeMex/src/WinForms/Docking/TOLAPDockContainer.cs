/*
 * A dock panel that refuses to hold two contents with the same persist string. The constructor
 * subscribes a check to its own ContentAdded event, and the Disposed handler removes that
 * subscription again.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using SydeMex.Common;
using SydeMex.WinForms.Analysis;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Docking
{
    internal class TOLAPDockContainer : TDockPanel
    {
        /// <summary>
        /// TOLAPDockContainer
        /// </summary>
        public TOLAPDockContainer()
        {
            this.ContentAdded += SelfContentAdded;

            // The panel subscribes to its own Disposed event so that it can unhook the
            // ContentAdded handler when it goes away.
            this.Disposed += SelfOLAPDockPanelExDisposed;
        }

        private void SelfOLAPDockPanelExDisposed(object sender, EventArgs e)
        {
            this.ContentAdded -= SelfContentAdded;
        }

        private void SelfContentAdded(Object sender, DockContentEventArgs e)
        {
            // Throws ArgumentException when any other content in Contents returns an equal persist
            // string. The comparison is culture-sensitive and case-sensitive.
            string StrPersistString = e.Content.DockHandler.GetPersistStringCallback();
            foreach (IDockContent c in this.Contents)
            {
                string StrFromContents = c.DockHandler.GetPersistStringCallback();
                // Skipping e.Content keeps the new content from matching its own persist string if
                // it is already listed in Contents.
                if (c != e.Content && String.Compare(StrPersistString, StrFromContents) == 0)
                {
                    throw new ArgumentException("IDockContent is already present in Contents collection");
                }
            }
        }
    }
}
