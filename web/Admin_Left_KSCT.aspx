<%@ Page Language="C#" Inherits="Admin_Left_KSCT" %>
<html>
<head><title>菜单</title></head>
<body>
<form id="form1" runat="server">
<p><b>题库管理</b></p>
<p><a href="Admin_TK_Index.aspx?GoUrl=Admin_TK_Source_Manage.aspx" target="main">来源管理</a></p>
<p><a href="Admin_TK_Index.aspx?GoUrl=Admin_TK_Subject_Manage.aspx" target="main">科目管理</a></p>
<p><a href="Admin_TK_Index.aspx?GoUrl=Admin_TK_Style_Manage.aspx" target="main">题型管理</a></p>
<p><a href="Admin_TK_Index.aspx?GoUrl=Admin_TK_Chapter_Manage.aspx" target="main">章节管理</a></p>
<p><a href="Admin_TK_Index.aspx?GoUrl=Admin_TK_Test_Manage.aspx" target="main">试题管理</a></p>
<p><a href="Admin_About.aspx" target="main">关于</a></p>
<p><asp:LinkButton ID="btnLogOut" runat="server" Text="退出" OnClick="btnLogOut_Click" /></p>
</form>
</body>
</html>
