<%@ Page Language="C#" Inherits="Admin_GetUserName" %>
