<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.AdminPanel.WebForm10" Title="Upload Files" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Upload files (.xls, .xlsx, .pdf, .txt; up to 10, each under 1 MB)</h2>
  <asp:FileUpload ID="fileuplaod1" runat="server" AllowMultiple="true" />
  <asp:Button ID="button1" runat="server" Text="Upload" OnClick="button1_Click" /><br />
  <asp:Label ID="label1" runat="server" /><br />
  <asp:Label ID="labbel2" runat="server" /><br />
  <asp:Label ID="label3" runat="server" />
</asp:Content>
