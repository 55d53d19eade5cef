<%@ Page Language="C#" Inherits="Admin_About" %>
<html>
<head><title>关于</title></head>
<body>
<form id="form1" runat="server">
<table id="tableExamLog" runat="server" align="center" border="1" cellspacing="0" cellpadding="5">
  <tr><td>软件名称：</td><td><asp:Label ID="lblAppName" runat="server" /></td></tr>
  <tr><td>开发单位：</td><td><asp:Label ID="lblCompany" runat="server" /></td></tr>
  <tr><td>电　　话：</td><td><asp:Label ID="lblTel" runat="server" /></td></tr>
  <tr><td>Q　　Q：</td><td><asp:Label ID="lblQQ" runat="server" /></td></tr>
  <tr><td>电子邮件：</td><td><asp:Literal ID="ltEmail" runat="server" /></td></tr>
  <tr><td>网　　址：</td><td><asp:Literal ID="ltHomePage" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
