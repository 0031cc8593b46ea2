<%@ Page Language="C#" MasterPageFile="~/Admin/Student/Student.Master" AutoEventWireup="true" Inherits="Onlineexam.Student.AdmitCard" Title="Admit Card" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:Panel ID="Panel1" runat="server">
    <h3><asp:Label ID="Label1" runat="server" Text="Admit Card" /></h3>
    Exam date: <asp:Label ID="lblexamdt" runat="server" /><br />
    Exam time: <asp:Label ID="lblexamtime" runat="server" /><br />
    Reg. no.: <asp:Label ID="lblRegid" runat="server" /><br />
    Name: <asp:Label ID="lblnm" runat="server" /><br />
    Father's name: <asp:Label ID="lblfathernm" runat="server" /><br />
    Date of birth: <asp:Label ID="lbldob" runat="server" /><br />
    Address: <asp:Label ID="lbladdress" runat="server" /><br />
    Subject: <asp:Label ID="lblsubject1" runat="server" />
  </asp:Panel>
  <asp:Button ID="Button1" runat="server" Text="Download PDF" OnClick="Button1_Click" />
</asp:Content>
