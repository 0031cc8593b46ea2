<%@ Page Language="C#" MasterPageFile="~/Admin/Student/Student.Master" AutoEventWireup="true" Inherits="Onlineexam.Student.Student_Report" Title="Report" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <script type="text/javascript">function load() { }</script>
  <h3>Exam report</h3>
  <asp:GridView ID="gv1" runat="server" />
  <p>Total questions: <asp:Label ID="lbltotalques" runat="server" /> | Answered: <asp:Label ID="lblanswerd" runat="server" /> | Not answered: <asp:Label ID="lblnotans" runat="server" /></p>
  <p>Marks: <asp:Label ID="lblfinalmark" runat="server" /> of <asp:Label ID="lbltotalmark" runat="server" /></p>
</asp:Content>
