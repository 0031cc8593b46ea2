<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.Mapp_Student_Exam" Title="Students in an Exam" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <span id="span1" runat="server">Students in an Exam</span><br />
    <uc1:MessageBox ID="popmsg" runat="server" />
    Exam: <asp:DropDownList ID="ddlsubject" runat="server" OnSelectedIndexChanged="ddlsubject_SelectedIndexChanged" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="ddlsubject" ValueToCompare="Please Select" Operator="NotEqual" ErrorMessage="Select an exam" /><br />
    Course: <asp:DropDownList ID="ddlcourse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcourse_SelectedIndexChanged" />
    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="ddlcourse" ValueToCompare="Select" Operator="NotEqual" ErrorMessage="Select a course" /><br />
    <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnRowCreated="GridView1_RowCreated">
      <Columns>
        <asp:TemplateField>
          <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="checkall_CheckedChanged" /></HeaderTemplate>
          <ItemTemplate><asp:CheckBox ID="chkselected" runat="server" OnCheckedChanged="chkselected_CheckedChanged" /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Reg. No."><ItemTemplate><asp:Label ID="lblprogram" runat="server" Text='<%# Eval("id") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="name" HeaderText="Name" />
        <asp:TemplateField HeaderText="Mobile"><ItemTemplate><asp:Label ID="lblmobileno" runat="server" Text='<%# Eval("MobileNo") %>' /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
    <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
