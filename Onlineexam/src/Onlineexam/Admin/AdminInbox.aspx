<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.AdminInbox" Title="Inbox" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <asp:HyperLink ID="quickcompose" runat="server" NavigateUrl="~/Admin/TeachingDesk.aspx">Compose</asp:HyperLink> new: <asp:Label ID="lblnew" runat="server" />
    <asp:Panel ID="pnlinbox" runat="server">
      <asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound">
        <ItemTemplate>
          <div><asp:LinkButton ID="lnkbtnsendernm" runat="server" Text='<%# Eval("SenderNm") %>' OnClick="lnkbtnsendernm_Click" /><asp:Label ID="lblcnt" runat="server" /> <asp:Label ID="lblsubject" runat="server" Text='<%# Eval("Subject") %>' /> <asp:Label ID="lbldatetime" runat="server" /><asp:Label ID="lblstatus" runat="server" /><asp:LinkButton ID="lnksenderid" runat="server" Text='<%# Eval("SenderID") %>' Visible="false" /><asp:LinkButton ID="lnksubid" runat="server" Text='<%# Eval("Srno") %>' Visible="false" /></div>
        </ItemTemplate>
      </asp:Repeater>
    </asp:Panel>
    <asp:Timer ID="Timer1" runat="server" Interval="30000" OnTick="Timer1_Tick" />
  </ContentTemplate></asp:UpdatePanel>
  <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
    <asp:Panel ID="pnlreply" runat="server" Visible="false">
      <uc1:MessageBox ID="popmsg" runat="server" />
      <asp:Label ID="Label1" runat="server" Text="From:" /> <asp:Label ID="lblfrom" runat="server" /> <asp:Label ID="lblsenderid" runat="server" /><br />
      <asp:Label ID="Label2" runat="server" Text="Subject:" /> <asp:Label ID="lblsubject" runat="server" /> <asp:Label ID="lblsubjectid" runat="server" Visible="false" />
      <asp:Repeater ID="Repeater2" runat="server">
        <ItemTemplate><div><%# Eval("SenderNm") %>: <%# Eval("Message") %> (<%# Eval("Date_Time") %>)</div></ItemTemplate>
      </asp:Repeater>
      <asp:TextBox ID="txtreply" runat="server" TextMode="MultiLine" />
      <asp:Button ID="btnreply" runat="server" Text="Reply" OnClick="btnreply_Click" />
    </asp:Panel>
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
