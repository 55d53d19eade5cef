using System;
using System.Data;
using Mono.Data.Sqlite;

/// <summary>
/// The database of one exam paper, App_Data/ExamLog/&lt;ExamLogID&gt;.db: its sections (Style) and the
/// questions (AllTest) that each section takes from the banks.
/// </summary>
public class ExamLogTestdb
{
    private SqliteConnection conn;

    /// <param name="TKID">the bank the caller works in, -1 for none; each AllTest row names its own bank</param>
    public ExamLogTestdb(int TKID, int ExamLogID)
    {
        conn = ExamBible.db.Connect("ExamLog/" + ExamLogID + ".db");
        conn.Open();
    }

    public DataTable CreateDataTable(string sql, params SqliteParameter[] parameters)
    {
        return ExamBible.db.Fill(conn, sql, parameters);
    }

    public void CloseConnection()
    {
        conn.Close();
    }

    /// <summary>
    /// The section's total: the style's Score for each scored item, where an A3 case scores once
    /// for each of its sub-questions.
    /// </summary>
    public double GetStyleScore(int Styleid, string Type)
    {
        DataTable style = CreateDataTable("SELECT Score FROM Style WHERE StyleID=@Styleid", new SqliteParameter("@Styleid", Styleid));
        DataTable tests = CreateDataTable("SELECT TKID,TestID FROM AllTest WHERE Styleid=@Styleid", new SqliteParameter("@Styleid", Styleid));
        int items = 0;
        foreach (DataRow row in tests.Rows)
        {
            if (Type.Trim() == "A3TEST")
            {
                DataTable subTests = ExamBible.db.CreateDataTable("SELECT COUNT(*) FROM Test WHERE ParentID=@TestID",
                    int.Parse(row["TKID"].ToString()), new SqliteParameter("@TestID", row["TestID"]));
                items += Convert.ToInt32(subTests.Rows[0][0]);
            }
            else
            {
                items++;
            }
        }
        return Convert.ToDouble(style.Rows[0]["Score"]) * items;
    }
}
