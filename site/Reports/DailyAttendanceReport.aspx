<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_DailyAttendanceReport" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Daily Attendance Report</title>
    <script type="text/javascript">
        function SyncList(list, hiddenId) {
            var v = "";
            for (var i = 0; i < list.options.length; i++) if (list.options[i].selected) v += list.options[i].value + ",";
            document.getElementById(hiddenId).value = v;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
        <telerik:RadWindow ID="DailyDialog" runat="server" VisibleOnPageLoad="true">
            <ContentTemplate>
                <fieldset>
                    <legend id="legend_DailyDialog" runat="server"></legend>
                    Report type <asp:DropDownList ID="drp_ReportType" runat="server" />
                    <asp:DropDownList ID="drp_GroupBy2" runat="server">
                        <asp:ListItem Text="Date Wise" Value="Date Wise" />
                        <asp:ListItem Text="Employee Wise" Value="Employee Wise" />
                    </asp:DropDownList>
                    Group by <asp:DropDownList ID="drp_GroupBy" runat="server" /><br />
                    From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
                    To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
                    <asp:CheckBox ID="chk_IsSelectStatus" runat="server" Text="Select status" />
                    <asp:ListBox ID="lst_Status" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Status')" />
                    <asp:HiddenField ID="hdn_Status" runat="server" /><br />
                    <asp:CheckBox ID="chk_FilterEmployee" runat="server" />
                    <asp:Label ID="lbl_EmployeeCode" runat="server" /> <asp:TextBox ID="txt_EmployeeCode" runat="server" />
                    <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" />
                    <asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:TextBox ID="txt_EmployeeName" runat="server" /><br />
                    <asp:Label ID="lbl_EmployeeCategory" runat="server" /> <asp:DropDownList ID="drp_Category" runat="server" />
                    <asp:Label ID="lbl_EmployeeDesignation" runat="server" /> <asp:DropDownList ID="drp_Designation" runat="server" />
                    Location <asp:DropDownList ID="drp_Location" runat="server" />
                    <asp:Label ID="lbl_EmploymentType" runat="server" /> <asp:DropDownList ID="drp_EmploymentType" runat="server" /><br />
                    <asp:CheckBox ID="chk_IsFilterCompany" runat="server" />
                    <asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Companies')" />
                    <asp:HiddenField ID="hdn_Companies" runat="server" />
                    <asp:CheckBox ID="chk_IsFilterDepartment" runat="server" />
                    <asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Departments')" />
                    <asp:HiddenField ID="hdn_Departments" runat="server" />
                    <asp:CheckBox ID="chk_IsFilterShift" runat="server" Text="Filter Shift" />
                    <asp:ListBox ID="lst_Shift" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Shifts')" />
                    <asp:HiddenField ID="hdn_Shifts" runat="server" /><br />
                    <asp:LinkButton ID="lnk_SelectMultipleEmployee" runat="server" Text="Select multiple employees" OnClick="lnk_SelectMultipleEmployee_OnClick" /><br />
                    <asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Text="PDF" Value="PDF" Selected="True" />
                        <asp:ListItem Text="Excel" Value="Excel" />
                        <asp:ListItem Text="Word" Value="Word" />
                    </asp:RadioButtonList>
                    <asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate attendance" /><br />
                    <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                    <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                    <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
                </fieldset>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
