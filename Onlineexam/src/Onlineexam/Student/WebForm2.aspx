<%@ Page Language="C#" MasterPageFile="~/Admin/Student/Student.Master" AutoEventWireup="true" Inherits="Onlineexam.Student.WebForm2" Title="Admit Card" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:Panel ID="pnlPerson" runat="server">
    <h3>Admit Card</h3>
    Exam date: <asp:Label ID="lblexamdate" runat="server" /><br />
    Exam time: <asp:Label ID="lblexamtime" runat="server" /><br />
    <asp:DetailsView ID="DetailsView1" runat="server" />
  </asp:Panel>
  <asp:Button ID="btnExport" runat="server" Text="Download PDF" OnClick="btnExport_Click" />
</asp:Content>
