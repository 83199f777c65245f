/*
 * Shows one of two confirmation tables on the first load, picked by the numeric mode query value,
 * and writes an error text instead when mode is missing or empty.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class _Confirmation : System.Web.UI.Page {
    protected HtmlTable tableCWA;
    protected HtmlTable tableCWS;

    public _Confirmation() {
        Load += new EventHandler(Page_Load);
    }

    protected void Page_Load(object sender, System.EventArgs e) {
        if (IsPostBack == false)
            if (!string.IsNullOrEmpty(Request.QueryString["mode"])) {
                string sConfTyp = Request.QueryString["mode"];
                // Mode 1 shows tableCWS and hides tableCWA, mode 2 does the reverse, and any other
                // number leaves both tables as the markup sets them.
                if (Convert.ToDouble(sConfTyp) == 1) {
                    tableCWS.Visible = true;
                    tableCWA.Visible = false;
                } else if (Convert.ToDouble(sConfTyp) == 2) {
                    tableCWS.Visible = false;
                    tableCWA.Visible = true;
                }
            } else {
                Response.Write("Invalid request!");
            }
    }
}
