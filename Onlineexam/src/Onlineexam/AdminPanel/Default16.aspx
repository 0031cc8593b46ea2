<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="admin_Default16" Title="SMS Balance" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:Panel ID="Panel1" runat="server">
    SMS balance: <asp:Label ID="Label2" runat="server" />
    <asp:Label ID="Label1" runat="server" ForeColor="Red" />
  </asp:Panel>
</asp:Content>
