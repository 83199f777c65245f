// The controls of newCase.aspx that the page code uses, declared by hand in the form a designer file has.
public partial class _newCase
{
    protected global::System.Web.UI.WebControls.Label lblCustomerEmail;
    protected global::System.Web.UI.WebControls.Label lblCaseWarning;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::InnovaStudio.WYSIWYGEditor oEdit1;
    protected global::System.Web.UI.WebControls.Label lblMyField1;
    protected global::System.Web.UI.WebControls.TextBox txtMyField1;
    protected global::System.Web.UI.WebControls.Label lblMyField2;
    protected global::System.Web.UI.WebControls.TextBox txtMyField2;
    protected global::System.Web.UI.WebControls.Label lblMyField3;
    protected global::System.Web.UI.WebControls.TextBox txtMyField3;
    protected global::System.Web.UI.WebControls.Label lblMyField4;
    protected global::System.Web.UI.WebControls.TextBox txtMyField4;
    protected global::System.Web.UI.HtmlControls.HtmlTable TableMyFields;
    protected global::System.Web.UI.WebControls.DropDownList ddlAsset;
    protected global::System.Web.UI.WebControls.Label lblAssetName;
    protected global::System.Web.UI.WebControls.DropDownList ddlAssetName;
    protected global::System.Web.UI.WebControls.Label lblAssetField2;
    protected global::System.Web.UI.WebControls.DropDownList ddlAssetField2;
    protected global::System.Web.UI.WebControls.Label lblAssetField3;
    protected global::System.Web.UI.WebControls.DropDownList ddlAssetField3;
    protected global::System.Web.UI.WebControls.Label lblAssetField4;
    protected global::System.Web.UI.WebControls.TextBox txtAssetField4;
    protected global::System.Web.UI.WebControls.Label lblAssetField5;
    protected global::System.Web.UI.WebControls.TextBox txtAssetField5;
    protected global::System.Web.UI.HtmlControls.HtmlTable tableAsset;
    protected global::System.Web.UI.WebControls.DropDownList ddlProblemCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlProblemType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanKBs;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
}
