using System.Data;
using Mono.Data.Sqlite;

namespace ExamBible
{
    /// <summary>
    /// The main database App_Data/ExamBible.db: users, bank classes and banks, exams and their replies.
    /// </summary>
    public class Userdb
    {
        public static DataTable CreateDataTable(string sql, params SqliteParameter[] parameters)
        {
            using (SqliteConnection conn = db.Connect("ExamBible.db"))
            {
                return db.Fill(conn, sql, parameters);
            }
        }
    }
}
