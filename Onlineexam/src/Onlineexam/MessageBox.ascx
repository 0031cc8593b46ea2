<%@ Control Language="C#" AutoEventWireup="true" Inherits="Onlineexam.MessageBox" %>
<asp:Panel ID="pnlsuccess" runat="server" Visible="false" CssClass="msg-success"><asp:Label ID="lblsmsg" runat="server" /></asp:Panel>
<asp:Panel ID="pnlwaning" runat="server" Visible="false" CssClass="msg-warning"><asp:Label ID="lblwmsg" runat="server" /></asp:Panel>
<asp:Panel ID="pnlerror" runat="server" Visible="false" CssClass="msg-error"><asp:Label ID="lblemsg" runat="server" /></asp:Panel>
