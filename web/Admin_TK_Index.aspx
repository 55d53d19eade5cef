<%@ Page Language="C#" Inherits="Admin_TK_Index" %>
<html>
<head><title><asp:Literal ID="ltlTitle" runat="server" /></title></head>
<frameset id="frame" runat="server" cols="220,*" frameborder="1"></frameset>
</html>
