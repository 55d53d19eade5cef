using System.Data;
using Mono.Data.Sqlite;

/// <summary>
/// Formats the questions of an exam paper, each read from its bank through the paper's AllTest row.
/// </summary>
public class CreateExamLogTest
{
    /// <summary>
    /// Choices on one line (true) or one a line (false).
    /// </summary>
    public bool IsOneLine;
    private int ExamLogID;

    public CreateExamLogTest()
    {
    }

    public CreateExamLogTest(int ExamLogID)
    {
        this.ExamLogID = ExamLogID;
    }

    /// <summary>
    /// The bank's Test row that AllTest row AllTestid of this exam points at.
    /// </summary>
    private DataRow GetTest(int AllTestid, int TKID)
    {
        ExamLogTestdb examdb = new ExamLogTestdb(TKID, ExamLogID);
        DataTable allTest = examdb.CreateDataTable("SELECT TestID FROM AllTest WHERE AllTestID=@AllTestID", new SqliteParameter("@AllTestID", AllTestid));
        examdb.CloseConnection();
        return ExamBible.db.CreateDataTable("SELECT * FROM Test WHERE TestID=@TestID", TKID, new SqliteParameter("@TestID", allTest.Rows[0]["TestID"])).Rows[0];
    }

    /// <summary>
    /// The non-empty options A to E as "A．…", on one line or one a line.
    /// </summary>
    private string GetOptions(DataRow test)
    {
        string options = "";
        foreach (string letter in new string[] { "A", "B", "C", "D", "E" })
        {
            string option = test[letter].ToString().Trim();
            if (option == "")
            {
                continue;
            }
            if (IsOneLine)
            {
                options += (options == "" ? "" : "　") + letter + "．" + option;
            }
            else
            {
                options += letter + "．" + option + "<br>";
            }
        }
        return IsOneLine ? options + "<br>" : options;
    }

    private void GetChoiceTest(int AllTestid, int TKID, ref string test, ref string answer)
    {
        DataRow row = GetTest(AllTestid, TKID);
        test = row["Test"] + "<br>" + GetOptions(row);
        answer = row["Answer"].ToString().Trim();
    }

    private void GetTextTest(int AllTestid, int TKID, ref string test, ref string answer)
    {
        DataRow row = GetTest(AllTestid, TKID);
        test = row["Test"].ToString();
        answer = row["Answer"].ToString();
    }

    public void GetOneATest(int AllTestid, int TKID, ref string test, ref string answer)
    {
        GetChoiceTest(AllTestid, TKID, ref test, ref answer);
    }

    public void GetOneXTest(int AllTestid, int TKID, ref string test, ref string answer)
    {
        GetChoiceTest(AllTestid, TKID, ref test, ref answer);
    }

    public void GetOneBTest(int AllTestid, int TKID, ref string test, ref string answer)
    {
        GetChoiceTest(AllTestid, TKID, ref test, ref answer);
    }

    /// <summary>
    /// The case, then each sub-question "（n）…" with its options; the answer "（1）A（2）C".
    /// </summary>
    public void GetOneA3Test(int AllTestid, int TKID, ref string test, ref string answer)
    {
        DataRow row = GetTest(AllTestid, TKID);
        test = row["Test"] + "<br>";
        answer = "";
        DataTable subTests = ExamBible.db.CreateDataTable("SELECT * FROM Test WHERE ParentID=@TestID ORDER BY TestID", TKID, new SqliteParameter("@TestID", row["TestID"]));
        for (int i = 0; i < subTests.Rows.Count; i++)
        {
            DataRow subTest = subTests.Rows[i];
            test += string.Format("（{0}）{1}<br>{2}", i + 1, subTest["Test"], GetOptions(subTest));
            answer += string.Format("（{0}）{1}", i + 1, subTest["Answer"].ToString().Trim());
        }
    }

    public void GetOneJDTest(int AllTestid, int TKID, ref string test, ref string answer)
    {
        GetTextTest(AllTestid, TKID, ref test, ref answer);
    }

    public void GetOneTKTest(int AllTestid, int TKID, ref string test, ref string answer)
    {
        GetTextTest(AllTestid, TKID, ref test, ref answer);
    }

    public void GetOnePDTest(int AllTestid, int TKID, ref string test, ref string answer)
    {
        GetTextTest(AllTestid, TKID, ref test, ref answer);
        test += "（　）<br>";
    }

    /// <summary>
    /// Section numbers in Chinese: 1 → 一, 10 → 十, 11 → 十一, 21 → 二十一 (1 to 99).
    /// </summary>
    public string GetChineseNum(int n)
    {
        string digits = "零一二三四五六七八九";
        if (n < 10)
        {
            return digits[n].ToString();
        }
        string tens = (n / 10 == 1 ? "" : digits[n / 10].ToString()) + "十";
        return n % 10 == 0 ? tens : tens + digits[n % 10];
    }
}
