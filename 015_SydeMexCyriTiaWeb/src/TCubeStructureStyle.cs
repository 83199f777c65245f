/*
 * Keeps four Style objects, for the control, hovered nodes, leaf nodes and nodes, and applies them
 * to an ASP.NET TreeView. The designer attributes let page markup and the property grid edit each
 * style in place as nested content. InitTree remembers the tree and copies the styles onto it.
 * UpdateTreeStyles repeats that copy onto whichever tree it is given.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using SydeMex.CyriTia.Web;

namespace SydeMex.CyriTia.Web
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TCubeStructureStyle
    {
        internal Style controlstyle;
        TreeView FTree;
        private Style hovernodestyle;
        private Style leafnodestyle;
        private Style nodestyle;

        internal void InitTree(TreeView tree)
        {
            FTree = tree;
            UpdateTreeStyles(tree);
        }

        /// <summary>
        /// Copies each stored style onto the matching TreeView style with CopyFrom. Later edits to
        /// these styles reach the tree only when this runs again.
        /// </summary>
        internal void UpdateTreeStyles(TreeView tree)
        {
            tree.ControlStyle.CopyFrom(controlstyle);
            tree.HoverNodeStyle.CopyFrom(HoverNodeStyle);
            tree.LeafNodeStyle.CopyFrom(LeafNodeStyle);
            tree.NodeStyle.CopyFrom(NodeStyle);
        }

    
        #region Properties

        /// <summary>
        /// There is no setter, so markup and designer edits change this Style's properties in
        /// place, persisted as inner content. NotifyParentProperty reports those changes to the
        /// owning property.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public Style ControlStyle
        {
            get { return controlstyle; }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public Style HoverNodeStyle
        {
            get { return hovernodestyle; }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public Style LeafNodeStyle
        {
            get { return leafnodestyle; }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public Style NodeStyle
        {
            get { return nodestyle; }
        }
        #endregion
        /// <summary>
        /// All four styles are created here and never replaced, so the getters never return null.
        /// </summary>
        public TCubeStructureStyle()
        {
            controlstyle = new Style();
            hovernodestyle = new Style();
            leafnodestyle = new Style();
            nodestyle = new Style();
        }

    }
}
