/*
 * Integration tests of the administrator pages, run against the served site. Each test resets the
 * database, signs in with the shipped admin account, fetches pages and posts back forms, then
 * checks the returned HTML, the redirects and the files under App_Data.
 */
using System.Linq;
using Xunit;

public class AdminTests
{
    static Site SignedIn(string rows)
    {
        // Reset deletes the bank and exam databases and rebuilds ExamBible.db with the given rows,
        // so each test starts with no bank files.
        Site.Reset(rows);
        Site site = new Site();
        site.SignIn("admin", "admin");
        return site;
    }

    [Fact]
    public void BankManagerShowsTitleAndFramesAndMakesNewBanksDatabase()
    {
        Site site = SignedIn("INSERT INTO TK VALUES (7,1,'内科学',1);");
        // A new client without a session cookie is redirected to the admin sign-in.
        Assert.EndsWith("Admin_Login.aspx", Site.Location(new Site().Get("Admin_TK_Index.aspx?GoUrl=Admin_TK_Test_Manage.aspx")));
        // The bank's file is absent before the manager page runs and present after it, so opening
        // the page creates missing bank databases.
        Assert.False(Site.Exists("TK/7.db"));
        string manager = site.Page("Admin_TK_Index.aspx?GoUrl=Admin_TK_Chapter_Manage.aspx");
        Assert.Contains("<title>章节管理</title>", manager);
        Assert.Contains("src='Admin_TK_Left.aspx?GoUrl=Admin_TK_Chapter_Manage.aspx'", manager);
        Assert.Contains("src='Admin_Main.aspx?GoUrl=Admin_TK_Chapter_Manage.aspx'", manager);
        Assert.True(Site.Exists("TK/7.db"));
        // This insert succeeds only if the new file carries the TK.sql schema.
        Site.Sql("TK/7.db", "INSERT INTO Source VALUES (1,'教材',1);");
    }

    [Fact]
    public void BankTreeLeadsDownToChapterLinksAndMarksEmptyLevels()
    {
        Site site = SignedIn("INSERT INTO TKClass VALUES (1,'医学',1); INSERT INTO TK VALUES (1,1,'内科学',1); INSERT INTO TK VALUES (2,1,'外科学',2);");
        Site.Sql("TK/1.db", "INSERT INTO Source VALUES (1,'教材',1); INSERT INTO Subject VALUES (1,'心血管',1);" +
            "INSERT INTO Chapter VALUES (1,1,1,'高血压',1); INSERT INTO Source VALUES (2,'真题',2); INSERT INTO Chapter VALUES (2,2,1,'冠心病',2);", "TK.sql");
        Site.Sql("TK/2.db", "", "TK.sql");
        string url = "Admin_TK_Left.aspx?GoUrl=Admin_TK_Test_Manage.aspx";
        string tree = site.Page(url);
        // Each postback selects one tree node by its index path, going down through bank class,
        // bank and source. The returned page supplies the hidden fields for the next postback.
        foreach (string path in new[] { "0", "0_0", "0_0_0" })
        {
            tree = Site.Body(site.PostBack(url, tree, "__EVENTTARGET", "TreeView1", "__EVENTARGUMENT", "sel|" + path));
        }
        // Another administrator opens the other bank before this one picks the subject.
        Site other = new Site();
        other.SignIn("admin", "admin");
        string otherTree = other.Page(url);
        foreach (string path in new[] { "0", "0_1" })
        {
            otherTree = Site.Body(other.PostBack(url, otherTree, "__EVENTTARGET", "TreeView1", "__EVENTARGUMENT", "sel|" + path));
        }
        // The other session's clicks came in between, yet this session's chapter link still
        // carries TKID=1, and the second source's chapter does not appear.
        tree = Site.Body(site.PostBack(url, tree, "__EVENTTARGET", "TreeView1", "__EVENTARGUMENT", "sel|0_0_0_0"));
        Assert.Contains("href=\"Admin_TK_Test_Manage.aspx?TKID=1&amp;Srcid=1&amp;Sbjid=1&amp;Cptid=1&amp;Name=%e9%ab%98%e8%a1%80%e5%8e%8b\" target=\"right\"", tree);
        Assert.DoesNotContain("冠心病", tree);
        Assert.Contains("外科学", tree);
        // The empty-level marker appears only once the bank with no sources is selected.
        Assert.DoesNotContain("此项无子结点", tree);
        Assert.Contains("此项无子结点", Site.Body(site.PostBack(url, tree, "__EVENTTARGET", "TreeView1", "__EVENTARGUMENT", "sel|0_1")));
    }

