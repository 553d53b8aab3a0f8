<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_DailyDetailedStatusReport" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Daily Detailed Status Report</title>
    <script type="text/javascript">
        function SyncList(list, hiddenId) {
            var v = "";
            for (var i = 0; i < list.options.length; i++) if (list.options[i].selected) v += list.options[i].value + ",";
            document.getElementById(hiddenId).value = v;
        }
        function SelAll(id, on, hiddenId) {
            var l = document.getElementById(id);
            for (var i = 0; i < l.options.length; i++) l.options[i].selected = on;
            SyncList(l, hiddenId);
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindow ID="DailyDetailedStatusDialog" runat="server" Title="Daily Detailed Status Report" VisibleOnPageLoad="true">
            <ContentTemplate>
                <fieldset><legend id="legend_MonthlyDialog" runat="server">Daily Detailed Status Report</legend>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
                To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
                <asp:CheckBox ID="chk_FilterEmployee" runat="server" />
                <asp:Label ID="lbl_EmployeeCode" runat="server" />
                <asp:TextBox ID="txt_EmployeeCode" runat="server" />
                <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" />
                <asp:Label ID="lbl_EmployeeName" runat="server" />
                <asp:TextBox ID="txt_EmployeeName" runat="server" /><br />
                <asp:Label ID="lbl_EmployeeCategory" runat="server" />
                <asp:DropDownList ID="drp_Category" runat="server" />
                <asp:Label ID="lbl_EmployeeDesignation" runat="server" />
                <asp:DropDownList ID="drp_Designation" runat="server" />
                <asp:Label ID="lbl_EmployeeLocation" runat="server" Text="Location" />
                <asp:DropDownList ID="drp_Location" runat="server" />
                <asp:Label ID="lbl_EmploymentType" runat="server" />
                <asp:DropDownList ID="drp_EmploymentType" runat="server" /><br />
                <asp:CheckBox ID="chk_IsFilterCompany" runat="server" />
                <asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Companies')" />
                <asp:LinkButton ID="lnk_CompanySelectAll" runat="server" Text="All" OnClientClick="return SelAll('lst_company', true, 'hdn_Companies')" />
                <asp:LinkButton ID="lnk_CompanyDeSelectAll" runat="server" Text="None" OnClientClick="return SelAll('lst_company', false, 'hdn_Companies')" />
                <asp:HiddenField ID="hdn_Companies" runat="server" />
                <asp:CheckBox ID="chk_IsFilterDepartment" runat="server" />
                <asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Departments')" />
                <asp:LinkButton ID="lnk_DepartmentSelectAll" runat="server" Text="All" OnClientClick="return SelAll('lst_Department', true, 'hdn_Departments')" />
                <asp:LinkButton ID="lnk_DepartmentDeSelectAll" runat="server" Text="None" OnClientClick="return SelAll('lst_Department', false, 'hdn_Departments')" />
                <asp:HiddenField ID="hdn_Departments" runat="server" /><br />
                <asp:LinkButton ID="lnk_SelectMultipleEmployee" runat="server" Text="Select multiple employees" OnClick="lnk_SelectMultipleEmployee_OnClick" /><br />
                <asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal"><asp:ListItem Text="PDF" Value="PDF" Selected="True" /><asp:ListItem Text="Excel" Value="Excel" /><asp:ListItem Text="Word" Value="Word" /></asp:RadioButtonList>
                <asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate attendance" /><br />
                <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
                <div id="RadProgess" runat="server"><telerik:RadProgressArea ID="RadProgressArea1" runat="server" /></div>
                </ContentTemplate></asp:UpdatePanel>
                </fieldset>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
