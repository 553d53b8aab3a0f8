<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssignEmployeeRestrictedHoliday" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Assign Employee Restricted Holiday</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>Restricted Holiday <asp:DropDownList ID="drp_Holiday" runat="server" /></p>
        <p><asp:CheckBox ID="chk_IsApproved" runat="server" Text="Approved" Checked="true" /> by <asp:TextBox ID="txt_ApprovedBy" runat="server" />
           Remarks <asp:TextBox ID="txt_Remarks" runat="server" /></p>
        <p><telerik:RadButton ID="btn_AssignRestrictedHoliday" runat="server" Text="Assign Restricted Holiday" OnClick="btn_AssignRestrictedHoliday_OnClick" /></p>
        <telerik:RadGrid ID="Grid_Employee" runat="server" AllowPaging="true" AllowFilteringByColumn="true" PageSize="50" AllowSorting="true" AllowMultiRowSelection="true" AutoGenerateColumns="false"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnSortCommand="Grid_Employee_SortCommand" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeId" AutoGenerateColumns="false" NoMasterRecordsText="No employees.">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="EmployeeId" DataField="EmployeeId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" SortExpression="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" SortExpression="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="Gender" DataField="Gender" HeaderText="Gender" />
                    <telerik:GridDateTimeColumn UniqueName="DOJ" DataField="DOJ" HeaderText="Date Of Joining" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridDateTimeColumn UniqueName="DOC" DataField="DOC" HeaderText="Date Of Confirmation" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="CompanyId" DataField="CompanyId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" SortExpression="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" SortExpression="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="CategorySName" DataField="CategorySName" SortExpression="CategorySName" HeaderText="Category" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
