<%@ Page Language="C#" Inherits="User_Index" %>
<html>
<head><title>华康医学考试系统</title></head>
<frameset cols="160,*" frameborder="1">
  <frame name="left" src="User_Left.aspx" noresize />
  <frame name="main" src="User_ExamLog.aspx" />
</frameset>
</html>
