using System;
using System.Web.UI;

/// <summary>
/// Sign-in check and log-out of the administrator pages.
/// </summary>
public class Admin_CheckLogin
{
    /// <summary>
    /// Sends the page to the sign-in unless an administrator (any UserPower but "2") is signed in.
    /// </summary>
    public static void CheckLogin(Page page)
    {
        if (page.Session["UserID"] == null || Convert.ToString(page.Session["UserPower"]) == "2")
        {
            page.Response.Redirect("Admin_Login.aspx");
        }
    }

    public static void Admin_LogOut(Page page)
    {
        if (page.Session["UserID"] != null)
        {
            ExamBible.Online.Del(int.Parse(page.Session["UserID"].ToString()));
        }
        page.Session["UserID"] = null;
        page.Session["UserPower"] = null;
        page.Session.Abandon();
        page.Response.Write("<script>window.open('Admin_Login.aspx','_top')</script>");
    }
}
