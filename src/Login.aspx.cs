/*
 * Handles the sign-in button. It checks that both fields are filled, looks the pair up in
 * TestUser, and on a match stores the user's id, name and power in the session. It then records
 * the user as online and redirects to User_Index.aspx.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using ExamBible;
using Mono.Data.Sqlite;

/// <summary>
/// Sign-in of examinees and administrators (also reached as Index.aspx and Admin_Login.aspx).
/// </summary>
public class Login : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox txtUserNo;
    protected TextBox txtUserPwd;

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string UserNo = txtUserNo.Text.Trim();
        // The number is trimmed, but the password is matched exactly as typed.
        if (UserNo == "" || txtUserPwd.Text == "")
        {
            prg.WriteMSG(Page, "用户编号和密码都不能为空！");
            return;
        }
        DataTable dataTable = Userdb.CreateDataTable("SELECT UserID,UserName,UserPower FROM TestUser WHERE UserNo=@UserNo AND UserPwd=@UserPwd",
            new SqliteParameter("@UserNo", UserNo), new SqliteParameter("@UserPwd", txtUserPwd.Text));
        if (dataTable.Rows.Count == 0)
        {
            prg.WriteMSG(Page, "用户编号或密码错误！");
            return;
        }
        DataRow dataRow = dataTable.Rows[0];
        int UserID = int.Parse(dataRow["UserID"].ToString());
        // These session keys are what the admin and examinee guards read; UserPower is stored as a
        // string because the admin guard compares it with "2".
        Session["UserID"] = UserID;
        Session["UserName"] = dataRow["UserName"].ToString();
        Session["UserPower"] = dataRow["UserPower"].ToString();
        Online.Add(UserID);
        // User_Index sends administrators on to Admin_Index.aspx.
        Response.Redirect("User_Index.aspx");
    }
}
