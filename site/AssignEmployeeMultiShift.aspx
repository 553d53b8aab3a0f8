<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssignEmployeeMultiShift" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Assign Employee Multi Shift</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></p>
        <p> Shift 1 <asp:DropDownList ID="drp_Shift1" runat="server" /> Shift 2 <asp:DropDownList ID="drp_Shift2" runat="server" /> Shift 3 <asp:DropDownList ID="drp_Shift3" runat="server" /> Shift 4 <asp:DropDownList ID="drp_Shift4" runat="server" /> Shift 5 <asp:DropDownList ID="drp_Shift5" runat="server" /> Shift 6 <asp:DropDownList ID="drp_Shift6" runat="server" /> Shift 7 <asp:DropDownList ID="drp_Shift7" runat="server" /> Shift 8 <asp:DropDownList ID="drp_Shift8" runat="server" /> Shift 9 <asp:DropDownList ID="drp_Shift9" runat="server" /></p>
        <p><telerik:RadButton ID="btn_AssignEmployeeShift" runat="server" Text="Assign Employee Multi Shift" OnClick="btn_AssignEmployeeShift_OnClick" /></p>
        <telerik:RadGrid ID="Grid_Employee" runat="server" AllowPaging="true" PageSize="50" AllowSorting="true" AllowMultiRowSelection="true" AutoGenerateColumns="false"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnSortCommand="Grid_Employee_SortCommand" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeId" AutoGenerateColumns="false" NoMasterRecordsText="No employees working multiple shifts a day.">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" SortExpression="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" SortExpression="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" SortExpression="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" SortExpression="DepartmentSName" HeaderText="Department" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
