<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.AdminPanel.onlinetestinfo2" Title="Test Schedule" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2>Online Test Schedule</h2>
    <p>Test date: <asp:TextBox ID="txttestdt" runat="server" />
      <cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txttestdt" Format="dd-MM-yyyy" /></p>
    <p>Test time: <asp:TextBox ID="txttime" runat="server" /></p>
    <p>Last date: <asp:TextBox ID="txtlastdt" runat="server" />
      <cc1:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtlastdt" Format="dd-MM-yyyy" /></p>
    <p>Test name: <asp:TextBox ID="txttestnm" runat="server" /></p>
    <p>Test fee: <asp:TextBox ID="txttestfee" runat="server" /></p>
    <p>For class: <asp:TextBox ID="txttestclass" runat="server" /></p>
    <p><asp:CheckBox ID="CheckBox1" runat="server" Text="Active" /></p>
    <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
        OnRowDeleting="GridView1_RowDeleting" OnRowEditing="GridView1_RowEditing" OnRowDataBound="GridView1_RowDataBound">
      <Columns>
        <asp:BoundField DataField="testname" HeaderText="Test" />
        <asp:BoundField DataField="tdate" HeaderText="Date" />
        <asp:BoundField DataField="ttime" HeaderText="Time" />
        <asp:BoundField DataField="ldate" HeaderText="Last date" />
        <asp:BoundField DataField="testfee" HeaderText="Fee" />
        <asp:BoundField DataField="forclass" HeaderText="Class" />
        <asp:BoundField DataField="status" HeaderText="Status" />
        <asp:TemplateField><ItemTemplate>
          <asp:LinkButton ID="lnkedit" runat="server" Text="Edit" CommandName="edit" CommandArgument='<%# Eval("srno") %>' />
        </ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
