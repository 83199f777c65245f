/*
 * Carries a list of web part verbs through an event. The list is created empty with each instance,
 * and the read-only Verbs property returns that same list, so handlers add or remove verbs in
 * place rather than replacing the list.
 */
namespace SydeMex.CyriTia.Web
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Drawing.Design;
    using System.Web.UI.WebControls;
    using System.ComponentModel.Design;

    /// <summary>
    /// Derived classes and directly linking callers must hold at least the Minimal ASP.NET hosting
    /// permission, or the security check fails when they inherit from or link to this type.
    /// </summary>
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class GetVerbArgs : EventArgs
    {
        #region Public Properties

        public System.Collections.Generic.List<System.Web.UI.WebControls.WebParts.WebPartVerb> Verbs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return fList;
            }
        }
        /// <summary>
        /// Never reassigned after construction, so every read of Verbs on one instance sees the
        /// same list.
        /// </summary>
        private System.Collections.Generic.List<System.Web.UI.WebControls.WebParts.WebPartVerb> fList = new System.Collections.Generic.List<System.Web.UI.WebControls.WebParts.WebPartVerb>();
        #endregion

        #region cTors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GetVerbArgs()
        {
        }
        #endregion
    }
}
