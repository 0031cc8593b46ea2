<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.AdminPanel.WebForm5" Title="Merit List" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2><span id="span1" runat="server">Merit List</span></h2>
  <p>Course: <asp:DropDownList ID="ddlcourse" runat="server" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="ddlcourse" Operator="NotEqual" ValueToCompare="Select" ErrorMessage="Choose the course" /></p>
  <p>Merit marks: <asp:TextBox ID="txtMarks" runat="server" /></p>
  <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
  <uc1:MessageBox ID="popmsg" runat="server" />
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
      OnRowDeleting="GridView1_RowDeleting" OnRowEditing="GridView1_RowEditing" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="coursenm" HeaderText="Course" />
      <asp:BoundField DataField="Merit_marks" HeaderText="Merit marks" />
    </Columns>
  </asp:GridView>
</asp:Content>
