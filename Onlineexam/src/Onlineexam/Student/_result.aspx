<%@ Page Language="C#" AutoEventWireup="true" Inherits="RALVINIX.Student._result" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Result</title></head>
<body>
<form id="form1" runat="server">
  <asp:Panel ID="Panel1" runat="server">
    <h3>Result <asp:Label ID="lblexname" runat="server" /></h3>
    <table border="1">
      <tr><td>Reg. No.</td><td><asp:Label ID="lblregno" runat="server" /></td><td>Name</td><td><asp:Label ID="lblname" runat="server" /></td></tr>
      <tr><td>Father's Name</td><td><asp:Label ID="lblfname" runat="server" /></td><td>Date of Birth</td><td><asp:Label ID="lbldob" runat="server" /></td></tr>
      <tr><td>Course</td><td><asp:Label ID="lblcourse" runat="server" /></td><td>Exam Date</td><td><asp:Label ID="lblexdate" runat="server" /> <asp:Label ID="lblextime" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="GridView1" runat="server" />
    <table border="1">
      <tr><td>Full Marks</td><td><asp:Label ID="lblfmarks" runat="server" /></td><td>Marks Obtained</td><td><asp:Label ID="lblmobtain" runat="server" /></td></tr>
    </table>
    <p><asp:Label ID="lblresultmsg" runat="server" /></p>
  </asp:Panel>
  <asp:Button ID="Button1" runat="server" Text="Download PDF" OnClick="btnExport_Click" />
  <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Student/Default.aspx" Text="Back" />
</form>
</body>
</html>
