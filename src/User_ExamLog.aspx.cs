/*
 * Lists the logged-in user's finished exam replies from two log sources as a paged HTML table.
 * Page_Load checks the login and, on the first request only, reads the user ID from session and
 * passes it to CreatePage. CreatePage clears rows left from earlier builds and counts finished
 * replies in both log tables to build the pager markup. It then fetches one page of merged rows,
 * newest end time first, and appends a ten-cell table row for each.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public class User_ExamLog : System.Web.UI.Page
{
    protected Label lblExamName;
    protected HtmlTable tblTest;
    protected Literal lt_MultiPage;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before any session value is read, because both Session["UserName"]
        // and Session["UserID"] are dereferenced below and a missing entry would throw
        // NullReferenceException.
        ExamBible.prg.User_CheckLogin(this);
        // The table is built only on the first request; postbacks do not rebuild it.
        if (!IsPostBack)
        {

            lblExamName.Text = Session["UserName"].ToString() + "　成绩列表";
            int UserID = int.Parse(Session["UserID"].ToString());
            CreatePage(UserID);   
        }       
    }
    private void ClearTable()
    {
        // The first four rows (indexes 0 to 3) are fixed and always kept. Removal runs from the
        // last row down to index 4, so each removal leaves the indexes still to be visited
        // unchanged. With 7 rows, rows 6, 5 and 4 are removed.
        if (tblTest.Rows.Count > 4)
        {
            int RowCount = tblTest.Rows.Count - 1;
            for (int i = RowCount; i > 3; i--)
            {
                HtmlTableRow DelTR = tblTest.Rows[i];
                tblTest.Rows.Remove(DelTR);
            }
        }
    }
    private void CreatePage(int UserID)
    {
        // Clearing first stops rows from an earlier build from piling up under the new ones.
        ClearTable();
        // Only replies with IsReplyEnd='TRUE' are counted, which is the same filter the list
        // queries use. The outer SUM adds the counts from the two log tables into one total for
        // the pager.
        string Sql = "SELECT SUM(JS) FROM (SELECT COUNT(*) AS JS FROM ExamReplyLog A INNER JOIN ExamLog B ON A.ExamLogID=B.ExamLogID WHERE A.UserID={0} AND A.IsReplyEnd='TRUE' UNION ALL SELECT COUNT(*) AS JS FROM RandExamReplyLog A INNER JOIN RandExamLog B ON A.RandExamLogID=B.RandExamLogID WHERE A.UserID={0} AND A.IsReplyEnd='TRUE')";
        Sql = string.Format(Sql, UserID,UserID);
        DataTable dt = ExamBible.Userdb.CreateDataTable(Sql);
        DataRow dr = dt.Rows[0];
        int Count = int.Parse(dr[0].ToString());
        int NowPage = 1;
        if (Request.QueryString["page"] != null)
        {
            // A page value that is not numeric makes Convert.ToInt32 throw FormatException. When
            // the parameter is absent, the page number stays at 1.
            NowPage = System.Convert.ToInt32(Request.QueryString["page"].ToString());
        }
        int pageSize = 20;//分页每页显示的行数
        string baseUrl = "User_ExamLog.aspx?&";//baseUrl是你所在页面的相对地址，后面附加参数
        int totalRecords = Count;//记录总数
        string cnames = "";
        string title = "";
        string footer = "";
        int RowCount;
        // MultiPage returns the pager markup from the total, the page size and the current page.
        // For example, 45 records at 20 per page give pages 1 to 3.
        lt_MultiPage.Text = ExamBible.prg.MultiPage(totalRecords, pageSize, NowPage, baseUrl, cnames, title, footer, out RowCount);
        string Sql2;
        // Page 1 needs only a LIMIT clause. Later pages skip the earlier rows with OFFSET
        // pageSize*(NowPage-1), so page 3 reads rows 41 to 60.
        if (NowPage == 1)
        {
            // Rows from both sources are shaped to the same columns, and a literal ExamType label
            // marks the source of each row. The second branch takes Score from the reply row
            // rather than the exam row. ExamReplyLogID breaks ties between rows with equal end
            // times, so the row order does not vary between page queries.
            Sql2 = @"SELECT * FROM (SELECT B.ExamLogID AS ExamLogID,B.ExamName,B.IsOpenScore,B.Score,B.IsViewDetailTest,ExamReplyLogID, A.UserID,A.UserName, A.LoginIP, A.UserLoginIP, A.ReplyStartTime,A.ReplyEndTime, A.UserScore, A.NOExamReason,'统一命题' AS ExamType FROM ExamReplyLog A INNER JOIN ExamLog B ON A.ExamLogID=B.ExamLogID WHERE A.UserID={0} AND A.IsReplyEnd='TRUE' UNION SELECT B.RandExamLogID AS ExamLogID,B.ExamName,B.IsOpenScore,A.Score,B.IsViewDetailTest,A.RandExamReplyLogID AS ExamReplyLogID, A.UserID,A.UserName, A.LoginIP, A.UserLoginIP, A.ReplyStartTime, A.ReplyEndTime, A.UserScore, A.NOExamReason,'随机命题' AS ExamType FROM RandExamReplyLog A INNER JOIN RandExamLog B ON A.RandExamLogID=B.RandExamLogID WHERE A.UserID={1} AND A.IsReplyEnd='TRUE') ORDER BY ReplyEndTime DESC,ExamReplyLogID DESC LIMIT {2}";
            Sql2 = string.Format(Sql2, UserID,UserID, pageSize);
        }
        else
        {
            Sql2 = @"SELECT * FROM (SELECT B.ExamLogID AS ExamLogID,B.ExamName,B.IsOpenScore,B.Score,B.IsViewDetailTest,ExamReplyLogID, A.UserID,A.UserName, A.LoginIP, A.UserLoginIP, A.ReplyStartTime,A.ReplyEndTime, A.UserScore, A.NOExamReason,'统一命题' AS ExamType FROM ExamReplyLog A INNER JOIN ExamLog B ON A.ExamLogID=B.ExamLogID WHERE A.UserID={0} AND A.IsReplyEnd='TRUE' UNION SELECT B.RandExamLogID AS ExamLogID,B.ExamName,B.IsOpenScore,A.Score,B.IsViewDetailTest,A.RandExamReplyLogID AS ExamReplyLogID, A.UserID,A.UserName, A.LoginIP, A.UserLoginIP, A.ReplyStartTime, A.ReplyEndTime, A.UserScore, A.NOExamReason,'随机命题' AS ExamType FROM RandExamReplyLog A INNER JOIN RandExamLog B ON A.RandExamLogID=B.RandExamLogID WHERE A.UserID={1} AND A.IsReplyEnd='TRUE') ORDER BY ReplyEndTime DESC,ExamReplyLogID DESC LIMIT {2} OFFSET {3}";
            Sql2 = string.Format(Sql2, UserID,UserID, pageSize,pageSize * (NowPage - 1));
        }
        DataTable dtList = ExamBible.Userdb.CreateDataTable(Sql2);
        foreach (DataRow row2 in dtList.Rows)
        {
            HtmlTableRow NewTR = new HtmlTableRow();
            HtmlTableCell TD1, TD2, TD3, TD4, TD5, TD6, TD7, TD8, TD9, TD10;
            TD1 = new HtmlTableCell();
            TD2 = new HtmlTableCell();
            TD3 = new HtmlTableCell();
            TD4 = new HtmlTableCell();
            TD5 = new HtmlTableCell();
            TD6 = new HtmlTableCell();
            TD7 = new HtmlTableCell();
            TD8 = new HtmlTableCell();
            TD9 = new HtmlTableCell();
            TD10 = new HtmlTableCell();
            TD1.Attributes.Add("class", "forumrow");
            TD2.Attributes.Add("class", "forumrow");
            TD3.Attributes.Add("class", "forumrow");
            TD4.Attributes.Add("class", "forumrow");
            TD5.Attributes.Add("class", "forumrow");
            TD6.Attributes.Add("class", "forumrow");
            TD7.Attributes.Add("class", "forumrow");
            TD8.Attributes.Add("class", "forumrow");
            TD9.Attributes.Add("class", "forumrow");
            TD10.Attributes.Add("class", "forumrow");

            // bool.Parse accepts only "True" or "False" text, ignoring case. Any other stored
            // value throws FormatException.
            bool IsOpenScore = bool.Parse(row2["IsOpenScore"].ToString());
            bool IsViewDetailTest = bool.Parse(row2["IsViewDetailTest"].ToString());
            int ExamLogID = int.Parse(row2["ExamLogID"].ToString());
            int ExamReplyLogID = int.Parse(row2["ExamReplyLogID"].ToString());
            

            TD1.InnerText = ExamReplyLogID.ToString();
            TD1.Align = "center";
            NewTR.Cells.Add(TD1);

            TD2.InnerText = row2["ExamName"].ToString().Trim();
            NewTR.Cells.Add(TD2);

            TD3.InnerText = row2["UserLoginIP"].ToString().Trim();
            TD3.Align = "center";
            NewTR.Cells.Add(TD3);

            TD4.InnerText = row2["ReplyStartTime"].ToString().Trim();
            NewTR.Cells.Add(TD4);

            TD5.InnerText = row2["ReplyEndTime"].ToString().Trim();
            NewTR.Cells.Add(TD5);

            TD6.InnerText = row2["Score"].ToString().Trim();
            TD6.Align = "center";
            NewTR.Cells.Add(TD6);

            // The user's score is shown only when the exam has IsOpenScore set; otherwise the cell
            // is left empty.
            if (IsOpenScore == true)
            {
                TD7.InnerText = row2["UserScore"].ToString().Trim();
            }
            else
            {
                TD7.InnerText = "";
            }
            TD7.Align = "center";
            NewTR.Cells.Add(TD7);

            TD8.InnerText = row2["ExamType"].ToString().Trim();
            NewTR.Cells.Add(TD8);

            TD9.InnerText = row2["NOExamReason"].ToString().Trim();
            NewTR.Cells.Add(TD9);

            string ForumContent;
            ForumContent = "";
            string ExamType;
            ExamType = row2["ExamType"].ToString().Trim();
            // The ExamType label decides which detail page the link targets and which query-string
            // names it uses. A label outside the two known values throws an exception, which stops
            // the whole page build.
            switch(ExamType)
            {
                case "统一命题":
                    ForumContent = string.Format("<a href='User_ExamLog_UserReply.aspx?ExamReplyLogID={0}&ExamLogID={1}'>答题情况</a>", ExamReplyLogID,ExamLogID);
                    break;
                case "随机命题":
                    ForumContent = string.Format("<a href='User_RandExamLog_UserReply.aspx?RandExamReplyLogID={0}&RandExamLogID={1}'>答题情况</a>", ExamReplyLogID, ExamLogID);
                    break;
                default:
                    throw new Exception(string.Format("试题类型只能为:统一命题,随机命题，而现在的值={0}", ExamType));
            }
            // The detail link appears only when IsViewDetailTest is set. InnerHtml is needed here
            // because the content is markup, while the other cells use InnerText.
            if(IsViewDetailTest==true)
            {
                TD10.InnerHtml =ForumContent;
            }
            else
            {
                TD10.InnerHtml = "不能查看";
            }
            TD10.Align = "center";
            NewTR.Cells.Add(TD10);

            tblTest.Rows.Add(NewTR);
        }
    }


}
