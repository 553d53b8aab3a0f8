<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_ExportDeviceLogsReport" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1"><title>Export Device Logs</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="hdn_Companies" runat="server" />
    <asp:HiddenField ID="hdn_Departments" runat="server" />
    <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /><br />
    <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
    <asp:CheckBox ID="chk_FilterEmployee" runat="server" Text="FilterEmployee" /><br />
    <asp:Label ID="lbl_EmployeeCode" runat="server" /><br />
    <asp:TextBox ID="txt_EmployeeCode" runat="server" /><br />
    <asp:CheckBox ID="chk_IsExcat" runat="server" Text="IsExcat" /><br />
    <asp:Label ID="lbl_EmployeeName" runat="server" /><br />
    <asp:TextBox ID="txt_EmployeeName" runat="server" /><br />
    <asp:Label ID="lbl_EmployeeCategory" runat="server" /><br />
    <asp:DropDownList ID="drp_Category" runat="server" /><br />
    <asp:Label ID="lbl_EmployeeDesignation" runat="server" /><br />
    <asp:DropDownList ID="drp_Designation" runat="server" /><br />
    <asp:DropDownList ID="drp_Location" runat="server" /><br />
    <asp:Label ID="lbl_EmploymentType" runat="server" /><br />
    <asp:DropDownList ID="drp_EmploymentType" runat="server" /><br />
    <asp:CheckBox ID="chk_IsFilterCompany" runat="server" /><br />
    <asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="document.getElementById('hdn_Companies').value=Array.from(this.selectedOptions).map(function(o){return o.value+',';}).join('')" /><br />
    <asp:CheckBox ID="chk_IsFilterDepartment" runat="server" /><br />
    <asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="document.getElementById('hdn_Departments').value=Array.from(this.selectedOptions).map(function(o){return o.value+',';}).join('')" /><br />
    <telerik:RadGrid ID="dg_SelectedFields" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="dg_SelectedFields_NeedDataSource" OnItemDataBound="dg_SelectedFields_ItemDataBound">
        <MasterTableView AutoGenerateColumns="false">
            <Columns>
                <telerik:GridClientSelectColumn UniqueName="chk_Check" />
                <telerik:GridCheckBoxColumn UniqueName="chk_SelectField" DataField="chk_Check" HeaderText="Default" />
                <telerik:GridBoundColumn UniqueName="ReportValue" DataField="ReportValue" HeaderText="Field" />
                <telerik:GridBoundColumn UniqueName="ReportHeader" DataField="ReportHeader" HeaderText="Header" />
                <telerik:GridBoundColumn UniqueName="Format" DataField="Format" HeaderText="Format" />
                <telerik:GridBoundColumn UniqueName="PrefixText" DataField="PrefixText" HeaderText="Prefix Text" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid><br />
    <asp:Label ID="lbl_Message" runat="server" /><br />
    <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" /><br />
    <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /><br />
    <telerik:RadWindow ID="MonthlyDialog" runat="server"></telerik:RadWindow><br />
</form>
</body>
</html>
