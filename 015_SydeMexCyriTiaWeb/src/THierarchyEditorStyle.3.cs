/*
 * Holds three integer display settings for a hierarchy editor (items per page, and tree width and
 * height in pixels), which a designer can edit as nested properties of an owning control.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class THierarchyEditorStyle
    {
        #region Properties

        /// <summary>
        /// The setter stores any value as given, with no range check, so zero or negative counts
        /// pass through unchanged.
        /// </summary>
        private int fItemsInPage;
        /// <summary>
        /// NotifyParentProperty(true) makes a designer treat a change here as a change to the
        /// owning property.
        /// </summary>
        [Description("Defines amount of items within the page.")]
        [DefaultValue(10)]
        [NotifyParentProperty(true)]
        public int ItemsInPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fItemsInPage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fItemsInPage = value;
            }
        }

        private int fTreeWidth;
        [DefaultValue(346)]
        [Description("Defines the width of Hierarchy Ediror Tree (in pixels).")]
        [NotifyParentProperty(true)]
        public int TreeWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fTreeWidth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fTreeWidth = value;
            }
        }

        private int fTreeHeight;
        [Description("Defines the height of Hierarchy Ediror Tree (in pixels).")]
        [NotifyParentProperty(true)]
        [DefaultValue(350)]
        public int TreeHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fTreeHeight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fTreeHeight = value;
            }
        }

        #endregion
        /// <summary>
        /// These starting values must match each DefaultValue attribute (10, 346, 350), because a
        /// designer compares against those attributes to decide whether a property needs
        /// serializing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public THierarchyEditorStyle()
        {
            fItemsInPage = 10;
            fTreeWidth = 346;
            fTreeHeight = 350;
        }

    }
}
