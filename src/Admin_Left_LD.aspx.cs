using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_Left_LD : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The sign-in check runs on every request, postbacks (the log-out click) included.
        Admin_CheckLogin.CheckLogin(this);
    }
    protected void btnLogOut_Click(object sender, EventArgs e)
    {
        Admin_CheckLogin.Admin_LogOut(this.Page);
    }
}
