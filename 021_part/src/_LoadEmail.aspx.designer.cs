// The fields of the controls in LoadEmail.aspx that _LoadEmail.aspx.cs uses (the page came without
// its designer file).
public partial class _LoadEmail
{
    protected global::System.Web.UI.Timer TimerLoadEmail;
    protected global::System.Web.UI.HtmlControls.HtmlImage busyCase;
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.Label lblTechnicianEmail;
    protected global::System.Web.UI.WebControls.Label lblEmailAction;
    protected global::System.Web.UI.WebControls.Label lblEmailEntryID;
    protected global::System.Web.UI.WebControls.Label lblTimeOut;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanTimeOut;
    protected global::System.Web.UI.WebControls.Label lblReceived;
    protected global::System.Web.UI.WebControls.Label lblFrom;
    protected global::System.Web.UI.WebControls.TextBox txtFrom;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtTo;
    protected global::System.Web.UI.WebControls.Label lblCc;
    protected global::System.Web.UI.WebControls.TextBox txtCc;
    protected global::System.Web.UI.WebControls.DropDownList ddlPriority;
    protected global::System.Web.UI.WebControls.Label lblSubject;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::InnovaStudio.WYSIWYGEditor oEdit1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanAttachments;
    protected global::System.Web.UI.HtmlControls.HtmlTable tableUploadAttachments;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
    protected global::System.Web.UI.WebControls.Button cmdSent;
    protected global::System.Web.UI.WebControls.Button cmdReply;
    protected global::System.Web.UI.WebControls.Button cmdForward;
    protected global::System.Web.UI.WebControls.Button cmdExit;
    protected global::System.Web.UI.HtmlControls.HtmlTable TableCase;
}
