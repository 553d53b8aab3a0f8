<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_LeaveEntryReportIxlaDex" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Leave Details Report</title></head>
<body>
<form id="form1" runat="server">
    <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
    <telerik:RadWindow ID="LeaveOutDoorDialog" runat="server"></telerik:RadWindow><br />
    <legend id="legend_LeaveOutDoor" runat="server"></legend><br />
    <asp:Label ID="lbl_LeaveType" runat="server" /><br />
    <asp:DropDownList ID="drp_LeaveType" runat="server" /><br />
    <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /><br />
    <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
    <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" /><br />
    <asp:Label ID="lbl_EmployeeCode" runat="server" /><br />
    <asp:Label ID="lbl_EmployeeName" runat="server" /><br />
    <asp:Label ID="lbl_EmployeeCategory" runat="server" /><br />
    <asp:Label ID="lbl_EmployeeDesignation" runat="server" /><br />
    <asp:Label ID="lbl_EmploymentType" runat="server" /><br />
    <asp:CheckBox ID="chk_IsFilterCompany" runat="server" /><br />
    <asp:CheckBox ID="chk_IsFilterDepartment" runat="server" /><br />
    <asp:CheckBox ID="chk_FilterEmployee" runat="server" Text="FilterEmployee" /><br />
    <asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="document.getElementById('hdn_Companies').value=Array.from(this.selectedOptions).map(function(o){return o.value+',';}).join('')" /><br />
    <asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="document.getElementById('hdn_Departments').value=Array.from(this.selectedOptions).map(function(o){return o.value+',';}).join('')" /><br />
    <asp:LinkButton ID="lnk_SelectMultipleEmployee" runat="server" Text="Select multiple employees" OnClick="lnk_SelectMultipleEmployee_OnClick" /><br />
    <asp:DropDownList ID="drp_Category" runat="server" /><br />
    <asp:DropDownList ID="drp_EmploymentType" runat="server" /><br />
    <asp:DropDownList ID="drp_Designation" runat="server" /><br />
    <asp:DropDownList ID="drp_Location" runat="server" /><br />
    <asp:Label ID="lbl_Message" runat="server" /><br />
    <asp:DropDownList ID="drp_LeaveStatus" runat="server"><asp:ListItem>All</asp:ListItem><asp:ListItem>Approved</asp:ListItem><asp:ListItem>Not Approved</asp:ListItem></asp:DropDownList><br />
    <asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="IsRecalculateAttendance" /><br />
    <asp:TextBox ID="txt_EmployeeCode" runat="server" /><br />
    <asp:CheckBox ID="chk_IsExcat" runat="server" Text="IsExcat" /><br />
    <asp:TextBox ID="txt_EmployeeName" runat="server" /><br />
    <asp:HiddenField ID="hdn_Departments" runat="server" />
    <asp:HiddenField ID="hdn_Companies" runat="server" />
    <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /><br />
</form>
</body>
</html>
