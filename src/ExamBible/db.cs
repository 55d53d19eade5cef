/*
 * Opens SQLite connections to files under App_Data and fills DataTables from parameterised
 * queries. CreateDataTable reads a bank file TK/<TKID>.db, while Connect and Fill are shared with
 * the main-database and exam-paper classes.
 */
using System.Data;
using System.Web;
using Mono.Data.Sqlite;

namespace ExamBible
{
    /// <summary>
    /// The question banks: one SQLite file App_Data/TK/&lt;TKID&gt;.db a bank.
    /// </summary>
    public class db
    {
        public static DataTable CreateDataTable(string sql, int TKID, params SqliteParameter[] parameters)
        {
            // The connection is disposed once the table is returned, and the data adapter opens
            // and closes it around Fill.
            using (SqliteConnection conn = Connect("TK/" + TKID + ".db"))
            {
                return Fill(conn, sql, parameters);
            }
        }

        /// <summary>
        /// A connection to an existing database file under App_Data.
        /// </summary>
        internal static SqliteConnection Connect(string file)
        {
            // FailIfMissing makes opening fail on an absent file instead of creating an empty
            // database, so a bank's file must first be made from TK.sql.
            return new SqliteConnection("Data Source=" + HttpContext.Current.Server.MapPath("~/App_Data/" + file) + ";FailIfMissing=True");
        }

        internal static DataTable Fill(SqliteConnection conn, string sql, SqliteParameter[] parameters)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
            {
                cmd.Parameters.AddRange(parameters);
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);
                return dataTable;
            }
        }
    }
}
