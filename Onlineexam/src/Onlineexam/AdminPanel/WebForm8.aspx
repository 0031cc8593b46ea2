<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.AdminPanel.WebForm8" Title="Students by Category" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  Category: <asp:DropDownList ID="ddlcategory" runat="server" AutoPostBack="true">
    <asp:ListItem>General</asp:ListItem><asp:ListItem>OBC</asp:ListItem><asp:ListItem>SC</asp:ListItem><asp:ListItem>ST</asp:ListItem>
  </asp:DropDownList><br />
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="No students found">
    <Columns>
      <asp:TemplateField HeaderText="Reg. No."><ItemTemplate><asp:Label ID="lblUserid" runat="server" Text='<%# Eval("id") %>' /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="name" HeaderText="Name" />
      <asp:BoundField DataField="MobileNo" HeaderText="Mobile" />
      <asp:TemplateField><ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text="Print" OnClick="LinkButton1_Click" /></ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
</asp:Content>
