<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssignEmployeeShift" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Assign Employee Shift</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>Shift <asp:DropDownList ID="drp_Shift" runat="server" />
           From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
           <telerik:RadButton ID="btn_AssignEmployeeShift" runat="server" Text="Assign Employee Shift" OnClick="btn_AssignEmployeeShift_OnClick" /></p>
        <telerik:RadGrid ID="Grid_Employee" runat="server" AllowPaging="true" AllowFilteringByColumn="true" PageSize="50" AllowSorting="true" AllowMultiRowSelection="true" AutoGenerateColumns="false"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnSortCommand="Grid_Employee_SortCommand" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeId" AutoGenerateColumns="false" NoMasterRecordsText="No employees.">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" SortExpression="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" SortExpression="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" SortExpression="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" SortExpression="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="Designation" DataField="Designation" SortExpression="Designation" HeaderText="Designation" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
