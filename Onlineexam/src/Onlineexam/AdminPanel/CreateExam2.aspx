<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="RALVINIX.AdminPanel.CreateExam2" Title="Exams" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="MKB.TimePicker" Namespace="MKB.TimePicker" TagPrefix="MKB" %>
<%@ Register Assembly="CKEditor.NET" Namespace="CKEditor.NET" TagPrefix="CKEditor" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <span id="span1" runat="server">Exams</span><br />
    <uc1:MessageBox ID="popmsg" runat="server" />
    Exam Id: <asp:Label ID="lblexid" runat="server" /><br />
    Exam: <asp:TextBox ID="txtexamnm" runat="server" /><br />
    No. of questions: <asp:TextBox ID="txtnoofquestion" runat="server" />
    <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtnoofquestion" FilterType="Numbers" /><br />
    Total marks: <asp:TextBox ID="txttotalmark" runat="server" />
    <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txttotalmark" FilterType="Custom, Numbers" ValidChars="." /><br />
    Pass mark: <asp:TextBox ID="txtpassper" runat="server" />
    <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender3" runat="server" TargetControlID="txtpassper" FilterType="Custom, Numbers" ValidChars="." /><br />
    Exam date: <asp:TextBox ID="txtexamdt" runat="server" />
    <cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtexamdt" Format="dd-MM-yyyy" /><br />
    Exam time: <MKB:TimeSelector ID="TimeSelector1" runat="server" /><br />
    Duration (minutes): <asp:TextBox ID="txtduration" runat="server" />
    <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender4" runat="server" TargetControlID="txtduration" FilterType="Custom, Numbers" ValidChars="." /><br />
    No. of attempts: <asp:TextBox ID="txtattempts" runat="server" />
    <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender5" runat="server" TargetControlID="txtattempts" FilterType="Numbers" /><br />
    Validity: <asp:TextBox ID="txtvalidity" runat="server" /><br />
    Exam centre: <asp:TextBox ID="txtexamcenter" runat="server" /><br />
    <asp:Panel ID="pnlparagraph" runat="server">
      Notice: <CKEditor:CKEditorControl ID="ckdesc" runat="server" />
    </asp:Panel>
    <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand"
        OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound">
      <Columns>
        <asp:BoundField DataField="ExamId" HeaderText="Exam Id" />
        <asp:BoundField DataField="Exam" HeaderText="Exam" />
        <asp:BoundField DataField="ExamDate" HeaderText="Date" DataFormatString="{0:dd-MM-yyyy}" />
        <asp:BoundField DataField="ExamTime" HeaderText="Time" />
        <asp:BoundField DataField="Duration" HeaderText="Duration" />
        <asp:TemplateField>
          <ItemTemplate>
            <asp:LinkButton ID="lnkedit" runat="server" Text="Edit" CommandName="edit" CommandArgument='<%# Eval("ExamId") %>' />
            <asp:LinkButton ID="lnkdelete" runat="server" Text="Delete" CommandName="delete" CommandArgument='<%# Eval("ExamId") %>' />
          </ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
