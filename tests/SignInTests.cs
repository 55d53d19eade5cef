/*
 * Checks the messages shown for an empty or a wrong password, and that a right pair redirects;
 * after that, User_Index forwards an administrator on to Admin_Index.
 */
using Xunit;

public class SignInTests
{
    [Fact]
    public void RightPairSignsInAndWrongOrEmptyOnesGiveTheirMessage()
    {
        Site.Reset("");
        Site site = new Site();
        Assert.Contains("考试系统登录", site.Page("Admin_Login.aspx"));

        string empty = Site.Body(site.SignIn("admin", ""));
        Assert.Contains("alert('用户编号和密码都不能为空！')", empty);
        string wrong = Site.Body(site.SignIn("admin", "wrong"));
        Assert.Contains("alert('用户编号或密码错误！')", wrong);
        // A failed attempt leaves the client signed out.
        Assert.EndsWith("Login.aspx", Site.Location(site.Get("User_Index.aspx")));

        Assert.EndsWith("User_Index.aspx", Site.Location(site.SignIn("admin", "admin")));
        Assert.EndsWith("Admin_Index.aspx", Site.Location(site.Get("User_Index.aspx")));
    }
}
