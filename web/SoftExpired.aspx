<%@ Page Language="C#" Inherits="SoftExpired" %>
<html>
<head><title>软件已过期</title></head>
<body>
<p align="center"><b>本软件的使用期限已过，请与开发单位联系。</b></p>
</body>
</html>
