<%@ Page Language="C#" AutoEventWireup="true" Inherits="RALVINIX.Student.WebForm2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Question preview</title></head>
<body>
<form id="form1" runat="server">
  <asp:Repeater ID="rep_question" runat="server" OnItemDataBound="rep_question_ItemDataBound">
    <ItemTemplate>
      (<asp:Label ID="lblquesoption" runat="server" />)
      <asp:Label ID="Label2" runat="server" Text='<%# Eval("QuestionId") %>' Visible="false" />
      <asp:Label ID="lblnoofans" runat="server" Text='<%# Eval("Noofanswer") %>' Visible="false" />
      <asp:Label ID="lblquestype" runat="server" Text='<%# Eval("Type") %>' Visible="false" />
      <asp:Label ID="lblparaid" runat="server" Text='<%# Eval("ParagraphId") %>' Visible="false" />
      <asp:Label ID="lblparagraph" runat="server" Visible="false" />
      <p><asp:Label ID="lblques" runat="server" Text='<%# Eval("Question") %>' Visible="false" /><asp:Image ID="Image1" runat="server" Visible="false" /></p>
      <asp:RadioButtonList ID="RadioButtonList1" runat="server" />
      <asp:CheckBoxList ID="CheckBoxList1" runat="server" />
    </ItemTemplate>
  </asp:Repeater>
  <asp:Button ID="btnbprev" runat="server" Text="Previous" />
  <asp:Button ID="btnbmark" runat="server" Text="Mark for Review" />
  <asp:Button ID="btnbnex" runat="server" Text="Next" OnClick="btnbnex_Click" />
  <asp:Button ID="btnfinish" runat="server" Text="Finish" />
</form>
</body>
</html>
