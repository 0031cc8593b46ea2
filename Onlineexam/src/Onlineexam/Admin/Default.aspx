<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.Default" Title="Admin" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server" />
