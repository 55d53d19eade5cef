/*
 * Fills the about page's labels and literals with fixed application, contact and support details
 * on the first request; nothing is read from input or session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Admin_About : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label lblAppName;
    protected Label lblCompany;
    protected Label lblTel;
    protected Label lblQQ;
    protected Literal ltEmail;
    protected Literal ltHomePage;
    protected System.Web.UI.HtmlControls.HtmlTable tableExamLog;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the initial GET; postbacks rely on view state to keep these values.
        if (!IsPostBack)
        {
            lblAppName.Text = "华康医学考试系统";
            lblCompany.Text = "华康软件有限责任公司";
            lblTel.Text = "400-000-0000、0000-0000000";
            string email = "support@contoso.example";
            lblQQ.Text = "100000";
            // The same address serves as both the mailto target and the visible link text.
            ltEmail.Text = string.Format("<a href='mailto:{0}'>{1}</a>", email, email);
            string homepage = "http://www.contoso.example/";
            // Opens the homepage in a new browser window.
            ltHomePage.Text = string.Format("<a href='{0}' target=_blank>{1}</a>", homepage, homepage);
        }
    }
}
