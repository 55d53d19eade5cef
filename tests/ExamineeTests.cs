/*
 * Tests of the examinee pages: the home frameset, the score list across fixed and random papers
 * with its paging, and log-out. Each test resets the database with one examinee row and signs in
 * through Index.aspx.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class ExamineeTests
{
    /// <summary>
    /// UserPower 2 marks an examinee, whom the admin guard turns away.
    /// </summary>
    const string Examinee = "INSERT INTO TestUser (UserID,UserNo,UserName,UserPwd,UserPower) VALUES (2,'1001','张三','123','2');";

    static string Reply(int id, string table, string day)
    {
        // Builds a finished reply by user 2 to paper 1 on the given day: either a fixed-paper row
        // scoring 88, or a random-paper row with scores 50 and 45.
        return table == "Exam"
            ? string.Format("INSERT INTO ExamReplyLog VALUES ({0},1,2,'张三','','10.0.0.1','2026-12-{1} 09:00:00','2026-12-{1} 10:00:00',88,'','TRUE');", id, day)
            : string.Format("INSERT INTO RandExamReplyLog VALUES ({0},1,2,'张三','','10.0.0.1','2026-12-{1} 09:00:00','2026-12-{1} 10:00:00',50,45,'','TRUE');", id, day);
    }

    [Fact]
    public void HomeSendsSignedOutToSignInAndShowsExamineeTheFrameset()
    {
        Site.Reset(Examinee);
        Site site = new Site();
        // A signed-out request is redirected to the examinee sign-in.
        Assert.EndsWith("Login.aspx", Site.Location(site.Get("User_Index.aspx")));
        site.SignIn("1001", "123");
        string home = site.Page("User_Index.aspx");
        Assert.Contains("src=\"User_Left.aspx\"", home);
        Assert.Contains("src=\"User_ExamLog.aspx\"", home);
    }

    [Fact]
    public void ScoreListHoldsFixedAndRandomPapersNewestFirst()
    {
        Site.Reset(Examinee +
            "INSERT INTO ExamLog VALUES (1,'内科期中考试',100,'False','False','True');" +
            "INSERT INTO RandExamLog VALUES (1,'外科随机练习','True','False');" +
            "INSERT INTO RandExamLog VALUES (2,'未交卷','True','True');" +
            Reply(1, "Exam", "01") + Reply(1, "Rand", "02") +
            "INSERT INTO RandExamReplyLog (RandExamLogID,UserID,IsReplyEnd) VALUES (2,2,'FALSE');");
        Site site = new Site();
        site.SignIn("1001", "123");
        string list = site.Page("User_ExamLog.aspx");
        Assert.Contains("张三　成绩列表", list);
        Assert.Contains("共2条　第1/1页", list);
        // The unfinished random reply is left out, so only two rows are counted.
        Assert.DoesNotContain("未交卷", list);
        string[] rows = Regex.Split(list, "<tr><td class=\"forumrow\"");
        // Splitting at each row's first cell gives the part before the rows plus two rows.
        Assert.Equal(3, rows.Length);
        // The random paper ended later: its released score and 不能查看; then the fixed paper, score hidden.
        Assert.Matches("外科随机练习.*>50</td>.*>45</td>.*随机命题.*不能查看", rows[1]);
        Assert.Matches("内科期中考试.*>100</td><td class=\"forumrow\" align=\"center\"></td>.*统一命题.*User_ExamLog_UserReply.aspx\\?ExamReplyLogID=1&ExamLogID=1", rows[2]);
    }

    [Fact]
    public void MoreThanTwentyPapersGoOnASecondPage()
    {
        StringBuilder rows = new StringBuilder(Examinee + "INSERT INTO ExamLog VALUES (1,'内科期中考试',100,'False','True','True');");
        // Twenty-five replies fall on successive days, so the last one inserted is the newest and
        // is listed first.
        for (int i = 1; i <= 25; i++)
        {
            rows.Append(Reply(i, "Exam", (i + 1).ToString("00")));
        }
        Site.Reset(rows.ToString());
        Site site = new Site();
        site.SignIn("1001", "123");
        string first = site.Page("User_ExamLog.aspx");
        // With 25 rows at 20 a page, the pager links to page 2, and the base URL already ends in
        // "?&".
        Assert.Contains("<a href='User_ExamLog.aspx?&page=2'>下一页</a>", first);
        Assert.Equal(20, Regex.Matches(first, "统一命题").Count);
        string second = site.Page("User_ExamLog.aspx?&page=2");
        Assert.Contains("共25条　第2/2页　<a href='User_ExamLog.aspx?&page=1'>首页</a>　<a href='User_ExamLog.aspx?&page=1'>上一页</a>　下一页　尾页", second);
        Assert.Equal(5, Regex.Matches(second, "统一命题").Count);
        // Page 2 holds the five oldest replies, so the end time from day 6 appears, while day 7's,
        // which is on page 1, does not.
        Assert.Contains("2026-12-06 10:00:00", second);
        Assert.DoesNotContain("2026-12-07 10:00:00", second);
    }

    [Fact]
    public void LogOutEndsTheSession()
    {
        Site.Reset(Examinee);
        Site site = new Site();
        site.SignIn("1001", "123");
        string menu = site.Page("User_Left.aspx");
        // Examinee log-out opens Index.aspx in the top frame, after which the session fails the
        // examinee guard.
        Assert.Contains("window.open('Index.aspx','_top')", Site.Body(site.PostBack("User_Left.aspx", menu, "__EVENTTARGET", "btnLogOut")));
        Assert.EndsWith("Login.aspx", Site.Location(site.Get("User_ExamLog.aspx")));
    }
}
