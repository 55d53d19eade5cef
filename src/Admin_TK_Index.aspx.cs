using System;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_TK_Index : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Profile property.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// ltlTitle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal ltlTitle;

    /// <summary>
    /// frame control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl frame;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request; title and frames only on the first, postbacks
        // keep the state already set.
        Admin_CheckLogin.CheckLogin(this);
        if (!IsPostBack)
        {
            if (Request.QueryString["GoUrl"] != null)
            {
                string goUrl = Request.QueryString["GoUrl"].ToString();
                // Only these five exact page names set a title; any other GoUrl leaves the title
                // unset but still builds the frames.
                if (goUrl == "Admin_TK_Source_Manage.aspx")
                {
                    ltlTitle.Text = "来源管理";
                }
                else if (goUrl == "Admin_TK_Subject_Manage.aspx")
                {
                    ltlTitle.Text = "科目管理";
                }
                else if (goUrl == "Admin_TK_Style_Manage.aspx")
                {
                    ltlTitle.Text = "题型管理";
                }
                else if (goUrl == "Admin_TK_Chapter_Manage.aspx")
                {
                    ltlTitle.Text = "章节管理";
                }
                else if (goUrl == "Admin_TK_Test_Manage.aspx")
                {
                    ltlTitle.Text = "试题管理";
                }
                string frameHtml = "<frame name='leftFrame' scrolling='auto' style='overflow-y:hidden;' noresize src='Admin_TK_Left.aspx?GoUrl={0}' marginwidth='0' marginheight='0'><frame name='right' src='Admin_Main.aspx?GoUrl={1}' scrolling='AUTO' NORESIZE frameborder='0' marginwidth='10' marginheight='10' border='no'>";
                // Attribute-encoding keeps quotes and angle brackets in the query value from
                // closing the single-quoted src attributes in the frame markup.
                string encodedGoUrl = HttpUtility.HtmlAttributeEncode(goUrl);
                // Both panes receive the same encoded value: the left menu and the right content
                // pane are driven by one GoUrl, so they always show the same section.
                frame.InnerHtml = string.Format(frameHtml, encodedGoUrl, encodedGoUrl);
            }
            ExamBible.AppInfo.InitTheSelect();
            // This runs after the frame markup is built, so the redirect happens only once that
            // work is done.
            if (Session["UserID"] == null)
            {
                Response.Redirect("Admin_Login.aspx");
            }
        }
    }
}
