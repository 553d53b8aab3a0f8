<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_CustomizeReport" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Customize Report</title>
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
        <telerik:RadWindow ID="MonthlyDialog" runat="server" Title="Customize Report" VisibleOnPageLoad="true">
            <ContentTemplate>
                <fieldset><legend id="legend_MonthlyDialog" runat="server">Customize Report</legend>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
                To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
                Code padding <asp:DropDownList ID="drp_Prefix" runat="server"><asp:ListItem>4</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>10</asp:ListItem></asp:DropDownList>
                with <asp:TextBox ID="txt_Prefix" runat="server" MaxLength="1" /><br />
                Group 1 <asp:DropDownList ID="drp_Group1" runat="server"><asp:ListItem Text="None" Value="" /><asp:ListItem Text="Date" Value="AttendanceDate" /><asp:ListItem Text="Department" Value="DepartmentSName" /><asp:ListItem Text="Company" Value="CompanyFName" /><asp:ListItem Text="Category" Value="CategorySName" /><asp:ListItem>Location</asp:ListItem><asp:ListItem>Designation</asp:ListItem></asp:DropDownList>
                Group 2 <asp:DropDownList ID="drp_Group2" runat="server"><asp:ListItem Text="None" Value="" /><asp:ListItem Text="Date" Value="AttendanceDate" /><asp:ListItem Text="Department" Value="DepartmentSName" /><asp:ListItem Text="Company" Value="CompanyFName" /><asp:ListItem Text="Category" Value="CategorySName" /><asp:ListItem>Location</asp:ListItem><asp:ListItem>Designation</asp:ListItem></asp:DropDownList>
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
                <asp:LinkButton ID="lnk_CompanySelectAll" runat="server" Text="All" OnClientClick="return SelAll('lst_company', true, 'hdn_Companies')" />
                <asp:LinkButton ID="lnk_CompanyDeSelectAll" runat="server" Text="None" OnClientClick="return SelAll('lst_company', false, 'hdn_Companies')" />
                <asp:HiddenField ID="hdn_Companies" runat="server" />
                <asp:CheckBox ID="chk_IsFilterDepartment" runat="server" />
                <asp:ListBox ID="lst_Department" runat="server" SelectionMode="Multiple" onchange="SyncList(this, 'hdn_Departments')" />
                <asp:LinkButton ID="lnk_DepartmentSelectAll" runat="server" Text="All" OnClientClick="return SelAll('lst_Department', true, 'hdn_Departments')" />
                <asp:LinkButton ID="lnk_DepartmentDeSelectAll" runat="server" Text="None" OnClientClick="return SelAll('lst_Department', false, 'hdn_Departments')" />
                <asp:HiddenField ID="hdn_Departments" runat="server" /><br />
                <asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal"><asp:ListItem Text="PDF" Value="PDF" Selected="True" /><asp:ListItem Text="Excel" Value="Excel" /><asp:ListItem Text="Word" Value="Word" /></asp:RadioButtonList>
                <asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate attendance" /><br />
                <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
                <div id="RadProgess" runat="server"><telerik:RadProgressArea ID="RadProgressArea1" runat="server" /></div>
                </ContentTemplate><Triggers><asp:PostBackTrigger ControlID="btn_Generate" /></Triggers></asp:UpdatePanel>
                </fieldset>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
