<%@ Page Language="C#" MasterPageFile="~/Admin/Student/Student.Master" AutoEventWireup="true" Inherits="Onlineexam.Student.Default" Title="My Exams" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h3>Today's exams</h3>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand" EmptyDataText="No exam today.">
    <Columns>
      <asp:BoundField DataField="Exam" HeaderText="Exam" />
      <asp:BoundField DataField="ExamTime" HeaderText="Time" />
      <asp:BoundField DataField="Duration" HeaderText="Minutes" />
      <asp:TemplateField><ItemTemplate><asp:Button ID="btnstart" runat="server" Text="Start" CommandName="Start" CommandArgument='<%# Eval("ExamId") %>' /></ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
</asp:Content>
