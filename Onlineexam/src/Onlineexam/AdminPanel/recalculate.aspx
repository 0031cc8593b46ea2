<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="RALVINIX.AdminPanel.recalculate" Title="Recalculate" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <uc1:MessageBox ID="popmsg" runat="server" />
  Exam: <asp:DropDownList ID="ddlexam" runat="server" OnSelectedIndexChanged="ddlexam_SelectedIndexChanged" />
  Reg. No.: <asp:TextBox ID="txtregno" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="Recalculate" OnClick="Button1_Click" />
  <p><asp:Label ID="Label1" runat="server" /></p>
  <asp:GridView ID="GridView1" runat="server" />
  <asp:GridView ID="GridView2" runat="server" />
</asp:Content>
