<%@ Page Language="C#" Inherits="Light" %>
<html>
<head><title>Light</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
