<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_MonthlyAttendanceReport" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Monthly Attendance Report</title>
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
        <telerik:RadWindow ID="MonthlyDialog" runat="server" VisibleOnPageLoad="true">
            <ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <fieldset>
                            <legend id="legend_MonthlyDialog" runat="server"></legend>
                            Report type <asp:DropDownList ID="drp_ReportType" runat="server">
                                <asp:ListItem>Basic Report</asp:ListItem>
                                <asp:ListItem>Detailed Report</asp:ListItem>
                                <asp:ListItem>Summary Report</asp:ListItem>
                                <asp:ListItem>Work Duration Report</asp:ListItem>
                                <asp:ListItem>Period Wise Report</asp:ListItem>
                                <asp:ListItem>OT Summary Report</asp:ListItem>
                                <asp:ListItem>Form J Report</asp:ListItem>
                                <asp:ListItem>Muster Roll Report</asp:ListItem>
                                <asp:ListItem>CSV Export</asp:ListItem>
                                <asp:ListItem Text="Customize Report 1" Value="MonthlyCustomizeReport1Name" />
                                <asp:ListItem Text="Customize Report 2" Value="MonthlyCustomizeReport2Name" />
                                <asp:ListItem Text="Customize Report 3" Value="MonthlyCustomizeReport3Name" />
                            </asp:DropDownList>
                            Group by <asp:DropDownList ID="drp_GroupBy" runat="server" /><br />
                            From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
                            To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
                            <asp:Label ID="Literal_EmpCodePrefix" runat="server" Text="CSV code padding" />
                            <asp:DropDownList ID="drp_Prefix" runat="server">
                                <asp:ListItem>4</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>10</asp:ListItem>
                            </asp:DropDownList>
                            <asp:TextBox ID="txt_Prefix" runat="server" Text="0" MaxLength="1" /><br />
                            <asp:CheckBox ID="chk_FilterEmployee" runat="server" />
                            <asp:Label ID="lbl_EmployeeCode" runat="server" /> <asp:TextBox ID="txt_EmployeeCode" runat="server" />
                            <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" />
                            <asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:TextBox ID="txt_EmployeeName" runat="server" /><br />
                            <asp:Label ID="lbl_EmployeeCategory" runat="server" /> <asp:DropDownList ID="drp_Category" runat="server" />
                            <asp:Label ID="lbl_EmployeeDesignation" runat="server" /> <asp:DropDownList ID="drp_Designation" runat="server" />
                            <asp:Label ID="lbl_EmployeeLocation" runat="server" Text="Location" /> <asp:DropDownList ID="drp_Location" runat="server" />
                            <asp:Label ID="lbl_EmploymentType" runat="server" /> <asp:DropDownList ID="drp_EmploymentType" runat="server" /><br />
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
                            <asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal">
                                <asp:ListItem Text="PDF" Value="PDF" Selected="True" />
                                <asp:ListItem Text="Excel" Value="Excel" />
                                <asp:ListItem Text="Word" Value="Word" />
                            </asp:RadioButtonList>
                            <asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate attendance" /><br />
                            <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                            <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                            <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
                            <div id="RadProgess" runat="server"><telerik:RadProgressArea ID="RadProgressArea1" runat="server" /></div>
                        </fieldset>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
