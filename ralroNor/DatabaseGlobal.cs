/*
 * Supplies the SQL text and the shared database access that subclasses of DatabaseGlobal use to
 * read and write employee, attendance, leave, device and payroll tables on an MS Access, SQL
 * Server or Oracle back end. The back end and its connection details come from
 * DatabaseSettings.txt in the application base directory. The static constructor, ConnctToDB,
 * ConnctToDBSQLClient and both connection-string getters each parse that file, and each sets the
 * static DatabaseType as it does. The OLE DB eTime_ methods reopen the single static
 * OleDbConnection whenever it is null, closed or broken; the Fill methods also attach the caller's
 * filter expression. Most of them then pass the text through FilterCommand, which rewrites
 * Access-style SQL (#date# literals, true/false, long IN lists) into the dialect that DatabaseType
 * names. eTime_BulkInsert uses an instance SqlConnection instead, and the protected generate and
 * Parametrize helpers turn a column-to-value Hashtable into INSERT or UPDATE statements.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.IO;
using System.Collections;

namespace eTimeMate
{
    /// <summary>
    /// Declared abstract with no abstract members, so it is reached only through subclasses, which
    /// inherit the protected statement builders. The connection, DatabaseType and ConnectionString
    /// are static, so a reconnect or a settings read done by one instance is seen by every instance
    /// in the process.
    /// </summary>
    public abstract class DatabaseGlobal
    {
        #region Constants Declaration


        /// <summary>
        /// Two string codes for each back end (SQL Server, MS Access, Oracle); they are strings, so
        /// any comparison against them is a text comparison rather than a numeric one.
        /// </summary>
        public const string SQLDataAbseTypecode1 = "158";
        public const string SQLDataAbseTypecode2 = "975";
        public const string MSAccessDataAbseTypecode1 = "269";
        public const string MSAccessDataAbseTypecode2 = "864";
        public const string OracleDataAbseTypecode1 = "178";
        public const string OracleDataAbseTypecode2 = "876";

        #region View
        /// <summary>
        /// Further string codes for the SQL Server and Oracle back ends, kept as text in the same
        /// way as the type codes above.
        /// </summary>
        public const string SQLDatabaseEndCode = "8405";
        public const string OracleDatabaseEndCode = "6281";
        /// <summary>
        /// Each vw_ constant is a complete SELECT handed to the eTime_ methods as cmdText. Whether
        /// the text already contains 'where' decides how eTime_FillDataTable attaches a filter.
        /// This one has a where clause, so a filter 'X=1' gives '... where RecordStatus=1 and X=1',
        /// while vw_Permissions below gets '... from Permissions where X=1'.
        /// </summary>
        public const string vw_SystemUsers = "Select * from systemUsers where RecordStatus=1";
        public const string vw_Permissions = "Select * from Permissions";
        public const string vw_PreserveEmployeeAttendance = "Select * from PreserveEmployeeAttendance";
        public const string vw_RoleGroup = "Select * from RoleGroup";
        /// <summary>
        /// Access SQL needs a join chain of more than two tables nested in parentheses, which is
        /// why the first INNER JOIN is wrapped. Being INNER joins, a balance row whose employee or
        /// leave type is missing is left out. Remarks is qualified with the balance table because
        /// more than one joined table has a Remarks column.
        /// </summary>
        public const string vw_OveEmpLeavesBalance = "SELECT OveEmpLeavesBalanceId, CreditedCycle, Employees.EmployeeName, EmployeeCode, LeaveTypeName, LeaveTypeCode, LeaveBalance, OveEmpLeavesBalance.Remarks as Remarks FROM (OveEmpLeavesBalance INNER JOIN Employees ON OveEmpLeavesBalance.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON OveEmpLeavesBalance.LeaveTypeId = LeaveTypes.LeaveTypeId";

        /// <summary>
        /// The Companies, Categories and Employees views keep only rows with RecordStatus=1, unlike
        /// EmploymentStatus and ApprovalWorkFlow, so filters appended to these three are joined
        /// with ' and '.
        /// </summary>
        public const string vw_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_EmploymentStatus = "select * from EmploymentStatus";
        public const string vw_EmployeesDetails = "Select * from Employees where RecordStatus=1";
        public const string vw_ApprovalWorkFlow = "Select * from ApprovalWorkFlow";


        /// <summary>
        /// Manual leave credits with employee and leave-type names. Because the joins are INNER, a
        /// credit entry pointing at a missing employee or leave type is dropped from the result.
        /// </summary>
        public const string vw_EmployeeLeaveManualEntry = "SELECT EmployeeName, EmployeeCode, LeaveTypeName, LeaveTypeCode, EmployeeLeaveManualEntryId, CreditedDate, CreditedCycle, Credited, EmployeeLeaveManualEntry.Remarks FROM (EmployeeLeaveManualEntry INNER JOIN Employees ON EmployeeLeaveManualEntry.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON EmployeeLeaveManualEntry.LeaveTypeId = LeaveTypes.LeaveTypeId";

        /// <summary>
        /// Lists four Departments columns instead of *, and only rows with RecordStatus=1.
        /// </summary>
        public const string vw_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments where RecordStatus=1";
        public const string vw_PRoll_Months = "SELECT * FROM PRoll_Month";
        public const string vw_HolidayGroup = "SELECT * FROM HolidayGroups";
        public const string vw_Designation = "SELECT * FROM Designations";
        public const string vw_Location = "SELECT * FROM Locations";
        /// <summary>
        /// Has no where clause, so a filter from eTime_FillDataTable is attached with ' where '. It
        /// returns one row per balance row that has a matching leave type, with the leave type code
        /// added.
        /// </summary>
        public const string vw_LeaveTypeFullFinalSettlement = "SELECT  EmployeeId, EmployeesLeavesBalance.LeaveTypeId,LeaveBalance, LeaveYear,  LeaveTypes.LeaveTypeCode  FROM         EmployeesLeavesBalance INNER JOIN LeaveTypes ON EmployeesLeavesBalance.LeaveTypeId = LeaveTypes.LeaveTypeId";
        /// <summary>
        /// One row per final-settlement record joined to its employee; Employees.EmployeeId is
        /// qualified because both tables carry an EmployeeId column.
        /// </summary>
        public const string vw_EmployeeFinalSettlementDetails = "SELECT     EmployeeFinalSettlementDetailsId,Employees.EmployeeId, EmployeeName, EmployeeCode, SettlementDoneOn FROM   PRoll_EmployeeFinalSettlementDetails INNER JOIN  Employees ON PRoll_EmployeeFinalSettlementDetails.EmployeeId = Employees.EmployeeId";

        /// <summary>
        /// The RIGHT JOIN keeps every category, including ones with no allotment row; for those,
        /// allotment columns such as LeaveTypeId and YearlyLimit come back as DBNull.
        /// </summary>
        public const string vw_LeaveAllotmentByCategory = "SELECT Categories.CategoryId, CategorySName,LeaveTypeId, IsLeaveEncashment, LeaveEncashmentMinBalance, IsLossOfPay, AllotAfterDaysEmployment, IncreaseLeaveBy, EmploymentCompleted, YearlyLimit,CarryForwardLimit FROM LeaveAllotmentByCategoryId right JOIN Categories ON LeaveAllotmentByCategoryId.CategoryId = Categories.CategoryId";
        public const string vw_Customers = "SELECT * FROM Customers";
        /// <summary>
        /// A project appears only when both its customer and its ProjectAdminId employee exist; the
        /// EmployeeId and EmployeeName columns here are the project admin's.
        /// </summary>
        public const string vw_Projects = "SELECT ProjectId, ProjectName, Projects.Description, Customers.CustomerId, CustomerName, EmployeeId, EmployeeName FROM (Projects INNER JOIN Customers ON Projects.CustomerId = Customers.CustomerId) INNER JOIN Employees ON Projects.ProjectAdminId = Employees.EmployeeId";
        public const string vw_MultiShiftGroups = "SELECT * FROM MultiShiftGroups";
        public const string vw_ShiftGroup = "SELECT * FROM ShiftGroups";

        public const string vw_JobTitle = "SELECT * FROM JobTitles";
        /// <summary>
        /// Vacancies with job title and hiring manager; EmployeeName and EmployeeCode belong to the
        /// employee named by HiringManagerId.
        /// </summary>
        public const string vw_Vacancy = "SELECT VacancyId, VacancyName, IsActive, JobTitleName, EmployeeName, EmployeeCode FROM (Vacancies INNER JOIN JobTitles ON Vacancies.JobTitleId = JobTitles.JobTitleId) INNER JOIN Employees ON Vacancies.HiringManagerId = Employees.EmployeeId";

        /// <summary>
        /// Three nested INNER joins reach the hiring manager through the candidate's vacancy. A
        /// candidate appears only if the vacancy, its job title and its hiring manager all resolve.
        /// </summary>
        public const string vw_Candidate = "SELECT CandidateId, CandidateName, CandidateStatus,DateOfApplication, Vacancies.VacancyId, VacancyName, JobTitles.JobTitleId, JobTitleName, EmployeeName FROM ((Candidates INNER JOIN Vacancies ON Candidates.VacancyId = Vacancies.VacancyId) INNER JOIN JobTitles ON Vacancies.JobTitleId = JobTitles.JobTitleId) INNER JOIN Employees ON Vacancies.HiringManagerId = Employees.EmployeeId";
        public const string vw_EmployeeDocuments = "SELECT * FROM EmployeeDocuments";

        /// <summary>
        /// Employees with their category, company and department. An employee whose CategoryId,
        /// CompanyId or DepartmentId has no matching row is dropped. Because the text ends in a
        /// where clause, appended filters start with ' and '.
        /// </summary>
        public const string vw_Employees = "SELECT EmployeeId, EmployeeName, EmployeeCode, Designation,ShiftGroupId,ShiftRotationMasterId, EmployeeCodeInDevice,StringCode,NumericCode,HolidayGroup,DOB, EmployementType,ReportTo, Status,Location,Grade,Team,LoginName,Gender,DOJ,DOC,ContactNo,UIDNo,PANNo,VoterIdNo,DOR, CategorySName, Categories.CategoryId,TotalDurationFormula,IsDeductBreakHourFromD, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        /// <summary>
        /// Rows with RecordStatus=1 whose Status is anything other than the exact text 'Resigned'.
        /// </summary>
        public const string vw_LeaveAllotmentEmployees = "SELECT * from Employees where RecordStatus=1 and Status Not in ('Resigned')";

        /// <summary>
        /// Carries its own order by (EmployeeId, then the newest AutoAllotedOn first) and has no
        /// where clause.
        /// </summary>
        public const string vw_EmpAutoLeaveAllotHistory = "SELECT * from EmpAutoLeaveAllotHistory order by EmployeeId,AutoAllotedOn desc";

        /// <summary>
        /// Same join shape and RecordStatus filter as vw_Employees, with bank, statutory-number and
        /// salary-structure columns added.
        /// </summary>
        public const string vw_PayslipEmployee = "SELECT EmployeeId, EmployeeName, EmployeeCode,CompanyAddress,BankAccountNumber,ESINo,PFNo,UANNo,SalaryStructureId,FinancialInstitutionId, Designation,ShiftGroupId, EmployeeCodeInDevice,StringCode,NumericCode,HolidayGroup,DOB, EmployementType,ReportTo, Status,Location,Grade,Team,LoginName,Gender,DOJ,DOC,ContactNo,UIDNo,PANNo,VoterIdNo,DOR, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        /// <summary>
        /// Restricted to rows whose ShiftType is the exact text 'Multiple Shifts in a Day', on top
        /// of RecordStatus=1.
        /// </summary>
        public const string vw_MultiShiftEmployees = "SELECT EmployeeId, EmployeeName,ContactNo, EmployeeCode, Designation, EmployeeCodeInDevice, EmployementType,MultiShiftGroupId, Status,Location,Grade,Team,Gender,DOJ,DOC, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1 and ShiftType='Multiple Shifts in a Day'";
        /// <summary>
        /// Change-history rows paired with the employee they belong to, joined on EmployeeId.
        /// </summary>
        public const string vw_EmployeeHistory = "SELECT EmployeeHistoryId, Employees.EmployeeId, EmployeeName, EmployeeCode, EmployeeDetails, UpdatedOn FROM EmployeeHistory INNER JOIN Employees ON EmployeeHistory.EmployeeId = Employees.EmployeeId";
        public const string vw_LeaveTypeHistory = "SELECT LeaveTypeHistoryId, LeaveTypes.LeaveTypeId, LeaveTypeName, LeaveTypeCode, LeaveTypeDetails, UpdatedOn FROM LeaveTypeHistory INNER JOIN LeaveTypes ON LeaveTypeHistory.LeaveTypeId = LeaveTypes.LeaveTypeId ";
        /// <summary>
        /// The widest employee projection, adding contact, identity-document, address and login
        /// columns. It uses the same three INNER joins and RecordStatus filter as vw_Employees.
        /// </summary>
        public const string vw_Employees_Report = "SELECT EmployeeId, EmployeeName, EmployeeCode,StringCode,PassportExpireOn,FRINExpireOn,NumericCode, Designation, EmployeeCodeInDevice,PANNo, EmployementType,IsRecieveNotification, Status,Location,Grade,Team,Gender,ShiftRotationMasterId,ReportTo,ShiftType,Remarks,DOJ,DOC,DOR,LoginName,LoginPassword,Nationality,DutiesAndResponsibilities,VoterIdNo,PassportNumber,DurationOfEmpFromDate,DurationOfEmpToDate,IsContractEmployeeAtt, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,BloodGroup,WorkPlace,ExtensionNo,OfficialPhone,OfficialMobile,PersonaleMailID FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";

        /// <summary>
        /// The LEFT JOIN keeps devices that have no matching company, with DBNull company columns;
        /// the where clause keeps only DeviceId values above 5.
        /// </summary>
        public const string vw_Devices = "SELECT Devices.DeviceId, DeviceFName,Devices.DeviceSName,MasterDeviceId, Devices.DeviceDirection,CommKey, Devices.SerialNumber, Devices.IpAddress, Devices.LastLogDownloadDate, Devices.ConnectionType, Devices.DeviceLocation, Devices.DeviceVendor, Devices.LastPing, Devices.TimeOut, Companies.CompanySName, Companies.CompanyId FROM Devices LEFT JOIN Companies ON Devices.CompanyId = Companies.CompanyId where DeviceId>5";

        /// <summary>
        /// One row per EmployeesBio entry with the full device record attached, so a device repeats
        /// once for each user stored against it.
        /// </summary>
        public const string vw_SearchDeviceUsers = "SELECT DeviceFName, Devices.DeviceId, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, IpAddress, BaudRate, ComPort, LastLogDownloadDate, CommKey, TransactionStamp, LastPing, DeviceType, OpStamp, DownLoadType, Timezone, DeviceLocation, TimeOut, IsRealTime, TransTimes, TransInterval, DeviceVendor, DeviceInfo, TransFlag, EmployeeCodeInDevice FROM Devices INNER JOIN EmployeesBio ON Devices.DeviceId = EmployeesBio.DeviceId";

        /// <summary>
        /// Punch logs with device, employee, company, category and department. The device join is
        /// INNER and the rest are LEFT joins, so a log whose UserId matches no EmployeeCodeInDevice
        /// still appears with DBNull employee columns. The 'RecordStatus is null' test keeps those
        /// rows, while logs of employees with any other RecordStatus than 1 are dropped. Only
        /// DeviceId values above 4 are kept.
        /// </summary>
        public const string vw_DeviceLogs = "SELECT DeviceLogs.DeviceLogId, DeviceLogs.DownloadDate, DeviceLogs.LogDate,DeviceLogs.IsApproved, DeviceLogs.AttDirection, DeviceLogs.VerificationMode, DeviceLogs.WorkCode, DeviceLogs.SMSFlag, DeviceLogs.Remarks, Devices.DeviceId, Devices.DeviceSName,DeviceLocation, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode,StringCode,NumericCode, Employees.EmployeeCodeInDevice, Employees.EmployementType, Employees.Designation, Employees.ContactNo, Employees.Status,Employees.RecordStatus, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, Categories.CategoryId, Categories.CategoryName, Categories.CategorySName FROM ((((DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) LEFT JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) LEFT JOIN Companies ON Employees.CompanyId = Companies.CompanyId) LEFT JOIN Categories ON Employees.CategoryId = Categories.CategoryId) LEFT JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Devices.DeviceId>4 and (Employees.RecordStatus=1 or Employees.RecordStatus is null)  ";

        /// <summary>
        /// Raw log columns with device name and serial number, kept to DeviceId above 4. The
        /// AttCalculation variant below has the same columns but no where clause, so it covers
        /// every device and takes filters with ' where '.
        /// </summary>
        public const string vw_WebDeviceLog = "SELECT DeviceLogId, DownloadDate, UserId, LogDate, Direction, AlternateAttDirection, AttDirection, StatusCode, WorkCode, DeviceSName,Devices.DeviceId,SerialNumber FROM DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId where Devices.DeviceId>4  ";
        public const string vw_AttCalculation_WebDeviceLog = "SELECT DeviceLogId, DownloadDate, UserId, LogDate, Direction, AlternateAttDirection, AttDirection, StatusCode, WorkCode, DeviceSName,Devices.DeviceId,SerialNumber FROM DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId";

        public const string vw_DailyLOPSettings = "SELECT * from PRoll_DailyLOPSettings ";

        /// <summary>
        /// Minimal log projection of user, time, direction, work code and device name, with no
        /// where clause.
        /// </summary>
        public const string vw_BackupWebDeviceLog = "SELECT  UserId, LogDate, AttDirection, WorkCode, DeviceSName FROM DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId  ";
        public const string vw_CheckDeviceLogs = "SELECT * from DeviceLogs";

        /// <summary>
        /// Commands are matched to devices by SerialNumber, not DeviceId, so a command whose serial
        /// number matches no device is left out. The list is ordered newest DeviceCommandId first.
        /// </summary>
        public const string vw_DeviceCommands = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceSName,DeviceCommands.SerialNumber FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber order by DeviceCommandId desc";
        public const string vw_DeviceCommand = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceId, Devices.SerialNumber, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber";
        /// <summary>
        /// The employee side is a nested INNER join group attached on UserId =
        /// EmployeeCodeInDevice. Only logs from devices above DeviceId 4 that match an employee
        /// with a company, department and category are returned.
        /// </summary>
        public const string vw_ExportDeviceLogs = "SELECT   EmployeeCodeInDevice,LogDate, AttDirection, WorkCode,  DeviceSName  FROM (DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice where Devices.DeviceId>4";

        public const string vw_EmployeeFamilyMembers = "Select * from EmployeeFamilyMember";
        public const string vw_AuditLogDetails = "Select * from AuditLogDetails";

        /// <summary>
        /// Canteen timings joined to their Canteen_Item through StatusId; a timing whose StatusId
        /// matches no item is left out.
        /// </summary>
        public const string vw_CanteenTimings = "SELECT CanteemTimingId, CanteenTimings.StatusId, CanteenTimingName, CanteenTimingShortName, BeginTime, EndTime, Canteen_Item.StatusCode, Canteen_Item.StatusName FROM CanteenTimings INNER JOIN Canteen_Item ON CanteenTimings.StatusId = Canteen_Item.StatusId";
        /// <summary>
        /// The RIGHT JOIN from EmployeesBio keeps every employee with RecordStatus=1, with DBNull
        /// bio columns when the employee has no enrolment. EmployeeDeviceName is the name stored
        /// with the bio record; EmployeeName is the one in Employees.
        /// </summary>
        public const string vw_EmployeesBios = "SELECT EmployeeBioId, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, EmployeesBio.EmployeeName as EmployeeDeviceName, Employees.EmployeeName,CompanyId,DepartmentId, Employees.EmployeeCodeInDevice,EmployeeCode FROM EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where Employees.RecordStatus=1";
        /// <summary>
        /// Same RIGHT JOIN as vw_EmployeesBios, with company and department short names added
        /// through INNER joins. The nested parentheses around RecordStatus=1 do not change the
        /// test.
        /// </summary>
        public const string vw_EmployeesBiosWithcompanyDepartment = "SELECT EmployeeBioId, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, EmployeesBio.EmployeeName AS EmployeeDeviceName, Employees.EmployeeName, Employees.CompanyId, Employees.DepartmentId, Employees.EmployeeCodeInDevice, Employees.EmployeeCode, DepartmentSName, CompanySName FROM ((EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId WHERE (((Employees.RecordStatus)=1))";

        

        /// <summary>
        /// The INNER JOIN keeps only bio rows whose EmployeeCodeInDevice matches an employee.
        /// NameInDB gives the Employees name next to the name stored in the bio record.
        /// </summary>
        public const string vw_UserInDevice = "SELECT EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, Employees.EmployeeName as NameInDB FROM EmployeesBio INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice";
        /// <summary>
        /// A RIGHT JOIN without a RecordStatus filter, so employees of any RecordStatus appear,
        /// with DBNull bio columns when nothing is stored for them.
        /// </summary>
        public const string vw_EmployeesPushDeviceBios = "SELECT EmployeeBioId, EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName as EmployeeDeviceName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, DeviceId, RFIDIssuedNoOfTimes FROM EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice";
        /// <summary>
        /// Bio rows joined to their device to expose the device SerialNumber; bio rows whose
        /// DeviceId matches no device are left out.
        /// </summary>
        public const string vw_DeleteEmployeesPushDeviceBios = "SELECT EmployeeCodeInDevice, EmployeesBio.EmployeeName as EmployeeDeviceName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, EmployeesBio.DeviceId,SerialNumber FROM EmployeesBio Inner JOIN Devices ON EmployeesBio.DeviceId = Devices.DeviceId";

        public const string vw_EmployeesPushUsersFP = "SELECT * from UsersFP";
        public const string vw_CanteenItem = "SELECT StatusId, Canteen_Item.StatusCode, StatusName, EmployeeContribution, EmployeerContribution, Description FROM Canteen_Item";

        /// <summary>
        /// Timesheets with the owning employee's name and code; a timesheet whose employee is
        /// missing is dropped.
        /// </summary>
        public const string vw_EmployeesTimeSheet = "SELECT EmployeesTimeSheetId, StartDate, EndDate, Employees.EmployeeId, EmployeeName, EmployeeCode FROM EmployeesTimeSheet INNER JOIN Employees ON EmployeesTimeSheet.EmployeeId = Employees.EmployeeId";
        /// <summary>
        /// Weekly hours per timesheet line. The INNER joins drop any line whose project or activity
        /// has no matching row.
        /// </summary>
        public const string vw_TimeSheetHours = "SELECT TimeSheetHoursId, EmployeesTimeSheetId, ProjectName, ActivityName, MondayHour, TuesdayHour, WednesdayHour, ThursdayHour, FridayHour, SaturdayHour, SundayHour FROM (TimeSheetHours INNER JOIN Projects ON TimeSheetHours.ProjectId = Projects.ProjectId) INNER JOIN ProjectActivity ON TimeSheetHours.ProjectActivityId = ProjectActivity.ProjectActivityId";

        /// <summary>
        /// Shift rows are limited to ShiftId above 4 with RecordStatus=1; the multi-shift views
        /// below use MultiShiftId above 3 instead.
        /// </summary>
        public const string vw_Shift = "SELECT * FROM Shifts where ShiftId>4 and RecordStatus=1";
        public const string vw_MultiShift = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
        public const string vw_MultiShift_AttCalculation = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
        public const string vw_ShiftRoster = "SELECT * FROM ShiftRoster";
        public const string vw_LeaveType = "SELECT * FROM LeaveTypes where RecordStatus=1";
        /// <summary>
        /// The RIGHT JOIN keeps every leave type. A leave type without a balance row comes back
        /// with DBNull EmployeeId and LeaveBalance, so a later filter on EmployeeId removes those
        /// rows.
        /// </summary>
        public const string vw_ESS_EmployeeLeaveSummary = "SELECT EmployeeId, LeaveTypeName, LeaveTypeCode, YearlyLimit, RecordStatus, LeaveTypes.LeaveTypeId, LeaveBalance, LeaveYear, LeaveLapse FROM EmployeesLeavesBalance Right JOIN LeaveTypes ON EmployeesLeavesBalance.LeaveTypeId = LeaveTypes.LeaveTypeId";
        /// <summary>
        /// The LEFT OUTER JOIN keeps holidays that have no matching company, with DBNull company
        /// columns; only holidays with RecordStatus=1 are returned.
        /// </summary>
        public const string vw_Holidays = "SELECT HolidayId, HolidayName,HolidayType, CompanySName, HolidayDate, Description, Companies.CompanyId FROM Holidays  Left Outer  JOIN Companies ON Holidays.CompanyId = Companies.CompanyId where Holidays.RecordStatus=1";
        public const string vw_EmployeeCompOffBrokerDetails = "SELECT EmployeeCompOffBrokerId,EmployeeId, CompOffDate FROM EmployeeCompOffBroker";

        /// <summary>
        /// Department shift assignments with the department short name. Shifts supplies the timing
        /// columns such as BeginTime, EndTime and the two breaks.
        /// </summary>
        public const string vw_DepartmentShift = "SELECT DepartmentShiftId, DepartmentShifts.DepartmentId, DepartmentSName, ShiftDate, ShiftCode,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime,BeginTime,EndTime,Break1,Break2,LastModifiedDate FROM (DepartmentShifts INNER JOIN Departments ON DepartmentShifts.DepartmentId = Departments.DepartmentId)  INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";
        /// <summary>
        /// Joins MultiShifts nine times, as MultiShifts and MultiShifts_1 to MultiShifts_8, one
        /// join for each MultiShiftId1..9 slot, and renames each code and id with the slot number.
        /// All joins are INNER, so a row appears only when all nine slot ids match an existing
        /// multi-shift.
        /// </summary>
        public const string vw_DepartmentMultiShift = "SELECT MultiShiftDepartmentShiftId,MultiShiftDepartmentShift.DepartmentId,Shiftdate, MultiShifts.MultiShiftId as MultiShiftId1,MultiShifts.MultiShiftCode as MultiShiftCode1, MultiShifts_1.MultiShiftCode as MultiShiftCode2, MultiShifts_1.MultiShiftId as MultiShiftId2, MultiShifts_2.MultiShiftCode as MultiShiftCode3, MultiShifts_2.MultiShiftId as MultiShiftId3, MultiShifts_3.MultiShiftCode as MultiShiftCode4, MultiShifts_3.MultiShiftId as MultiShiftId4, MultiShifts_4.MultiShiftCode as MultiShiftCode5, MultiShifts_4.MultiShiftId as MultiShiftId5, MultiShifts_5.MultiShiftCode as MultiShiftCode6, MultiShifts_5.MultiShiftId as MultiShiftId6, MultiShifts_6.MultiShiftCode as MultiShiftCode7, MultiShifts_6.MultiShiftId as MultiShiftId7, MultiShifts_7.MultiShiftCode as MultiShiftCode8, MultiShifts_7.MultiShiftId as MultiShiftId8, MultiShifts_8.MultiShiftCode as MultiShiftCode9, MultiShifts_8.MultiShiftId as MultiShiftId9, Departments.DepartmentSName,Departments.RecordStatus FROM (((((((((MultiShiftDepartmentShift INNER JOIN MultiShifts ON MultiShiftDepartmentShift.MultiShiftId1 = MultiShifts.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_1 ON MultiShiftDepartmentShift.MultiShiftId2 = MultiShifts_1.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_2 ON MultiShiftDepartmentShift.MultiShiftId3 = MultiShifts_2.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_3 ON MultiShiftDepartmentShift.MultiShiftId4 = MultiShifts_3.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_4 ON MultiShiftDepartmentShift.MultiShiftId5 = MultiShifts_4.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_5 ON MultiShiftDepartmentShift.MultiShiftId6 = MultiShifts_5.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_6 ON MultiShiftDepartmentShift.MultiShiftId7 = MultiShifts_6.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_7 ON MultiShiftDepartmentShift.MultiShiftId8 = MultiShifts_7.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_8 ON MultiShiftDepartmentShift.MultiShiftId9 = MultiShifts_8.MultiShiftId) INNER JOIN Departments ON MultiShiftDepartmentShift.DepartmentId = Departments.DepartmentId where  Departments.RecordStatus=1";
        /// <summary>
        /// Employee shift assignments with shift timing, employee and organisation columns,
        /// restricted to employees with RecordStatus=1. The parentheses around the department join
        /// condition do not change it.
        /// </summary>
        public const string vw_EmployeeShift = "SELECT EmployeeShiftId, Shifts.ShiftId, ShiftCode,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime, Shiftdate,ToDate, EmployeeName, EmployeeCode, Employees.EmployeeId,Designation,Status,EmployementType,Location, Categories.CategoryId, CategorySName, Companies.CompanyId,CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId)) INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId where  Employees.RecordStatus=1";

        /// <summary>
        /// Employee-level counterpart of vw_DepartmentMultiShift: nine aliased MultiShifts joins
        /// plus employee, company, department and category. All joins are INNER, and only employees
        /// with RecordStatus=1 are kept.
        /// </summary>
        public const string vw_MultiShiftEmployeeShift = "SELECT MultiShiftEmployeeShiftId,MultiShiftEmployeeShift.EmployeeId as EmployeeId,MultiShiftEmployeeShiftId,Shiftdate,ToDate, MultiShifts.MultiShiftCode AS MultiShiftCode1, MultiShifts.MultiShiftId as MultiShiftId1, MultiShifts_1.MultiShiftCode AS MultiShiftCode2, MultiShifts_1.MultiShiftId as MultiShiftId2, MultiShifts_2.MultiShiftCode AS MultiShiftCode3, MultiShifts_2.MultiShiftId as MultiShiftId3, MultiShifts_3.MultiShiftCode AS MultiShiftCode4, MultiShifts_3.MultiShiftId as MultiShiftId4, MultiShifts_4.MultiShiftCode AS MultiShiftCode5, MultiShifts_4.MultiShiftId as MultiShiftId5, MultiShifts_5.MultiShiftCode AS MultiShiftCode6, MultiShifts_5.MultiShiftId as MultiShiftId6, MultiShifts_6.MultiShiftCode AS MultiShiftCode7, MultiShifts_6.MultiShiftId as MultiShiftId7, MultiShifts_7.MultiShiftCode AS MultiShiftCode8, MultiShifts_7.MultiShiftId as MultiShiftId8, MultiShifts_8.MultiShiftCode AS MultiShiftCode9, MultiShifts_8.MultiShiftId as MultiShiftId9, Employees.EmployeeCode, Employees.EmployeeName, Employees.EmployeeId, Employees.Designation, Employees.EmployementType, Employees.Status,Employees.RecordStatus, Companies.CompanyId, Departments.DepartmentId, Categories.CategoryId FROM ((((((((((((MultiShiftEmployeeShift INNER JOIN MultiShifts ON MultiShiftEmployeeShift.MultiShiftId1 = MultiShifts.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_1 ON MultiShiftEmployeeShift.MultiShiftId2 = MultiShifts_1.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_2 ON MultiShiftEmployeeShift.MultiShiftId3 = MultiShifts_2.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_3 ON MultiShiftEmployeeShift.MultiShiftId4 = MultiShifts_3.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_4 ON MultiShiftEmployeeShift.MultiShiftId5 = MultiShifts_4.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_5 ON MultiShiftEmployeeShift.MultiShiftId6 = MultiShifts_5.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_6 ON MultiShiftEmployeeShift.MultiShiftId7 = MultiShifts_6.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_7 ON MultiShiftEmployeeShift.MultiShiftId8 = MultiShifts_7.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_8 ON MultiShiftEmployeeShift.MultiShiftId9 = MultiShifts_8.MultiShiftId) INNER JOIN Employees ON MultiShiftEmployeeShift.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId where  Employees.RecordStatus=1";

        /// <summary>
        /// The LEFT JOIN on EmployeeCode keeps messages whose code matches no employee, with DBNull
        /// EmployeeName.
        /// </summary>
        public const string vw_MessageLogs = "SELECT MessageLogId, DownloadDate, LogDate, MessageText, MessageLogs.Status, EmployeeName, Employees.EmployeeCode,SMSLogMobileNumber FROM MessageLogs LEFT JOIN Employees ON MessageLogs.EmployeeCode = Employees.EmployeeCode";


        /// <summary>
        /// Leave credit history with employee and leave-type names, with no where clause, so
        /// filters attach with ' where '.
        /// </summary>
        public const string vw_EmployeeLeaveCreditHistory = "SELECT EmployeeName, EmployeeCode, LeaveTypeName, LeaveTypeCode, CreditedDate,CreditedCycle, Credited, EmployeeLeaveCreditHistoryId FROM (EmployeeLeaveCreditHistory INNER JOIN Employees ON EmployeeLeaveCreditHistory.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON EmployeeLeaveCreditHistory.LeaveTypeId = LeaveTypes.LeaveTypeId";
        public const string vw_EmployeeNoPunchSMSDetails = "SELECT EmployeeId,LogDate,SMSFlag from EmployeeNoPunchSMSDetails";


        /// <summary>
        /// Leave entries with their leave type and full employee, category, company and department
        /// details. All joins are INNER, and only employees with RecordStatus=1 are kept.
        /// </summary>
        public const string vw_EmployeeLeaveEntry = "SELECT EmployeeLeaveEntryId, LeaveTypes.LeaveTypeId, LeaveTypeName,IsAutoDeduct,LeaveSubCategory,ApprovedDeclinedDate, LeaveTypeCode, LeaveStatus,  LeaveDuration,LeaveDate,ToDate,IsApproved,ApprovedBy,LeaveApplicationStatus,EmployeeLeaveEntries.Remarks,LastModifiedDate,ApplicableSession,Reason, Employees.EmployeeId, EmployeeName,EmployeeCodeInDevice,StringCode,NumericCode, EmployeeCode, Designation,PANNo,UIDNo, EmployementType, Status,Location,Email,CompanyFName,EmployeeLeaveEntries.Remarks, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN LeaveTypes ON EmployeeLeaveEntries.LeaveTypeId = LeaveTypes.LeaveTypeId where  Employees.RecordStatus=1";
        /// <summary>
        /// Comp-off requests are joined to AttendanceLogs on both EmployeeId and the WOP_HPDate
        /// date. A request appears only when an attendance row exists for that employee on that
        /// date.
        /// </summary>
        public const string vw_EmployeeCompOffRequest = "SELECT EmployeeCompOffRequestId, Employees.EmployeeId,Email,EmployeeCompOffRequest.Remarks, WOP_HPDate, EmployeeName, EmployeeCode, IsApproved, ApprovedBy, EmployeeCompOffRequest.LastModifiedBy, CompOff FROM (EmployeeCompOffRequest INNER JOIN Employees ON EmployeeCompOffRequest.EmployeeId = Employees.EmployeeId) INNER JOIN AttendanceLogs ON (EmployeeCompOffRequest.WOP_HPDate = AttendanceLogs.AttendanceDate) AND (Employees.EmployeeId = AttendanceLogs.EmployeeId)  where  Employees.RecordStatus=1";
        /// <summary>
        /// Special-entry rows with employee, category, company and department, limited to employees
        /// with RecordStatus=1.
        /// </summary>
        public const string vw_SpecialEntry = "SELECT EmployeeSpecialEntryId, Duration, SpecialEntryDate,ToDate, BeginTime, EndTime,OutDoorType, IsApproved, ApprovedBy,ODApplicationStatus,EmployeeSpecialEntries.Remarks,EmployeeSpecialEntries.LastModifiedBy,ApplicableSession, Employees.EmployeeId, EmployeeName, EmployeeCode,StringCode,NumericCode, Designation, EmployementType,EmployeeCodeInDevice, Status,Email, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName,Location,CompanyFName,EmployeeSpecialEntries.Remarks, Departments.DepartmentId, DepartmentSName FROM (((EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId) where  Employees.RecordStatus=1";


        /// <summary>
        /// The employee joined here is the one named by CoordinatorId, so EmployeeName is the
        /// training coordinator's name.
        /// </summary>
        public const string vw_Training = "SELECT TrainingId, CourseName, CompanySName, DateSchedule, EmployeeName, Training.Status, TrainingTime, Training.Location FROM (Training INNER JOIN Companies ON Training.CompanyId = Companies.CompanyId) INNER JOIN Employees ON Training.CoordinatorId = Employees.EmployeeId";
        /// <summary>
        /// Each enrolment row with its course name and the enrolled employee's name and code.
        /// </summary>
        public const string vw_EmployeeTraining = "SELECT EmployeeTrainingId, EmployeeTraining.TrainingId, EmployeeName, EmployeeCode, CourseName,EmployeeTraining.Status FROM (EmployeeTraining INNER JOIN Training ON EmployeeTraining.TrainingId = Training.TrainingId) INNER JOIN Employees ON EmployeeTraining.EmployeeId = Employees.EmployeeId";


        /// <summary>
        /// The AttCalculation_ queries feed the attendance calculation; these first three repeat
        /// the company, category and department queries above.
        /// </summary>
        public const string vw_AttCalculation_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_AttCalculation_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_AttCalculation_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments  where RecordStatus=1";
        /// <summary>
        /// One row per employee with RecordStatus=1. It carries the category's attendance rules
        /// (overtime, grace times, weekly offs, half-day and absent thresholds) next to the
        /// employee and organisation fields, all through INNER joins.
        /// </summary>
        public const string vw_AttCalculation_EmployeeDetails = "SELECT Employees.EmployeeId, EmployeeName, EmployeeCode,HolidayGroup, Gender,ShiftGroupId,MultiShiftGroupId, Designation, DOJ, DOR, DOC,ShiftPatternAssignedOn, EmployeeCodeInDevice, EmployementType, Status, EmployeeDevicePassword,Employees.RecordStatus,Categories.CategoryId,ShiftRotationMasterId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsDeductBreakHourFromD, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, Companies.CompanyId, CompanyFName, CompanySName, Departments.DepartmentId, DepartmentFName, DepartmentSName  FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";

        /// <summary>
        /// Department shift assignments with every timing and rule column of the shift. There is no
        /// where clause, so filters attach with ' where '.
        /// </summary>
        public const string vw_AttCalculation_DepartmentShiftDetails = "SELECT DepartmentId, ShiftDate, Shifts.ShiftId,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime, ShiftName,HalfDayStartFrom,HalfDayGraceTime, ShiftCode, BeginTime, EndTime,IsMarkHalfDayTime,HalfDayDays,MarkHalfDayTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration,RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay,IsPartialDay2Applicable,PartialDay2,HalfDay2Days, PartialDayBeginTime, PartialDayEndTime FROM DepartmentShifts INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";
        /// <summary>
        /// Roster shift days with the full timing of the referenced shift, matched through
        /// ShiftRosterShifts.ShiftId and keyed by ShiftRotationMasterId.
        /// </summary>
        public const string vw_AttCalculation_ShiftRotationMasterShiftDetails = "SELECT ShiftRotationMasterId,Break2EndTime, ShiftRosterShiftId, ShiftDate, ShiftRosterShifts.ShiftId, ShiftName, ShiftCode,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime,HalfDayStartFrom,HalfDayGraceTime, BeginTime, EndTime,IsMarkHalfDayTime,HalfDayDays,MarkHalfDayTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, ShiftDuration, Break1Duration, Break2Duration, ShiftType, RecordStatus, PunchBeginDuration, PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay,IsPartialDay2Applicable,PartialDay2,HalfDay2Days, PartialDayBeginTime, PartialDayEndTime, IsPunchBeginDuration, IsPunchEndDuration FROM ShiftRosterShifts INNER JOIN Shifts ON ShiftRosterShifts.ShiftId = Shifts.ShiftId";

        public const string vw_AttCalculation_EmployeeLeaveEntry = "SELECT * from EmployeeLeaveEntries ";

        /// <summary>
        /// Same column list as vw_AttCalculation_EmployeeDetails without MultiShiftGroupId, drawn
        /// from EmployeesAudit instead of Employees.
        /// </summary>
        public const string vw_AttCalculation_EmployeeAuditDetails = "SELECT EmployeesAudit.EmployeeId, EmployeeName, EmployeeCode,HolidayGroup, Gender,ShiftGroupId, Designation, DOJ, DOR, DOC,ShiftPatternAssignedOn, EmployeeCodeInDevice, EmployementType, Status, EmployeeDevicePassword,EmployeesAudit.RecordStatus,Categories.CategoryId,ShiftRotationMasterId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsDeductBreakHourFromD, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, Companies.CompanyId, CompanyFName, CompanySName, Departments.DepartmentId, DepartmentFName, DepartmentSName  FROM ((EmployeesAudit INNER JOIN Categories ON EmployeesAudit.CategoryId = Categories.CategoryId) INNER JOIN Companies ON EmployeesAudit.CompanyId = Companies.CompanyId) INNER JOIN Departments ON EmployeesAudit.DepartmentId = Departments.DepartmentId where EmployeesAudit.RecordStatus=1";
        /// <summary>
        /// Only logs whose UserId matches an employee's EmployeeCodeInDevice appear, each carrying
        /// the employee's internal EmployeeId; logs from every device are included.
        /// </summary>
        public const string vw_AttCalculation_DeviceLogsDetails = "SELECT EmployeeId, LogDate, DeviceLogs.DeviceId, Duration,  DeviceLogs.Remarks, AttDirection, StatusCode, WorkCode, DeviceSName FROM (DeviceLogs INNER JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId";
        public const string vw_AttCalculation_DeviceDetails = "SELECT DeviceId, DeviceFName, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, DeviceType, DeviceLocation FROM Devices";
        /// <summary>
        /// Holidays with RecordStatus=1, including both CompanyId and HolidayGroupId.
        /// </summary>
        public const string vw_AttCalculation_HolidayDetails = "SELECT HolidayId, HolidayName,HolidayType, CompanyId,HolidayGroupId, HolidayDate FROM Holidays where RecordStatus=1";
        public const string vw_AttCalculation_LeaveTypeDetails = "SELECT LeaveTypes.LeaveTypeId, LeaveTypes.LeaveTypeName, LeaveTypes.LeaveTypeCode FROM LeaveTypes where RecordStatus=1";
        public const string vw_AttCalculation_MasterSettingsDetails = "SELECT * FROM MasterSettings";
        /// <summary>
        /// Shifts above ShiftId 4 with RecordStatus=1; the flexible variant below also requires
        /// ShiftScheduleType='Flexible'.
        /// </summary>
        public const string vw_AttCalculation_ShiftDetails = "Select * from Shifts where  ShiftId>4 and   RecordStatus=1";
        public const string vw_AttCalculation_ShiftGroup = "Select * from ShiftGroups";
        public const string vw_AttCalculation_FlexibleShiftDetails = "Select * from Shifts where  ShiftId>4 and ShiftScheduleType='Flexible' and  RecordStatus=1";
        public const string vw_AttCalculation_EmployeeLeaveEntriesDetails = "select * from  EmployeeLeaveEntries";
        /// <summary>
        /// Employee shift assignments, each spanning Shiftdate to ToDate, with every timing and
        /// rule column of the assigned shift.
        /// </summary>
        public const string vw_AttCalculation_EmployeeShift = "SELECT EmployeeId, Shiftdate,ToDate,  Shifts.ShiftId,IsMarkHalfDayTime,HalfDayStartFrom,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime,HalfDayGraceTime,MarkHalfDayTime,HalfDayDays, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration, RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay,IsPartialDay2Applicable,PartialDay2,HalfDay2Days, PartialDayBeginTime, PartialDayEndTime FROM EmployeeShift INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId";

        public const string vw_AttCalculation_EmployeeSpecialEntries = "SELECT * FROM EmployeeSpecialEntries";

        /// <summary>
        /// Full attendance rows with employee, organisation, in-device, out-device and shift
        /// details. Devices is joined twice, the second time as Devices_1, so in and out devices
        /// get separate aliased columns. Every join is INNER, so an attendance row whose
        /// InDeviceId, OutDeviceId or ShiftId has no match is left out. The text has no where
        /// clause.
        /// </summary>
        public const string vw_AttCalculation_AttendanceLogs = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName,CompanyAddress,BankAccountNumber,ESINo,PFNo,PANNo,Employees.Email,SalaryStructureId, EmployeeCode,StringCode,ReportTo,NumericCode,Designation,EmployementType,Location,Grade,Team,UIDNo,PANNo,UANNo,VoterIdNo,CategorySName,TotalDurationFormula,TotalDuration, InTime, OutTime,AttendanceLogs.ShiftDuration,IsPartialDay, Duration, LateBy, EarlyBy,Email, IsOnLeave,IsOnCompOff,IsOnRestrictedHoliday,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff,IsOnRestrictedHoliday, SpecialOffType, SpecialOffRemark, WeeklyOff, Holiday,CompOff, PunchRecords,ReportPunchRecords,CompOff, PunchDirections,PunchDevicesName,Present, Absent,DailyLateLOP,DailyEarlyLOP, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch,LateByAdjustment,LateComEarlygoingAdjustment,OverTime1,OverTime2,TotalDurationInHHMM,DeductedBreakDuration,LateGoingInHHMM,EarlyComingInHHMM,EarlyByAdjustment, AttendanceLogs.Remarks as AttRemarks,SMSFlag, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName,IsDeductBreakHourFromD, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName,Devices.DeviceLocation as InDeviceLocation, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName,Devices_1.DeviceLocation as OutDeviceLocation, Shifts.ShiftId,ShiftName,FlexiShiftDuration, ShiftCode,Shifts.BeginTime,Shifts.EndTime,PartialDayBeginTime,PartialDayEndTime,Break1,Break2,Break1BeginTime,Break2BeginTime,Break1EndTime,Break2EndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) INNER JOIN Devices Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId";

        /// <summary>
        /// Same attendance and employee columns as vw_AttCalculation_AttendanceLogs, with every
        /// column qualified. It has no device or shift joins, so rows are not dropped for a missing
        /// device or shift.
        /// </summary>
        public const string vw_AttCalculation_AttendanceRegister = "SELECT AttendanceLogs.AttendanceLogId, AttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Companies.CompanyAddress, Employees.BankAccountNumber, Employees.ESINo, Employees.PFNo, Employees.PANNo, Employees.Email, Employees.SalaryStructureId, Employees.EmployeeCode, Employees.StringCode, Employees.ReportTo, Employees.NumericCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.UIDNo, Employees.PANNo, Employees.UANNo, Employees.VoterIdNo, Categories.CategorySName, Categories.TotalDurationFormula, AttendanceLogs.TotalDuration, AttendanceLogs.InTime, AttendanceLogs.OutTime, AttendanceLogs.ShiftDuration, AttendanceLogs.IsPartialDay, AttendanceLogs.Duration, AttendanceLogs.LateBy, AttendanceLogs.EarlyBy, Employees.Email, AttendanceLogs.IsOnLeave, AttendanceLogs.IsOnCompOff, AttendanceLogs.IsOnRestrictedHoliday, AttendanceLogs.LeaveTypeId, AttendanceLogs.LeaveType, AttendanceLogs.LeaveDuration, AttendanceLogs.LeaveRemarks, AttendanceLogs.LeaveStatus, AttendanceLogs.IsonSpecialOff, AttendanceLogs.IsOnRestrictedHoliday, AttendanceLogs.SpecialOffType, AttendanceLogs.SpecialOffRemark, AttendanceLogs.WeeklyOff, AttendanceLogs.Holiday, AttendanceLogs.CompOff, AttendanceLogs.PunchRecords, AttendanceLogs.ReportPunchRecords, AttendanceLogs.CompOff, AttendanceLogs.PunchDirections, AttendanceLogs.PunchDevicesName, AttendanceLogs.Present, AttendanceLogs.Absent, AttendanceLogs.DailyLateLOP, AttendanceLogs.DailyEarlyLOP, AttendanceLogs.Status AS AttStatus, AttendanceLogs.StatusCode, AttendanceLogs.DetailedStatusCode, AttendanceLogs.DetailedStatus, AttendanceLogs.P1Status, AttendanceLogs.P2Status, AttendanceLogs.P3Status, AttendanceLogs.OverTime, AttendanceLogs.OverTimeE, AttendanceLogs.MissedOutPunch, AttendanceLogs.MissedInPunch, AttendanceLogs.LateByAdjustment, AttendanceLogs.LateComEarlygoingAdjustment, AttendanceLogs.OverTime1, AttendanceLogs.OverTime2, AttendanceLogs.TotalDurationInHHMM, AttendanceLogs.DeductedBreakDuration, AttendanceLogs.LateGoingInHHMM, AttendanceLogs.EarlyComingInHHMM, AttendanceLogs.EarlyByAdjustment, AttendanceLogs.Remarks AS AttRemarks, AttendanceLogs.SMSFlag, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentSName, Categories.CategoryId, Categories.CategorySName, Categories.IsDeductBreakHourFromD, Employees.Gender, Employees.Designation, Employees.DOJ, Employees.DOR, Employees.DOC, Employees.EmployeeCodeInDevice, Employees.EmployementType, Employees.Status, Employees.DOB, Employees.RecordStatus, Employees.Location, Employees.Grade, Employees.Team FROM (((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId";
        public const string vw_AttendanceLogsGridDisplay = "SELECT * From AttendanceLogs";

        /// <summary>
        /// Per-slot view of multi-shift attendance. The nine vw_MultiShiftAttendanceLogsN constants
        /// differ only in N: each joins MultiShifts on MultiShiftIdN and Devices twice on slot N's
        /// in and out device ids, and suffixes every slot column with N. The joins are INNER, so a
        /// day appears in view N only if slot N's shift and both of its devices exist.
        /// </summary>
        public const string vw_MultiShiftAttendanceLogs1 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId1, MultiShifts.MultiShiftName AS MultiShiftName1, MultiShifts.MultiShiftCode AS MultiShiftCode1, MultiShifts.MultiShiftBeginTime AS MultiShift1BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift1EndTime, MultiShiftAttendanceLogs.MultiShift1PunchRecords, MultiShiftAttendanceLogs.MultiShiftId1InTime, Devices.DeviceId AS MultiShiftId1InDeviceId, Devices.DeviceSName AS MultiShiftId1InDeviceName, Devices_1.DeviceId AS MultiShiftId1OutDeviceId, Devices_1.DeviceSName AS MultiShiftId1OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId1OutTime, MultiShiftAttendanceLogs.MultiShiftId1Duration, MultiShiftAttendanceLogs.MultiShiftId1LateBy, MultiShiftAttendanceLogs.MultiShiftId1EarlyBy, MultiShiftAttendanceLogs.MultiShift1Remarks, MultiShiftAttendanceLogs.MultiShift1StatusCode, MultiShiftAttendanceLogs.MultiShift1DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift1Status, MultiShiftAttendanceLogs.MultiShift1DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId1 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId1InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON MultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = Devices_1.DeviceId";
        public const string vw_MultiShiftAttendanceLogs2 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId2, MultiShifts.MultiShiftName AS MultiShiftName2, MultiShifts.MultiShiftCode AS MultiShiftCode2, MultiShifts.MultiShiftBeginTime AS MultiShift2BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift2EndTime, MultiShiftAttendanceLogs.MultiShift2PunchRecords, MultiShiftAttendanceLogs.MultiShiftId2InTime, Devices.DeviceId AS MultiShiftId2InDeviceId, Devices.DeviceSName AS MultiShiftId2InDeviceName, Devices_2.DeviceId AS MultiShiftId2OutDeviceId, Devices_2.DeviceSName AS MultiShiftId2OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId2OutTime, MultiShiftAttendanceLogs.MultiShiftId2Duration, MultiShiftAttendanceLogs.MultiShiftId2LateBy, MultiShiftAttendanceLogs.MultiShiftId2EarlyBy, MultiShiftAttendanceLogs.MultiShift2Remarks, MultiShiftAttendanceLogs.MultiShift2StatusCode, MultiShiftAttendanceLogs.MultiShift2DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift2Status, MultiShiftAttendanceLogs.MultiShift2DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId2 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId2InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_2 ON MultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = Devices_2.DeviceId";
        public const string vw_MultiShiftAttendanceLogs3 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId3, MultiShifts.MultiShiftName AS MultiShiftName3, MultiShifts.MultiShiftCode AS MultiShiftCode3, MultiShifts.MultiShiftBeginTime AS MultiShift3BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift3EndTime, MultiShiftAttendanceLogs.MultiShift3PunchRecords, MultiShiftAttendanceLogs.MultiShiftId3InTime, Devices.DeviceId AS MultiShiftId3InDeviceId, Devices.DeviceSName AS MultiShiftId3InDeviceName, Devices_3.DeviceId AS MultiShiftId3OutDeviceId, Devices_3.DeviceSName AS MultiShiftId3OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId3OutTime, MultiShiftAttendanceLogs.MultiShiftId3Duration, MultiShiftAttendanceLogs.MultiShiftId3LateBy, MultiShiftAttendanceLogs.MultiShiftId3EarlyBy, MultiShiftAttendanceLogs.MultiShift3Remarks, MultiShiftAttendanceLogs.MultiShift3StatusCode, MultiShiftAttendanceLogs.MultiShift3DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift3Status, MultiShiftAttendanceLogs.MultiShift3DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId3 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId3InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_3 ON MultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = Devices_3.DeviceId";
        public const string vw_MultiShiftAttendanceLogs4 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId4, MultiShifts.MultiShiftName AS MultiShiftName4, MultiShifts.MultiShiftCode AS MultiShiftCode4, MultiShifts.MultiShiftBeginTime AS MultiShift4BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift4EndTime, MultiShiftAttendanceLogs.MultiShift4PunchRecords, MultiShiftAttendanceLogs.MultiShiftId4InTime, Devices.DeviceId AS MultiShiftId4InDeviceId, Devices.DeviceSName AS MultiShiftId4InDeviceName, Devices_4.DeviceId AS MultiShiftId4OutDeviceId, Devices_4.DeviceSName AS MultiShiftId4OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId4OutTime, MultiShiftAttendanceLogs.MultiShiftId4Duration, MultiShiftAttendanceLogs.MultiShiftId4LateBy, MultiShiftAttendanceLogs.MultiShiftId4EarlyBy, MultiShiftAttendanceLogs.MultiShift4Remarks, MultiShiftAttendanceLogs.MultiShift4StatusCode, MultiShiftAttendanceLogs.MultiShift4DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift4Status, MultiShiftAttendanceLogs.MultiShift4DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId4 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId4InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_4 ON MultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = Devices_4.DeviceId";
        public const string vw_MultiShiftAttendanceLogs5 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId5, MultiShifts.MultiShiftName AS MultiShiftName5, MultiShifts.MultiShiftCode AS MultiShiftCode5, MultiShifts.MultiShiftBeginTime AS MultiShift5BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift5EndTime, MultiShiftAttendanceLogs.MultiShift5PunchRecords, MultiShiftAttendanceLogs.MultiShiftId5InTime, Devices.DeviceId AS MultiShiftId5InDeviceId, Devices.DeviceSName AS MultiShiftId5InDeviceName, Devices_5.DeviceId AS MultiShiftId5OutDeviceId, Devices_5.DeviceSName AS MultiShiftId5OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId5OutTime, MultiShiftAttendanceLogs.MultiShiftId5Duration, MultiShiftAttendanceLogs.MultiShiftId5LateBy, MultiShiftAttendanceLogs.MultiShiftId5EarlyBy, MultiShiftAttendanceLogs.MultiShift5Remarks, MultiShiftAttendanceLogs.MultiShift5StatusCode, MultiShiftAttendanceLogs.MultiShift5DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift5Status, MultiShiftAttendanceLogs.MultiShift5DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId5 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId5InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_5 ON MultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = Devices_5.DeviceId";
        public const string vw_MultiShiftAttendanceLogs6 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId6, MultiShifts.MultiShiftName AS MultiShiftName6, MultiShifts.MultiShiftCode AS MultiShiftCode6, MultiShifts.MultiShiftBeginTime AS MultiShift6BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift6EndTime, MultiShiftAttendanceLogs.MultiShift6PunchRecords, MultiShiftAttendanceLogs.MultiShiftId6InTime, Devices.DeviceId AS MultiShiftId6InDeviceId, Devices.DeviceSName AS MultiShiftId6InDeviceName, Devices_6.DeviceId AS MultiShiftId6OutDeviceId, Devices_6.DeviceSName AS MultiShiftId6OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId6OutTime, MultiShiftAttendanceLogs.MultiShiftId6Duration, MultiShiftAttendanceLogs.MultiShiftId6LateBy, MultiShiftAttendanceLogs.MultiShiftId6EarlyBy, MultiShiftAttendanceLogs.MultiShift6Remarks, MultiShiftAttendanceLogs.MultiShift6StatusCode, MultiShiftAttendanceLogs.MultiShift6DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift6Status, MultiShiftAttendanceLogs.MultiShift6DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId6 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId6InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_6 ON MultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = Devices_6.DeviceId";
        public const string vw_MultiShiftAttendanceLogs7 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId7, MultiShifts.MultiShiftName AS MultiShiftName7, MultiShifts.MultiShiftCode AS MultiShiftCode7, MultiShifts.MultiShiftBeginTime AS MultiShift7BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift7EndTime, MultiShiftAttendanceLogs.MultiShift7PunchRecords, MultiShiftAttendanceLogs.MultiShiftId7InTime, Devices.DeviceId AS MultiShiftId7InDeviceId, Devices.DeviceSName AS MultiShiftId7InDeviceName, Devices_7.DeviceId AS MultiShiftId7OutDeviceId, Devices_7.DeviceSName AS MultiShiftId7OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId7OutTime, MultiShiftAttendanceLogs.MultiShiftId7Duration, MultiShiftAttendanceLogs.MultiShiftId7LateBy, MultiShiftAttendanceLogs.MultiShiftId7EarlyBy, MultiShiftAttendanceLogs.MultiShift7Remarks, MultiShiftAttendanceLogs.MultiShift7StatusCode, MultiShiftAttendanceLogs.MultiShift7DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift7Status, MultiShiftAttendanceLogs.MultiShift7DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId7 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId7InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_7 ON MultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = Devices_7.DeviceId";
        public const string vw_MultiShiftAttendanceLogs8 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId8, MultiShifts.MultiShiftName AS MultiShiftName8, MultiShifts.MultiShiftCode AS MultiShiftCode8, MultiShifts.MultiShiftBeginTime AS MultiShift8BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift8EndTime, MultiShiftAttendanceLogs.MultiShift8PunchRecords, MultiShiftAttendanceLogs.MultiShiftId8InTime, Devices.DeviceId AS MultiShiftId8InDeviceId, Devices.DeviceSName AS MultiShiftId8InDeviceName, Devices_8.DeviceId AS MultiShiftId8OutDeviceId, Devices_8.DeviceSName AS MultiShiftId8OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId8OutTime, MultiShiftAttendanceLogs.MultiShiftId8Duration, MultiShiftAttendanceLogs.MultiShiftId8LateBy, MultiShiftAttendanceLogs.MultiShiftId8EarlyBy, MultiShiftAttendanceLogs.MultiShift8Remarks, MultiShiftAttendanceLogs.MultiShift8StatusCode, MultiShiftAttendanceLogs.MultiShift8DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift8Status, MultiShiftAttendanceLogs.MultiShift8DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId8 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId8InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_8 ON MultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = Devices_8.DeviceId";
        public const string vw_MultiShiftAttendanceLogs9 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId9, MultiShifts.MultiShiftName AS MultiShiftName9, MultiShifts.MultiShiftCode AS MultiShiftCode9, MultiShifts.MultiShiftBeginTime AS MultiShift9BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift9EndTime, MultiShiftAttendanceLogs.MultiShift9PunchRecords, MultiShiftAttendanceLogs.MultiShiftId9InTime, Devices.DeviceId AS MultiShiftId9InDeviceId, Devices.DeviceSName AS MultiShiftId9InDeviceName, Devices_9.DeviceId AS MultiShiftId9OutDeviceId, Devices_9.DeviceSName AS MultiShiftId9OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId9OutTime, MultiShiftAttendanceLogs.MultiShiftId9Duration, MultiShiftAttendanceLogs.MultiShiftId9LateBy, MultiShiftAttendanceLogs.MultiShiftId9EarlyBy, MultiShiftAttendanceLogs.MultiShift9Remarks, MultiShiftAttendanceLogs.MultiShift9StatusCode, MultiShiftAttendanceLogs.MultiShift9DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift9Status, MultiShiftAttendanceLogs.MultiShift9DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId9 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId9InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_9 ON MultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = Devices_9.DeviceId";
        public const string vw_MultiShiftAttendanceLogs_AttCalculation = "SELECT * from MultiShiftAttendanceLogs";


        #endregion

        #region LookupTable
        /// <summary>
        /// Every LI_ query returns two columns aliased Id and Name (LI_Company_SystemUser adds
        /// CompanyIsVisible), so callers read any lookup through the same column names.
        /// </summary>
        public const string LI_Company = "SELECT CompanyId as Id, CompanySName as Name FROM Companies";
        public const string LI_Company_SystemUser = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies";
        public const string LI_Permission = "SELECT PermissionId as Id, Permission as Name FROM Permissions order by Permission";
        /// <summary>
        /// Not const, because the string embeds DateTime.Now.Year and is built when each instance
        /// is created. With year Y the condition reads HolidayDate&gt;=#Y-01-01#, an Access-style
        /// literal that FilterCommand turns into a quoted string for SQL Server and into
        /// To_Date(...) for Oracle. This variant formats the label with CONVERT style 106 and +
        /// concatenation.
        /// </summary>
        public string LI_RestrcitedHoliday_SQLServer = "Select HolidayId as Id, HolidayName+'('+CONVERT(VARCHAR(11),HolidayDate,106)+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted' and HolidayDate>=#" + DateTime.Now.Year + "-01-01#  order by HolidayName";
        /// <summary>
        /// The Access variant formats with Format(HolidayDate,'dd-MMM-yyyy'). The #...# literal is
        /// Access's own date syntax, and FilterCommand leaves Access text unchanged apart from its
        /// final clean-up.
        /// </summary>
        public string LI_RestrcitedHoliday_MSAccess = "Select HolidayId as Id, HolidayName+'('+Format(HolidayDate,'dd-MMM-yyyy')+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  and HolidayDate>=#" + DateTime.Now.Year + "-01-01#  order by HolidayName";
        /// <summary>
        /// The Oracle variant concatenates with || and formats through TO_CHAR; FilterCommand
        /// rewrites its #...# literal into a To_Date call.
        /// </summary>
        public string LI_RestrcitedHoliday_Oracle = "Select HolidayId as Id, HolidayName || '(' || TO_CHAR(HolidayDate, 'DD-MON-YYYY') || ')' Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  and HolidayDate>=#" + DateTime.Now.Year + "-01-01#  order by HolidayName";
        public const string LI_Department = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 order by DepartmentSName";
        public const string LI_HolidayGroup = "Select HolidayGroupId as Id, HolidayGroupName as Name From HolidayGroups order by HolidayGroupName";
        public const string LI_JobTitle = "Select JobTitleId as Id, JobTitleName as Name From JobTitles  order by JobTitleName";
        public const string LI_Vacancy = "Select VacancyId as Id, VacancyName as Name From Vacancies  order by VacancyName";
        public const string LI_Customer = "Select CustomerId as Id, CustomerName as Name From Customers  order by CustomerName";
        public const string LI_Category = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 order by CategorySName";
        public const string LI_ShiftGroup = "Select ShiftGroupId as Id, ShiftGroupCode as Name From ShiftGroups order by ShiftGroupCode";
        public const string LI_MultiShiftGroup = "Select MultiShiftGroupId as Id, MultiShiftGroupSName as Name From MultiShiftGroups order by MultiShiftGroupSName";
        /// <summary>
        /// DISTINCT over a free-text employee column used as both Id and Name, so each Grade value
        /// is listed once, including one NULL row if some employees have no grade.
        /// </summary>
        public const string LI_Grade = "SELECT distinct Employees.Grade as Id,  Employees.Grade as Name FROM Employees order by Grade";
        public const string LI_Team = "SELECT distinct Employees.Team as Id,  Employees.Team as Name FROM Employees order by Team";
        public const string LI_EmploymentType = "SELECT distinct Employees.EmployementType as Id,  Employees.EmployementType as Name FROM Employees order by EmployementType";
        public const string LI_DeviceLocation = "SELECT distinct DeviceLocation as Id,  DeviceLocation as Name FROM Devices order by DeviceLocation";
        /// <summary>
        /// All devices, with no id or status filter.
        /// </summary>
        public const string LI_Device = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices";
        public const string LI_Device_withoutME = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices";
        /// <summary>
        /// The status text serves as both key and label.
        /// </summary>
        public const string LI_EmploymentStatus = "SELECT Status as Id, Status as Name FROM EmploymentStatus";
        public const string LI_Designation = "SELECT DesignationsName as Id,  DesignationsName as Name FROM Designations order by DesignationsName";
        public const string LI_ExpenseSubCategory = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory";
        public const string LI_ExpenseCategory = "SELECT ExpenseCategoryId as Id,  ExpenseName as Name FROM PRoll_ExpenseCategory order by ExpenseName";
        /// <summary>
        /// Builds labels of the form A-B from BlockFromYear and BlockToYear using CAST to varchar
        /// and + concatenation, which is SQL Server syntax; for Oracle, FilterCommand rewrites the
        /// +'-'+ part to ||.
        /// </summary>
        public const string LI_BlockPeroid = "SELECT LTABlockId as Id,  (cast(BlockFromYear as varchar(5))+'-'+cast(BlockToYear as varchar(5))) as Name FROM PRoll_LTABlockYears order by BlockFromYear";
        public const string LI_ApprovalWorkFlow = "SELECT ApprovalWorkFlowId as Id,  WorkFlowName as Name FROM ApprovalWorkFlow";

        public const string LI_EmployeeDesignation = "SELECT distinct Employees.Designation as Id,  Employees.Designation as Name FROM Employees order by Designation";
        public const string LI_EmployeeLocation = "SELECT distinct Employees.Location as Id,  Employees.Location as Name FROM Employees order by Location";
        public const string LI_RoleGroup = "SELECT  RoleGroupId as Id,  RoleGroupName as Name FROM RoleGroup order by RoleGroupName";
        public const string LI_Location = "SELECT LocationName as Id,  LocationName as Name FROM Locations order by LocationName";
        /// <summary>
        /// CONVERT style 103 renders dd/mm/yyyy, and RIGHT(...,7) keeps the last seven characters,
        /// giving labels of the form mm/yyyy; the newest payroll month comes first.
        /// </summary>
        public const string LI_SalaryMonthYear = "SELECT PayrollMonthId as Id, right(convert(varchar(10),PayrollMonth,103),7) as Name FROM PRoll_Month order by PayrollMonth desc";
        /// <summary>
        /// Same mm/yyyy labels without any ordering.
        /// </summary>
        public const string LI_SalaryMonthYearSalarysheet = "SELECT PayrollMonthId as Id, right(convert(varchar(10),PayrollMonth,103),7) as Name FROM PRoll_Month";
        public const string LI_ReasonForLeaving = "Select ResignationCode as Id, ResignationReason as Name From PRoll_ReasonForLeaving  order by ResignationReason";
        public const string LI_CanteenItem = "SELECT StatusId as Id, StatusName as Name FROM Canteen_Item order by StatusName";
        /// <summary>
        /// Shifts above ShiftId 4 with RecordStatus=1. LI_ShiftWithWeeklyOff excludes only ids 2, 3
        /// and 4, so ShiftId 1 is included there.
        /// </summary>
        public const string LI_Shift = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1  order by ShiftCode";
        /// <summary>
        /// Excludes MultiShiftId 2 and 3 and orders by id rather than by code.
        /// </summary>
        public const string LI_MultiShift = "Select MultiShiftId as Id, MultiShiftCode as Name From MultiShifts where   RecordStatus=1 and MultiShiftId Not in(2,3) order by MultiShiftId";
        public const string LI_FlexibleShift = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' order by ShiftCode";
        public const string LI_ModeOfPayment = "Select ModeOfPayment as Id, ModeOfPayment as Name From PRoll_ModeOfPayment";
        public const string LI_ShiftWithWeeklyOff = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1  order by ShiftCode";
        /// <summary>
        /// The leave-type lookups differ in which low ids they drop. This one keeps ids above 2,
        /// LI_ExtendedLeaveType drops only id 2, the ESS list keeps ids above 1, and the
        /// WithRHAndCOFF pair drops none.
        /// </summary>
        public const string LI_LeaveType = "Select LeaveTypeId as Id, LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId>2 order by LeaveTypeCode";
        public const string LI_ExtendedLeaveType = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId not in(2)  order by LeaveTypeCode";
        public const string LI_ESS_ExtendedLeaveType = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId>1  order by LeaveTypeCode";
        public const string LI_LeaveTypeWithRHAndCOFF = "Select LeaveTypeId as Id, LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 order by LeaveTypeCode";
        public const string LI_LeaveTypeWithRHAndCOFFWithName = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 order by LeaveTypeCode";
        /// <summary>
        /// The label is 'code:name'. LI_EmployeeNameWithCode reverses it to 'name:code', and
        /// LI_Employee uses 'name-code'. For Oracle, FilterCommand rewrites only the +'-'+ form
        /// into ||.
        /// </summary>
        public const string LI_Employees = "Select EmployeeId as Id, EmployeeCode+':'+EmployeeName as Name From Employees where RecordStatus=1 order by EmployeeName";
        public const string LI_EmployeeNameWithCode = "Select EmployeeId as Id, EmployeeName+':'+EmployeeCode as Name From Employees where RecordStatus=1 order by EmployeeName";
        public const string LI_ShiftRoster = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster order by ShiftRotationMasterName";
        public const string LI_Employee = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 order by EmployeeName";
        /// <summary>
        /// No RecordStatus filter; the label joins the name and EmployeeCodeInDevice with '-'.
        /// </summary>
        public const string LI_EmployeeDeviceCode = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees ";
        public const string LI_PayrollMonth = "Select PayrollMonth as Id, PayrollMonth as Name From PRoll_Month";
        /// <summary>
        /// Newest payroll month first.
        /// </summary>
        public const string LI_PayrollMonthWithSort = "Select PayrollMonth as Id, PayrollMonth as Name From PRoll_Month order by PayrollMonth desc";
        /// <summary>
        /// Excludes SalaryHeadId values 4 to 11.
        /// </summary>
        public const string LI_SalaryHead = "Select SalaryHeadId as Id, SalaryHeadName as Name From proll_SalaryHeads where SalaryHeadId not in(4,5,6,7,8,9,10,11)";
        /// <summary>
        /// Unlike LI_Employee, there is no RecordStatus filter, so every employee row is listed.
        /// </summary>
        public const string LI_AllEmployee = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees";
        #endregion

        #endregion

        #region Variable Declaration

        /// <summary>
        /// Static, so one value is shared by all instances in the process; it starts as an empty
        /// string.
        /// </summary>
        public static string strLogedInUserCompanyIds = "";
        /// <summary>
        /// The single OLE DB connection behind the eTime_ methods and the Parametrize helpers.
        /// ConnctToDB replaces it, and the eTime_ methods reopen it before use when it is null,
        /// closed or broken.
        /// </summary>
        public static OleDbConnection objOleDbConnection;
        /// <summary>
        /// Set from the first line of DatabaseSettings.txt by every settings reader. FilterCommand
        /// and the generate helpers compare it with the exact texts 'SQL Server', 'Oracle' and 'MS
        /// Access'. The OLE DB connection builders treat any value other than 'MS Access' or 'SQL
        /// Server' as Oracle.
        /// </summary>
        public static string DatabaseType;
        /// <summary>
        /// Cache for the two connection-string getters. Whichever of GetConnectionstring and
        /// GetConnectionstringSQLClient runs first fills it, and both return the cached text
        /// afterwards, so the second getter returns the first one's format. ConnctToDB and
        /// ConnctToDBSQLClient build into locals of the same name and leave this field alone.
        /// </summary>
        public static string ConnectionString;
        public static bool IsWebApplication;

        /// <summary>
        /// Per-instance SqlClient connection used only by eTime_BulkInsert; ConnctToDBSQLClient
        /// opens it, and it is closed after each bulk write.
        /// </summary>
        public SqlConnection objSqlConnection;

        /// <summary>
        /// Column names whose values the generate and Parametrize helpers treat as dates. Matching
        /// uses Array.IndexOf, an exact case-sensitive comparison, so Shiftdate and ShiftDate each
        /// need their own entry.
        /// </summary>
        private string[] strDateTimeFields = new string[] { "LogDate", "HolidayDate", "DOJ", "DOR", "DOC", "DOB", "LastModifiedDate", "Shiftdate", "LeaveDate", "ToDate", "SpecialEntryDate", "BeginDay", "EndDay", "ShiftDate", "LastLogDownloadDate", "LogDate", "DownloadDate", "UploadedDate" };
        #endregion

        #region Constructor

        /// <summary>
        /// Runs once, before the class is first used, and opens the shared connection through
        /// ConnctToDB. Any exception is caught and ignored, leaving objOleDbConnection null or
        /// unopened; the guard at the start of each OLE DB eTime_ method then tries to connect
        /// again.
        /// </summary>
        static DatabaseGlobal()
        {
            try
            {
                if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                    ConnctToDB();

            }
            catch (Exception exp)
            {

            }
        }
        #endregion

        #region User-Defined Functions
        /// <summary>
        /// Returns the OLE DB connection string, building it from DatabaseSettings.txt only while
        /// the static ConnectionString is null or empty; later calls return the cached text without
        /// reading the file. It also sets DatabaseType. It does not read the SID flag, so its
        /// Oracle form always uses SERVICE_NAME with the MSDAORA provider.
        /// </summary>
        public string GetConnectionstring()
        {
            // An unrecognised authentication value below leaves ConnectionString null, so the file
            // is read again on the next call.
            if (ConnectionString == null || ConnectionString == "")
            {
                // The settings file is looked up in AppDomain.CurrentDomain.BaseDirectory; if it
                // is missing, File.ReadAllLines throws and this method does not catch it.
                string strDatabaseSettingsFileName = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                string[] strArrLines = File.ReadAllLines(strDatabaseSettingsFileName);

                // Defaults used when the file has no encryption entries: no encryption and an
                // empty database password.
                string booEncrypt = "false";
                string strEncryptPassword = "";

                // Fixed layout of the settings array: index 0 is the database type, 1 the Access
                // file path, 2 the server data source (host:port for Oracle), 3 the catalog, 4 the
                // authentication mode, 5 the user name, 6 the password, and 7 the Oracle service
                // name. A file with fewer than eight lines throws IndexOutOfRangeException here.
                DatabaseType = strArrLines[0];
                string MSAccessDatabaseFileName = strArrLines[1];
                string SQLServerDataSource = strArrLines[2];
                string SQLServerInitialCatalog = strArrLines[3];
                string SQLServerAuthentication = strArrLines[4];
                string SQLServerUserName = strArrLines[5];
                string SQLServerPassword = strArrLines[6];
                string OracleDatabaseServiceName = strArrLines[7];
                // Indexes 8 and 9 are optional: a missing index throws and is caught, keeping the
                // defaults. If index 8 is present but 9 is not, the encrypt flag is taken and the
                // password stays empty.
                try
                {
                    booEncrypt = strArrLines[8];
                    strEncryptPassword = strArrLines[9];
                }
                catch (Exception exp)
                {
                }
                // An empty Access path falls back to a fixed .mdb file name in the application
                // base directory.
                if (MSAccessDatabaseFileName == "")
                {
                    MSAccessDatabaseFileName = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
                }
                // Uses the Jet 4.0 OLE DB provider for the Access file. With encryption on, the
                // value at index 9 is passed as the Jet database password.
                if (DatabaseType == "MS Access")
                {
                    // Convert.ToBoolean accepts 'true' or 'false' in any letter case, with
                    // surrounding spaces allowed. Any other text throws FormatException, which
                    // this method does not catch.
                    if (!Convert.ToBoolean(booEncrypt))
                        ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MSAccessDatabaseFileName;
                    else
                        ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MSAccessDatabaseFileName + ";Jet OLEDB:Database Password=" + strEncryptPassword;
                }
                else if (DatabaseType == "SQL Server")
                {
                    // Only the two exact texts are recognised; for any other authentication value
                    // no case matches and ConnectionString is not assigned.
                    switch (SQLServerAuthentication)
                    {
                        case "Windows Authentication":
                            // SSPI uses the Windows identity of the running process; Connect
                            // Timeout=0 lets the connection attempt wait without limit.
                            ConnectionString = @"Provider=SQLOLEDB;Data Source=" + SQLServerDataSource + ";Initial Catalog=" + SQLServerInitialCatalog + ";Integrated Security=SSPI;Connect Timeout=0;";
                            break;
                        case "SQL Server Authentication":
                            ConnectionString = @"Provider=SQLOLEDB;Data Source=" + SQLServerDataSource + ";Initial Catalog=" + SQLServerInitialCatalog + ";User ID=" + SQLServerUserName + ";Password=" + SQLServerPassword + ";Connect Timeout=0;";
                            break;
                    }
                }
                else
                {
                    // The data source must contain a colon: for 'srv:1234' the host is 'srv' and
                    // the port '1234'. Without a colon the [1] index throws, uncaught here.
                    string strHostName = SQLServerDataSource.Split(':')[0].ToString();
                    string strPort = SQLServerDataSource.Split(':')[1].ToString();
                    // Builds a full connection descriptor in place of a net service name, using
                    // the MSDAORA provider and a dedicated server connection.
                    ConnectionString = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + strHostName + ")(PORT = " + strPort + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + OracleDatabaseServiceName + "))); User Id =" + SQLServerUserName + "; Password = " + SQLServerPassword + ";";
                }
            }
            return ConnectionString;
        }

        /// <summary>
        /// SqlClient form of GetConnectionstring. For SQL Server it builds a string without a
        /// Provider keyword, which is the format SqlConnection accepts. It shares the static
        /// ConnectionString cache, so if GetConnectionstring ran first this returns that OLE DB
        /// string instead, and the reverse also holds.
        /// </summary>
        public string GetConnectionstringSQLClient()
        {
            if (ConnectionString == null || ConnectionString == "")
            {
                string strDatabaseSettingsFileName = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                string[] strArrLines = File.ReadAllLines(strDatabaseSettingsFileName);

                string booEncrypt = "false";
                string strEncryptPassword = "";
                DatabaseType = strArrLines[0];
                string MSAccessDatabaseFileName = strArrLines[1];
                string SQLServerDataSource = strArrLines[2];
                string SQLServerInitialCatalog = strArrLines[3];
                string SQLServerAuthentication = strArrLines[4];
                string SQLServerUserName = strArrLines[5];
                string SQLServerPassword = strArrLines[6];
                string OracleDatabaseServiceName = strArrLines[7];
                try
                {
                    booEncrypt = strArrLines[8];
                    strEncryptPassword = strArrLines[9];
                }
                catch (Exception exp)
                {
                }
                if (MSAccessDatabaseFileName == "")
                {
                    MSAccessDatabaseFileName = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
                }
                // The Access and Oracle branches produce the same OLE DB-format strings as
                // GetConnectionstring; only the SQL Server branch differs.
                if (DatabaseType == "MS Access")
                {
                    if (!Convert.ToBoolean(booEncrypt))
                        ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MSAccessDatabaseFileName;
                    else
                        ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MSAccessDatabaseFileName + ";Jet OLEDB:Database Password=" + strEncryptPassword;
                }
                else if (DatabaseType == "SQL Server")
                {
                    switch (SQLServerAuthentication)
                    {
                        case "Windows Authentication":
                            // Integrated Security=True is the SqlClient spelling of Windows
                            // authentication. No timeout is given, so the SqlClient default
                            // applies.
                            ConnectionString = @"Data Source=" + SQLServerDataSource + ";Initial Catalog=" + SQLServerInitialCatalog + ";Integrated Security=True";
                            break;
                        case "SQL Server Authentication":
                            ConnectionString = @"Data Source=" + SQLServerDataSource + ";Initial Catalog=" + SQLServerInitialCatalog + ";User ID=" + SQLServerUserName + ";Password=" + SQLServerPassword + ";";
                            break;
                    }
                }
                else
                {
                    string strHostName = SQLServerDataSource.Split(':')[0].ToString();
                    string strPort = SQLServerDataSource.Split(':')[1].ToString();
                    ConnectionString = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + strHostName + ")(PORT = " + strPort + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + OracleDatabaseServiceName + "))); User Id =" + SQLServerUserName + "; Password = " + SQLServerPassword + ";";
                }
            }
            return ConnectionString;
        }

        /// <summary>
        /// Reads DatabaseSettings.txt afresh on every call, builds an OLE DB connection string, and
        /// replaces the shared objOleDbConnection with a newly opened connection; it also updates
        /// DatabaseType. Every failure (missing or short file, bad boolean, unreachable server) is
        /// caught and ignored, so callers cannot assume the connection is open afterwards.
        /// </summary>
        public static void ConnctToDB()
        {
            try
            {

                // A local that hides the static ConnectionString, so the cached string used by the
                // getters is neither read nor updated here.
                string ConnectionString = string.Empty;
                string strDatabaseSettingsFileName = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                string[] strArrLines = File.ReadAllLines(strDatabaseSettingsFileName);

                string booEncrypt = "false";
                string strEncryptPassword = "";
                // Index 10 of the settings array, read only here, selects an Oracle SID instead of
                // a service name; it stays false when the entry is missing.
                bool booSid = false;

                DatabaseType = strArrLines[0];
                string MSAccessDatabaseFileName = strArrLines[1];
                string SQLServerDataSource = strArrLines[2];
                string SQLServerInitialCatalog = strArrLines[3];
                string SQLServerAuthentication = strArrLines[4];
                string SQLServerUserName = strArrLines[5];
                string SQLServerPassword = strArrLines[6];
                string OracleDatabaseServiceName = strArrLines[7];
                try
                {
                    booEncrypt = strArrLines[8];
                    strEncryptPassword = strArrLines[9];
                    // If index 8 or 9 is missing, the exception skips the later reads and booSid
                    // stays false. A non-boolean at index 10 is also caught, after the two earlier
                    // values have already been kept.
                    booSid = Convert.ToBoolean(strArrLines[10]);
                }
                catch (Exception exp)
                {
                }
                if (MSAccessDatabaseFileName == "")
                {
                    MSAccessDatabaseFileName = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
                }
                if (DatabaseType == "MS Access")
                {
                    if (!Convert.ToBoolean(booEncrypt))
                        ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MSAccessDatabaseFileName;
                    else
                        ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MSAccessDatabaseFileName + ";Jet OLEDB:Database Password=" + strEncryptPassword;
                }
                else if (DatabaseType == "SQL Server")
                {
                    switch (SQLServerAuthentication)
                    {
                        case "Windows Authentication":
                            ConnectionString = @"Provider=SQLOLEDB;Data Source=" + SQLServerDataSource + ";Initial Catalog=" + SQLServerInitialCatalog + ";Integrated Security=SSPI;Connect Timeout=0;";
                            break;
                        case "SQL Server Authentication":
                            ConnectionString = @"Provider=SQLOLEDB;Data Source=" + SQLServerDataSource + ";Initial Catalog=" + SQLServerInitialCatalog + ";User ID=" + SQLServerUserName + ";Password=" + SQLServerPassword + ";Connect Timeout=0;";
                            break;
                    }
                }
                else
                {
                    string strHostName = SQLServerDataSource.Split(':')[0].ToString();
                    string strPort = SQLServerDataSource.Split(':')[1].ToString();

                    // Oracle goes through the OraOLEDB provider. CONNECT_DATA names SERVICE_NAME
                    // by default and SID when index 10 is true, with OracleDatabaseServiceName as
                    // the value in both cases.
                    if (!booSid)
                        ConnectionString = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + strHostName + ")(PORT = " + strPort + ")))(CONNECT_DATA = (SERVICE_NAME = " + OracleDatabaseServiceName + "))); User Id =" + SQLServerUserName + "; Password = " + SQLServerPassword + ";";
                    else
                        ConnectionString = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + strHostName + ")(PORT = " + strPort + ")))(CONNECT_DATA = (SID = " + OracleDatabaseServiceName + "))); User Id =" + SQLServerUserName + "; Password = " + SQLServerPassword + ";";
                }

                // Replaces the shared connection seen by every instance. If Open throws, the new,
                // unopened object stays in place, so the next eTime_ call sees Closed and tries
                // again.
                objOleDbConnection = new OleDbConnection(ConnectionString);
                objOleDbConnection.Open();
            }
            catch (Exception exp)
            {
            }
        }
        /// <summary>
        /// Builds a SqlClient connection string and opens the instance's objSqlConnection for
        /// eTime_BulkInsert. Only the SQL Server type produces a string; for Access or Oracle the
        /// string stays empty, Open throws, the exception is caught, and objSqlConnection stays
        /// unopened. Like the other readers, it re-reads the settings file and sets the static
        /// DatabaseType.
        /// </summary>
        public void ConnctToDBSQLClient()
        {
            try
            {
                string ConnectionString = string.Empty;
                string strDatabaseSettingsFileName = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                string[] strArrLines = File.ReadAllLines(strDatabaseSettingsFileName);
                string booEncrypt = "false";
                string strEncryptPassword = "";

                DatabaseType = strArrLines[0];
                string MSAccessDatabaseFileName = strArrLines[1];
                string SQLServerDataSource = strArrLines[2];
                string SQLServerInitialCatalog = strArrLines[3];
                string SQLServerAuthentication = strArrLines[4];
                string SQLServerUserName = strArrLines[5];
                string SQLServerPassword = strArrLines[6];
                string OracleDatabaseServiceName = strArrLines[7];
                try
                {
                    booEncrypt = strArrLines[8];
                    strEncryptPassword = strArrLines[9];
                }
                catch (Exception exp)
                {
                }
                if (MSAccessDatabaseFileName == "")
                {
                    MSAccessDatabaseFileName = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
                }
                if (DatabaseType == "SQL Server")
                {
                    switch (SQLServerAuthentication)
                    {
                        case "Windows Authentication":
                            // Connect Timeout=0 waits without limit for the server to accept the
                            // connection.
                            ConnectionString = @"Data Source=" + SQLServerDataSource + ";Initial Catalog=" + SQLServerInitialCatalog + ";Integrated Security=SSPI;Connect Timeout=0;";
                            break;
                        case "SQL Server Authentication":
                            ConnectionString = @"Data Source=" + SQLServerDataSource + ";Initial Catalog=" + SQLServerInitialCatalog + ";User ID=" + SQLServerUserName + ";Password=" + SQLServerPassword + ";Connect Timeout=0;";
                            break;
                    }
                }
                objSqlConnection = new SqlConnection(ConnectionString);
                objSqlConnection.Open();
            }
            catch (Exception exp)
            {
            }
        }
        /// <summary>
        /// Static wrapper that reconnects unconditionally, replacing the shared connection even if
        /// it is already open.
        /// </summary>
        public static void OpenConnection()
        {
            ConnctToDB();
        }
        /// <summary>
        /// Closes the shared connection for every instance; the next eTime_ call finds it Closed
        /// and reconnects. If no connection object was ever created, objOleDbConnection is null and
        /// Close throws NullReferenceException.
        /// </summary>
        public static void CloseConnection()
        {
            objOleDbConnection.Close();
        }
        /// <summary>
        /// Runs a query on the shared connection and returns an open reader, which the caller owns
        /// and must close. The command object is disposed straight after ExecuteReader, before the
        /// reader is consumed.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReader(string cmdText)
        {
            // Reconnect guard shared by the OLE DB methods. A failed reconnect is silent, so the
            // command that follows then throws.
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            // Dialect rewriting happens before the command is created, so cmdText may use Access
            // syntax such as #date# literals and true/false.
            cmdText = FilterCommand(cmdText);
            OleDbDataReader myOleDbDataReader;
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            // A CommandTimeout of 0 means the command never times out.
            myOleDbCommand.CommandTimeout = 0;
            myOleDbDataReader = myOleDbCommand.ExecuteReader();
            myOleDbCommand.Dispose();
            return myOleDbDataReader;
        }
        /// <summary>
        /// Runs a statement that returns no rows after FilterCommand; the affected-row count from
        /// ExecuteNonQuery is discarded.
        /// </summary>
        public void eTime_ExecuteNonQuery(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            cmdText = FilterCommand(cmdText);
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            myOleDbCommand.CommandTimeout = 0;
            myOleDbCommand.ExecuteNonQuery();
            myOleDbCommand.Dispose();
        }

        /// <summary>
        /// Same as eTime_ExecuteNonQuery except that FilterCommand is skipped. The text reaches the
        /// provider exactly as written, so it must already be in the back end's own dialect: #date#
        /// literals and true/false are not translated.
        /// </summary>
        public void eTime_ExecuteNonQueryWithOutFilter(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();            
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            myOleDbCommand.CommandTimeout = 0;
            myOleDbCommand.ExecuteNonQuery();
            myOleDbCommand.Dispose();
        }

        /// <summary>
        /// Returns the first column of the first row. As with ExecuteScalar, it returns null when
        /// the result has no rows and DBNull.Value when that cell is NULL.
        /// </summary>
        public object eTime_ExecuteScalar(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            cmdText = FilterCommand(cmdText);
            object objResult;
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            myOleDbCommand.CommandTimeout = 0;
            objResult = myOleDbCommand.ExecuteScalar();
            myOleDbCommand.Dispose();
            return objResult;
        }

        /// <summary>
        /// Fills a DataSet through an OleDbDataAdapter on the shared, already open connection,
        /// which the adapter leaves open. When the DataSet has no table named 'Table', the rows go
        /// into a new table of that name.
        /// </summary>
        public void eTime_FillDataset(string cmdText, string FilterExpression, DataSet objDataSet)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            // A non-empty filter is always attached with ' where ', without checking for an
            // existing where clause, so cmdText must have none; eTime_FillDataTable handles both
            // cases.
            if (FilterExpression != "")
            {
                cmdText = cmdText + " where " + FilterExpression;
            }
            cmdText = FilterCommand(cmdText);
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            myOleDbCommand.CommandTimeout = 0;
            OleDbDataAdapter myOleDbDataAdapter = new OleDbDataAdapter(myOleDbCommand);
            myOleDbDataAdapter.Fill(objDataSet);
        }

        /// <summary>
        /// Runs a statement inside a transaction that the caller began on objOleDbConnection;
        /// committing or rolling back is left to the caller.
        /// </summary>
        public void eTime_ExecuteNonQueryWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            cmdText = FilterCommand(cmdText);
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            myOleDbCommand.CommandTimeout = 0;
            myOleDbCommand.ExecuteNonQuery();
            myOleDbCommand.Dispose();
        }

        /// <summary>
        /// Scalar counterpart of eTime_ExecuteNonQueryWithTransaction, returning null for no rows
        /// and DBNull.Value for a NULL cell.
        /// </summary>
        public object eTime_ExecuteScalarWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            cmdText = FilterCommand(cmdText);
            object objResult;
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            myOleDbCommand.CommandTimeout = 0;
            objResult = myOleDbCommand.ExecuteScalar();
            myOleDbCommand.Dispose();
            return objResult;
        }

        /// <summary>
        /// Copies all rows of objDataTable into DBTableName with SqlBulkCopy over the instance's
        /// SqlClient connection, so it works only when the settings describe SQL Server. Each
        /// Hashtable entry maps a source column name (key) to a destination column name (value).
        /// When any mapping is given, columns left out of the map are not copied; with no entries,
        /// SqlBulkCopy maps columns by position.
        /// </summary>
        public void eTime_BulkInsert(DataTable objDataTable, string DBTableName, Hashtable objMappingHashTable)
        {
            // Reconnects through ConnctToDBSQLClient. Because the connection is closed at the end
            // of every successful call, later calls take this path and open a fresh SqlConnection.
            if (objSqlConnection == null || objSqlConnection.State == ConnectionState.Closed || objSqlConnection.State == ConnectionState.Broken)
                ConnctToDBSQLClient();
            System.Data.SqlClient.SqlBulkCopy objSqlBulkCopy = new System.Data.SqlClient.SqlBulkCopy(objSqlConnection);
            objSqlBulkCopy.DestinationTableName = DBTableName;
            foreach (System.Collections.DictionaryEntry objDictionaryEntry in objMappingHashTable)
            {
                objSqlBulkCopy.ColumnMappings.Add(objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value.ToString());
            }


            // An exception from WriteToServer propagates and skips the Close below.
            objSqlBulkCopy.WriteToServer(objDataTable);
            // Closing here means the next call finds objSqlConnection Closed and reopens it,
            // re-reading the settings file.
            objSqlConnection.Close();
        }
        /// <summary>
        /// Reader counterpart within a transaction. CommandTimeout is not set, so the OleDbCommand
        /// default of 30 seconds applies, unlike the unlimited timeout of most other methods.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReaderWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            cmdText = FilterCommand(cmdText);
            OleDbDataReader myOleDbDataReader;
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            myOleDbDataReader = myOleDbCommand.ExecuteReader();
            myOleDbCommand.Dispose();
            return myOleDbDataReader;
        }

        /// <summary>
        /// DataTable fill within the caller's transaction. It joins the filter with 'where' or
        /// 'and' as eTime_FillDataTable does, but without that method's order-by clean-up.
        /// </summary>
        public void eTime_FillDataTableWithTransaction(string cmdText, string FilterExpression, DataTable objDataTable, OleDbTransaction objOleDbTransaction)
        {

            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            // The test is a case-insensitive search for 'where' anywhere in the text, including
            // column names and literals. For vw_Employees it finds the where clause, so filter X=1
            // becomes '... Employees.RecordStatus=1 and X=1'.
            if (FilterExpression != "" && cmdText.ToLower().Contains("where"))
            {
                cmdText = cmdText + " and " + FilterExpression;
            }
            else if (FilterExpression != "" && cmdText.ToLower().Contains("where") == false)
            {
                cmdText = cmdText + " where " + FilterExpression;
            }

            cmdText = FilterCommand(cmdText);
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            myOleDbCommand.CommandTimeout = 0;
            OleDbDataAdapter myOleDbDataAdapter = new OleDbDataAdapter(myOleDbCommand);
            myOleDbDataAdapter.Fill(objDataTable);
        }

        /// <summary>
        /// Main DataTable query path. It attaches the filter to cmdText and rewrites the dialect
        /// with FilterCommand. It then removes a dangling 'and' or 'where' left directly before
        /// 'order by' when the filter is only an order by clause.
        /// </summary>
        public void eTime_FillDataTable(string cmdText, string FilterExpression, DataTable objDataTable)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            // With vw_Departments and filter X=3 the text ends '... where RecordStatus=1 and X=3';
            // with vw_Customers it ends '... FROM Customers where X=3'.
            if (FilterExpression != "" && cmdText.ToLower().Contains("where"))
            {
                cmdText = cmdText + " and " + FilterExpression;
            }
            else if (FilterExpression != "" && cmdText.ToLower().Contains("where") == false)
            {
                cmdText = cmdText + " where " + FilterExpression;
            }

            cmdText = FilterCommand(cmdText);
            // When the filter starts with 'order by', the join leaves 'and order by' or 'where
            // order by'. Remove deletes only that first word, at the first match: 'RecordStatus=1
            // and order by EmployeeName' becomes 'RecordStatus=1  order by EmployeeName'. The
            // search is case-sensitive, so 'AND ORDER BY' is not touched.
            if (cmdText.Contains("and order by"))
            {
                cmdText = cmdText.Remove(cmdText.IndexOf("and order by"), 3);
            }
            // Same for a command that had no where clause: 'FROM Customers where order by
            // CustomerName' loses the five characters of 'where'.
            if (cmdText.Contains("where order by"))
            {
                cmdText = cmdText.Remove(cmdText.IndexOf("where order by"), 5);
            }
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            myOleDbCommand.CommandTimeout = 0;
            OleDbDataAdapter myOleDbDataAdapter = new OleDbDataAdapter(myOleDbCommand);
            myOleDbDataAdapter.Fill(objDataTable);
        }

        /// <summary>
        /// Like eTime_FillDataTable, but for a non-zero MaxRecords it inserts ' top N' right after
        /// the first 'select', matched in any case. For example, 50 on 'SELECT * FROM Customers'
        /// gives 'SELECT top 50 * FROM Customers'. MaxRecords 0 returns all rows, and the order-by
        /// clean-up of eTime_FillDataTable is not applied.
        /// </summary>
        public void eTime_FillDataTableWithMaxRecords(string cmdText, string FilterExpression, DataTable objDataTable, int MaxRecords)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            if (FilterExpression != "" && cmdText.ToLower().Contains("where"))
            {
                cmdText = cmdText + " and " + FilterExpression;
            }
            else if (FilterExpression != "" && cmdText.ToLower().Contains("where") == false)
            {
                cmdText = cmdText + " where " + FilterExpression;
            }

            cmdText = FilterCommand(cmdText);
            if (MaxRecords != 0)
            {
                // The insertion runs after FilterCommand, so ' top N' is never seen by the
                // rewriting rules.
                cmdText = cmdText.Insert(cmdText.IndexOf("select", StringComparison.OrdinalIgnoreCase) + 6, " top " + MaxRecords.ToString());
            }
            OleDbCommand myOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            myOleDbCommand.CommandTimeout = 0;
            OleDbDataAdapter myOleDbDataAdapter = new OleDbDataAdapter(myOleDbCommand);
            if (MaxRecords != 0)
            {
                myOleDbDataAdapter.Fill(objDataTable);
            }
            else
            {
                myOleDbDataAdapter.Fill(objDataTable);
            }
        }

        /// <summary>
        /// Builds an INSERT with literal values. Hashtable keys become the column list and values
        /// the VALUES list; one loop builds both, so they stay in the same order. A DBNull value
        /// becomes an empty string '' through ToString. An empty Hashtable leaves no comma to trim,
        /// so Remove receives -1 and throws.
        /// </summary>
        protected string generateInsertCommand(string TableName, Hashtable objHashtable)
        {
            string strSQL = string.Empty;
            string strInsertClause = string.Empty;
            string strValuesClause = string.Empty;
            strInsertClause = "Insert into " + TableName + "(";
            foreach (System.Collections.DictionaryEntry objDictionaryEntry in objHashtable)
            {
                strInsertClause = strInsertClause + objDictionaryEntry.Key.ToString() + ",";
                bool booFound = false;
                // A column counts as a date only when its key is in strDateTimeFields.
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    booFound = true;
                }
                // For Access and Oracle, a date column with value d becomes #d#, and FilterCommand
                // later turns it into To_Date(...) for Oracle. Every other value, and every value
                // for SQL Server, is single-quoted with embedded quotes doubled: the text it's is
                // written as 'it''s'.
                if (DatabaseType == "MS Access" || DatabaseType == "Oracle")
                {
                    if (booFound)
                        strValuesClause = strValuesClause + "#" + objDictionaryEntry.Value.ToString() + "#,";
                    else
                        strValuesClause = strValuesClause + "'" + objDictionaryEntry.Value.ToString().Replace("'", "''") + "',";
                }
                else
                    strValuesClause = strValuesClause + "'" + objDictionaryEntry.Value.ToString().Replace("'", "''") + "',";

            }
            // Trims the trailing comma of each list and closes the parentheses: '(A,B,' becomes
            // '(A,B) Values(' and ''x','y',' becomes ''x','y')'.
            strInsertClause = strInsertClause.Remove(strInsertClause.LastIndexOf(",")) + ") Values(";
            strValuesClause = strValuesClause.Remove(strValuesClause.LastIndexOf(",")) + ")";
            strSQL = strInsertClause + strValuesClause;
            return strSQL;
        }
        /// <summary>
        /// Rewrites Access-style SQL for the configured back end. For SQL Server it turns # outside
        /// quotes into ', turns true/false into 1/0 and rebuilds the first EmployeeId IN list. For
        /// Oracle it strips square brackets, converts #...# to To_Date, true/false to 1/0 and some
        /// + concatenations to ||, and splits long EmployeeId, UserId and DepartmentId IN lists
        /// into chunks joined by OR. MS Access text gets only the final clean-up, which runs for
        /// every type. All matching is ordinal and case-sensitive.
        /// </summary>
        public string FilterCommand(string strSQL)
        {
            if (DatabaseType == "SQL Server")
            {
                // Runs first, so every #date# literal outside string constants is already a quoted
                // string before the boolean replacements; a # inside a quoted value stays.
                strSQL = ReplaceHashOutsideQuotes(strSQL);
                // Plain substring replacement, so it also changes matching text inside string
                // literals. Only these exact spellings are handled; '=TRUE', for example, is left
                // alone.
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("in(true,false)", "in(1,0)");
                strSQL = strSQL.Replace("in(true)", "in(1)");
                strSQL = strSQL.Replace("in(false)", "in(0)");

                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");
                // Covers booleans after a comma in VALUES and IN lists: 'Values(5,True)' becomes
                // 'Values(5,1)'.
                strSQL = strSQL.Replace(",True", ",1");
                strSQL = strSQL.Replace(",False", ",0");


                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace(",true", ",1");
                strSQL = strSQL.Replace(",false", ",0");

                // Table-definition statements skip the IN-list rebuild; the check accepts only the
                // two listed spellings of each keyword.
                if (strSQL.Contains("Alter table ") == false && strSQL.Contains("ALTER TABLE ") == false && strSQL.Contains("Create table ") == false && strSQL.Contains("CREATE TABLE ") == false)
                {
                    // Rebuilds only the first EmployeeId IN list, and not at all when the text
                    // mentions MultiShiftAttendanceLogs.EmployeeId. Example: '... where
                    // Employees.EmployeeId in(5,7)' gives the list text '5,7', the values 5 and 7,
                    // and finally '(Employees.EmployeeId in(5,7,0))'.
                    if (strSQL.Contains("EmployeeId in") && strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId") == false)
                    {
                        // Looks for the form without a space first, then 'EmployeeId in ('.
                        int IndexOfEmployee = strSQL.IndexOf("EmployeeId in(");
                        if (IndexOfEmployee < 0)
                            IndexOfEmployee = strSQL.IndexOf("EmployeeId in (");
                        // The list is everything after the opening parenthesis up to the first
                        // ')', so a list containing a nested parenthesis is cut at that point.
                        string strArrLines1 = strSQL.Substring(IndexOfEmployee);
                        string strarrStr = strArrLines1.Split(')')[0];
                        strarrStr = strarrStr.Replace("EmployeeId in(", "").Replace("EmployeeId in (", "");
                        string[] col = strarrStr.Split(',');
                        string Col0 = string.Empty;
                        // Copies the values back in their original order, each followed by a
                        // comma; once i passes the last value, the length test appends nothing
                        // more.
                        for (int i = 0; i <= 27000; i++)
                        {
                            if (col.Length >= (i + 1))
                                Col0 += col[i] + ",";
                        }

                        // Prefixes the qualifier of the first of these forms found anywhere in the
                        // statement, and appends a closing 0 that absorbs the trailing comma:
                        // '5,7,' becomes 'Employees.EmployeeId in(5,7,0)'.
                        if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                            Col0 = "AttendanceLogs.EmployeeId in(" + Col0 + "0)";
                        else if (strSQL.Contains("Employees.EmployeeId in"))
                            Col0 = "Employees.EmployeeId in(" + Col0 + "0)";
                        else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                            Col0 = "MultiShiftAttendanceLogs.EmployeeId in(" + Col0 + "0)";
                        else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                            Col0 = "MultiShiftEmployeeShift.EmployeeId in(" + Col0 + "0)";
                        else if (strSQL.Contains("EmployeeId in") && !strSQL.Contains("EmployeeId in(Select"))
                            Col0 = "EmployeeId in(" + Col0 + "0)";

                        // The parentheses keep the rebuilt test grouped as one condition wherever
                        // it sits among other AND/OR terms.
                        string strCondition = "(" + Col0 + ")";
                        // Each Replace swaps one qualified spelling of the original list for the
                        // wrapped condition. It runs only when the list is not at position 0 and
                        // the statement contains no 'EmployeeId in(Select' subquery.
                        if (strSQL.IndexOf("EmployeeId in(") > 0 && !strSQL.Contains("EmployeeId in(Select"))
                            strSQL = strSQL.Replace("AttendanceLogs.EmployeeId in(" + strarrStr + ")", strCondition).Replace("Employees.EmployeeId in(" + strarrStr + ")", strCondition).Replace("MultiShiftAttendanceLogs.EmployeeId in(" + strarrStr + ")", strCondition).Replace("MultiShiftEmployeeShift.EmployeeId in(" + strarrStr + ")", strCondition).Replace("EmployeeId in(" + strarrStr + ")", strCondition);
                        else if (strSQL.IndexOf("EmployeeId in (") > 0 && !strSQL.Contains("EmployeeId in(Select"))
                            strSQL = strSQL.Replace("AttendanceLogs.EmployeeId in (" + strarrStr + ")", strCondition).Replace("Employees.EmployeeId in (" + strarrStr + ")", strCondition).Replace("MultiShiftAttendanceLogs.EmployeeId in (" + strarrStr + ")", strCondition).Replace("MultiShiftEmployeeShift.EmployeeId in (" + strarrStr + ")", strCondition).Replace("EmployeeId in (" + strarrStr + ")", strCondition);

                        // Repairs the case where only the bare 'EmployeeId in(...)' pattern
                        // matched inside an alias such as AttendanceLogs_1. 'where
                        // AttendanceLogs_1.EmployeeId in(5)' first becomes 'where
                        // AttendanceLogs_1.(EmployeeId in(5,0))', and these two replacements turn
                        // it into 'where (AttendanceLogs_1.EmployeeId in(5,0))'.
                        if (strSQL.Contains("AttendanceLogs_"))
                        {
                            strSQL = strSQL.Replace(".(EmployeeId", ".EmployeeId");
                            strSQL = strSQL.Replace("where AttendanceLogs_", "where (AttendanceLogs_");
                        }
                    }
                }
                // Removes a comma left before any closing parenthesis in the statement, for
                // example 'in(5,7,)' becomes 'in(5,7)'.
                strSQL = strSQL.Replace(",)", ")");
            }
            else if (DatabaseType == "Oracle")
            {
                // Oracle does not accept square-bracket identifiers, so brackets are stripped
                // where they touch a space or parenthesis; [Status] is handled first as a whole
                // token.
                strSQL = strSQL.Replace("[Status]", "Status");
                strSQL = strSQL.Replace(" [", " ");
                strSQL = strSQL.Replace("] ", " ");
                strSQL = strSQL.Replace("([", "(");
                strSQL = strSQL.Replace("])", ")");
                // Date literals become To_Date calls. 'LogDate between #a# and #b#' passes through
                // the 'between #' and '# and #' rules and the final '#' rule to become 'between
                // To_Date('a', 'YYYY-MM-DD HH24:MI:SS') and To_Date('b', 'YYYY-MM-DD
                // HH24:MI:SS')'. The general '#' rule runs last and closes whatever literal the
                // earlier rules opened, so the order of these replacements matters.
                strSQL = strSQL.Replace("between #", " between To_Date('");
                strSQL = strSQL.Replace("Between #", " between To_Date('");
                strSQL = strSQL.Replace("# and #", "', 'YYYY-MM-DD HH24:MI:SS') and To_Date('");
                strSQL = strSQL.Replace("between #", ",To_Date('");
                strSQL = strSQL.Replace("# and", "', 'YYYY-MM-DD HH24:MI:SS') and ");
                // Opening forms for literals after a comma, an opening parenthesis, or '=' with or
                // without a space. 'LogDate>=#a#' becomes 'LogDate>=To_Date('a', 'YYYY-MM-DD
                // HH24:MI:SS')' once the closing rule runs.
                strSQL = strSQL.Replace(",#", ",To_Date('");
                strSQL = strSQL.Replace("(#", "(To_Date('");
                strSQL = strSQL.Replace("=#", "=To_Date('");
                strSQL = strSQL.Replace("= #", "=To_Date('");
                // Every remaining # is taken as a closing delimiter, including any # inside a
                // string value.
                strSQL = strSQL.Replace("#", "', 'YYYY-MM-DD HH24:MI:SS')");
                // Every pair of adjacent single quotes becomes quote-space-quote. An empty literal
                // '' is therefore sent as ' ', and a doubled quote inside a value is changed the
                // same way.
                strSQL = strSQL.Replace("''", "' '");
                // The same 1/0 rewrite of boolean literals as in the SQL Server path.
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("in(true,false)", "in(1,0)");
                strSQL = strSQL.Replace("in(true)", "in(1)");
                strSQL = strSQL.Replace("in(false)", "in(0)");
                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");
                strSQL = strSQL.Replace(",True", ",1");
                strSQL = strSQL.Replace(",False", ",0");
                // Only these two concatenation patterns become ||: 'Del_'+ and +'-'+. Other +
                // concatenations, such as +':'+, pass through unchanged.
                strSQL = strSQL.Replace("'Del_'+", "'Del_' || ");
                strSQL = strSQL.Replace("+'-'+", " || '-' || ");
                // Unlike the SQL Server path, every statement containing 'EmployeeId in' is
                // processed, including table definitions and MultiShiftAttendanceLogs queries. The
                // list is split into up to eight IN lists joined by OR.
                if (strSQL.Contains("EmployeeId in"))
                {
                    int IndexOfEmployee = strSQL.IndexOf("EmployeeId in(");
                    if (IndexOfEmployee < 0)
                        IndexOfEmployee = strSQL.IndexOf("EmployeeId in (");
                    string strArrLines1 = strSQL.Substring(IndexOfEmployee);
                    string strarrStr = strArrLines1.Split(')')[0];
                    strarrStr = strarrStr.Replace("EmployeeId in(", "").Replace("EmployeeId in (", "");
                    string[] col = strarrStr.Split(',');
                    // Eight buckets filled by position; each holds at most 801 values, which stays
                    // within Oracle's limit of 1000 expressions per IN list.
                    string Col0 = string.Empty, Col1 = string.Empty, Col2 = string.Empty, Col3 = string.Empty;
                    string Col4 = string.Empty, Col5 = string.Empty, Col6 = string.Empty, Col7 = string.Empty;
                    for (int i = 0; i <= 800; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col0 += col[i] + ",";
                    }
                    for (int i = 800; i <= 1600; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col1 += col[i] + ",";
                    }
                    for (int i = 1600; i <= 2400; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col2 += col[i] + ",";
                    }
                    for (int i = 2400; i <= 3200; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col3 += col[i] + ",";
                    }
                    for (int i = 3200; i <= 4000; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col4 += col[i] + ",";
                    }
                    for (int i = 4000; i <= 4800; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col5 += col[i] + ",";
                    }
                    for (int i = 4800; i <= 5200; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col6 += col[i] + ",";
                    }
                    for (int i = 5200; i <= 6000; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col7 += col[i] + ",";
                    }

                    // Each bucket gets the same qualifier and a closing 0, so an empty bucket
                    // still forms a valid 'in(0)'. With list '5,7' the result is
                    // '(Employees.EmployeeId in(5,7,0) or Employees.EmployeeId in(0) or ...)',
                    // with eight terms.
                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        Col0 = "AttendanceLogs.EmployeeId in(" + Col0 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        Col0 = "Employees.EmployeeId in(" + Col0 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        Col0 = "MultiShiftAttendanceLogs.EmployeeId in(" + Col0 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        Col0 = "MultiShiftEmployeeShift.EmployeeId in(" + Col0 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        Col0 = "EmployeeId in(" + Col0 + "0)";

                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        Col1 = "AttendanceLogs.EmployeeId in(" + Col1 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        Col1 = "Employees.EmployeeId in(" + Col1 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        Col1 = "MultiShiftAttendanceLogs.EmployeeId in(" + Col1 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        Col1 = "MultiShiftEmployeeShift.EmployeeId in(" + Col1 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        Col1 = "EmployeeId in(" + Col1 + "0)";

                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        Col2 = "AttendanceLogs.EmployeeId in(" + Col2 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        Col2 = "Employees.EmployeeId in(" + Col2 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        Col2 = "MultiShiftAttendanceLogs.EmployeeId in(" + Col2 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        Col2 = "MultiShiftEmployeeShift.EmployeeId in(" + Col2 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        Col2 = "EmployeeId in(" + Col2 + "0)";

                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        Col3 = "AttendanceLogs.EmployeeId in(" + Col3 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        Col3 = "Employees.EmployeeId in(" + Col3 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        Col3 = "MultiShiftAttendanceLogs.EmployeeId in(" + Col3 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        Col3 = "MultiShiftEmployeeShift.EmployeeId in(" + Col3 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        Col3 = "EmployeeId in(" + Col3 + "0)";

                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        Col4 = "AttendanceLogs.EmployeeId in(" + Col4 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        Col4 = "Employees.EmployeeId in(" + Col4 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        Col4 = "MultiShiftAttendanceLogs.EmployeeId in(" + Col4 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        Col4 = "MultiShiftEmployeeShift.EmployeeId in(" + Col4 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        Col4 = "EmployeeId in(" + Col4 + "0)";

                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        Col5 = "AttendanceLogs.EmployeeId in(" + Col5 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        Col5 = "Employees.EmployeeId in(" + Col5 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        Col5 = "MultiShiftAttendanceLogs.EmployeeId in(" + Col5 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        Col5 = "MultiShiftEmployeeShift.EmployeeId in(" + Col5 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        Col5 = "EmployeeId in(" + Col5 + "0)";

                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        Col6 = "AttendanceLogs.EmployeeId in(" + Col6 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        Col6 = "Employees.EmployeeId in(" + Col6 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        Col6 = "MultiShiftAttendanceLogs.EmployeeId in(" + Col6 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        Col6 = "MultiShiftEmployeeShift.EmployeeId in(" + Col6 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        Col6 = "EmployeeId in(" + Col6 + "0)";

                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        Col7 = "AttendanceLogs.EmployeeId in(" + Col7 + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        Col7 = "Employees.EmployeeId in(" + Col7 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        Col7 = "MultiShiftAttendanceLogs.EmployeeId in(" + Col7 + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        Col7 = "MultiShiftEmployeeShift.EmployeeId in(" + Col7 + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        Col7 = "EmployeeId in(" + Col7 + "0)";

                    // The OR-joined buckets are wrapped in one pair of parentheses, so they bind
                    // as a single condition inside the surrounding where clause.
                    strarrStr = "(" + Col0 + " or " + Col1 + " or " + Col2 + " or " + Col3 + " or " + Col4 + " or " + Col5 + " or " + Col6 + " or " + Col7 + ")";
                    // Replaces the original list under each qualified spelling. The old list text
                    // is recomputed from strArrLines1 for every Replace because strarrStr now
                    // holds the new condition.
                    if (strSQL.IndexOf("EmployeeId in(") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.EmployeeId in(" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr).Replace("Employees.EmployeeId in(" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr).Replace("MultiShiftAttendanceLogs.EmployeeId in(" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr).Replace("MultiShiftEmployeeShift.EmployeeId in(" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr).Replace("EmployeeId in(" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr);
                    else if (strSQL.IndexOf("EmployeeId in (") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.EmployeeId in (" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr).Replace("Employees.EmployeeId in (" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr).Replace("MultiShiftAttendanceLogs.EmployeeId in (" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr).Replace("MultiShiftEmployeeShift.EmployeeId in (" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr).Replace("EmployeeId in (" + strArrLines1.Split(')')[0].Replace("EmployeeId in(", "").Replace("EmployeeId in (", "") + ")", strarrStr);
                }
                // UserId lists are chunked only when the text contains ' and  UserId in (', with
                // exactly two spaces after 'and' and a space before the parenthesis. The
                // replacement below also needs that spaced form.
                if (strSQL.Contains(" and  UserId in ("))
                {
                    int IndexOUserf = strSQL.IndexOf("UserId in(");
                    if (IndexOUserf < 0)
                        IndexOUserf = strSQL.IndexOf("UserId in (");
                    string strArrLines1 = strSQL.Substring(IndexOUserf);
                    string strarrStr = strArrLines1.Split(')')[0];
                    strarrStr = strarrStr.Replace("UserId in(", "").Replace("UserId in (", "");
                    string[] col = strarrStr.Split(',');
                    string Col0 = string.Empty, Col1 = string.Empty, Col2 = string.Empty, Col3 = string.Empty;
                    string Col4 = string.Empty, Col5 = string.Empty, Col6 = string.Empty, Col7 = string.Empty;
                    for (int i = 0; i <= 800; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col0 += col[i] + ",";
                    }
                    for (int i = 800; i <= 1600; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col1 += col[i] + ",";
                    }
                    for (int i = 1600; i <= 2400; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col2 += col[i] + ",";
                    }
                    for (int i = 2400; i <= 3200; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col3 += col[i] + ",";
                    }
                    for (int i = 3200; i <= 4000; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col4 += col[i] + ",";
                    }
                    for (int i = 4000; i <= 4800; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col5 += col[i] + ",";
                    }
                    for (int i = 4800; i <= 5200; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col6 += col[i] + ",";
                    }
                    for (int i = 5200; i <= 6000; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col7 += col[i] + ",";
                    }

                    
                    // Every bucket is prefixed with the bare column name UserId and closed with 0,
                    // giving eight terms such as 'UserId in(a,b,0) or UserId in(0) ...'.
                    if (strSQL.Contains("UserId in"))
                    {
                        Col0 = "UserId in(" + Col0 + "0)";
                        Col1 = "UserId in(" + Col1 + "0)";
                        Col2 = "UserId in(" + Col2 + "0)";
                        Col3 = "UserId in(" + Col3 + "0)";
                        Col4 = "UserId in(" + Col4 + "0)";
                        Col5 = "UserId in(" + Col5 + "0)";
                        Col6 = "UserId in(" + Col6 + "0)";
                        Col7 = "UserId in(" + Col7 + "0)";
                    }
                    
                    // With the spaced form present, ' and  UserId in (a,b)' becomes ' and  (UserId
                    // in(a,b,0) or UserId in(0) ... )'.
                    strarrStr = "(" + Col0 + " or " + Col1 + " or " + Col2 + " or " + Col3 + " or " + Col4 + " or " + Col5 + " or " + Col6 + " or " + Col7 + ")";
                    if (strSQL.IndexOf("UserId in (") > 0)
                        strSQL = strSQL.Replace("UserId in (" + strArrLines1.Split(')')[0].Replace("UserId in(", "").Replace("UserId in (", "") + ")", strarrStr);
                }
                // DepartmentId lists are split the same way as employee lists, but into four
                // buckets of at most 801 values.
                if (strSQL.Contains("DepartmentId in"))
                {
                    int IndexOUserf = strSQL.IndexOf("DepartmentId in(");
                    if (IndexOUserf < 0)
                        IndexOUserf = strSQL.IndexOf("DepartmentId in (");
                    string strArrLines1 = strSQL.Substring(IndexOUserf);
                    string strarrStr = strArrLines1.Split(')')[0];
                    strarrStr = strarrStr.Replace("DepartmentId in(", "").Replace("DepartmentId in (", "");
                    string[] col = strarrStr.Split(',');
                    string Col0 = string.Empty, Col1 = string.Empty, Col2 = string.Empty, Col3 = string.Empty;
                    for (int i = 0; i <= 800; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col0 += col[i] + ",";
                    }
                    for (int i = 800; i <= 1600; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col1 += col[i] + ",";
                    }
                    for (int i = 1600; i <= 2400; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col2 += col[i] + ",";
                    }
                    for (int i = 2400; i <= 3200; i++)
                    {
                        if (col.Length >= (i + 1))
                            Col3 += col[i] + ",";
                    }
                    
                    // Qualifier order is AttendanceLogs, Departments, MultiShiftAttendanceLogs,
                    // MultiShiftDepartmentShift, then bare. 'Departments.DepartmentId in(3,4)'
                    // becomes '(Departments.DepartmentId in(3,4,0) or Departments.DepartmentId
                    // in(0) or ...)', with four terms.
                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        Col0 = "AttendanceLogs.DepartmentId in(" + Col0 + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        Col0 = "Departments.DepartmentId in(" + Col0 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        Col0 = "MultiShiftAttendanceLogs.DepartmentId in(" + Col0 + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        Col0 = "MultiShiftDepartmentShift.DepartmentId in(" + Col0 + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        Col0 = "DepartmentId in(" + Col0 + "0)";
                
                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        Col1 = "AttendanceLogs.DepartmentId in(" + Col1 + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        Col1 = "Departments.DepartmentId in(" + Col1 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        Col1 = "MultiShiftAttendanceLogs.DepartmentId in(" + Col1 + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        Col1 = "MultiShiftDepartmentShift.DepartmentId in(" + Col1 + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        Col1 = "DepartmentId in(" + Col1 + "0)";
              
                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        Col2 = "AttendanceLogs.DepartmentId in(" + Col2 + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        Col2 = "Departments.DepartmentId in(" + Col2 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        Col2 = "MultiShiftAttendanceLogs.DepartmentId in(" + Col2 + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        Col2 = "MultiShiftDepartmentShift.DepartmentId in(" + Col2 + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        Col2 = "DepartmentId in(" + Col2 + "0)";
              
                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        Col3 = "AttendanceLogs.DepartmentId in(" + Col3 + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        Col3 = "Departments.DepartmentId in(" + Col3 + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        Col3 = "MultiShiftAttendanceLogs.DepartmentId in(" + Col3 + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        Col3 = "MultiShiftDepartmentShift.DepartmentId in(" + Col3 + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        Col3 = "DepartmentId in(" + Col3 + "0)";

                    // Wraps the four OR-joined terms in one pair of parentheses so they act as a
                    // single condition.
                    strarrStr = "(" + Col0 + " or " + Col1 + " or " + Col2 + " or " + Col3 + ")";
                    if (strSQL.IndexOf("DepartmentId in(") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.DepartmentId in(" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr).Replace("Departments.DepartmentId in(" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr).Replace("MultiShiftAttendanceLogs.DepartmentId in(" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr).Replace("MultiShiftDepartmentShift.DepartmentId in(" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr).Replace("DepartmentId in(" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr);
                    else if (strSQL.IndexOf("DepartmentId in (") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.DepartmentId in (" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr).Replace("Departments.DepartmentId in (" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr).Replace("MultiShiftAttendanceLogs.DepartmentId in (" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr).Replace("MultiShiftDepartmentShift.DepartmentId in (" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr).Replace("DepartmentId in (" + strArrLines1.Split(')')[0].Replace("DepartmentId in(", "").Replace("DepartmentId in (", "") + ")", strarrStr);
               
                }
            }

            // Clean-up for every database type, including MS Access, which gets no other
            // rewriting. It collapses a doubled 'EmployeeId>0' and drops an 'EmployeeId>0' written
            // directly before an IN or NOT IN test with no 'and' between them.
            strSQL = strSQL.Replace("EmployeeId>0 EmployeeId>0", "EmployeeId>0");
            strSQL = strSQL.Replace("EmployeeId>0 EmployeeId Not in", " EmployeeId Not in");
            strSQL = strSQL.Replace("EmployeeId>0 EmployeeId in", " EmployeeId in");
            // Removes an 'and' that sits between 'Employees.RecordStatus=1' and 'order by' when
            // exactly two spaces precede 'order by'.
            strSQL = strSQL.Replace("Employees.RecordStatus=1 and  order by", "Employees.RecordStatus=1 order by");
            return strSQL;


        }

        /// <summary>
        /// Turns each # outside single-quoted text into ', so Access date literals #x# become SQL
        /// Server string literals 'x'. The quote flag flips at every ', so an escaped '' flips
        /// twice and leaves the state unchanged. Example: LogDate&gt;=#x# and Remarks='a#b' becomes
        /// LogDate&gt;='x' and Remarks='a#b'.
        /// </summary>
        internal static string ReplaceHashOutsideQuotes(string strSQL)
        {
            char[] chars = strSQL.ToCharArray();
            bool inQuote = false;
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '\'')
                    inQuote = !inQuote;
                else if (chars[i] == '#' && !inQuote)
                    chars[i] = '\'';
            }
            return new string(chars);
        }

        /// <summary>
        /// Builds an UPDATE with literal values, of the form Update T Set A='1',B='2', adding '
        /// Where ' and the filter when one is given. An empty Hashtable leaves no comma, so Remove
        /// throws; an empty filter produces a statement with no where clause.
        /// </summary>
        protected string generateUpdateCommand(string TableName, Hashtable objHashtable, string FilterExpression)
        {
            string strSQL = string.Empty;
            foreach (System.Collections.DictionaryEntry objDictionaryEntry in objHashtable)
            {
                bool booFound = false;
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    booFound = true;
                }
                // Date columns from strDateTimeFields get =#value# for Access and Oracle; every
                // other value is single-quoted with embedded quotes doubled.
                if (DatabaseType == "MS Access" || DatabaseType == "Oracle")
                {
                    if (booFound)
                        strSQL = strSQL + objDictionaryEntry.Key.ToString() + "=#" + objDictionaryEntry.Value.ToString() + "#,";
                    else
                        strSQL = strSQL + objDictionaryEntry.Key.ToString() + "='" + objDictionaryEntry.Value.ToString().Replace("'", "''") + "',";
                }
                else
                    strSQL = strSQL + objDictionaryEntry.Key.ToString() + "='" + objDictionaryEntry.Value.ToString().Replace("'", "''") + "',";

            }
            strSQL = "Update " + TableName + " Set " + strSQL;
            // Drops the final comma: Update T Set A='1',B='2', becomes Update T Set A='1',B='2'.
            strSQL = strSQL.Remove(strSQL.LastIndexOf(","));
            if (FilterExpression != "")
            {
                strSQL = strSQL + " Where " + FilterExpression;
            }
            return strSQL;
        }

        protected void ExecuteInsertParametrizeCommand(string TableName, Hashtable objHashtable)
        {
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            string strSQL = string.Empty;
            string strInsertClause = string.Empty;
            string strValuesClause = string.Empty;
            strInsertClause = "Insert into " + TableName + "(";
            foreach (System.Collections.DictionaryEntry objDictionaryEntry in objHashtable)
            {
                strInsertClause = strInsertClause + objDictionaryEntry.Key.ToString() + ",";
                // Placeholders reuse the column names with an @ prefix.
                strValuesClause = strValuesClause + "@" + objDictionaryEntry.Key.ToString() + ",";

            }
            strInsertClause = strInsertClause.Remove(strInsertClause.LastIndexOf(",")) + ") Values(";
            strValuesClause = strValuesClause.Remove(strValuesClause.LastIndexOf(",")) + ")";
            strSQL = strInsertClause + strValuesClause;
            OleDbCommand myOleDbCommand = new OleDbCommand(strSQL, objOleDbConnection);
            // A second pass over the same, unchanged Hashtable enumerates in the same order as the
            // column list. OleDbCommand binds parameters by position rather than by @name, so this
            // shared order is what pairs each value with its column.
            foreach (System.Collections.DictionaryEntry objDictionaryEntry in objHashtable)
            {
                bool booFound = false;
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    booFound = true;
                }
                if (DatabaseType == "MS Access" && booFound != false)
                    myOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);
                else
                    myOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);

            }
            // No CommandTimeout is set, so the 30-second OleDbCommand default applies.
            myOleDbCommand.ExecuteNonQuery();
        }

        protected void ExecuteUpdateParametrizeCommand(string TableName, Hashtable objHashtable, Hashtable objFilterHashtable)
        {

            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                ConnctToDB();
            string strSQL = string.Empty;

            foreach (System.Collections.DictionaryEntry objDictionaryEntry in objHashtable)
            {
                // Each SET entry becomes A=@A followed by a comma that is trimmed after the loop.
                strSQL = strSQL + objDictionaryEntry.Key.ToString() + "=@" + objDictionaryEntry.Key.ToString() + ",";

            }
            strSQL = "Update " + TableName + " Set " + strSQL;
            strSQL = strSQL.Remove(strSQL.LastIndexOf(","));
            strSQL = strSQL + " Where ";
            foreach (System.Collections.DictionaryEntry objDictionaryEntry1 in objFilterHashtable)
            {

                // Each filter entry adds K=@K and ; with entries K and L the clause reads 'Where
                // K=@K and L=@L and '.
                strSQL = strSQL + objDictionaryEntry1.Key.ToString() + "=@" + objDictionaryEntry1.Key.ToString() + " and ";

            }
            // Cuts from the last 'and' to the end: 'Where K=@K and L=@L and ' becomes 'Where K=@K
            // and L=@L '.
            strSQL = strSQL.Remove(strSQL.LastIndexOf("and"));

            OleDbCommand myOleDbCommand = new OleDbCommand(strSQL, objOleDbConnection);


            // SET values are bound first and filter values second, matching the order of the
            // placeholders in the text, since OleDbCommand binds by position.
            foreach (System.Collections.DictionaryEntry objDictionaryEntry in objHashtable)
            {
                bool booFound = false;
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    booFound = true;
                }
                if (DatabaseType == "MS Access" && booFound != false)
                    myOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);
                else
                    myOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);
            }
            // Filter values are bound after every SET value, in the Hashtable's enumeration order,
            // which matches the order used when the Where clause was built.
            foreach (System.Collections.DictionaryEntry objDictionaryEntry1 in objFilterHashtable)
            {
                bool booFound = false;
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry1.Key.ToString()) >= 0)
                {
                    booFound = true;
                }
                if (DatabaseType == "MS Access" && booFound != false)
                    myOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry1.Key.ToString(), objDictionaryEntry1.Value);
                else
                    myOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry1.Key.ToString(), objDictionaryEntry1.Value);
            }
            myOleDbCommand.ExecuteNonQuery();
        }

        #endregion
    }
}
