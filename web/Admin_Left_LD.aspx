<%@ Page Language="C#" Inherits="Admin_Left_LD" %>
<html>
<head><title>菜单</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Admin_About.aspx" target="main">关于</a></p>
<p><asp:LinkButton ID="btnLogOut" runat="server" Text="退出" OnClick="btnLogOut_Click" /></p>
</form>
</body>
</html>
