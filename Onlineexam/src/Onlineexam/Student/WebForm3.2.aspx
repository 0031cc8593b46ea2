<%@ Page Language="C#" MasterPageFile="~/Admin/Student/Student.Master" AutoEventWireup="true" Inherits="RALVINIX.Student.WebForm3" Title="Answer Review" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="Gridview1_RowBound">
    <Columns>
      <asp:TemplateField HeaderText="Question">
        <ItemTemplate>
          <asp:Label ID="lbltype" runat="server" Text='<%# Eval("Type") %>' Visible="false" />
          <asp:Label ID="lblQuestion" runat="server" Text='<%# Eval("Question") %>' />
          <asp:Image ID="Image1" runat="server" Visible="false" />
          <asp:Label ID="lblnoofoption" runat="server" Text='<%# Eval("NoofOption") %>' Visible="false" />
          <asp:Label ID="lblNoofanswer" runat="server" Text='<%# Eval("Noofanswer") %>' Visible="false" />
        </ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="Opt" HeaderText="Your Answer" />
      <asp:BoundField DataField="Status" HeaderText="Status" />
      <asp:BoundField DataField="Answers" HeaderText="Correct Answer" />
    </Columns>
  </asp:GridView>
</asp:Content>
