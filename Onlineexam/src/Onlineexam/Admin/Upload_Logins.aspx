<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.Upload_Logins" Title="Upload Logins" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <Triggers><asp:PostBackTrigger ControlID="btnsave" /></Triggers>
    <ContentTemplate>
    <span id="span1" runat="server">Upload Logins (CSV: id,name,password,type)</span><br />
    <uc1:MessageBox ID="popmsg" runat="server" />
    <asp:Panel ID="Panel1" runat="server">
      Type: <asp:DropDownList ID="ddlquestiontype" runat="server">
        <asp:ListItem Value="">Select</asp:ListItem>
        <asp:ListItem>Teacher</asp:ListItem>
        <asp:ListItem>Student</asp:ListItem>
      </asp:DropDownList>
      <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlquestiontype" ErrorMessage="Select a type" ValidationGroup="save" /><br />
      Course: <asp:DropDownList ID="ddlclass" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlclass" ErrorMessage="Select a course" ValidationGroup="save" /><br />
      File: <asp:FileUpload ID="fileupload_tc" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator_upload" runat="server" ControlToValidate="fileupload_tc" ErrorMessage="Choose a CSV file" ValidationGroup="save" /><br />
      <asp:Button ID="btnupload" runat="server" Text="Upload" OnClick="btnupload_Click" Visible="false" />
      <asp:Button ID="btnsave" runat="server" Text="Upload and Save" OnClick="btnsave_Click" ValidationGroup="save" />
      <asp:Button ID="btnview" runat="server" Text="View" OnClick="btnview_Click" CausesValidation="false" />
    </asp:Panel>
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
        OnRowDeleting="GridView1_RowDeleting" OnRowEditing="GridView1_RowEditing">
      <Columns>
        <asp:TemplateField HeaderText="Id"><ItemTemplate><asp:Label ID="lblsrno" runat="server" Text='<%# Eval("id") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Name"><ItemTemplate><asp:Label ID="lblprogram23" runat="server" Text='<%# Eval("name") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Password"><ItemTemplate><asp:Label ID="lblprogram" runat="server" Text='<%# Eval("_password") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField>
          <ItemTemplate><asp:LinkButton ID="lnkdelete" runat="server" Text="Delete" CommandName="delete" CommandArgument='<%# Eval("id") %>' CausesValidation="false" /></ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
