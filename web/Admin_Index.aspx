<%@ Page Language="C#" %>
<html>
<head><title>华康医学考试系统　管理</title></head>
<frameset cols="160,*" frameborder="1">
  <frame name="left" src="Admin_Left_KSCT.aspx" noresize />
  <frame name="main" src="Admin_About.aspx" />
</frameset>
</html>
