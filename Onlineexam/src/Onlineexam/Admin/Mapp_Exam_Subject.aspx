<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.Mapp_Exam_Subject" Title="Subjects in an Exam" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <span id="span1" runat="server">Subjects in an Exam</span><br />
    <uc1:MessageBox ID="popmsg" runat="server" />
    Exam: <asp:DropDownList ID="ddlsubject" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlsubject_SelectedIndexChanged" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="ddlsubject" ValueToCompare="Please Select" Operator="NotEqual" ErrorMessage="Select an exam" /><br />
    Exam questions: <asp:TextBox ID="txttotalques" runat="server" />
    Exam marks: <asp:TextBox ID="txttotalmarks" runat="server" /><br />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
        OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound">
      <Columns>
        <asp:TemplateField>
          <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" AutoPostBack="true" OnCheckedChanged="checkall_CheckedChanged" /></HeaderTemplate>
          <ItemTemplate>
            <asp:CheckBox ID="chkselected" runat="server" AutoPostBack="true" OnCheckedChanged="chkselected_CheckedChanged" />
            <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Remove" CommandName="delete" CommandArgument='<%# Eval("SubjectId") %>' Visible="false" />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Id"><ItemTemplate><asp:Label ID="lblsrno" runat="server" Text='<%# Eval("SubjectId") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="Subject" HeaderText="Subject" />
        <asp:TemplateField HeaderText="Questions / Marks">
          <ItemTemplate>
            <asp:Label ID="lblprogram2" runat="server" Text='<%# Eval("TotalQues") %>' /> /
            <asp:Label ID="lblprogram3" runat="server" Text='<%# Eval("TotalMarks") %>' />
          </ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
    Selected questions: <asp:TextBox ID="txtselectedques" runat="server" />
    Selected marks: <asp:TextBox ID="txtselectedmarks" runat="server" /><br />
    <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
