// The controls of CaseStatus.aspx that the page code uses, declared by hand in the form a designer file has.
public partial class _CaseStatus
{
    protected global::System.Web.UI.Timer TimerStatus;
    protected global::System.Web.UI.HtmlControls.HtmlTable tableStatusSearch;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.TextBox txtCaseID;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.HtmlControls.HtmlTable tableProgress;
    protected global::System.Web.UI.HtmlControls.HtmlImage busyMyCases;
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.Button cmdCancel;
    protected global::System.Web.UI.WebControls.Label lblEmail;
    protected global::System.Web.UI.WebControls.Label lblCaseID;
    protected global::System.Web.UI.WebControls.Label lblTimeOut;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanTimeOutCase;
    protected global::System.Web.UI.HtmlControls.HtmlTable tableResult;
    protected global::System.Web.UI.WebControls.Label lblCaseNumber;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanOngoingResolved;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanSubject;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanCallerName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanDepartment;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanCategory;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanStatus;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanPriority;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanAssignedTechnicians;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanCreatedOn;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanDueDate;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanLastWorkedOn;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanResolvedDate;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanDescription;
}
