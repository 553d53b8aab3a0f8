<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssignEmployeesDeviceLogs" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Assign Employee Manual Entry</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
        To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        Time <telerik:RadTimePicker ID="dtp_Time" runat="server" /><br />
        Device <asp:DropDownList ID="drp_Device" runat="server" />
        Direction <asp:DropDownList ID="drp_Direction" runat="server"><asp:ListItem Text="in" Value="in" /><asp:ListItem Text="out" Value="out" /></asp:DropDownList>
        Work Code <telerik:RadNumericTextBox ID="mtxt_Workcode" runat="server" Text="0" />
        Remarks <asp:TextBox ID="txt_Remarks" runat="server" />
        <telerik:RadButton ID="btn_AssignEmployeeManualEntry" runat="server" Text="Assign Employee Manual Entry" OnClick="btn_AssignEmployeeManualEntry_OnClick" />
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowFilteringByColumn="true" PageSize="500" AllowSorting="true" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnSortCommand="Grid_Employee_SortCommand" OnItemCreated="RadGrid_ItemCreated">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="EmployeeId,EmployeeCodeInDevice" AutoGenerateColumns="false">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" SortExpression="EmployeeCode" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" SortExpression="EmployeeName" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
