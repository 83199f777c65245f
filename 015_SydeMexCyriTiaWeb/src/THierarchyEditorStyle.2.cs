using System;
using System.ComponentModel;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Represents a class which setups a style of Hierarchy Editor.
    /// </summary>
    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class THierarchyEditorStyle
    {
        /// <summary>
        /// Gets or sets the ItemsInPage value which defines amount of tree items within a hierarchy editor page.
        /// </summary>
        [NotifyParentProperty(true)]
        [Description("Defines amount of items within the page.")]
        [DefaultValue(10)]
        public Int32 ItemsInPage
        {
            get { return fItemsInPage; }
            // No range check: zero or negative values are stored unchanged.
            set { fItemsInPage = value; }
        }
        /// <summary>
        /// Keep equal to DefaultValue(10); designers omit the property from markup only while the
        /// two match.
        /// </summary>
        private Int32 fItemsInPage = 10;

        /// <summary>
        /// Gets or sets the TreeWidth value which defines width of hierarchy editor tree(in pixel).
        /// </summary>
        [NotifyParentProperty(true)]
        [Description("Defines the width of Hierarchy Ediror Tree (in pixels).")]
        [DefaultValue(346)]
        public Int32 TreeWidth
        {
            get { return fTreeWidth; }
            set { fTreeWidth = value; }
        }
        /// <summary>
        /// Must match DefaultValue(346), as fTreeHeight must match 350.
        /// </summary>
        private Int32 fTreeWidth = 346;
        /// <summary>
        /// Gets or sets the TreeHeight value which defines height of hierarchy editor tree(in pixel).
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(350)]
        [Description("Defines the height of Hierarchy Ediror Tree (in pixels).")]
        public Int32 TreeHeight
        {
            get { return fTreeHeight; }
            set { fTreeHeight = value; }
        }
        private Int32 fTreeHeight = 350;
    }
}
