/*
 * Supplies design-time support for the grid control: five auto-format schemes and a smart-tag
 * action list, each built on first request and then cached. Initialize stores the component and
 * then runs the shared base setup, which registers the control's tag prefix in the site's
 * web.config. Dispose drops the cached references before base disposal.
 */
#region

using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.ComponentModel;
using System.Web.Configuration;
using System.Web.UI.Design.WebControls;
using System.Web.UI.Design;
using System.Runtime.CompilerServices;

#endregion

namespace SydeMex.CyriTia.Web.Design
{
    //****************************************************************
    // TOLAPGridDesigner class
    //****************************************************************
    internal class TOLAPGridDesigner : TOLAPGridGenericDesignerCommon
    {
        // For AutoFormat
        private DesignerAutoFormatCollection _autoFormats;
        /// <summary>
        /// Built on the first read and returned unchanged after that; each scheme's name comes from
        /// the resources, and the order of the Add calls is the order in which the schemes are
        /// listed.
        /// </summary>
        public override DesignerAutoFormatCollection AutoFormats
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_autoFormats == null)
                {
                    _autoFormats = new DesignerAutoFormatCollection();
                    _autoFormats.Add(new OLAPGridAutoFormat(Resources.TOLAPGridDesigner_DesignerAutoFormatCollection_OLAP_Grid));
                    _autoFormats.Add(new OLAPGridAutoFormat(Resources.TOLAPGridDesigner_DesignerAutoFormatCollection_OLAP_Office));
                    _autoFormats.Add(new OLAPGridAutoFormat(Resources.TOLAPGridDesigner_DesignerAutoFormatCollection_OLAP_Turquoise));
                    _autoFormats.Add(new OLAPGridAutoFormat(Resources.TOLAPGridDesigner_DesignerAutoFormatCollection_OLAP_Blue_2_Column));
                    _autoFormats.Add(new OLAPGridAutoFormat(Resources.TOLAPGridDesigner_DesignerAutoFormatCollection_TableOLAP_Chrysanthemum));
                }
                return _autoFormats;
            }
        }
        private TOLAPGridGeneric fGrid;
        private DesignerActionListCollection actionLists;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialize(IComponent component)
        {
            // The cast throws InvalidCastException when the component is not a TOLAPGrid, before
            // the base setup runs.
            fGrid = (TOLAPGrid)component;
            base.Initialize(component);
        }

        /// <summary>
        /// Built once, holding a single TOLAPGridActionList for the designed component.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new TOLAPGridActionList(Component));
                }
                return actionLists;
            }
        }

        /// <summary>
        /// Clears the cached references so a later call to ActionLists after disposal would build a
        /// fresh list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            fGrid = null;
            actionLists = null;
            base.Dispose(disposing);
        }

    }
}
