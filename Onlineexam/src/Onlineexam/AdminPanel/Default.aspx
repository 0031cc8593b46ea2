<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="adm_Default" Title="Dashboard" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Dashboard</h2>
  <p>Questions: <asp:Label ID="txttotque" runat="server" /></p>
  <p>Exams: <asp:Label ID="txttotexam" runat="server" /></p>
  <p>Subjects: <asp:Label ID="txttotsub" runat="server" /></p>
  <p>Students: <asp:Label ID="txttotstu" runat="server" /></p>
</asp:Content>
