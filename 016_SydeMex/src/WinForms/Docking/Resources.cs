/*
 * Gives the docking pane code typed access to five bitmaps embedded in this assembly. One
 * ResourceManager, created on first use and kept in a static field, serves every property, and
 * each property looks up its image by name on every read.
 */
namespace SydeMex.WinForms.Docking
{
    /// <summary>
    ///   The docking pane's images, read from Resources.resx under this class's name.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The field is filled without a lock, so two threads reading at once may each
                // build a manager and the last write wins. Both managers read the same resources.
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("SydeMex.WinForms.Docking.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject returns null for an unknown name, and the cast then yields null. A stored
        /// object that is not a Bitmap makes the cast throw InvalidCastException.
        /// </summary>
        internal static System.Drawing.Bitmap DockPane_AutoHide { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DockPane_AutoHide"); } }

        internal static System.Drawing.Bitmap DockPane_Close { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DockPane_Close"); } }

        internal static System.Drawing.Bitmap DockPane_Dock { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DockPane_Dock"); } }

        internal static System.Drawing.Bitmap DockPane_Option { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DockPane_Option"); } }

        internal static System.Drawing.Bitmap DockPane_OptionOverflow { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DockPane_OptionOverflow"); } }
    }
}
