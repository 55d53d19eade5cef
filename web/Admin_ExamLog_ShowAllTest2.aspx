<%@ Page Language="C#" Inherits="Admin_ExamLog_ShowAllTest2" %>
<html>
<head>
<title>试卷及答案</title>
<script type="text/javascript">
// Shows in tdShowTest how a choice question looks in layout n (0: options on one line, 1: one a line).
function ShowTest(n) {
    var options = ["A．选项一", "B．选项二", "C．选项三", "D．选项四", "E．选项五"];
    document.getElementById("tdShowTest").innerHTML = "1．这是一道单选题的题干<br>" +
        (n == 0 ? options.join("　") + "<br>" : options.join("<br>") + "<br>");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<table id="tbSelect" runat="server" align="center" border="1" cellspacing="0" cellpadding="5">
  <tr><td><b>请选择试卷的版式：</b>
    <asp:RadioButtonList ID="rdBtnLines" runat="server">
      <asp:ListItem Value="0">选项在一行</asp:ListItem>
      <asp:ListItem Value="1">选项每项一行</asp:ListItem>
    </asp:RadioButtonList></td></tr>
  <tr><td id="tdShowTest" runat="server" height="120"></td></tr>
  <tr><td align="center"><asp:Button ID="btnLine" runat="server" Text="显示试卷" OnClick="btnLine_Click" /></td></tr>
</table>
<table id="tblTest" runat="server" width="100%" style="display:none">
  <tr><td align="center"><h2><asp:Label ID="lblCaption" runat="server" /></h2></td></tr>
  <tr><td><asp:Literal ID="ltUserName" runat="server" />姓名：________　考号：________　得分：________</td></tr>
  <tr><td><asp:Literal ID="ltTest" runat="server" /></td></tr>
  <tr><td><asp:Literal ID="ltAnswer" runat="server" /></td></tr>
</table>
<div id="divButton" runat="server" align="center" style="display:none">
  <asp:Button ID="btnExport2Word" runat="server" Text="导出到Word" OnClick="btnExport2Word_Click" />
</div>
</form>
</body>
</html>
