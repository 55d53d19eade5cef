<%@ Page Language="C#" Inherits="User_Left" %>
<html>
<head><title>菜单</title></head>
<body>
<form id="form1" runat="server">
<p><a href="User_ExamLog.aspx" target="main">成绩列表</a></p>
<p><asp:LinkButton ID="btnLogOut" runat="server" Text="退出" OnClick="btnLogOut_Click" /></p>
</form>
</body>
</html>
