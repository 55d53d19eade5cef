/*
 * Tests of the exam paper page. A fixture fills one bank and one exam database with single-choice,
 * case, short-answer and true/false sections. The page is then shown in both layouts, exported to
 * Word, and checked to refuse callers without an ExamLogID or administrator rights; one test calls
 * GetChineseNum directly.
 */
using System.Linq;
using System.Net.Http;
using Xunit;

public class ExamPaperTests
{
    const string Paper = "Admin_ExamLog_ShowAllTest2.aspx?ExamLogID=1";

    static Site SignedInWithExam()
    {
        // The admin account comes from ExamBible.sql, and the power-2 row is there to check that
        // examinees are turned away.
        Site.Reset("INSERT INTO ExamLog VALUES (1,'内科期中考试',100,'False','True','True');" +
            "INSERT INTO TestUser (UserNo,UserName,UserPwd,UserPower) VALUES ('1001','张三','123','2');");
        // Tests 4 and 5 have ParentID 3, making them the sub-questions of the case in test 3. Test
        // 2 has NULL options C to E, which must be dropped just like empty ones.
        Site.Sql("TK/1.db",
            "INSERT INTO Test VALUES (1,1,0,'高血压的诊断标准是','≥140/90','≥130/80','≥160/95','','','A');" +
            "INSERT INTO Test VALUES (2,1,0,'心衰最常见的诱因','感染','劳累',NULL,NULL,NULL,'A');" +
            "INSERT INTO Test VALUES (3,1,0,'男，60岁，胸痛2小时。','','','','','','');" +
            "INSERT INTO Test VALUES (4,1,3,'最可能的诊断','心梗','心绞痛','','','','A');" +
            "INSERT INTO Test VALUES (5,1,3,'首选检查','心电图','胸片','','','','B');" +
            "INSERT INTO Test VALUES (6,1,0,'简述高血压的分级','','','','','','三级');" +
            "INSERT INTO Test VALUES (7,1,0,'阿司匹林可用于二级预防','','','','','','对');", "TK.sql");
        // Style 2 is A3TEST with score 2, so its one case with two sub-questions totals 4. AllTest
        // rows 5 and 6 both point at test 7, giving two true/false items of 1.5, which total 3.
        Site.Sql("ExamLog/1.db",
            "INSERT INTO Style VALUES (1,1,'A','ATEST','单选题',1,1);" +
            "INSERT INTO Style VALUES (2,1,'A3','A3TEST','病例题',2,2);" +
            "INSERT INTO Style VALUES (3,1,'简答型题','JDTEST','简答题',10,3);" +
            "INSERT INTO Style VALUES (4,1,'判断','PDTEST','判断题',1.5,4);" +
            "INSERT INTO AllTest VALUES (1,1,1,1); INSERT INTO AllTest VALUES (2,1,1,2); INSERT INTO AllTest VALUES (3,2,1,3);" +
            "INSERT INTO AllTest VALUES (4,3,1,6); INSERT INTO AllTest VALUES (5,4,1,7); INSERT INTO AllTest VALUES (6,4,1,7);", "ExamLog.sql");
        Site site = new Site();
        site.SignIn("admin", "admin");
        return site;
    }

    static HttpResponseMessage ShowPaper(Site site, string layout)
    {
        // Posts the layout choice with the show button: 0 puts a question's options on one line,
        // and 1 puts each option on its own line.
        return site.PostBack(Paper, site.Page(Paper), "rdBtnLines", layout, "btnLine", "显示试卷");
    }

