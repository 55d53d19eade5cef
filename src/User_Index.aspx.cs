/*
 * On first load, sends a visitor whose session holds no numeric user ID to the login page, then
 * reads that user's UserPower from TestUser and sends anyone whose value is not "2" to the admin
 * index; a user with "2", or with no matching row, stays on this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ExamBible;

public class User_Index : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
         {
            if (Session["UserID"] == null)
            {
                Response.Redirect("Login.aspx");
                return;
            }
            String UserID = Session["UserID"].ToString();
            long numericUserID;
            // Parsing to long first means only digits reach the formatted query text, so a session
            // value like "5 OR 1=1" goes to login instead.
            if (!long.TryParse(UserID, out numericUserID))
            {
                Response.Redirect("Login.aspx");
                return;
            }
            String strSQL;
            strSQL = "SELECT UserPower FROM TestUser WHERE UserID={0}";
            strSQL = String.Format(strSQL, numericUserID);
            System.Data.DataTable userTable = Userdb.CreateDataTable(strSQL);
            if (userTable.Rows.Count > 0)
            {
                string UserPower = userTable.Rows[0]["UserPower"].ToString();
                if (UserPower != "2")
                 {
                 Response.Redirect("Admin_Index.aspx");
                 }
             }
         }

    }
}
