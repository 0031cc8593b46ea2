<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.AdminPanel.uploadstudentdetails" Title="Upload Students" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Upload student details (.xls/.xlsx)</h2>
  <asp:FileUpload ID="FileUpload1" runat="server" />
  <asp:Button ID="btnsubmit" runat="server" Text="Upload" OnClick="Upload" />
  <div id="msg" runat="server" visible="false">Students uploaded.</div>
</asp:Content>
