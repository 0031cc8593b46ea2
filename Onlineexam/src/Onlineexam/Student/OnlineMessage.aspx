<%@ Page Language="C#" MasterPageFile="~/Admin/Student/Student.Master" AutoEventWireup="true" Inherits="Onlineexam.Student.OnlineMessage" Title="Write to Admin" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:HyperLink ID="quickcompose" runat="server" NavigateUrl="~/Student/StudentInbox.aspx">Inbox</asp:HyperLink> <asp:Label ID="lblnew" runat="server" />
  <asp:Panel ID="Panel1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
      <uc1:MessageBox ID="popmsg" runat="server" />
      To: <asp:Label ID="lblteachernm" runat="server" Text="ADMIN" /> <asp:Label ID="lblteacherid" runat="server" /><br />
      Subject: <asp:TextBox ID="txtsubject" runat="server" /><br />
      Message: <asp:TextBox ID="txtquestion" runat="server" TextMode="MultiLine" /><br />
      <asp:Button ID="btnsend" runat="server" Text="Send" OnClick="btnsend_Click" />
    </ContentTemplate></asp:UpdatePanel>
  </asp:Panel>
</asp:Content>
