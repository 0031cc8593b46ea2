<%@ Page Language="C#" MasterPageFile="~/Admin/Student/Student.Master" AutoEventWireup="true" Inherits="Onlineexam.Student.ExamNotice" Title="Exam Notice" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:Repeater ID="Repeater1" runat="server">
    <ItemTemplate>
      <h3><%# Eval("Exam") %></h3>
      <p>Date: <%# Eval("ExamDate", "{0:dd-MM-yyyy}") %> | Time: <%# Eval("ExamTime") %> | Duration: <%# Eval("Duration") %> minutes</p>
      <p>Questions: <%# Eval("Noofqus") %> | Total marks: <%# Eval("TotalMarks") %> | Pass mark: <%# Eval("PassMark") %>% | Centre: <%# Eval("ExamCenter") %></p>
      <div><%# Eval("Notice") %></div>
    </ItemTemplate>
  </asp:Repeater>
  <input type="checkbox" id="exam_chkbox" runat="server" /> I have read the instructions.
  <asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="Please accept the instructions." />
  <asp:Button ID="Button1" runat="server" Text="Start Exam" OnClick="Button1_Click" />
</asp:Content>
