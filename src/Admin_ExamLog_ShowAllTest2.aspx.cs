/*
 * Builds an HTML view of one exam log's complete paper, with questions grouped by style and a
 * separate answer key, and can send the same content to Word. On the first request, Page_Load
 * checks the admin login, saves ExamLogID from the query string into ViewState, and wires the two
 * layout radio buttons to the client-side ShowTest script. A btnLine click stores the chosen
 * layout in IsOneLine, swaps the visible tables and calls CreatePage. CreatePage goes through each
 * Style row and calls GetStyleTest, which numbers that style's questions and calls GetOneTest for
 * each one; GetOneTest dispatches on the style's Type to a CreateExamLogTest generator. GetOneTest
 * and GetStyleTest read ExamLogID from ViewState, so they depend on the first-load step having
 * run.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Security;


public class Admin_ExamLog_ShowAllTest2 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected RadioButtonList rdBtnLines;
    protected HtmlTableCell tdShowTest;
    protected Button btnLine;
    protected HtmlTable tbSelect;
    protected Label lblCaption;
    protected Literal ltUserName;
    protected Literal ltTest;
    protected Literal ltAnswer;
    protected HtmlTable tblTest;
    protected Button btnExport2Word;
    protected HtmlGenericControl divButton;
    protected HtmlForm form1;

    //题目
    private string strTest;
    //答案
    private string strAnswer;
    /// <summary>
    /// 个性化
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    /// <summary>
    /// 应用程序实例
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Kept in this page's ViewState, so the export uses the layout this user picked.
    /// </summary>
    bool IsOneLine { get { return Convert.ToBoolean(ViewState["IsOneLine"]); } set { ViewState["IsOneLine"] = value; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request, postbacks included, before any exam data is read.
        Admin_CheckLogin.CheckLogin(this);



        // ExamLogID is captured only on the first request; postback handlers read it back from
        // ViewState.
        if (!IsPostBack)
        {
            if (Request.QueryString["ExamLogID"] != null)
            {
                ViewState["ExamLogID"] = Request.QueryString["ExamLogID"].ToString().Trim();
                // int.Parse throws if the parameter is not an integer, so a malformed id fails on
                // first load instead of at a later button click.
                int ExamLogID = int.Parse(Request.QueryString["ExamLogID"].ToString());


            }
            else
            {
                ExamBible.prg.WriteMSG(Page, "必须要有ExamLogID参数！");
                // Ending the response here means the radio-button wiring below never runs without
                // an id.
                Response.End();
            }

            // Items 0 and 1 must exist; their indexes match btnLine_Click, where index 0 sets
            // IsOneLine to true and index 1 sets it to false.
            rdBtnLines.Items[0].Attributes.Add("onclick", "ShowTest(0)");
            rdBtnLines.Items[1].Attributes.Add("onclick", "ShowTest(1)");
        }
    }


    /// <summary>
    /// 内部方法：获取一题的试题内容
    /// </summary>
    /// <param name="TKID"></param>
    /// <param name="StyleType"></param>
    /// <param name="AllTestid"></param>
    /// <param name="refTest"></param>
    /// <param name="refAnswer"></param>
    private void GetOneTest(int TKID, string StyleType, int AllTestid, ref string refTest, ref string refAnswer)
    {
        int ExamLogID = int.Parse(ViewState["ExamLogID"].ToString());
        CreateExamLogTest prg = new CreateExamLogTest(ExamLogID);
        // The layout chosen in btnLine_Click reaches the question generators through this flag.
        prg.IsOneLine = IsOneLine;

        ExamLogTestdb db = new ExamLogTestdb(-1, ExamLogID);
        string strSQL_TKIDs = "SELECT TKID FROM AllTest WHERE AllTestid = {0}";
        strSQL_TKIDs = string.Format(strSQL_TKIDs, AllTestid);
        DataTable dataTable_TKIDs = db.CreateDataTable(strSQL_TKIDs);

        // The TKID passed in is replaced by the one stored on this question's AllTest row; if no
        // row matches, Rows[0] throws.
        TKID = int.Parse(dataTable_TKIDs.Rows[0]["TKID"].ToString());
        db.CloseConnection();

        // Type comes from the Style table; each case fills refTest and refAnswer through the
        // matching generator.
        switch (StyleType)
        {
            //规则的单选题
            case "ATEST":
                prg.GetOneATest(AllTestid, TKID, ref refTest, ref refAnswer);
                break;
            //不定项题
            case "XTEST":
                prg.GetOneXTest(AllTestid, TKID, ref refTest, ref refAnswer);
                break;
            //多选
            case "BTEST":
                prg.GetOneBTest(AllTestid, TKID, ref refTest, ref refAnswer);
                break;

            //A3题
            case "A3TEST":
                prg.GetOneA3Test(AllTestid, TKID, ref refTest, ref refAnswer);
                break;


            case "JDTEST":
                prg.GetOneJDTest(AllTestid, TKID, ref refTest, ref refAnswer);
                break;
            case "TKTEST":
                prg.GetOneTKTest(AllTestid, TKID, ref refTest, ref refAnswer);
                break;
            case "PDTEST":
                prg.GetOnePDTest(AllTestid, TKID, ref refTest, ref refAnswer);
                break;

            // Any unlisted type throws, which aborts the whole CreatePage build, not just this
            // question.
            default:
                throw new Exception(String.Format("题型[{0}]暂无处理方式，请与作者联系！", StyleType));
        }

    }
    /// <summary>
    /// 内部方法：获取一个题型的试题内容
    /// </summary>
    /// <param name="AllTestIDs"></param>
    /// <param name="Styleid"></param>
    /// <param name="TKID"></param>
    /// <param name="refTests"></param>
    /// <param name="refAnswers"></param>
    private void GetStyleTest(string AllTestIDs, int Styleid, int TKID, ref string refTests, ref string refAnswers, bool IsConfuse)
    {
        string strSQL = "SELECT A.[AllTestID],B.[Type] FROM [AllTest] A INNER JOIN [Style] B ON A.[Styleid]=B.[Styleid] WHERE A.[AllTestID] IN ({0}) AND B.[StyleID]={1}";

        // With IsConfuse set, questions within a style are shuffled; otherwise the Sortid/StyleID
        // ordering applies.
        if (IsConfuse)
        {
            strSQL += " ORDER BY RANDOM()";
        }
        else
        {
            strSQL += " ORDER BY B.[Sortid],B.[StyleID]";
        }

        // AllTestIDs is inserted as given; CreatePage always passes at least "-1", so the IN list
        // is never empty.
        strSQL = string.Format(strSQL, AllTestIDs, Styleid);

        int ExamLogID = int.Parse(ViewState["ExamLogID"].ToString());
        ExamLogTestdb db = new ExamLogTestdb(TKID, ExamLogID);
        DataTable dataTable = db.CreateDataTable(strSQL);

        // Numbering restarts at 1 for every style section.
        int AllTestOrder = 1;
        string strTest = "";
        string strAnswer = "";

        if (dataTable.Rows.Count > 0)
        {
            // All rows share the StyleID filter and therefore the same Type, so the first row's
            // Type is used for all of them.
            string Type = dataTable.Rows[0]["Type"].ToString().Trim();
            // TKTEST and JDTEST put each question on its own line; two questions give
            // "1．q1<br>2．q2<br/>" and "1．a1<br />2．a2<br />".
            if (Type == "TKTEST" || Type == "JDTEST")
            {


                foreach (DataRow dataRow in dataTable.Rows)
                {
                    int AllTestid = int.Parse(dataRow["AllTestID"].ToString());
                    string aTest = "";
                    string aAnswer = "";
                    GetOneTest(TKID, Type, AllTestid, ref aTest, ref aAnswer);
                    if (AllTestOrder == 1)
                    {
                        strTest += String.Format("{0}．{1}", AllTestOrder, aTest);
                        strAnswer += String.Format("{0}．{1}<br />", AllTestOrder, aAnswer);
                    }
                    else
                    {
                        strTest += "<br>" + String.Format("{0}．{1}", AllTestOrder, aTest);
                        strAnswer += String.Format("{0}．{1}<br />", AllTestOrder, aAnswer);
                    }

                    AllTestOrder++;
                }
                strTest += "<br/>";
            }
            else
            {
                // Other types join questions with no separator and join answers with "；", so two
                // answers give "1．A；2．C".
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    int AllTestid = int.Parse(dataRow["AllTestID"].ToString());
                    string aTest = "";
                    string aAnswer = "";
                    GetOneTest(TKID, Type, AllTestid, ref aTest, ref aAnswer);
                    if (AllTestOrder == 1)
                    {
                        strTest += String.Format("{0}．{1}", AllTestOrder, aTest);
                        strAnswer += String.Format("{0}．{1}", AllTestOrder, aAnswer);
                    }
                    else
                    {
                        strTest += String.Format("{0}．{1}", AllTestOrder, aTest);
                        strAnswer += "；" + String.Format("{0}．{1}", AllTestOrder, aAnswer);
                    }

                    AllTestOrder++;
                }
            }
        }
        // With no matching rows both outputs stay empty, and the section in CreatePage gets a
        // heading with no body.
        db.CloseConnection();

        refTests = strTest;
        refAnswers = strAnswer;
    }

    /// <summary>
    /// 内部方法：显示页面的开始部分
    /// </summary>
    private void CreatePage(int ExamLogID)
    {
        // The image path is appended directly after the Website setting, with no separator added
        // between them.
        string rootUrl = "http://" + Request.ServerVariables["server_name"] + ":" + ConfigurationSettings.AppSettings["WebPort"] + ConfigurationSettings.AppSettings["Website"];
        ltUserName.Text = "<img src='" + rootUrl + "image/userName.gif'/>";

        //全局组卷设置
        string strSQL = @"SELECT ExamName,IsConfuse FROM ExamLog WHERE ExamLogID={0}";
        strSQL = string.Format(strSQL, ExamLogID);
        // The exam header is read through Userdb, while the questions and styles below are read
        // through ExamLogTestdb.
        DataTable dataTable = ExamBible.Userdb.CreateDataTable(strSQL);
        if (dataTable.Rows.Count > 0)
        {
            DataRow dataRow = dataTable.Rows[0];
            lblCaption.Text = dataRow["ExamName"].ToString();
            // bool.Parse accepts only "True" or "False" text (any case), so any other stored value
            // throws.
            bool IsConfuse = bool.Parse(dataRow["IsConfuse"].ToString());
            string strAllTestIDs = "";

            //把所有的试题都放在查询条件里。
            ExamLogTestdb db = new ExamLogTestdb(-1, ExamLogID);
            // Every AllTest id is collected, and each style's query narrows them by StyleID; ids 5
            // and 7 give "5,7,-1", and an empty table gives just "-1".
            DataTable dataTable_ALLTestID = db.CreateDataTable("SELECT AllTestid FROM AllTest");
            if (dataTable_ALLTestID.Rows.Count > 0)
            {
                foreach (DataRow dataRow_ALLTestID in dataTable_ALLTestID.Rows)
                {
                    strAllTestIDs += dataRow_ALLTestID["AllTestid"].ToString() + ",";
                }
            }
            strAllTestIDs += "-1";

            //题型限定
            string strSQL_Style = "SELECT * FROM Style ORDER BY [Sortid],[Type]";
            // The order of the Style rows sets section order and the Chinese section numerals.
            DataTable dataTable_Style = db.CreateDataTable(strSQL_Style);
            string tmpTest = "";
            string tmpAnswer = "";

            int StyleNum = 1;
            foreach (DataRow dataRow_Style in dataTable_Style.Rows)
            {
                int TKID = int.Parse(dataRow_Style["TKID"].ToString());
                int Styleid = int.Parse(dataRow_Style["StyleID"].ToString());
                string Style = dataRow_Style["Style"].ToString();
                // The "型题" suffix is added only when it is missing, so the answer-key headings all
                // end with it exactly once.
                if (Style.IndexOf("型题") == -1)
                {
                    Style = Style + "型题";
                }
                // The heading shows the style total from GetStyleScore next to the per-question
                // Score column, e.g. "…（共20分，每题2分）".
                string Explain = dataRow_Style["Explain"].ToString() + "（共" +
                    db.GetStyleScore(Styleid, dataRow_Style["Type"].ToString()) + "分，每题" + dataRow_Style["Score"].ToString() + "分）";

                string strTests = "";
                string strAnswers = "";
                GetStyleTest(strAllTestIDs, Styleid, TKID, ref strTests, ref strAnswers, IsConfuse);

                CreateExamLogTest ExamLog = new CreateExamLogTest();
                // A style with no questions still uses up a section number here.
                string strNum = ExamLog.GetChineseNum(StyleNum);

                ///试题
                if (tmpTest == "")
                {
                    // Only the first section omits the leading <br>, so the output does not start
                    // with a blank line.
                    tmpTest += string.Format("<b>{0}、{1}</b><br>{2}", strNum, Explain, strTests);
                }
                else
                {
                    tmpTest += string.Format("<br><b>{0}、{1}</b><br>{2}", strNum, Explain, strTests);
                }

                //答案
                if (tmpAnswer == "")
                {
                    tmpAnswer += string.Format("<b>{0}、{1}：</b><br>{2}", strNum, Style, strAnswers);
                }
                else
                {
                    tmpAnswer += string.Format("<br><b>{0}、{1}：</b><br>{2}", strNum, Style, strAnswers);
                }

                StyleNum++;
            }

            db.CloseConnection();

            ltTest.Text = tmpTest;
            // The answer key follows the questions inside the same literal area that Export2Word
            // receives through tblTest.
            ltAnswer.Text = "<br><div align='center'><b>正确答案</b></div><br>" + tmpAnswer;

        }
        else
        {
            // A missing ExamLog row throws instead of rendering an empty page.
            throw new Exception(String.Format("表ExamLog中ExamLogID={0}的数据不存在", ExamLogID));
        }

    }
    /// <summary>
    /// 内部方法：导出到Word
    /// </summary>
    private void Export2Word(int ExamLogID)
    {
        // The content is rebuilt with the IsOneLine value held in ViewState, so the exported
        // document uses the same layout as the on-screen view.
        CreatePage(ExamLogID);
        ///导出到Word
        ExamBible.prg.Export2Word(tblTest, lblCaption.Text + ".doc");
    }
    /// <summary>
    /// 导出到Word
    /// </summary>
    protected void btnExport2Word_Click(object sender, EventArgs e)
    {
        // The id is read again from the query string, not ViewState; int.Parse throws if the
        // parameter is absent from the postback URL.
        int ExamLogID = int.Parse(Request.QueryString["ExamLogID"].ToString());
        Export2Word(ExamLogID);
    }
    /// <summary>
    /// 显示试题
    /// </summary>
    protected void btnLine_Click(object sender, EventArgs e)
    {
        // With nothing selected, SelectedIndex is -1 and IsOneLine keeps its ViewState value,
        // which is false when never set because Convert.ToBoolean(null) returns false.
        int lineType = rdBtnLines.SelectedIndex;
        if (lineType == 0)
        {
            IsOneLine = true;
        }
        else if (lineType == 1)
        {
            IsOneLine = false;
        }

        // The selection table is hidden while the test table and export buttons are shown, so the
        // page switches from choosing a layout to the rendered paper.
        tbSelect.Style.Add("display", "none");
        tblTest.Style.Add("display", "");
        divButton.Style.Add("display", "");

        int ExamLogID = int.Parse(ViewState["ExamLogID"].ToString());
        CreatePage(ExamLogID);
    }
}
