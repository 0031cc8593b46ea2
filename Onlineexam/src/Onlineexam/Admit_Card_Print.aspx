<%@ Page Language="C#" AutoEventWireup="true" Inherits="Onlineexam.Admit_Card_Print" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Admit Card</title></head>
<body>
<form id="form1" runat="server">
  <asp:Panel ID="Panel1" runat="server">
    <h3>Admit Card <asp:Label ID="lblophase" runat="server" /> (Office copy)</h3>
    Name: <asp:Label ID="office_lblapplicantnm" runat="server" /><br />
    Father's name: <asp:Label ID="office_lblfathername" runat="server" /><br />
    Father's occupation: <asp:Label ID="office_lblfatheroccu" runat="server" /><br />
    Course: <asp:Label ID="office_lblcoursenm" runat="server" /><br />
    Date of birth: <asp:Label ID="office_lbldob" runat="server" /><br />
    Exam date: <asp:Label ID="office_lblexamdt" runat="server" /><br />
    Exam centre: <asp:Label ID="office_lblexamcentre" runat="server" /><br />
    Reg. no.: <asp:Label ID="office_lblregno" runat="server" /><br />
    Time: <asp:Label ID="office_lbltime" runat="server" />
    <h3>Admit Card <asp:Label ID="Label2" runat="server" /> (Applicant copy)</h3>
    Name: <asp:Label ID="applicant_lblapplicantnm" runat="server" /><br />
    Father's name: <asp:Label ID="applicant_lblfathername" runat="server" /><br />
    Father's occupation: <asp:Label ID="applicant_lblfatheroccu" runat="server" /><br />
    Course: <asp:Label ID="applicant_lblcoursenm" runat="server" /><br />
    Date of birth: <asp:Label ID="applicant_lbldob" runat="server" /><br />
    Exam date: <asp:Label ID="applicant_lblexamdt" runat="server" /><br />
    Exam centre: <asp:Label ID="applicant_lblexamcentre" runat="server" /><br />
    Reg. no.: <asp:Label ID="applicant_lblregno" runat="server" /><br />
    Time: <asp:Label ID="applicant_lbltime" runat="server" /><br />
    <asp:Button ID="btmprint" runat="server" Text="Print" OnClick="btmprint_Click" />
  </asp:Panel>
  <asp:Panel ID="pnlmsg" runat="server">No admit card to show.</asp:Panel>
</form>
</body>
</html>
