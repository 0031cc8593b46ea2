<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="Onlineexam.Admin.EditStudent" Title="Students" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Src="~/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <span id="span1" runat="server">Students</span><br />
  <uc1:MessageBox ID="popmsg" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    Course: <asp:DropDownList ID="ddlcourse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcourse_SelectedIndexChanged" />
    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="ddlcourse" ValueToCompare="Select" Operator="NotEqual" ErrorMessage="Select a course" />
    <asp:LinkButton ID="lnkconfirmfee" runat="server" Text="Fee confirmed" OnClick="lnkconfirmfee_Click" />
    <asp:LinkButton ID="lnknotconfirmfee" runat="server" Text="Fee not confirmed" OnClick="lnknotconfirmfee_Click" /><br />
    <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView2_RowCommand"
        OnRowEditing="GridView2_RowEditing" OnRowUpdating="GridView2_RowUpdating">
      <Columns>
        <asp:BoundField DataField="id" HeaderText="Reg. No." />
        <asp:BoundField DataField="name" HeaderText="Name" />
        <asp:BoundField DataField="MobileNo" HeaderText="Mobile" />
        <asp:TemplateField>
          <ItemTemplate>
            <asp:LinkButton ID="lnkview" runat="server" Text="View" CommandName="View" CommandArgument='<%# Eval("id") %>' />
            <asp:LinkButton ID="lnkedit" runat="server" Text="Edit" CommandName="edit" CommandArgument='<%# Eval("id") %>' />
          </ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:Button ID="btn_save_sassion" runat="server" Text="Save" OnClick="btn_save_sassion_Click" Visible="false" />
  </ContentTemplate></asp:UpdatePanel>
  <asp:UpdatePanel ID="UpdatePanel2" runat="server">
    <Triggers><asp:PostBackTrigger ControlID="lnksubmit" /></Triggers>
    <ContentTemplate>
    <asp:Panel ID="pnltotal" runat="server" Enabled="false">
      <asp:Label ID="lblregno" runat="server" /><asp:HiddenField ID="hdfreg" runat="server" /><br />
      Course: <asp:TextBox ID="txteditcourse" runat="server" /> Amount: <asp:TextBox ID="txtamount" runat="server" /><br />
      Name: <asp:TextBox ID="txtstudentnm" runat="server" /><br />
      Category: <asp:DropDownList ID="ddlcategory" runat="server">
        <asp:ListItem Value="">Select</asp:ListItem><asp:ListItem>General</asp:ListItem><asp:ListItem>OBC</asp:ListItem><asp:ListItem>SC</asp:ListItem><asp:ListItem>ST</asp:ListItem>
      </asp:DropDownList>
      <asp:CompareValidator ID="CompareValidator3" runat="server" ControlToValidate="ddlcategory" ValueToCompare="" Operator="NotEqual" ErrorMessage="Select a category" ValidationGroup="stu" /><br />
      Father: <asp:TextBox ID="txtfathernm" runat="server" /> Occupation: <asp:TextBox ID="txtFaoccu" runat="server" /><br />
      Mother: <asp:TextBox ID="txtmothernm" runat="server" /> Occupation: <asp:TextBox ID="txtmooccu" runat="server" /><br />
      Date of birth: <asp:TextBox ID="txtdob" runat="server" />
      <cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtdob" Format="dd-MM-yyyy" /><br />
      Gender: <asp:DropDownList ID="ddlsex" runat="server">
        <asp:ListItem Value="">Select</asp:ListItem><asp:ListItem>Male</asp:ListItem><asp:ListItem>Female</asp:ListItem>
      </asp:DropDownList><br />
      School: <asp:TextBox ID="txtschoolname" runat="server" /> Affiliated to: <asp:TextBox ID="txtaffiliate" runat="server" /><br />
      Address: <asp:TextBox ID="txtstudentpreadd" runat="server" /><br />
      PIN code: <asp:TextBox ID="txtPinCode" runat="server" />
      <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtPinCode" ValidationExpression="\d{6}" ErrorMessage="6 digits" ValidationGroup="stu" />
      <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender4" runat="server" TargetControlID="txtPinCode" FilterType="Numbers" /><br />
      District: <asp:TextBox ID="txtdistrict" runat="server" /> State: <asp:TextBox ID="txtstate" runat="server" /><br />
      Landline: <asp:TextBox ID="txtstudentpreresphone" runat="server" />
      <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender6" runat="server" TargetControlID="txtstudentpreresphone" FilterType="Numbers" /><br />
      Mobile: <asp:TextBox ID="txtstudentpremobno" runat="server" />
      <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender5" runat="server" TargetControlID="txtstudentpremobno" FilterType="Numbers" />
      <asp:RegularExpressionValidator ID="rfvMobil1" runat="server" ControlToValidate="txtstudentpremobno" ValidationExpression="\d{10}" ErrorMessage="10 digits" ValidationGroup="stu" /><br />
      Email: <asp:TextBox ID="txtstudentemail" runat="server" />
      <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtstudentemail" ValidationExpression="\S+@\S+\.\S+" ErrorMessage="Invalid email" ValidationGroup="stu" /><br />
      How did you know of us: <asp:DropDownList ID="ddlhowtoknow" runat="server">
        <asp:ListItem Value="">Select</asp:ListItem><asp:ListItem>Newspaper</asp:ListItem><asp:ListItem>Internet</asp:ListItem><asp:ListItem>Friends</asp:ListItem><asp:ListItem>Other</asp:ListItem>
      </asp:DropDownList>
      <asp:CompareValidator ID="CompareValidator4" runat="server" ControlToValidate="ddlhowtoknow" ValueToCompare="" Operator="NotEqual" ErrorMessage="Select one" ValidationGroup="stu" /><br />
      10th CGPA: <asp:TextBox ID="txt10thcgpa" runat="server" /> NTSE: <asp:TextBox ID="txtntse" runat="server" /><br />
      Other achievements: <asp:TextBox ID="txtanyother" runat="server" /><br />
      <asp:HiddenField ID="hdfphoto" runat="server" /><asp:HiddenField ID="hdfmarkshhet" runat="server" /><asp:HiddenField ID="hdfsign" runat="server" />
      <asp:Panel ID="pnlupload" runat="server">
        Photo: <asp:Image ID="imgphoto" runat="server" AlternateText="photo" /> <asp:FileUpload ID="FileUpload1" runat="server" Enabled="false" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="FileUpload1" ErrorMessage="Choose a photo" ValidationGroup="stu" /><br />
        Marksheet: <asp:Image ID="imgmarkshhet" runat="server" AlternateText="marksheet" /> <asp:FileUpload ID="FileUpload3" runat="server" Enabled="false" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="FileUpload3" ErrorMessage="Choose a marksheet" ValidationGroup="stu" /><br />
      </asp:Panel>
      <asp:Panel ID="pnlcaste" runat="server">
        Signature: <asp:Image ID="imgsign" runat="server" AlternateText="signature" /> <asp:FileUpload ID="FileUpload4" runat="server" Enabled="false" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="FileUpload4" ErrorMessage="Choose a signature" ValidationGroup="stu" /><br />
      </asp:Panel>
      <asp:LinkButton ID="lnksubmit" runat="server" Text="Submit" OnClick="btnsubmit_Click" Visible="false" ValidationGroup="stu" />
    </asp:Panel>
  </ContentTemplate></asp:UpdatePanel>
</asp:Content>
