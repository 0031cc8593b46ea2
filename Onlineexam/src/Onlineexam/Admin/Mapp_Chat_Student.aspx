<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.Mapp_Chat_Student" Title="Chat Students" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <span id="span1" runat="server"></span>
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    Course: <asp:DropDownList ID="ddlcourse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcourse_SelectedIndexChanged" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="ddlcourse" Operator="NotEqual" ValueToCompare="Select" ErrorMessage="Select a course" />
    <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:TemplateField>
          <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="checkall_CheckedChanged" /></HeaderTemplate>
          <ItemTemplate><asp:CheckBox ID="chkselected" runat="server" /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Reg No"><ItemTemplate><asp:Label ID="lblprogram" runat="server" Text='<%# Eval("RegNo") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="name" HeaderText="Name" />
      </Columns>
    </asp:GridView>
    <uc1:MessageBox ID="popmsg" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
