using System;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Docking
{
    /// <summary>
    /// The product's operations on the docking package's panels, panes and contents.
    /// </summary>
    internal static class TDockingExtensions
    {
        /// <summary>The close button's action: a content that hides on close hides, others close.</summary>
        internal static void DoHideOrClose(this DockContentHandler AHandler)
        {
            if (AHandler.HideOnClose)
                AHandler.Hide();
            else
                AHandler.Close();
        }

        /// <summary>Closes (or hides) the content of the pane.</summary>
        internal static void CloseContent(this DockPane APane, IDockContent AContent)
        {
            if (APane.Contents.Contains(AContent))
                AContent.DockHandler.DoHideOrClose();
        }

        /// <summary>Closes (or hides) every document but the given one.</summary>
        internal static void CloseButThisContent(this DockPanel APanel, IDockContent AContent)
        {
            foreach (IDockContent content in APanel.DocumentsToArray().Where(x => x != AContent))
                content.DockHandler.DoHideOrClose();
        }

        /// <summary>Shows the content in the pane at the tab position given.</summary>
        internal static void ShowAtIndex(this DockContentHandler AHandler, DockPane APane, int AIndex, bool AActivate)
        {
            AHandler.Show(APane, null);
            APane.SetContentIndex(AHandler.Content, Math.Min(AIndex, APane.Contents.Count - 1));
            if (AActivate)
                AHandler.Activate();
        }

        /// <summary>
        /// The package's panel lists a content in Contents as soon as the content is shown in it;
        /// this only checks that the content is there.
        /// </summary>
        internal static void Add(this DockContentCollection AContents, IDockContent AContent)
        {
            if (!AContents.Contains(AContent))
                throw new InvalidOperationException("The content is not shown in the dock panel.");
        }
    }
}