    [Fact]
    public void UserNameIsLookedUpByNumber()
    {
        Site site = SignedIn("");
        Assert.Equal("管理员", site.Page("Admin_GetUserName.aspx?UserNo=admin"));
        // A number containing a quote gets the not-found text back, not an error.
        Assert.Equal("无此用户", site.Page("Admin_GetUserName.aspx?UserNo=a'b"));
    }

    [Fact]
    public void AboutExpiredNoticeAndAdministratorHome()
    {
        Site site = SignedIn("");
        string about = site.Page("Admin_About.aspx");
        Assert.Contains("<span id=\"lblAppName\">华康医学考试系统</span>", about);
        Assert.Contains("<a href='mailto:support@contoso.example'>support@contoso.example</a>", about);
        Assert.Contains("<a href='http://www.contoso.example/' target=_blank>", about);
        Assert.Contains("软件的使用期限已过", site.Page("SoftExpired.aspx"));
        string home = site.Page("Admin_Index.aspx");
        Assert.Contains("src=\"Admin_Left_KSCT.aspx\"", home);
        Assert.Contains("src=\"Admin_About.aspx\"", home);
    }

    [Fact]
    public void EachMenuLogsOut()
    {
        foreach (string menu in new[] { "Admin_Left_KSCT.aspx", "Admin_Left_LD.aspx" })
        {
            Site site = SignedIn("");
            string page = site.Page(menu);
            Assert.Contains("<a id=\"btnLogOut\"", page);
            // A postback from a client without a session is redirected to sign-in.
            Assert.EndsWith("Admin_Login.aspx", Site.Location(new Site().PostBack(menu, page)));
            // Logging out returns a script that opens the sign-in page in the top frame; after
            // that, the same client is no longer signed in.
            Assert.Contains("window.open('Admin_Login.aspx','_top')", Site.Body(site.PostBack(menu, page, "__EVENTTARGET", "btnLogOut")));
            Assert.EndsWith("Admin_Login.aspx", Site.Location(site.Get(menu)));
        }
    }

    [Fact]
    public void LightKeepsPermutationsWithoutFourInTheMiddle()
    {
        // The page only has to answer 200; the remaining checks call Light's static members
        // directly in the test process.
        Assert.Equal(200, (int)new Site().Get("Light.aspx").StatusCode);
        Light.list.Clear();
        Light.Permute("1234".ToCharArray(), 0, 3);
        // Of the 24 orderings of four distinct digits, the 6 with 4 in the third place are left
        // out, which leaves 18, all different.
        Assert.Equal(18, Light.list.Count);
        Assert.Equal(18, Light.list.Distinct().Count());
        Assert.DoesNotContain(Light.list, permutation => permutation[2] == '4');
        Light.list.Clear();
        Light.Permute("1235".ToCharArray(), 0, 3);
        // When 3 and 5 are among the digits, no kept ordering has them side by side.
        Assert.DoesNotContain(Light.list, permutation => permutation.Contains("35") || permutation.Contains("53"));
        Assert.Contains("1325", Light.list);
        Assert.Equal(120, Light.Factorial(5));
        Assert.Equal(1, Light.Factorial(0));
        Assert.Throws<System.ArgumentException>(() => Light.Factorial(-1));
    }
}