    [Fact]
    public void PaperShowsSectionsQuestionsAndAnswersInEachLayout()
    {
        Site site = SignedInWithExam();
        string oneLine = Site.Body(ShowPaper(site, "0"));
        Assert.Contains("<span id=\"lblCaption\">内科期中考试</span>", oneLine);
        // In the one-line layout, options are separated by full-width spaces, and empty or NULL
        // options add nothing.
        Assert.Contains("<b>一、单选题（共2分，每题1分）</b><br>1．高血压的诊断标准是<br>A．≥140/90　B．≥130/80　C．≥160/95<br>" +
            "2．心衰最常见的诱因<br>A．感染　B．劳累<br>", oneLine);
        Assert.Contains("<b>二、病例题（共4分，每题2分）</b><br>1．男，60岁，胸痛2小时。<br>（1）最可能的诊断<br>A．心梗　B．心绞痛<br>" +
            "（2）首选检查<br>A．心电图　B．胸片<br>", oneLine);
        Assert.Contains("<b>三、简答题（共10分，每题10分）</b><br>1．简述高血压的分级<br/>", oneLine);
        Assert.Contains("<b>四、判断题（共3分，每题1.5分）</b><br>1．阿司匹林可用于二级预防（　）<br>2．阿司匹林", oneLine);
        // The answers follow the paper section by section, and the case answers come out as
        // (1)A(2)B.
        Assert.Contains("<b>正确答案</b></div><br><b>一、A型题：</b><br>1．A；2．A<br><b>二、A3型题：</b><br>1．（1）A（2）B" +
            "<br><b>三、简答型题：</b><br>1．三级<br /><br><b>四、判断型题：</b><br>1．对；2．对", oneLine);

        string oneEachLine = Site.Body(ShowPaper(site, "1"));
        Assert.Contains("1．高血压的诊断标准是<br>A．≥140/90<br>B．≥130/80<br>C．≥160/95<br>2．", oneEachLine);
    }

    [Fact]
    public void ExportSendsThePaperAsAWordDownload()
    {
        Site site = SignedInWithExam();
        string shown = Site.Body(ShowPaper(site, "0"));
        HttpResponseMessage word = site.PostBack(Paper, shown, "btnExport2Word", "导出到Word");
        Assert.Equal("application/msword", word.Content.Headers.ContentType.MediaType);
        Assert.Equal("utf-8", word.Content.Headers.ContentType.CharSet);
        // The file name is the exam caption, URL-encoded, with a .doc extension.
        Assert.EndsWith("filename=%e5%86%85%e7%a7%91%e6%9c%9f%e4%b8%ad%e8%80%83%e8%af%95.doc", word.Content.Headers.GetValues("Content-Disposition").Single());
        Assert.StartsWith("attachment", word.Content.Headers.GetValues("Content-Disposition").Single());
        string body = Site.Body(word);
        Assert.StartsWith("<meta http-equiv='Content-Type' content='text/html; charset=utf-8'><table id=\"tblTest\"", body);
        Assert.Contains("四、判断题（共3分，每题1.5分）", body);
        Assert.Contains("1．A；2．A", body);
        // Only the rendered paper table is sent, not the page's form.
        Assert.DoesNotContain("<form", body);
    }

    [Fact]
    public void PaperNeedsAnAdministratorAndAnExamLogID()
    {
        Site site = SignedInWithExam();
        // Without ExamLogID, the page writes nothing but the alert script.
        Assert.Equal("<script>alert('必须要有ExamLogID参数！')</script>", site.Page("Admin_ExamLog_ShowAllTest2.aspx"));
        Assert.EndsWith("Admin_Login.aspx", Site.Location(new Site().Get(Paper)));
        Site examinee = new Site();
        examinee.SignIn("1001", "123");
        // A signed-in examinee is sent to the admin sign-in just like a signed-out client.
        Assert.EndsWith("Admin_Login.aspx", Site.Location(examinee.Get(Paper)));
    }

    [Fact]
    public void SectionNumbersPastTenAreWrittenInChinese()
    {
        CreateExamLogTest exam = new CreateExamLogTest();
        // This covers the tens rule: 10 drops the leading one, 20 keeps the two, and 21 adds the
        // units digit.
        Assert.Equal(new[] { "九", "十", "十一", "二十", "二十一" }, new[] { 9, 10, 11, 20, 21 }.Select(exam.GetChineseNum));
    }
}
