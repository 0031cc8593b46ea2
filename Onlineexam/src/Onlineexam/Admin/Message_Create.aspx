<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.Message_Create" Title="Notices" ValidateRequest="false" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<%@ Register Assembly="CKEditor.NET" Namespace="CKEditor.NET" TagPrefix="CKEditor" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2><span id="span1" runat="server">Notices</span></h2>
  <p>Type: <asp:DropDownList ID="ddlcourse" runat="server">
    <asp:ListItem>Select</asp:ListItem>
    <asp:ListItem>Notice</asp:ListItem>
    <asp:ListItem>News</asp:ListItem>
    <asp:ListItem>Message</asp:ListItem>
  </asp:DropDownList>
  <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="ddlcourse" Operator="NotEqual" ValueToCompare="Select" ErrorMessage="Choose the type" /></p>
  <p><CKEditor:CKEditorControl ID="ckdesc" runat="server" /></p>
  <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
  <uc1:MessageBox ID="popmsg" runat="server" />
  <asp:HiddenField ID="HiddenField1" runat="server" />
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
      OnRowDeleting="GridView1_RowDeleting" OnRowEditing="GridView1_RowEditing" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="MsgType" HeaderText="Type" />
      <asp:BoundField DataField="Message" HeaderText="Message" />
      <asp:BoundField DataField="Date" HeaderText="Date" />
      <asp:TemplateField><ItemTemplate>
        <asp:LinkButton ID="lnkedit" runat="server" Text="Edit" CommandName="edit" CommandArgument='<%# Eval("Srno") %>' CausesValidation="false" />
        <asp:LinkButton ID="lnkdelete" runat="server" Text="Delete" CommandName="delete" CommandArgument='<%# Eval("Srno") %>' CausesValidation="false" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
</asp:Content>
