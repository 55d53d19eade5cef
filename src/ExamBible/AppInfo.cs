using System.Data;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;

namespace ExamBible
{
    public class AppInfo
    {
        /// <summary>
        /// Gives every bank listed in TK that has no database yet its App_Data/TK/&lt;TKID&gt;.db, made
        /// from TK.sql, so that the bank pages can select from it.
        /// </summary>
        public static void InitTheSelect()
        {
            string dir = HttpContext.Current.Server.MapPath("~/App_Data/TK/");
            Directory.CreateDirectory(dir);
            foreach (DataRow row in Userdb.CreateDataTable("SELECT TKID FROM TK").Rows)
            {
                string file = Path.Combine(dir, row["TKID"] + ".db");
                if (File.Exists(file))
                {
                    continue;
                }
                using (SqliteConnection conn = new SqliteConnection("Data Source=" + file))
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(HttpContext.Current.Server.MapPath("~/App_Data/TK.sql")), conn))
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
