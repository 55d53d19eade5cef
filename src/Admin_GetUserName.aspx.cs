/*
 * Looks up the UserName for the UserNo request value in the TestUser table and writes it as the
 * response body, or a fixed fallback string when UserNo is empty or no row matches.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public class Admin_GetUserName : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, EventArgs e) {
        // Fallback text written when the lookup is skipped or finds no row.
        string UserName = "无此用户";
        string UserNo = Request["UserNo"];
        if (UserNo != "") {
            UserNo = ExamBible.prg.Text2Html(UserNo);
            string strSQL = "SELECT [UserName] FROM [TestUser] WHERE [UserNo]='{0}'";
            // Doubling each single quote keeps the value inside the quoted SQL literal, so O'Neil
            // becomes O''Neil.
            string safeUserNo = (UserNo == null) ? null : UserNo.Replace("'", "''");
            strSQL = string.Format(strSQL, safeUserNo);
            System.Data.DataTable dataTable = ExamBible.Userdb.CreateDataTable(strSQL);
            // If several rows share a UserNo, only the first row's first column is used.
            if (dataTable.Rows.Count > 0) {
                UserName = dataTable.Rows[0][0].ToString();
            }
        }
        Response.Write(UserName);
    }
}
