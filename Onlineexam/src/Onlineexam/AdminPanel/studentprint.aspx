<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.AdminPanel.studentprint" Title="Registration Slip" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h3>Registration Slip</h3>
  Test: <asp:Label ID="lbltest" runat="server" /><br />
  Reg. No.: <asp:Label ID="lblreg" runat="server" /><br />
  Applied on: <asp:Label ID="lbldt" runat="server" /><br />
  Name: <asp:Label ID="lblstname" runat="server" /><br />
  Father: <asp:Label ID="lblfathname" runat="server" /><br />
  Contact: <asp:Label ID="lblcon" runat="server" /><br />
  Address: <asp:Label ID="lbladd" runat="server" /><br />
  School: <asp:Label ID="lblschool" runat="server" /><br />
  CGPA: <asp:Label ID="lblcgpa" runat="server" /><br />
  Class: <asp:Label ID="lblclass" runat="server" /><br />
  Course: <asp:Label ID="lblcrs" runat="server" /><br />
  <asp:Button ID="Button1" runat="server" Text="Print" OnClick="Button1_Click" OnClientClick="window.print();return false;" />
  <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/AdminPanel/WebForm8.aspx" Text="Back" />
</asp:Content>
