<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.ChangePassword" Title="Change Password" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <span id="span1" runat="server"></span>
  <asp:ChangePassword ID="ChangePassword1" runat="server" OnChangingPassword="ChangePassword1_ChangingPassword" />
  <asp:Label ID="lblMessage" runat="server" />
</asp:Content>
