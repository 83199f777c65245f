/*
 * Supplies the docking pane strip's tooltip texts from this assembly's embedded string resources,
 * looked up by name through one lazily created ResourceManager.
 */
namespace SydeMex.WinForms.Docking
{
    /// <summary>
    ///   The docking pane strip's texts, read from Strings.resx under this class's name.
    /// </summary>
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("SydeMex.WinForms.Docking.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetString resolves against the current UI culture and returns null when no resource has
        /// this name.
        /// </summary>
        internal static string DockPaneStrip_ToolTipClose { get { return ResourceManager.GetString("DockPaneStrip_ToolTipClose"); } }

        internal static string DockPaneStrip_ToolTipWindowList { get { return ResourceManager.GetString("DockPaneStrip_ToolTipWindowList"); } }
    }
}
