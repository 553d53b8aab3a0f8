<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssignReportingManager" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Assign Reporting Manager</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <h3><asp:Label ID="lbl_Employeecods" runat="server" /></h3>
        <telerik:RadGrid ID="Grid_Employee" runat="server" AllowPaging="true" PageSize="50" AllowMultiRowSelection="true" AutoGenerateColumns="false"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeId" AutoGenerateColumns="false" NoMasterRecordsText="No employees.">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="Designation" DataField="Designation" HeaderText="Designation" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadButton ID="btn_AssignReportingManager" runat="server" Text="Assign Reporting Manager" OnClick="btn_AssignReportingManager_OnClick" />
    </form>
</body>
</html>
