<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.TeachingDesk" Title="Teaching Desk" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:Panel ID="Panel2" runat="server">
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
      Course: <asp:DropDownList ID="ddlcourse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcourse_SelectedIndexChanged" />
      <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="ddlcourse" Operator="NotEqual" ValueToCompare="Select" ErrorMessage="Select a course" ValidationGroup="course" />
      <asp:CheckBox ID="CheckBox2" runat="server" Text="All" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
      <asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound">
        <ItemTemplate>
          <div><asp:CheckBox ID="CheckBox1" runat="server" /> <asp:LinkButton ID="lnknm" runat="server" OnClick="lnknm_Click" /> <asp:Label ID="lblregno" runat="server" Text='<%# Eval("RegNo") %>' /> <asp:Label ID="lblstatus" runat="server" Text='<%# Eval("Status") %>' /> <asp:Image ID="Image1" runat="server" AlternateText="status" /> <asp:Image ID="Image2" runat="server" AlternateText="photo" /></div>
        </ItemTemplate>
      </asp:Repeater>
      <asp:Timer ID="Timer1" runat="server" Interval="30000" OnTick="Timer1_Tick" />
    </ContentTemplate></asp:UpdatePanel>
  </asp:Panel>
  <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
    <asp:HyperLink ID="quickcompose" runat="server" NavigateUrl="~/Admin/AdminInbox.aspx">Inbox</asp:HyperLink> new: <asp:Label ID="lblnew" runat="server" />
  </ContentTemplate></asp:UpdatePanel>
  <asp:Panel ID="Panel1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
      <uc1:MessageBox ID="popmsg" runat="server" />
      To: <asp:Label ID="lblteachernm" runat="server" /> <asp:Label ID="lblteacherid" runat="server" /><br />
      Subject: <asp:TextBox ID="txtsubject" runat="server" /><br />
      Message: <asp:TextBox ID="txtquestion" runat="server" TextMode="MultiLine" /><br />
      <asp:Button ID="btnsend" runat="server" Text="Send" OnClick="btnsend_Click" />
    </ContentTemplate></asp:UpdatePanel>
  </asp:Panel>
</asp:Content>
