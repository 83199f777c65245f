/*
 * Shows the signed-in technician's email, which is read from session state, and sends anyone
 * without that session to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

    public class techs_default : System.Web.UI.Page
    {
        protected UserControl TopHeader;
        protected Label lblTechnicianEmail;
        protected UserControl Footer;
        protected HtmlForm form1;

        public techs_default()
        {
            this.Load += new EventHandler(Page_Load);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The email is stored under this session key by the login flow. Confirmation.aspx
            // reads the same key.
            if (Session["MySession"] == null)
                Response.Redirect("login.aspx");
            else
            {
                lblTechnicianEmail.Text = (string)Session["MySession"];
            }
        }
    }
