<%@ Page Language="C#" AutoEventWireup="true" Inherits="Onlineexam.DefaultNew" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Online Exam - Login</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" />
  <fieldset><legend>Login</legend>
    Id: <asp:TextBox ID="txtusername" runat="server" />
    Password: <asp:TextBox ID="txtpassword" runat="server" TextMode="Password" />
    <asp:Button ID="btn" runat="server" Text="Login" OnClick="btn_Click" />
  </fieldset>
  <fieldset><legend>Student Login</legend>
    Id: <asp:TextBox ID="txtusername2" runat="server" />
    Password: <asp:TextBox ID="txtpassword2" runat="server" TextMode="Password" />
    <asp:Button ID="Button1" runat="server" Text="Login" OnClick="btn_Click" />
  </fieldset>
</form>
</body>
</html>
