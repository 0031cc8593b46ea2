<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.AdminPanel.pattern2" Title="Upload Result" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Upload result (.xls/.xlsx)</h2>
  <asp:FileUpload ID="FileUpload1" runat="server" />
  <asp:Button ID="btnsubmit" runat="server" Text="Upload" OnClick="Upload" />
  <div id="msg1" runat="server" visible="false">Result uploaded.</div>
</asp:Content>
