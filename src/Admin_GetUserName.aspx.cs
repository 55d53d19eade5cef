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
        string str;
        {
            str = "无此用户";
            string str1 = Request["UserNo"];
            if ((str1 != "")) {
                str1 = ExamBible.prg.Text2Html(str1);
                string str2 = "SELECT [UserName] FROM [TestUser] WHERE [UserNo]=\'{0}\'";
                string safeUserNo = (str1 == null) ? null : str1.Replace("'", "''");
                str2 = string.Format(str2, safeUserNo);
                System.Data.DataTable dataTable = ExamBible.Userdb.CreateDataTable(str2);
                if ((dataTable.Rows.Count > 0)) {
                    str = dataTable.Rows[0][0].ToString();
                }
            }
            Response.Write(str);
        }
    }
}
