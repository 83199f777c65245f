/*
 * Designer for the generic grid control: it keeps the designed component, builds one action list
 * on first request and caches it. Tag-prefix registration comes from the shared base.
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
    // TOLAPGridGenericDesigner class
    //****************************************************************
    internal class TOLAPGridGenericDesigner : TOLAPGridGenericDesignerCommon
    {
        private TOLAPGridGeneric fGrid;
        private DesignerActionListCollection actionLists;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialize(IComponent component)
        {
            // Throws InvalidCastException when the component is not a TOLAPGridGeneric.
            fGrid = (TOLAPGridGeneric)component;
            base.Initialize(component);
        }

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Clears the references before the base class disposes.
            fGrid = null;
            actionLists = null;
            base.Dispose(disposing);
        }
    }
}
