<%@ Page Language="C#" Inherits="Admin_TK_Left" %>
<html>
<head><title>题库</title></head>
<body>
<form id="form1" runat="server">
<asp:TreeView ID="TreeView1" runat="server" OnSelectedNodeChanged="TreeView1_SelectedNodeChanged" />
</form>
</body>
</html>
