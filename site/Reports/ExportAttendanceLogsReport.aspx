<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_ExportAttendanceLogsReport" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Export Attendance Logs</title>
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
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Export Attendance Logs" VisibleOnPageLoad="true">
            <ContentTemplate>
                From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
                To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
                Code padding <asp:DropDownList ID="drp_Prefix" runat="server"><asp:ListItem>4</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>10</asp:ListItem></asp:DropDownList>
                with <asp:TextBox ID="txt_Prefix" runat="server" MaxLength="1" /><br />
                <telerik:RadGrid ID="dg_SelectedFields" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="dg_SelectedFields_NeedDataSource" OnItemDataBound="dg_SelectedFields_ItemDataBound">
                    <MasterTableView AutoGenerateColumns="false" DataKeyNames="ReportValue">
                        <Columns>
                            <telerik:GridClientSelectColumn UniqueName="chk_Check" />
                            <telerik:GridCheckBoxColumn UniqueName="chk_SelectField" DataField="chk_Check" Display="false" />
                            <telerik:GridBoundColumn UniqueName="ReportHeader" DataField="ReportHeader" HeaderText="Field" />
                            <telerik:GridBoundColumn UniqueName="ReportValue" DataField="ReportValue" HeaderText="Value" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <asp:CheckBox ID="chk_FilterEmployee" runat="server" />
                <asp:TextBox ID="txt_EmployeeCode" runat="server" />
                <asp:CheckBox ID="chk_IsExcat" runat="server" Text="Exact" />
                <asp:TextBox ID="txt_EmployeeName" runat="server" /><br />
                <asp:DropDownList ID="drp_Category" runat="server" />
                <asp:DropDownList ID="drp_Designation" runat="server" />
                <asp:DropDownList ID="drp_Location" runat="server" />
                <asp:DropDownList ID="drp_EmploymentType" runat="server" /><br />
                <asp:CheckBox ID="chk_IsFilterCompany" runat="server" />
                <asp:ListBox ID="lst_company" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Companies')" />
                <asp:HiddenField ID="hdn_Companies" runat="server" />
                <asp:CheckBox ID="chk_IsFilterDepartment" runat="server" />
                <asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Departments')" />
                <asp:HiddenField ID="hdn_Departments" runat="server" /><br />
                <asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate attendance" /><br />
                <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
                <telerik:RadProgressArea ID="RadProgressArea1" runat="server" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
