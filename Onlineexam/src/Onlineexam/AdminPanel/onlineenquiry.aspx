<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.AdminPanel.onlineenquiry" Title="Enquiries" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Online Enquiries</h2>
  <asp:GridView ID="GridView1" runat="server" EmptyDataText="No enquiries." />
</asp:Content>
