/*
 * Admin page code-behind that runs the shared admin login check on each load and hands its logout
 * button to the shared logout routine.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Security;
using System.Data.SqlClient;
public partial class Admin_Left_KSCT : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Checked on every request, postbacks included.
        Admin_CheckLogin.CheckLogin(this);
    }
    protected void btnLogOut_Click(object sender, EventArgs e)
    {
        // this.Page is this same page, the object Page_Load passes to CheckLogin.
        Admin_CheckLogin.Admin_LogOut(this.Page );
    }
}
