<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_YearlySummaryReport" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Yearly Summary Report</title>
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
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindow ID="LeaveOutDoorDialog" runat="server" Title="Yearly Summary Report" VisibleOnPageLoad="true">
            <ContentTemplate>
                Year <asp:DropDownList ID="drp_Year" runat="server" />
                Group by <asp:DropDownList ID="drp_GroupBy" runat="server" />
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
                <asp:DropDownList ID="drp_Location" runat="server" />
                <asp:Label ID="lbl_EmploymentType" runat="server" />
                <asp:DropDownList ID="drp_EmploymentType" runat="server" /><br />
                <asp:CheckBox ID="chk_IsFilterCompany" runat="server" />
                <asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Companies')" />
                <asp:HiddenField ID="hdn_Companies" runat="server" />
                <asp:CheckBox ID="chk_IsFilterDepartment" runat="server" />
                <asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Departments')" />
                <asp:HiddenField ID="hdn_Departments" runat="server" /><br />
                <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
                <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
