<%@ Page Language="C#" AutoEventWireup="true" Inherits="result_new" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>All Results</title></head>
<body>
<form id="form1" runat="server">
  <asp:Repeater ID="rep" runat="server">
    <ItemTemplate>
      <h4><asp:Label ID="lblregno" runat="server" Text='<%# Eval("regno") %>' /> <%# Eval("name") %></h4>
      <asp:GridView ID="grdVw" runat="server" />
    </ItemTemplate>
  </asp:Repeater>
</form>
</body>
</html>
