<%@ Application Inherits="Onlineexam.Global" Language="C#" %>
