<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.CreateSubject" Title="Subjects" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2><span id="span1" runat="server">Subjects</span></h2>
    <p>Subject: <asp:TextBox ID="txtintake" runat="server" /></p>
    <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
    <uc1:MessageBox ID="popmsg" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
        OnRowDeleting="GridView1_RowDeleting" OnRowEditing="GridView1_RowEditing" OnRowDataBound="GridView1_RowDataBound">
      <Columns>
        <asp:BoundField DataField="Subject" HeaderText="Subject" />
        <asp:TemplateField><ItemTemplate>
          <asp:LinkButton ID="lnkedit" runat="server" Text="Edit" CommandName="edit" CommandArgument='<%# Eval("Srno") %>' CausesValidation="false" />
          <asp:LinkButton ID="lnkdelete" runat="server" Text="Delete" CommandName="delete" CommandArgument='<%# Eval("Srno") %>' CausesValidation="false" />
        </ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
