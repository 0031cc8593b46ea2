<%@ Page Language="C#" MasterPageFile="~/Admin/Student/Student.Master" AutoEventWireup="true" Inherits="Onlineexam.Student.Start_Exam_Ur" Title="Exam" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="Onlineexam" Namespace="Tittle" TagPrefix="cc2" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <style>.q-answered{background:green}.n-answered{background:red}.m-answered{background:gold}</style>
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" />
    Time left: <asp:Label ID="Label3" runat="server" />
  </ContentTemplate></asp:UpdatePanel>
  <cc2:PercentageComplete ID="PercentageComplete1" runat="server" />
  <uc1:MessageBox ID="popmsg" runat="server" />
  <asp:Label ID="lblInfo" runat="server" />
  <asp:Repeater ID="rep_subjects" runat="server">
    <ItemTemplate>
      <asp:Label ID="Label1" runat="server" Text='<%# Eval("SubjectId") %>' Visible="false" />
      <asp:Label ID="Label3" runat="server" Text='<%# Eval("Subject") %>' />
      <asp:Button ID="Button1" runat="server" Text="Open" OnClick="Button1_Click" />
    </ItemTemplate>
  </asp:Repeater>
  <h3><asp:Label ID="lblsubject" runat="server" /></h3>
  <asp:Label ID="lblsubid" runat="server" Visible="false" />
  <asp:Label ID="lblqno" runat="server" Visible="false" />
  <asp:HiddenField ID="hdf_total" runat="server" />
  <asp:Panel ID="Panel1" runat="server">
    Question <asp:Label ID="lblquestionno" runat="server" />
    <asp:Repeater ID="rep_question" runat="server" OnItemDataBound="rep_question_ItemDataBound" OnItemCreated="rep_question_ItemCreated">
      <ItemTemplate>
        (<asp:Label ID="lblquesoption" runat="server" />)
        <asp:Label ID="Label2" runat="server" Text='<%# Eval("QuestionId") %>' Visible="false" />
        <asp:Label ID="lblnoofans" runat="server" Text='<%# Eval("Noofanswer") %>' Visible="false" />
        <asp:Label ID="lblquestype" runat="server" Text='<%# Eval("Type") %>' Visible="false" />
        <asp:Label ID="lblparaid" runat="server" Text='<%# Eval("ParagraphId") %>' Visible="false" />
        <p><asp:Label ID="lblparagraph" runat="server" Visible="false" /></p>
        <p><asp:Label ID="lblques" runat="server" Text='<%# Eval("Question") %>' Visible="false" /><asp:Image ID="Image1" runat="server" Visible="false" /></p>
        <asp:PlaceHolder ID="phsingle" runat="server" Visible='<%# Eval("Noofanswer").ToString() == "1" %>'><asp:RadioButtonList ID="RadioButtonList1" runat="server" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged" /></asp:PlaceHolder>
        <asp:CheckBoxList ID="CheckBoxList1" runat="server" />
      </ItemTemplate>
    </asp:Repeater>
  </asp:Panel>
  <cc1:AnimationExtender ID="ae" runat="server" TargetControlID="Panel1" />
  <asp:Button ID="btnbprev" runat="server" Text="Previous" OnClick="btnbprev_Click" />
  <asp:Button ID="btnbmark" runat="server" Text="Mark for Review &amp; Next" OnClick="btnbmark_Click" />
  <asp:Button ID="btnbnex" runat="server" Text="Save &amp; Next" OnClick="btnbext_Click" />
  <asp:Button ID="btnfinish" runat="server" Text="Finish" OnClick="btnfinish_Click" />
  <div>
    <asp:Repeater ID="rep_question_pallete" runat="server" OnItemDataBound="rep_question_pallete_ItemDataBound">
      <ItemTemplate><asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Eval("QuestionId") %>' /><asp:Button ID="btnper" runat="server" Text='<%# Eval("qsno") %>' OnClick="btnper_Click" /></ItemTemplate>
    </asp:Repeater>
  </div>
</asp:Content>
