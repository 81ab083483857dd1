<%@ Application Codebehind="Global.asax.cs" Inherits="FormsConfig.MvcApplication" Language="C#" %>
