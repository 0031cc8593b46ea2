<%@ Page Language="C#" AutoEventWireup="true" Inherits="Onlineexam.admitcard" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Admit Card</title></head>
<body>
<form id="form1" runat="server">
  <asp:Panel ID="Panel1" runat="server">
    <h3>Admit Card <asp:Label ID="lblexname" runat="server" /></h3>
    <asp:Image ID="photo" runat="server" /><br />
    Reg. no.: <asp:Label ID="lblregno" runat="server" /><br />
    Name: <asp:Label ID="lblname" runat="server" /><br />
    Father's name: <asp:Label ID="lblfname" runat="server" /><br />
    Date of birth: <asp:Label ID="lbldob" runat="server" /><br />
    Exam date: <asp:Label ID="lblexdate" runat="server" /><br />
    Exam time: <asp:Label ID="lblextime" runat="server" />
  </asp:Panel>
  <asp:Button ID="Button1" runat="server" Text="Download PDF" OnClick="btnExport_Click" />
  <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Student/Default.aspx" Text="Back" />
</form>
</body>
</html>
