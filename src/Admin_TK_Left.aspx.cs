/*
 * Builds an admin page's left navigation tree one level per click: question-bank classes, then
 * banks, sources, subjects and chapters. Page_Load checks the login, keeps the GoUrl query value
 * in ViewState and adds the class roots. Each selection clears the clicked node's children,
 * refills them through AddOfNodes according to GoUrl and the prefix of the node's Value, then
 * collapses the other branches. Node Values have the form "Prefix_id", and the ids of picked
 * ancestors stay in ViewState properties for the deeper queries. Leaf nodes link to the GoUrl page
 * in the frame named right, passing ids and the URL-encoded name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ExamBible;
using Mono.Data.Sqlite;
public partial class Admin_TK_Left : System.Web.UI.Page
{
    /// <summary>
    /// Prefixes of node Values; AddOfNodes splits a Value on '_' and compares the first part with
    /// these to tell which level was clicked.
    /// </summary>
    private const string CONST_TKCLASS = "TKClass";
    private const string CONST_TK="TK";
    private const string CONST_SOURCE="Source";
    private const string CONST_SUBJECT="Subject";
    private const string CONST_CHAPTER="Chapter";
    /// <summary>
    /// Kept in this page's ViewState, so each user's tree keeps its own ids between postbacks;
    /// deeper levels read the ids stored when a higher level was picked.
    /// </summary>
    private int F_TKID { get { return Convert.ToInt32(ViewState["F_TKID"]); } set { ViewState["F_TKID"] = value; } }
    /// <summary>
    /// Id of the picked source; AddNodesOfChapter filters chapters by it and puts it in each
    /// chapter link.
    /// </summary>
    private int F_Srcid { get { return Convert.ToInt32(ViewState["F_Srcid"]); } set { ViewState["F_Srcid"] = value; } }
    private int F_Sbjid { get { return Convert.ToInt32(ViewState["F_Sbjid"]); } set { ViewState["F_Sbjid"] = value; } }
    private int F_Cptid { get { return Convert.ToInt32(ViewState["F_Cptid"]); } set { ViewState["F_Cptid"] = value; } }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before the tree is touched.
        Admin_CheckLogin.CheckLogin(this);
        // The roots are built only on the first request; on postbacks the nodes come back from the
        // TreeView's own state and only the clicked branch is rebuilt.
        if (!IsPostBack) {
            if (Request.QueryString["GoUrl"]!=null) {
                // AddOfNodes reads this value on every selection with no null check, so the page
                // is expected to be opened with GoUrl.
                ViewState["GoUrl"]=Request.QueryString["GoUrl"].ToString();
            }
            AddNodesOfTKClass(TreeView1);
        }
    }
    /// <summary>
    /// Adds one root per TKClass row in Sortid order; class id 3 gives the Value "TKClass_3". An
    /// empty table yields one placeholder node that cannot be selected.
    /// </summary>
    private void AddNodesOfTKClass(TreeView tv) {
        TreeNode tn;
        string strSQL = "Select TKClassID,Class FROM TKClass ORDER BY Sortid";
        DataTable dt = Userdb.CreateDataTable(strSQL);
        if (dt.Rows.Count > 0) {
            foreach (DataRow drw in dt.Rows) {
                tn = new TreeNode();
                // Text is rendered as HTML; the leading &nbsp; puts a gap between icon and label.
                tn.Text = "&nbsp;" + drw["Class"].ToString();
                tn.Value = CONST_TKCLASS+"_"+drw["TKClassID"].ToString();
                tn.ImageUrl = "~/image/folder.gif";
                tn.ToolTip = "题库类别";
                tv.Nodes.Add(tn);
            }
        } else {
            tn = new TreeNode();
            tn.Text = "此项无子结点";
            tn.SelectAction = TreeNodeSelectAction.None;
            tv.Nodes.Add(tn);
        }
        tv.ExpandAll();
    }
    #region 题库类别->题库
    /// <summary>
    /// Lists the banks of one class. ClassID is the id half of a split Value; TryParse leaves 0
    /// when it is not a number, so the query then asks for class 0. With a non-empty url the nodes
    /// become file-icon links to url carrying TKID and the encoded name; with "" they stay folders
    /// that expand further when clicked.
    /// </summary>
    private void AddNodesOfTK(TreeNode selNode,string ClassID,string url) {
        TreeNode node;
        string strSQL = "SELECT TKID,TKName,Sortid FROM TK WHERE TKClassID={0} ORDER BY Sortid";
        int classIdValue;
        int.TryParse(ClassID, out classIdValue);
        strSQL=string.Format(strSQL,classIdValue);
        DataTable dt = Userdb.CreateDataTable(strSQL);
        if (dt.Rows.Count > 0) {
            string TKID;
            foreach (DataRow drw in dt.Rows) {
                TKID = drw["TKID"].ToString();
                node = new TreeNode();
                node.Text = "&nbsp;" + drw["TKName"].ToString();
                node.Value = CONST_TK + "_" + TKID;
                node.ImageUrl = "~/image/folder.gif";
                node.ToolTip = "题库";
                if (url!="") {
                    node.ImageUrl = "~/image/file.gif";
                    node.NavigateUrl = url + "?TKID=" + TKID + "&Name=" + Server.UrlEncode(drw["TKName"].ToString());
                    node.Target = "right";
                }
                selNode.ChildNodes.Add(node);
            }
        } else {
            node = new TreeNode();
            node.Text = "此项无子结点";
            node.SelectAction = TreeNodeSelectAction.None;
            selNode.ChildNodes.Add(node);
        }
        selNode.ExpandAll();
    }
    #endregion
    #region 题库->来源
    /// <summary>
    /// Lists every source in Sortid order with no filter in the query; F_TKID, set just before by
    /// AddOfNodes, is passed along to db.CreateDataTable.
    /// </summary>
    private void AddNodesOfSource(TreeNode selNode) {
        TreeNode node;
        string strSQL = "Select Srcid,Source FROM Source ORDER BY Sortid";
        DataTable dt = db.CreateDataTable(strSQL, F_TKID);
        if (dt.Rows.Count>0) {
            foreach (DataRow drw in dt.Rows) {
                node = new TreeNode();
                node.Text = "&nbsp;" + drw[CONST_SOURCE].ToString();
                node.Value = CONST_SOURCE + "_" + drw["Srcid"].ToString();
                node.ImageUrl = "~/image/folder.gif";
                node.ToolTip = "来源";
                selNode.ChildNodes.Add(node);
            }
        } else {
            node = new TreeNode();
            node.Text = "此项无子结点";
            node.SelectAction = TreeNodeSelectAction.None;
            selNode.ChildNodes.Add(node);
        }
        selNode.ExpandAll();
    }
    #endregion
    #region 来源->科目
    /// <summary>
    /// With a Srcid, lists only subjects that have at least one chapter in that source; Srcid "5"
    /// gives the subquery condition Srcid=5. With "" every subject is listed, with no ORDER BY.
    /// </summary>
    private void AddNodesOfSubject(TreeNode selNode, string Srcid, string url) {
        TreeNode node;
        string strSQL;
        if (Srcid != "") {
            strSQL = "SELECT Sbjid,Subject FROM Subject WHERE Sbjid in (SELECT DISTINCT Sbjid FROM Chapter WHERE Srcid={0}) ORDER BY Sortid";
            int srcidValue;
            int.TryParse(Srcid, out srcidValue);
            strSQL=string.Format(strSQL,srcidValue);
        } else {
            strSQL = "SELECT Sbjid,Subject FROM Subject";
        }
        DataTable dt = db.CreateDataTable(strSQL, F_TKID);
        if (dt.Rows.Count > 0) {
            string Sbjid;
            foreach (DataRow drw in dt.Rows) {
                Sbjid = drw["Sbjid"].ToString();
                node = new TreeNode();
                node.Text = "&nbsp;" + drw[CONST_SUBJECT].ToString();
                node.Value = CONST_SUBJECT + "_" + Sbjid;
                node.ImageUrl = "~/image/folder.gif";
                node.ToolTip = "科目";
                if (url != "") {
                    node.ImageUrl = "~/image/file.gif";
                    // F_TKID here is the bank id stored when the bank node was clicked.
                    node.NavigateUrl = url + "?TKID=" + F_TKID + "&Sbjid=" + Sbjid + "&Name=" + Server.UrlEncode(drw[CONST_SUBJECT].ToString());
                    node.Target = "right";
                }
                selNode.ChildNodes.Add(node);
            }
        } else {
            node = new TreeNode();
            node.Text = "此项无子结点";
            node.SelectAction = TreeNodeSelectAction.None;
            selNode.ChildNodes.Add(node);
        }
        selNode.ExpandAll();
    }
    #endregion
    #region 科目->章节
    /// <summary>
    /// Sbjid is formatted into the SQL after TryParse, while the source comes from F_Srcid as a
    /// parameter, so the source must have been picked earlier in the same tree.
    /// </summary>
    private void AddNodesOfChapter(TreeNode selNode, string Sbjid, string url) {
        TreeNode node;
        // Only the chapters of the picked source, as in the subject list above.
        string strSQL = "SELECT Cptid,Chapter FROM Chapter WHERE Sbjid={0} AND Srcid=@Srcid ORDER BY Sortid";
        int sbjidValue;
        int.TryParse(Sbjid, out sbjidValue);
        strSQL=string.Format(strSQL,sbjidValue);
        DataTable dt = db.CreateDataTable(strSQL, F_TKID, new SqliteParameter("@Srcid", F_Srcid));
        if (dt.Rows.Count > 0) {
            string Cptid;
            foreach (DataRow drw in dt.Rows) {
                // DataRow lookup by column name falls back to a case-insensitive match, so "CptID"
                // finds the Cptid column.
                Cptid = drw["CptID"].ToString();
                node = new TreeNode();
                node.Text = "&nbsp;" + drw["Chapter"].ToString();
                node.Value = CONST_CHAPTER + "_" + Cptid;
                // Chapters are always leaves: they get the file icon even when no url is given.
                node.ImageUrl = "~/image/file.gif";
                node.ToolTip = "章节";
                if (url != "") {
                    node.NavigateUrl = url + "?TKID=" + F_TKID + "&Srcid=" + F_Srcid + "&Sbjid=" + Sbjid + "&Cptid=" + Cptid + "&Name=" + Server.UrlEncode(drw["Chapter"].ToString());
                    node.Target = "right";
                }
                selNode.ChildNodes.Add(node);
            }
        } else {
            node = new TreeNode();
            node.Text = "此项无子结点";
            node.SelectAction = TreeNodeSelectAction.None;
            selNode.ChildNodes.Add(node);
        }
        selNode.ExpandAll();
    }
    #endregion
    #region 添加子结点
    /// <summary>
    /// Chooses the next level from GoUrl and the clicked prefix. With Admin_TK_Test_Manage.aspx,
    /// clicking "TK_7" sets F_TKID=7 and adds sources, "Source_2" sets F_Srcid=2 and adds subjects
    /// without links, and "Subject_4" adds linked chapters. For the subject, source and style pages
    /// the banks are already links, so only class nodes expand. Any other GoUrl or prefix adds
    /// nothing.
    /// </summary>
    private void AddOfNodes(TreeNode selNode) {
        selNode.ImageUrl = "~/image/folderOpen.gif";
        string url=ViewState["GoUrl"].ToString();
        string[] tmpNodes = selNode.Value.Split(new char[] { '_' });
        if (url == "Admin_TK_Subject_Manage.aspx") {
            if (tmpNodes[0] == CONST_TKCLASS) {       //题库分类->题库->科目
                AddNodesOfTK(selNode, tmpNodes[1], url);
            }
        } else if (url == "Admin_TK_Source_Manage.aspx") {
            if (tmpNodes[0] == CONST_TKCLASS) {       //题库分类->题库->来源
                AddNodesOfTK(selNode, tmpNodes[1], url);
            }
        } else if (url == "Admin_TK_Style_Manage.aspx") {
            if (tmpNodes[0] == CONST_TKCLASS) {       //题库分类->题库->题型
                AddNodesOfTK(selNode, tmpNodes[1], url);
            }
        } else if (url == "Admin_TK_Chapter_Manage.aspx") {
            if (tmpNodes[0] == CONST_TKCLASS) {       //题库分类->题库->科目
                AddNodesOfTK(selNode, tmpNodes[1], "");
            } else if (tmpNodes[0] == CONST_TK) {     //题库->科目->章节
                // Kept so the subject links built next can carry the bank id.
                F_TKID=int.Parse(tmpNodes[1]);
                AddNodesOfSubject(selNode, "", url);
            }
        } else if (url == "Admin_TK_Test_Manage.aspx") {
            if (tmpNodes[0] == CONST_TKCLASS) {       //题库分类->题库->来源
                AddNodesOfTK(selNode, tmpNodes[1], "");
            } else if (tmpNodes[0] == CONST_TK) {     //题库->来源->科目->章节
                F_TKID = int.Parse(tmpNodes[1]);
                AddNodesOfSource(selNode);
            } else if (tmpNodes[0] == CONST_SOURCE) {
                F_Srcid = int.Parse(tmpNodes[1]);
                AddNodesOfSubject(selNode, tmpNodes[1], "");
            } else if (tmpNodes[0] == CONST_SUBJECT) {
                F_Sbjid = int.Parse(tmpNodes[1]);
                AddNodesOfChapter(selNode, tmpNodes[1], url);
            }
        }
    }
    #endregion
    #region 折叠其它分支
    /// <summary>
    /// Resets the icons of the selected node's siblings, or of all roots for a root, collapses the
    /// whole tree, then re-expands the selected node and every ancestor up to the root with
    /// open-folder icons.
    /// </summary>
    private void CollapsedOtherNodes(TreeNode selNode) {
        TreeNode parNode = selNode.Parent;
        if(parNode==null) {
            foreach (TreeNode node in TreeView1.Nodes) {
                node.ImageUrl = "~/image/folder.gif";
            }
        } else {
            foreach (TreeNode node in selNode.Parent.ChildNodes) {
                node.ImageUrl = "~/image/folder.gif";
            }
        }
        foreach (TreeNode node in TreeView1.Nodes) {
            node.CollapseAll();
        }
        selNode.ImageUrl = "~/image/folderOpen.gif";
        selNode.Expand();
        while (parNode!=null) {
            parNode.ImageUrl = "~/image/folderOpen.gif";
            parNode.Expand();
            parNode = parNode.Parent;
        }
    }
    #endregion
    protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e) {
        TreeNode selNode = TreeView1.SelectedNode;
        // Clearing first makes a second click reload the children instead of appending a duplicate
        // set.
        selNode.ChildNodes.Clear();
        AddOfNodes(selNode);
        // Runs after the children are added, so the selected node and its path end up expanded
        // while every other branch is collapsed.
        CollapsedOtherNodes(selNode);
    }
}
