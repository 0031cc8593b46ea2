<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.CreateParagraphQuestion" Title="Paragraphs" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <Triggers><asp:PostBackTrigger ControlID="btn_save_sassion" /></Triggers>
    <ContentTemplate>
    <h2><span id="span1" runat="server">Paragraphs</span></h2>
    <asp:Panel ID="Panel1" runat="server">
      <p>Type: <asp:DropDownList ID="ddlquestiontype" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlquestiontype_SelectedIndexChanged">
        <asp:ListItem>Select</asp:ListItem>
        <asp:ListItem>Paragraph</asp:ListItem>
        <asp:ListItem>Image</asp:ListItem>
      </asp:DropDownList></p>
      <asp:Panel ID="pnlimage" runat="server" Visible="false">
        <p>Image (jpg/png): <asp:FileUpload ID="FileUpload2" runat="server" />
          <asp:RequiredFieldValidator ID="rfvimage" runat="server" ControlToValidate="FileUpload2" ErrorMessage="Choose an image" />
          <asp:Label ID="Label1" runat="server" /></p>
        <asp:Image ID="Image1" runat="server" />
      </asp:Panel>
      <asp:Panel ID="pnlparagraph" runat="server">
        <p>Paragraph: <asp:TextBox ID="txtintake" runat="server" TextMode="MultiLine" /></p>
      </asp:Panel>
      <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
    </asp:Panel>
    <uc1:MessageBox ID="popmsg" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
        OnRowDeleting="GridView1_RowDeleting" OnRowEditing="GridView1_RowEditing" OnRowDataBound="GridView1_RowDataBound">
      <Columns>
        <asp:TemplateField HeaderText="Paragraph"><ItemTemplate>
          <asp:Label ID="lblprogram" runat="server" Text='<%# Eval("Subject") %>' />
          <asp:Image ID="Image2" runat="server" Visible="false" />
        </ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate>
          <asp:LinkButton ID="lnkedit" runat="server" Text="Edit" CommandName="edit" CommandArgument='<%# Eval("Srno") %>' CausesValidation="false" />
          <asp:LinkButton ID="lnkdelete" runat="server" Text="Delete" CommandName="delete" CommandArgument='<%# Eval("Srno") %>' CausesValidation="false" />
        </ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
