/*
 * Holds three display settings for a hierarchy editor as one nested property object: items per
 * page, and tree width and height in pixels. The type converter lets a designer expand it into
 * these sub-properties, and NotifyParentProperty marks the owning property as changed whenever any
 * one of them is edited.
 */
namespace SydeMex.CyriTia.Web
{
    using System.Web;
    using System.ComponentModel;

    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class THierarchyEditorStyle
    {
        /// <summary>
        /// The initializer must stay equal to DefaultValue(10), because designers compare against
        /// that attribute to decide whether the value is serialized or can be reset.
        /// </summary>
        int fItemsInPage = 10;
        [NotifyParentProperty(true)]
        [DefaultValue(10)]
        [Description("Defines amount of items within the page.")]
        public int ItemsInPage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return fItemsInPage;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stored as given without range checks, so a zero or negative page size is
                // accepted here.
                fItemsInPage = value;
            }
        }

        /// <summary>
        /// The 346 default must match its DefaultValue attribute for the same serialization reason
        /// as ItemsInPage.
        /// </summary>
        int fTreeWidth = 346;
        [NotifyParentProperty(true), DefaultValue(346), Description("Defines the width of Hierarchy Ediror Tree (in pixels).")]
        public int TreeWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return fTreeWidth;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Any integer is stored unchanged; no lower or upper bound is enforced.
                fTreeWidth = value;
            }
        }

        /// <summary>
        /// The 350 default mirrors DefaultValue(350); its setter, like the others, accepts any
        /// integer.
        /// </summary>
        int fTreeHeight = 350;
        [NotifyParentProperty(true), DefaultValue(350), Description("Defines the height of Hierarchy Ediror Tree (in pixels).")]
        public int TreeHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return fTreeHeight;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                fTreeHeight = value;
            }
        }
    }
}
