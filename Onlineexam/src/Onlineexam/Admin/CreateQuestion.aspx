<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.CreateQuestion" Title="Questions" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <p>Subject <asp:DropDownList ID="ddlsubject" runat="server" DataTextField="Subject" DataValueField="SubjectId" />
    Question type <asp:DropDownList ID="ddlqtype" runat="server" DataTextField="questiontype" DataValueField="srno" /></p>
  <p>Question is <asp:DropDownList ID="ddltype" runat="server"><asp:ListItem>Text</asp:ListItem><asp:ListItem>Image</asp:ListItem><asp:ListItem>Paragraph</asp:ListItem></asp:DropDownList>
    Paragraph <asp:DropDownList ID="ddlparagraph" runat="server" AppendDataBoundItems="true" DataTextField="Subject" DataValueField="Srno"><asp:ListItem Value="0">None</asp:ListItem></asp:DropDownList></p>
  <p>Question (text, or the image file name) <asp:TextBox ID="txtquestion" runat="server" TextMode="MultiLine" /> Image <asp:FileUpload ID="FileUpload1" runat="server" /></p>
  <p>Options, one a line <asp:TextBox ID="txtoptions" runat="server" TextMode="MultiLine" Rows="5" />
    Correct answers, one a line, as in the options <asp:TextBox ID="txtanswers" runat="server" TextMode="MultiLine" Rows="5" /></p>
  <p>Explanation <asp:TextBox ID="txtexplanation" runat="server" TextMode="MultiLine" /> Hint <asp:TextBox ID="txthint" runat="server" /></p>
  <p>Marks <asp:TextBox ID="txtmarks" runat="server" /> Negative marks <asp:TextBox ID="txtnegmarks" runat="server" Text="0" />
    Level <asp:DropDownList ID="ddllevel" runat="server"><asp:ListItem>Easy</asp:ListItem><asp:ListItem>Medium</asp:ListItem><asp:ListItem>Hard</asp:ListItem></asp:DropDownList>
    Status <asp:DropDownList ID="ddlstatus" runat="server"><asp:ListItem>Active</asp:ListItem><asp:ListItem>Inactive</asp:ListItem></asp:DropDownList></p>
  <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" />
  <uc1:MessageBox ID="popmsg" runat="server" />
  <asp:HiddenField ID="HiddenField1" runat="server" />
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="No data available...." OnRowCommand="GridView1_RowCommand"
    OnRowDataBound="GridView1_RowDataBound" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting">
    <Columns>
      <asp:BoundField DataField="QuestionId" HeaderText="Id" />
      <asp:BoundField DataField="Subject" HeaderText="Subject" />
      <asp:TemplateField HeaderText="Question"><ItemTemplate><asp:Label ID="lblprogram" runat="server" Text='<%# Eval("Question") %>' /> <asp:Image ID="Image2" runat="server" Visible="false" /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="Options" HeaderText="Options" />
      <asp:BoundField DataField="Answers" HeaderText="Answers" />
      <asp:BoundField DataField="Marks" HeaderText="Marks" />
      <asp:TemplateField><ItemTemplate>
        <asp:LinkButton ID="lnkedit" runat="server" CommandName="edit" CommandArgument='<%# Eval("QuestionId") %>' Text="Edit" />
        <asp:LinkButton ID="lnkdelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("QuestionId") %>' Text="Delete" OnClientClick="return confirm('Delete?');" />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
</asp:Content>
