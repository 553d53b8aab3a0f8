<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeBioDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Employee Biometric Details</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadFormDecorator ID="RadFormDecorator1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" />
        <asp:Label ID="lbl_SeriaNumber" runat="server" />
        <table>
            <tr><td>Device Code</td><td><asp:TextBox ID="txt_EmployeeCodeInDevice" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Name in Device</td><td><asp:TextBox ID="txt_EmployeeDeviceName" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Employee Name</td><td><asp:TextBox ID="txt_Name" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Privilege</td><td><asp:DropDownList ID="drp_Privilege" runat="server" Enabled="false"><asp:ListItem Text="Common User" /><asp:ListItem Text="Administrator" /><asp:ListItem Text="Enroller" /><asp:ListItem Text="Super Administrator" /></asp:DropDownList></td></tr>
            <tr><td>Password</td><td><asp:TextBox ID="txt_Password" runat="server" /></td></tr>
            <tr><td>Card Number</td><td><asp:TextBox ID="txt_CardNumber" runat="server" /></td></tr>
            <tr><td>Card Issued (times)</td><td><asp:DropDownList ID="drp_IssueTime" runat="server"><asp:ListItem Text="" /><asp:ListItem Text="0" /><asp:ListItem Text="1" /><asp:ListItem Text="2" /><asp:ListItem Text="3" /><asp:ListItem Text="4" /><asp:ListItem Text="5" /><asp:ListItem Text="6" /><asp:ListItem Text="7" /><asp:ListItem Text="8" /><asp:ListItem Text="9" /><asp:ListItem Text="10" /></asp:DropDownList></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        <asp:Label ID="lbl_Error" runat="server" />
    </form>
</body>
</html>
