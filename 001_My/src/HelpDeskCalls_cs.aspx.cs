using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

/// <summary>
/// IRequiresSessionState gives this page read-write session access, so concurrent requests in one
/// session are serialized.
/// </summary>
public class techs_default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region Controls
    /// <summary>
    /// Fields are bound by control ID to the markup; renaming one requires renaming the matching
    /// server control.
    /// </summary>
    protected UserControl TopHeader;
    protected Label lblTechnicianEmail;
    protected HtmlForm form1;
    #endregion

    #region Properties
    /// <summary>
    /// Gets the typed "Profile" object.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        // The cast throws InvalidCastException if the configured profile provider yields a profile
        // that is not a DefaultProfile.
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    /// <summary>
    /// Gets the application instance for the current Http request.
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    #endregion

}
