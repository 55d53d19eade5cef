/*
 * Login-checked page whose log-out button removes the user's online entry, ends the session, then
 * sends the whole window to Index.aspx.
 */
using System;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class User_Left : Page, IRequiresSessionState {

    protected LinkButton btnLogOut;

    protected HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance {
        get {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e) {
        // Runs on every request, postbacks included, before the log-out click handler.
        ExamBible.prg.User_CheckLogin(this);
    }

    protected void btnLogOut_Click(object sender, EventArgs e) {
        // Needs UserID in the session; if it is missing, ToString throws here.
        int userId = int.Parse(this.Page.Session["UserID"].ToString());
        ExamBible.Online.Del(userId);
        this.Page.Session["UserID"] = null;
        this.Page.Session["UserPower"] = null;
        this.Page.Session.Abandon();
        // Targets _top so the whole window leaves, not just this frame.
        Response.Write("<script>window.open('Index.aspx','_top')</script>");
    }
}
