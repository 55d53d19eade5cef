<%@ Page Language="C#" Inherits="User_ExamLog" %>
<html>
<head><title>成绩列表</title></head>
<body>
<form id="form1" runat="server">
<table id="tblTest" runat="server" width="100%" border="1" cellspacing="0" cellpadding="3">
  <tr><td colspan="10" align="center"><b><asp:Label ID="lblExamName" runat="server" /></b></td></tr>
  <tr><td colspan="10" align="right"><asp:Literal ID="lt_MultiPage" runat="server" /></td></tr>
  <tr><td colspan="10" height="1"></td></tr>
  <tr align="center">
    <th>编号</th><th>试卷名称</th><th>登录IP</th><th>开始时间</th><th>结束时间</th>
    <th>总分</th><th>得分</th><th>命题方式</th><th>未考原因</th><th>答题情况</th>
  </tr>
</table>
</form>
</body>
</html>
