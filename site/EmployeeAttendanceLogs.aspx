<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeAttendanceLogs" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Attendance Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_AttendanceDate" runat="server" />
        To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <telerik:RadButton ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" />
        <telerik:RadButton ID="btn_CalculateAttendance" runat="server" Text="Recalculate Selected" OnClick="btn_CalculateAttendance_OnClick" />
        <telerik:RadButton ID="btn_UpdateRemarks" runat="server" Text="Update Remarks" OnClick="btn_UpdateRemarks_OnClick" />
        <telerik:RadGrid ID="Grid_EmployeeAttendanceLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowFilteringByColumn="true" PageSize="50" AllowSorting="true" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_EmployeeAttendanceLogs_NeedDataSource" OnItemCommand="Grid_EmployeeAttendanceLogs_OnItemCommand" OnItemCreated="RadGrid_ItemCreated"
            OnExcelExportCellFormatting="Grid_EmployeeAttendanceLogs_ExcelExportCellFormatting">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="AttendanceLogId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No attendance logs for these dates.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="lnk_ExportExcel" runat="server" CommandName="ExportToExcel" Text="Export to Excel" />
                    <asp:LinkButton ID="lnk_ExportCsv" runat="server" CommandName="ExportToCSV" Text="Export to CSV" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="chk_AttendanceLogId" />
                    <telerik:GridBoundColumn UniqueName="AttendanceDate" DataField="AttendanceDate" AllowFiltering="false" HeaderText="Date" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="ShiftName" DataField="ShiftName" AllowFiltering="false" HeaderText="Shift" />
                    <telerik:GridBoundColumn UniqueName="InTime" DataField="InTime" AllowFiltering="false" HeaderText="In Time" />
                    <telerik:GridBoundColumn UniqueName="OutTime" DataField="OutTime" AllowFiltering="false" HeaderText="Out Time" />
                    <telerik:GridBoundColumn UniqueName="Duration" DataField="Duration" AllowFiltering="false" HeaderText="Duration" />
                    <telerik:GridBoundColumn UniqueName="LateBy" DataField="LateBy" AllowFiltering="false" HeaderText="Late By" />
                    <telerik:GridBoundColumn UniqueName="EarlyBy" DataField="EarlyBy" AllowFiltering="false" HeaderText="Early By" />
                    <telerik:GridBoundColumn UniqueName="Status" DataField="Status" AllowFiltering="false" HeaderText="Status" />
                    <telerik:GridBoundColumn UniqueName="PunchRecords" DataField="PunchRecords" AllowFiltering="false" HeaderText="Punch Records" />
                    <telerik:GridBoundColumn UniqueName="Remarks" DataField="Remarks" AllowFiltering="false" HeaderText="Remarks" />
                    <telerik:GridBoundColumn UniqueName="AttendanceLogId" DataField="AttendanceLogId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeId" DataField="EmployeeId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="DepartmentId" DataField="DepartmentId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCodeInDevice" DataField="EmployeeCodeInDevice" Display="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadWindow ID="AttendanceRemarksDialog" runat="server" Title="Attendance Remarks">
            <ContentTemplate>
                Remarks <asp:TextBox ID="txt_Remarks" runat="server" TextMode="MultiLine" />
                <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
