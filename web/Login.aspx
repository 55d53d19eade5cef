<%@ Page Language="C#" Inherits="Login" %>
<html>
<head><title>考试系统登录</title></head>
<body>
<form id="form1" runat="server">
<table align="center">
  <tr><td colspan="2" align="center"><b>华康医学考试系统</b></td></tr>
  <tr><td>用户编号：</td><td><asp:TextBox ID="txtUserNo" runat="server" /></td></tr>
  <tr><td>密　　码：</td><td><asp:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></td></tr>
  <tr><td colspan="2" align="center"><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /></td></tr>
</table>
</form>
</body>
</html>
