<%@ Page Language="C#" AutoEventWireup="true" Inherits="Main" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>torraNia Smart Office Suite</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <img id="img_Logo" runat="server" alt="" />
        <asp:Label ID="pg_Title" runat="server" Text="torraNia Smart Office Suite" />
        <telerik:RadMenu ID="RadMenu_Top" runat="server">
            <Items>
                <telerik:RadMenuItem Text="Last Login" Value="LastLogin" />
                <telerik:RadMenuItem Text="Welcome" Value="Welcome" />
            </Items>
        </telerik:RadMenu>
        <telerik:RadMenu ID="RadMenu1" runat="server">
            <Items>
                <telerik:RadMenuItem Text="Admin" Value="Admin">
                    <Items>
                        <telerik:RadMenuItem Text="System Users" Value="SystemUsers" NavigateUrl="SystemUsers.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Mail Settings" Value="MailSettings" NavigateUrl="MailSettings.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Memo Settings" Value="MemoSettings" NavigateUrl="MemoSettings.aspx" Target="ContentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Text="Master" Value="Master">
                    <Items>
                        <telerik:RadMenuItem Text="Dashboard" Value="DashBoard" NavigateUrl="DashBoardWithDeviceStatus.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Company" Value="Company" NavigateUrl="AddEditCompanyDetails.aspx?CompanyId=0" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Department" Value="Department" NavigateUrl="Departments.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Category" Value="Category" NavigateUrl="Categories.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Location" Value="Location" NavigateUrl="Location.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Shift" Value="Shift" NavigateUrl="Shifts.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Shift Group" Value="ShiftGroup" NavigateUrl="ShiftGroup.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Shift Roster" Value="ShiftRoster" NavigateUrl="ShiftRoster.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Multi Shift" Value="MultiShift">
                            <Items>
                                <telerik:RadMenuItem Text="Multi Shifts" Value="MultiShifts" NavigateUrl="MultiShifts.aspx" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Multi Shift Group" Value="MultiShiftShiftGroup" NavigateUrl="MultiShiftShiftGroup.aspx" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Departments Multi Shift" Value="DepartmentsMultiShift" NavigateUrl="DepartmentsMultiShift.aspx" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Employee Multi Shift" Value="EmployeeMultiShift" NavigateUrl="EmployeesMultiShift.aspx" Target="ContentFrame" />
                            </Items>
                        </telerik:RadMenuItem>
                        <telerik:RadMenuItem Text="Public Holidays" Value="PublicHolidays" NavigateUrl="PublicHolidays.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Holiday Group" Value="HolidayGroup" NavigateUrl="HolidayGroup.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Leave Type" Value="LeaveType" NavigateUrl="LeaveTypes.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employee" Value="EmployeeDetails" NavigateUrl="EmployeeDetails.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Departments Shift" Value="DepartmentsShift" NavigateUrl="DepartmentsShift.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employees Shift" Value="EmployeesShift" NavigateUrl="EmployeesShift.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employee Shift Register" Value="EmployeeShiftRegister" NavigateUrl="EmployeeShiftRegister.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employee Attendance Register" Value="EmployeeAttendanceRegister" NavigateUrl="EmployeeAttendanceRegister.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employee Attendance Logs" Value="EmployeeAttendanceLogs" NavigateUrl="EmployeeAttendanceLogs.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employee Leave Summary" Value="EmployeeLeaveSummary" NavigateUrl="EmployeeLeaveSummary.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Master Settings" Value="MasterSettings" NavigateUrl="MasterSettings.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Option Settings" Value="OptionSettings" NavigateUrl="OptionSettings.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Message Settings" Value="MessageSettings" NavigateUrl="MessageSettings.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="SMS Logs" Value="SMSLogs" NavigateUrl="SMSLogs.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employee Manual SMS" Value="TriggerEmployeeManualSMS" NavigateUrl="TriggerEmployeeManualSMS.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Role Groups" Value="RoleGroups" NavigateUrl="RoleGroups.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Define Work Flow" Value="DefineWorkFlow" NavigateUrl="DefineWorkFlow.aspx" Target="ContentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Text="Leave Management" Value="LeaveManagement">
                    <Items>
                        <telerik:RadMenuItem Text="Employees Leave Entries" Value="EmployeesLeaveEntries" NavigateUrl="EmployeesLeaveEntry.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employees OutDoor Entry" Value="EmployeesOutDoorEntry" NavigateUrl="EmployeesOutDoorEntry.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employees Restricted Holiday Entry" Value="EmployeesRestrictedHolidayEntry" NavigateUrl="EmployeesRestrictedHolidayEntry.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employees CompOff Entry" Value="EmployeesCompOffEntry" NavigateUrl="EmployeesCompOffEntry.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Assign Employee CompOff Accrual" Value="AssignEmployeeCompOffAccrual" NavigateUrl="AssignEmployeeCompOffAccrual.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Override Employee Leave Balance" Value="OverrideEmployeeLeaveBalance" NavigateUrl="OverrideEmployeeLeaveBalance.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Employee Leave Credit History" Value="EmployeeLeaveCreditHistory" NavigateUrl="EmployeeLeaveCreditHistory.aspx" Target="ContentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Text="Device Management" Value="DeviceManagement">
                    <Items>
                        <telerik:RadMenuItem Text="Devices" Value="Devices" NavigateUrl="Devices.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Device Logs" Value="DeviceLogs" NavigateUrl="Reports/DeviceLogsReport.aspx?ReportName=Log%20Report" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Delete Device Logs" Value="DeleteDeviceLogs" NavigateUrl="DeleteDeviceLogs.aspx" Target="ContentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Text="Utilities" Value="Utilities">
                    <Items>
                        <telerik:RadMenuItem Text="Attendance Month" Value="AttMonth" NavigateUrl="AttendanceMonth.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Import Employee Details" Value="ImportEmployeeDetails" NavigateUrl="ImportEmployeeDetails.aspx?ActionName=ImportEmployeeDetails" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Import Employee Other Details" Value="ImportEmployeeOtherDetails" NavigateUrl="ImportEmployeeDetails.aspx?ActionName=ImportEmployeeOtherDetails" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Import Employee Leave Balance" Value="ImportEmployeeLeaveBalance" NavigateUrl="ImportEmployeeLeaveBalance.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Import Employee Leave Entries" Value="ImportEmployeeLeaveEntries" NavigateUrl="ImportEmployeeLeaveEntries.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Import Employee OutDoor Entries" Value="ImportEmployeeOutDoorEntries" NavigateUrl="ImportEmployeeOutDoorEntries.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Import Employee Shift" Value="ImportEmployeeShift" NavigateUrl="ImportEmployeeShift.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Import Employee Shift Month Wise" Value="ImportEmployeeShiftMonthWise" NavigateUrl="ImportEmployeeShiftMonthWise.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Import Employee Manual Entries" Value="ImportEmployeeManualEntries" NavigateUrl="ImportEmployeeManualEntries.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Export Employee Details" Value="ExportEmployeeDetails" NavigateUrl="ExportEmployeeDetails.aspx?ActionName=ExportEmployeeDetails" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Export Employee Other Details" Value="ExportEmployeeOtherDetails" NavigateUrl="ExportEmployeeDetails.aspx?ActionName=ExportEmployeeOtherDetails" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Export Employee Leave Balance" Value="ExportEmployeeLeaveBalance" NavigateUrl="ExportEmployeeLeaveBalance.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Carry Forward Employee Leave" Value="EmployeeAnnuallyLeaveAccrual" NavigateUrl="EmployeeAnnualLeaveAccrual.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Parallel Database Export" Value="ParallelDatabaseExport" NavigateUrl="ParallelDatabaseExport.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Customize Status Code Settings" Value="CustomizeStatusCodeSettings" NavigateUrl="CustomizeStatusCodeSettings.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Custom Header Text" Value="CustomHeaderText" NavigateUrl="CustomHeaderText.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Backup Log Records from DB" Value="BackupLogRecordsfromDB" NavigateUrl="BackupAndRestoreDeviceLogs.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Restore Device Log Records" Value="RestoreDeviceLogRecords" NavigateUrl="RestoreDeviceLogRecords.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Check Missed Device Logs" Value="CheckMissedDeviceLogs" NavigateUrl="CheckMissedDeviceLogs.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Fetch Controller Logs" Value="FetchControllerLogsPage" NavigateUrl="FetchControllerLogsPage.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Migration From eTimeTrackLite" Value="MigrationFromeTimeTrackLite" NavigateUrl="MigrationFromeTimeTrackLite.aspx" Target="ContentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Text="Reports" Value="Reports">
                    <Items>
                        <telerik:RadMenuItem Text="Daily Attendance Reports" Value="DailyAttendanceReports">
                            <Items>
                                <telerik:RadMenuItem Text="Basic Report" Value="DailyBasicReport" NavigateUrl="Reports/DailyAttendanceReport.aspx?ReportType=Basic%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Detailed Report" Value="DailyDetailedReport" NavigateUrl="Reports/DailyAttendanceReport.aspx?ReportType=Detailed%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Summary Report" Value="DailySummaryReport" NavigateUrl="Reports/DailyAttendanceReport.aspx?ReportType=Summary%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="In Out Report" Value="DailyInOutReport" NavigateUrl="Reports/DailyAttendanceReport.aspx?ReportType=In%20out%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Customize Report 1" Value="DailyCustomizeReport1Name" NavigateUrl="Reports/DailyAttendanceReport.aspx?ReportType=DailyCustomizeReport1Name" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Customize Report 2" Value="DailyCustomizeReport2Name" NavigateUrl="Reports/DailyAttendanceReport.aspx?ReportType=DailyCustomizeReport2Name" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Customize Report 3" Value="DailyCustomizeReport3Name" NavigateUrl="Reports/DailyAttendanceReport.aspx?ReportType=DailyCustomizeReport3Name" Target="ContentFrame" />
                            </Items>
                        </telerik:RadMenuItem>
                        <telerik:RadMenuItem Text="Monthly Attendance Reports" Value="MonthlyAttendanceReports">
                            <Items>
                                <telerik:RadMenuItem Text="Basic Report" Value="MonthlyBasicReport" NavigateUrl="Reports/MonthlyAttendanceReport.aspx?ReportName=Monthly%20Basic%20Report&ReportType=Basic%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Detailed Report" Value="MonthlyDetailedReport" NavigateUrl="Reports/MonthlyAttendanceReport.aspx?ReportName=Monthly%20Detailed%20Report&ReportType=Detailed%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Summary Report" Value="MonthlySummaryReport" NavigateUrl="Reports/MonthlyAttendanceReport.aspx?ReportName=Monthly%20Summary%20Report&ReportType=Summary%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Work Duration Report" Value="MonthlyWorkDurationReport" NavigateUrl="Reports/MonthlyAttendanceReport.aspx?ReportName=Monthly%20Work%20Duration%20Report&ReportType=Work%20Duration%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Customize Report 1" Value="MonthlyCustomizeReport1Name" NavigateUrl="Reports/MonthlyAttendanceReport.aspx?ReportName=MonthlyCustomizeReport1Name&ReportType=MonthlyCustomizeReport1Name" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Customize Report 2" Value="MonthlyCustomizeReport2Name" NavigateUrl="Reports/MonthlyAttendanceReport.aspx?ReportName=MonthlyCustomizeReport2Name&ReportType=MonthlyCustomizeReport2Name" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Customize Report 3" Value="MonthlyCustomizeReport3Name" NavigateUrl="Reports/MonthlyAttendanceReport.aspx?ReportName=MonthlyCustomizeReport3Name&ReportType=MonthlyCustomizeReport3Name" Target="ContentFrame" />
                            </Items>
                        </telerik:RadMenuItem>
                        <telerik:RadMenuItem Text="Graphic Reports" Value="GraphicReports">
                            <Items>
                                <telerik:RadMenuItem Text="Employee Graph" Value="EmployeeGraph" NavigateUrl="Reports/GraphicalReport.aspx?ReportName=Employee%20Graph%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Department Graph" Value="DepartmentGraph" NavigateUrl="Reports/GraphicalReport.aspx?ReportName=Department%20Graph%20Report" Target="ContentFrame" />
                                <telerik:RadMenuItem Text="Company Graph" Value="CompanyGraph" NavigateUrl="Reports/GraphicalReport.aspx?ReportName=Company%20Graph%20Report" Target="ContentFrame" />
                            </Items>
                        </telerik:RadMenuItem>
                        <telerik:RadMenuItem Text="Employee Details Report" Value="EmployeeDetailsReport" NavigateUrl="Reports/EmployeeDetailsReport.aspx?Status=Working" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Recalculate Attendance" Value="RecalculateAttendance" NavigateUrl="Reports/RecalculateAttendance.aspx" Target="ContentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Text="Help" Value="Help">
                    <Items>
                        <telerik:RadMenuItem Text="About Us" Value="AboutUs" NavigateUrl="AboutUs.aspx" Target="ContentFrame" />
                        <telerik:RadMenuItem Text="Edit License Key" Value="EditLicenseKey" NavigateUrl="EditLicenseKey.aspx" Target="ContentFrame" />
                    </Items>
                </telerik:RadMenuItem>
            </Items>
        </telerik:RadMenu>
        <telerik:RadToolBar ID="mainToolBar" runat="server">
            <Items>
                <telerik:RadToolBarSplitButton Text="New" Value="New">
                    <Buttons>
                        <telerik:RadToolBarButton Text="System User" Value="SystemUsers" NavigateUrl="SystemUsers.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Company" Value="Company" NavigateUrl="AddEditCompanyDetails.aspx?CompanyId=0" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Department" Value="Department" NavigateUrl="Departments.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Category" Value="Category" NavigateUrl="Categories.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Shift" Value="Shift" NavigateUrl="Shifts.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Public Holidays" Value="PublicHolidays" NavigateUrl="PublicHolidays.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Leave Type" Value="LeaveType" NavigateUrl="LeaveTypes.aspx" Target="ContentFrame" />
                    </Buttons>
                </telerik:RadToolBarSplitButton>
                <telerik:RadToolBarButton Text="Employees" Value="EmployeeDetails" NavigateUrl="EmployeeDetails.aspx" Target="ContentFrame" />
                <telerik:RadToolBarSplitButton Text="Assign" Value="Assign">
                    <Buttons>
                        <telerik:RadToolBarButton Text="Departments Shift" Value="DepartmentsShift" NavigateUrl="DepartmentsShift.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Employees Shift" Value="EmployeesShift" NavigateUrl="EmployeesShift.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Leave Entries" Value="EmployeesLeaveEntries" NavigateUrl="EmployeesLeaveEntry.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="OutDoor Entry" Value="EmployeesOutDoorEntry" NavigateUrl="EmployeesOutDoorEntry.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Restricted Holiday Entry" Value="EmployeesRestrictedHolidayEntry" NavigateUrl="EmployeesRestrictedHolidayEntry.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="CompOff Entry" Value="EmployeesCompOffEntry" NavigateUrl="EmployeesCompOffEntry.aspx" Target="ContentFrame" />
                    </Buttons>
                </telerik:RadToolBarSplitButton>
                <telerik:RadToolBarButton Text="Master Settings" Value="MasterSettings" NavigateUrl="MasterSettings.aspx" Target="ContentFrame" />
                <telerik:RadToolBarButton Text="Attendance Register" Value="EmployeeAttendanceRegister" NavigateUrl="EmployeeAttendanceRegister.aspx" Target="ContentFrame" />
                <telerik:RadToolBarButton Text="Attendance Logs" Value="EmployeeAttendanceLogs" NavigateUrl="EmployeeAttendanceLogs.aspx" Target="ContentFrame" />
                <telerik:RadToolBarSplitButton Text="Device Management" Value="DeviceManagement">
                    <Buttons>
                        <telerik:RadToolBarButton Text="Devices" Value="Devices" NavigateUrl="Devices.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Device Logs" Value="DeviceLogs" NavigateUrl="Reports/DeviceLogsReport.aspx?ReportName=Log%20Report" Target="ContentFrame" />
                    </Buttons>
                </telerik:RadToolBarSplitButton>
                <telerik:RadToolBarSplitButton Text="Utilities" Value="Utilities">
                    <Buttons>
                        <telerik:RadToolBarButton Text="Import Employee Details" Value="ImportEmployeeDetails" NavigateUrl="ImportEmployeeDetails.aspx?ActionName=ImportEmployeeDetails" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Import Employee Other Details" Value="ImportEmployeeOtherDetails" NavigateUrl="ImportEmployeeDetails.aspx?ActionName=ImportEmployeeOtherDetails" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Import Employee Leave Balance" Value="ImportEmployeeLeaveBalance" NavigateUrl="ImportEmployeeLeaveBalance.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Export Employee Details" Value="ExportEmployeeDetails" NavigateUrl="ExportEmployeeDetails.aspx?ActionName=ExportEmployeeDetails" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Export Employee Other Details" Value="ExportEmployeeOtherDetails" NavigateUrl="ExportEmployeeDetails.aspx?ActionName=ExportEmployeeOtherDetails" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Export Employee Leave Balance" Value="ExportEmployeeLeaveBalance" NavigateUrl="ExportEmployeeLeaveBalance.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Carry Forward Employee Leave" Value="EmployeeAnnuallyLeaveAccrual" NavigateUrl="EmployeeAnnualLeaveAccrual.aspx" Target="ContentFrame" />
                        <telerik:RadToolBarButton Text="Parallel Database Export" Value="ParallelDatabaseExport" NavigateUrl="ParallelDatabaseExport.aspx" Target="ContentFrame" />
                    </Buttons>
                </telerik:RadToolBarSplitButton>
                <telerik:RadToolBarButton Text="Memo Settings" Value="MemoSettings" NavigateUrl="MemoSettings.aspx" Target="ContentFrame" />
                <telerik:RadToolBarButton Text="Recalculate Attendance" Value="RecalculateAttendance" NavigateUrl="Reports/RecalculateAttendance.aspx" Target="ContentFrame" />
                <telerik:RadToolBarButton Text="Reports" Value="Reports" NavigateUrl="Reports/DailyAttendanceReport.aspx?ReportType=Basic%20Report" Target="ContentFrame" />
            </Items>
        </telerik:RadToolBar>
        <iframe name="ContentFrame" id="ContentFrame" style="width:100%;height:600px;border:0"></iframe>
    </form>
</body>
</html>
