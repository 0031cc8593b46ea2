<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.Publish_Result" Title="Publish Result" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <span id="span1" runat="server"></span>
    <uc1:MessageBox ID="popmsg" runat="server" />
    Exam: <asp:DropDownList ID="ddlsubject" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlsubject_SelectedIndexChanged" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="ddlsubject" Operator="NotEqual" ValueToCompare="Please Select" ErrorMessage="Select an exam" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound" OnRowDeleting="GridView1_RowDeleting" OnRowCommand="GridView1_RowCommand">
      <Columns>
        <asp:TemplateField HeaderText="Publish">
          <HeaderTemplate><asp:CheckBox ID="checkall" runat="server" Text="Publish" AutoPostBack="true" OnCheckedChanged="checkall_CheckedChanged" /></HeaderTemplate>
          <ItemTemplate><asp:CheckBox ID="chkselected" runat="server" OnCheckedChanged="chkselected_CheckedChanged" />
            <asp:Label ID="lblprogram953" runat="server" Text='<%# Eval("Pulish") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Exam Id"><ItemTemplate><asp:Label ID="lblsrno" runat="server" Text='<%# Eval("ExamId") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Reg. No."><ItemTemplate><asp:Label ID="lblstudentid" runat="server" Text='<%# Eval("RegNo") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="name" HeaderText="Name" />
        <asp:BoundField DataField="FinalMarks" HeaderText="Marks" />
        <asp:BoundField DataField="TotalMarks" HeaderText="Out of" />
        <asp:BoundField DataField="Result" HeaderText="Result" />
      </Columns>
    </asp:GridView>
    <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
