<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.Map_Subject_Answer" Title="Questions in a Subject" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
  <span id="span1" runat="server"></span>
  <p>Subject <asp:DropDownList ID="ddlsubject" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlsubject_SelectedIndexChanged" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="ddlsubject" Operator="NotEqual" ValueToCompare="0" ErrorMessage="Select a subject" /></p>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound"
    OnRowCommand="GridView1_RowCommand" OnRowDeleting="GridView1_RowDeleting">
    <Columns>
      <asp:TemplateField>
        <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="chkstuall_CheckedChanged" /></HeaderTemplate>
        <ItemTemplate><asp:CheckBox ID="chkselected" runat="server" AutoPostBack="true" OnCheckedChanged="chkstu_CheckedChanged" />
          <asp:ImageButton ID="ImageButton1" runat="server" Visible="false" AlternateText="Remove" CommandName="delete" CommandArgument='<%# Eval("QuestionId") %>' /></ItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Id"><ItemTemplate><asp:Label ID="lblsrno" runat="server" Text='<%# Eval("QuestionId") %>' /></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="Question"><ItemTemplate><asp:Label ID="lblprogram" runat="server" Text='<%# Eval("Question") %>' /> <asp:Image ID="Image1" runat="server" Visible="false" /></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="Marks"><ItemTemplate><asp:Label ID="lblprogram2" runat="server" Text='<%# Eval("Marks") %>' /></ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <p>Questions <asp:Label ID="lbltotalques" runat="server" Text="0" /> Marks <asp:Label ID="lbltotalmarks" runat="server" Text="0" /></p>
  <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
  <uc1:MessageBox ID="popmsg" runat="server" />
  <asp:HiddenField ID="HiddenField1" runat="server" />
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
