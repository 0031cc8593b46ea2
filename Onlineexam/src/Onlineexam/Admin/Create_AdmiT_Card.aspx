<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.Create_AdmiT_Card" Title="Correspondence" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <span id="span1" runat="server">Correspondence</span><br />
  <uc1:MessageBox ID="popmsg" runat="server" />
  Title: <asp:TextBox ID="txttitle" runat="server" /><br />
  Date: <asp:TextBox ID="txtdate" runat="server" />
  <cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtdate" Format="dd-MM-yyyy" /><br />
  <asp:Panel ID="pnlimage" runat="server">
    File: <asp:FileUpload ID="FileUpload2" runat="server" />
    <asp:RequiredFieldValidator ID="rfvimage" runat="server" ControlToValidate="FileUpload2" ErrorMessage="Choose a file" ValidationGroup="save" />
    <asp:Label ID="Label1" runat="server" /> <asp:Image ID="Image1" runat="server" Visible="false" />
  </asp:Panel>
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    Course: <asp:DropDownList ID="ddlcourse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcourse_SelectedIndexChanged" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="ddlcourse" ValueToCompare="Select" Operator="NotEqual" ErrorMessage="Select a course" ValidationGroup="save" /><br />
    <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:TemplateField>
          <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="checkall_CheckedChanged" /></HeaderTemplate>
          <ItemTemplate><asp:CheckBox ID="chkselected" runat="server" /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Reg. No."><ItemTemplate><asp:Label ID="lblprogram" runat="server" Text='<%# Eval("id") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="name" HeaderText="Name" />
      </Columns>
    </asp:GridView>
  </ContentTemplate></asp:UpdatePanel>
  <asp:HiddenField ID="HiddenField1" runat="server" />
  <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" ValidationGroup="save" /><br />
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
      OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting" OnRowUpdating="GridView1_RowUpdating">
    <Columns>
      <asp:BoundField DataField="Title" HeaderText="Title" />
      <asp:BoundField DataField="DateUpload" HeaderText="Date" />
      <asp:HyperLinkField DataTextField="FileName" DataNavigateUrlFields="FileName" DataNavigateUrlFormatString="~/Uploads/{0}" HeaderText="File" />
      <asp:BoundField DataField="RegNo" HeaderText="Students" />
      <asp:TemplateField>
        <ItemTemplate>
          <asp:LinkButton ID="lnkedit" runat="server" Text="Edit" CommandName="edit" CommandArgument='<%# Eval("Srno") %>' />
          <asp:LinkButton ID="lnkdelete" runat="server" Text="Delete" CommandName="delete" CommandArgument='<%# Eval("Srno") %>' />
        </ItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
</asp:Content>
