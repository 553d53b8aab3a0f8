namespace ralroNor
{
    /// <summary>
    /// This class holds only compile-time string constants and has no state to initialise.
    /// </summary>
    public static class CURLetters
    {
        /// <summary>
        /// Callers reach these constants as CURLetters.SessionNameSpaces.Entity.Name, so moving or
        /// renaming a nesting level changes every such reference.
        /// </summary>
        public static class SessionNameSpaces
        {
            /// <summary>
            /// Every value here spells out its own identifier exactly, so the constant and a
            /// literal of the same text are interchangeable. Keep that pattern when adding an
            /// entry, and keep values distinct, because two names sharing a value could not be told
            /// apart wherever the string is compared. These are const, so the text is copied into
            /// each compiled caller, and a changed value reaches another assembly only after that
            /// assembly is rebuilt. Declaration order carries no meaning.
            /// </summary>
            public static class Entity
            {
                public const string SystemUser = "SystemUser";
                public const string PreserveEmployeeAttendance = "PreserveEmployeeAttendance";
                public const string PRoll_Month = "PRoll_Month";
                public const string Permission = "Permission";
                /// <summary>
                /// Employees and Employee are separate entries that differ by one letter, so pick
                /// by the exact value needed.
                /// </summary>
                public const string Employees = "Employees";
                public const string MultiShiftGroup = "MultiShiftGroup";
                public const string Company = "Company";
                public const string Category = "Category";
                public const string CompanyDepartment = "CompanyDepartment";
                public const string Employee = "Employee";
                public const string PayslipEmployee = "PayslipEmployee";
                public const string MultiShiftEmployees = "MultiShiftEmployees";
                public const string Employees_Report = "Employees_Report";
                public const string Device = "Device";
                public const string EmployeesTimeSheet = "EmployeesTimeSheet";
                public const string DeleteEmployeesPushDeviceBio = "DeleteEmployeesPushDeviceBio";
                public const string TimeSheetHours = "TimeSheetHours";
                public const string DeviceLog = "DeviceLog";
                public const string DailyLOPSettings = "DailyLOPSettings";
                public const string WebDeviceLog = "WebDeviceLog";
                /// <summary>
                /// The AttCalculation_ prefix is written into each value and is not added at run
                /// time, so these entries share a prefix by name only.
                /// </summary>
                public const string AttCalculation_WebDeviceLog = "AttCalculation_WebDeviceLog";
                public const string CheckDeviceLogs = "CheckDeviceLogs";
                public const string ShiftRoster = "ShiftRoster";
                public const string DeviceCommand = "DeviceCommand";
                public const string ExportDeviceLogs = "ExportDeviceLogs";
                public const string CanteenItem = "CanteenItem";
                public const string CanteenTiming = "CanteenTiming";
                public const string EmployeesBio = "EmployeesBio";
                /// <summary>
                /// The lowercase c inside this value is part of the string, and a differently cased
                /// literal is not equal under ordinary string equality.
                /// </summary>
                public const string EmployeesBiosWithcompanyDepartment = "EmployeesBiosWithcompanyDepartment";
                public const string UserInDevice = "UserInDevice";
                public const string BackupWebDeviceLog = "BackupWebDeviceLog";
                public const string EmployeesPushDeviceBio = "EmployeesPushDeviceBio";
                public const string EmployeesPushUsersFP = "EmployeesPushUsersFP";
                public const string LeaveType = "LeaveType";
                public const string ESS_EmployeeLeaveSummary = "ESS_EmployeeLeaveSummary";
                public const string LeaveTypeFullFinalSettlement = "LeaveTypeFullFinalSettlement";
                public const string Shift = "Shift";
                public const string Holiday = "Holiday";
                public const string EmployeeCompOffBrokerDetails = "EmployeeCompOffBrokerDetails";
                public const string DepartmentShift = "DepartmentShift";
                public const string DepartmentMultiShift = "DepartmentMultiShift";
                public const string EmployeeShift = "EmployeeShift";
                public const string EmployeeLeaveEntry = "EmployeeLeaveEntry";
                public const string EmployeeSpecialEntry = "EmployeeSpecialEntry";
                public const string AttendanceLogs = "AttendanceLogs";
                public const string AttendanceLogsAttendanceRegister = "AttendanceLogsAttendanceRegister";
                /// <summary>
                /// The numbered MultiShiftAttendanceLogs entries run from 1 to 9, with ShiftGroup
                /// placed between 4 and 5. The digit is part of each value, so every number is its
                /// own string.
                /// </summary>
                public const string MultiShiftAttendanceLogs1 = "MultiShiftAttendanceLogs1";
                public const string MultiShiftAttendanceLogs2 = "MultiShiftAttendanceLogs2";
                public const string MultiShiftAttendanceLogs3 = "MultiShiftAttendanceLogs3";
                public const string MultiShiftAttendanceLogs4 = "MultiShiftAttendanceLogs4";
                public const string ShiftGroup = "ShiftGroup";
                public const string MultiShiftAttendanceLogs5 = "MultiShiftAttendanceLogs5";
                public const string MultiShiftAttendanceLogs6 = "MultiShiftAttendanceLogs6";
                public const string MultiShiftAttendanceLogs7 = "MultiShiftAttendanceLogs7";
                public const string MultiShiftAttendanceLogs8 = "MultiShiftAttendanceLogs8";
                public const string MultiShiftAttendanceLogs9 = "MultiShiftAttendanceLogs9";
                public const string MultiShiftAttendanceLogs_AttClaculation = "MultiShiftAttendanceLogs_AttClaculation";
                public const string MultiShift = "MultiShift";
                public const string AttCalculation_EmployeeDetails = "AttCalculation_EmployeeDetails";
                public const string AttCalculation_EmployeeAuditDetails = "AttCalculation_EmployeeAuditDetails";
                public const string AttCalculation_DepartmentShiftDetails = "AttCalculation_DepartmentShiftDetails";
                public const string AttCalculation_ShiftRotationMasterShiftDetails = "AttCalculation_ShiftRotationMasterShiftDetails";
                public const string AttCalculation_DeviceLogsDetails = "AttCalculation_DeviceLogsDetails";
                public const string AttCalculation_EmployeeLeaveEntry = "AttCalculation_EmployeeLeaveEntry";
                public const string AttCalculation_DeviceDetails = "AttCalculation_DeviceDetails";
                public const string AttCalculation_HolidayDetails = "AttCalculation_HolidayDetails";
                public const string AttCalculation_LeaveTypeDetails = "AttCalculation_LeaveTypeDetails";
                public const string AttCalculation_MasterSettingsDetails = "AttCalculation_MasterSettingsDetails";
                public const string AttCalculation_ShiftDetails = "AttCalculation_ShiftDetails";
                public const string AttCalculation_ShiftGroup = "AttCalculation_ShiftGroup";
                public const string AttCalculation_FlexibleShiftDetails = "AttCalculation_FlexibleShiftDetails";
                public const string AttCalculation_Companies = "AttCalculation_Companies";
                public const string AttCalculation_Departments = "AttCalculation_Departments";
                public const string AttCalculation_Categories = "AttCalculation_Categories";
                public const string AttCalculation_EmployeeShift = "AttCalculation_EmployeeShift";
                /// <summary>
                /// MultiShift_AttCalculation and MultiShiftAttendanceLogs_AttClaculation are
                /// distinct values with their parts in different order, and neither stands in for
                /// the other.
                /// </summary>
                public const string MultiShift_AttCalculation = "MultiShift_AttCalculation";
                public const string EmploymentStatus = "EmploymentStatus";
                public const string MultiShiftEmployeeShift = "MultiShiftEmployeeShift";
                public const string MessageLogs = "MessageLogs";
                public const string EmployeeLeaveCreditHistory = "EmployeeLeaveCreditHistory";
                public const string EmployeeNoPunchSMSDetails = "EmployeeNoPunchSMSDetails";
                public const string EmployeeHistory = "EmployeeHistory";
                public const string LeaveTypeHistory = "LeaveTypeHistory";
                public const string ApprovalWorkFlow = "ApprovalWorkFlow";
                public const string EmployeeLeaveManualEntry = "EmployeeLeaveManualEntry";
                public const string RoleGroup = "RoleGroup";
                public const string OveEmpLeavesBalance = "OveEmpLeavesBalance";
                public const string EmployeeFinalSettlementDetails = "EmployeeFinalSettlementDetails";
                public const string Designation = "Designation";
                public const string Location = "Location";
                public const string Department = "Department";
                public const string HolidayGroup = "HolidayGroup";
                public const string LeaveAllotmentByCategory = "LeaveAllotmentByCategory";
                public const string Customer = "Customer";
                public const string Project = "Project";
                public const string JobTitle = "JobTitle";
                public const string Vacancy = "Vacancy";
                public const string Candidate = "Candidate";
                public const string Training = "Training";
                public const string EmployeeDocuments = "EmployeeDocuments";
                public const string EmployeeTraining = "EmployeeTraining";
                public const string EmployeeFamilyMember = "EmployeeFamilyMember";
                public const string EmployeeAuditLogs = "EmployeeAuditLogs";
                public const string SearchDeviceUser = "SearchDeviceUser";
                public const string EmployeeCompOffRequest = "EmployeeCompOffRequest";
                public const string AttendanceLogsGridDisplay = "AttendanceLogsGridDisplay";
            }
        }
    }
}
