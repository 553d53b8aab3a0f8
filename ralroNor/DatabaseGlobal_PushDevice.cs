/*
 * Holds the SQL text for the data layer and one OleDb connection, and runs commands on that
 * connection. The constructor calls ConnctToDB, which reads DatabaseSettings.txt, sets the static
 * DatabaseType and opens objOleDbConnection. Each execute and fill method first reconnects if the
 * connection is Closed or Broken, then rewrites the text with FilterCommand before running it.
 * generateInsertCommand and generateUpdateCommand turn a Hashtable of column names and values into
 * literal SQL, while the two Execute*ParametrizeCommand methods build placeholder SQL and bind the
 * same values as parameters. DatabaseType is shared by all instances, so the last settings read
 * decides quoting and rewriting for every instance.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace eTimeMate
{

    /// <summary>
    /// Abstract, so its connection and helpers are reached only through a subclass; constructing
    /// any subclass opens a database connection at once.
    /// </summary>
    public abstract class DatabaseGlobal_PushDevice
    {
        #region Database References and Database typecode

        // Code for database type SQL Server-158, MS Access-269, Oracle-178
        public const string SQLDataAbseTypecode1 = "158";
        public const string SQLDataAbseTypecode2 = "975";
        public const string MSAccessDataAbseTypecode1 = "269";
        public const string MSAccessDataAbseTypecode2 = "864";
        public const string OracleDataAbseTypecode1 = "178";
        public const string OracleDataAbseTypecode2 = "876";

        public static string strLogedInUserCompanyIds="";

        #region vw_string used in Database Layer

        /// <summary>
        /// Base queries. eTime_FillDataTable adds a caller filter with ' and ' to those that
        /// already contain 'where' and with ' where ' to the rest. eTime_FillDataset always adds '
        /// where ', so a query here that already has a WHERE clause should not be passed to it
        /// together with a filter.
        /// </summary>
        public const string vw_SystemUsers = "Select * from systemUsers where RecordStatus=1";
        public const string vw_Permissions = "Select * from Permissions";
        public const string vw_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments where RecordStatus=1";
        /// <summary>
        /// The inner joins drop any employee whose CategoryId, CompanyId or DepartmentId has no
        /// matching row, even when RecordStatus is 1.
        /// </summary>
        public const string vw_Employees = "SELECT EmployeeId, EmployeeName, EmployeeCode, Designation, EmployeeCodeInDevice, EmployementType, Status,Location,Grade,Team,Gender,DOJ,DOC, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        public const string vw_Employees_Report = "SELECT EmployeeId, EmployeeName, EmployeeCode, Designation,ContactNo,Email, EmployeeCodeInDevice, EmployementType, Status,Location,Grade,Team,Gender,DOJ,DOC,DOR, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,Location,BloodGroup,WorkPlace,ExtensionNo FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        public const string vw_Devices = "SELECT DeviceId, DeviceSName, DeviceDirection,SerialNumber, IpAddress, LastLogDownloadDate, ConnectionType,DeviceLocation,DeviceVendor FROM Devices where DeviceId>5";
        /// <summary>
        /// Logs are tied to employees through DeviceLogs.UserId = EmployeeCodeInDevice, not
        /// EmployeeId, so a log whose user code has no active employee is left out.
        /// </summary>
        public const string vw_DeviceLogs = "SELECT DeviceLogId, DownloadDate, LogDate, AttDirection, WorkCode, Devices.DeviceId, DeviceSName, Employees.EmployeeId, EmployeeName, EmployeeCode, EmployeeCodeInDevice, EmployementType,Designation, Status, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName FROM (DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice where Devices.DeviceId>4 and Employees.RecordStatus=1";
        public const string vw_DeviceCommands = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber";
        public const string vw_DeviceCommand = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceId, Devices.SerialNumber, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber";
        /// <summary>
        /// Same joins as vw_DeviceLogs but without the Employees.RecordStatus condition, so logs of
        /// inactive employees are included.
        /// </summary>
        public const string vw_ExportDeviceLogs = "SELECT   EmployeeCodeInDevice,LogDate, AttDirection, WorkCode,  DeviceSName  FROM (DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice where Devices.DeviceId>4"; 
        public const string vw_EmployeeFamilyMembers = "Select * from EmployeeFamilyMember";
        public const string vw_CanteenTimings = "SELECT CanteemTimingId, CanteenTimings.StatusId, CanteenTimingName, CanteenTimingShortName, BeginTime, EndTime, Canteen_Item.StatusCode, Canteen_Item.StatusName FROM CanteenTimings INNER JOIN Canteen_Item ON CanteenTimings.StatusId = Canteen_Item.StatusId";

        public const string vw_EmployeesBios = "SELECT   EmployeeCodeInDevice,EmployeeName, Privilege,BioPassword,CardNumber,BioId,Bio,BioVersion FROM EmployeesBio";
        public const string vw_UserInDevice = "SELECT EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, Employees.EmployeeName as NameInDB FROM EmployeesBio INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice";
        /// <summary>
        /// UsersFP is joined through the comma list plus the WHERE condition on
        /// EmployeeCodeInDevice, giving one row for each pairing of a UsersFP row with an
        /// EmployeesBio row that has the same code.
        /// </summary>
        public const string vw_EmployeesPushDeviceBios = "SELECT EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName as EmployeeDeviceName, Privilege, BioPassword, CardNumber, EmployeesBio.DeviceId, Devices.DeviceSName,SerialNumber, UsersFP.BioVersion, FID, FingerPrint, Employees.EmployeeName FROM UsersFP, (EmployeesBio INNER JOIN Devices ON EmployeesBio.DeviceId = Devices.DeviceId) INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where UsersFP.EmployeeCodeInDevice = EmployeesBio.EmployeeCodeInDevice and Employees.RecordStatus=1";
        public const string vw_CanteenItem = "SELECT StatusId, Canteen_Item.StatusCode, StatusName, EmployeeContribution, EmployeerContribution, Description FROM Canteen_Item";
        public const string vw_Shift = "SELECT * FROM Shifts where ShiftId>4 and RecordStatus=1";
        public const string vw_ShiftRoster = "SELECT * FROM ShiftRoster";
        public const string vw_LeaveType = "SELECT * FROM LeaveTypes where RecordStatus=1";
        /// <summary>
        /// The left outer join keeps holidays whose CompanyId matches no company; CompanySName is
        /// null for those rows.
        /// </summary>
        public const string vw_Holidays = "SELECT HolidayId, HolidayName,HolidayType, CompanySName, HolidayDate, Description, Companies.CompanyId FROM Holidays  Left Outer  JOIN Companies ON Holidays.CompanyId = Companies.CompanyId where Holidays.RecordStatus=1";
        public const string vw_DepartmentShift = "SELECT DepartmentShiftId, DepartmentShifts.DepartmentId, DepartmentSName, ShiftDate, ShiftCode,BeginTime,EndTime,Break1,Break2,LastModifiedDate FROM (DepartmentShifts INNER JOIN Departments ON DepartmentShifts.DepartmentId = Departments.DepartmentId)  INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";
        public const string vw_EmployeeShift = "SELECT EmployeeShiftId, Shifts.ShiftId, ShiftCode, Shiftdate, EmployeeName, EmployeeCode, Employees.EmployeeId,Designation,Status,EmployementType,Location, Categories.CategoryId, CategorySName, Companies.CompanyId,CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId)) INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId where  Employees.RecordStatus=1";
        public const string vw_EmployeeLeaveEntry = "SELECT EmployeeLeaveEntryId, LeaveTypes.LeaveTypeId, LeaveTypeName, LeaveTypeCode, LeaveStatus,  LeaveDuration,LeaveDate,IsApproved,ApprovedBy, Employees.EmployeeId, EmployeeName,EmployeeCodeInDevice, EmployeeCode, Designation, EmployementType, Status,Location,CompanyFName,EmployeeLeaveEntries.Remarks, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN LeaveTypes ON EmployeeLeaveEntries.LeaveTypeId = LeaveTypes.LeaveTypeId where  Employees.RecordStatus=1";
        public const string vw_SpecialEntry = "SELECT EmployeeSpecialEntryId, Duration, SpecialEntryDate, BeginTime, EndTime, IsApproved, ApprovedBy, Employees.EmployeeId, EmployeeName, EmployeeCode, Designation, EmployementType,EmployeeCodeInDevice, Status, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName,Location,CompanyFName,EmployeeSpecialEntries.Remarks, Departments.DepartmentId, DepartmentSName FROM (((EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId) where  Employees.RecordStatus=1";


        public const string vw_AttCalculation_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_AttCalculation_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_AttCalculation_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments  where RecordStatus=1";
        /// <summary>
        /// Joins each active employee to its category's rule columns (overtime, grace time, weekly
        /// off and half-day settings), so one row carries both the employee and its rules.
        /// </summary>
        public const string vw_AttCalculation_EmployeeDetails = "SELECT Employees.EmployeeId, EmployeeName, EmployeeCode, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, EmployeeDevicePassword,Categories.CategoryId,ShiftRotationMasterId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsDeductBreakHourFromD, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, Companies.CompanyId, CompanyFName, CompanySName, Departments.DepartmentId, DepartmentFName, DepartmentSName  FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        /// <summary>
        /// Joins each DepartmentShifts row to its shift's timing, break and partial-day columns; no
        /// RecordStatus filter is applied here.
        /// </summary>
        public const string vw_AttCalculation_DepartmentShiftDetails = "SELECT DepartmentId, ShiftDate, Shifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration,RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime FROM DepartmentShifts INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";
        public const string vw_AttCalculation_ShiftRotationMasterShiftDetails = "SELECT ShiftRotationMasterId,Break2EndTime, ShiftRosterShiftId, ShiftDate, ShiftRosterShifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, ShiftDuration, Break1Duration, Break2Duration, ShiftType, RecordStatus, PunchBeginDuration, PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, IsPunchBeginDuration, IsPunchEndDuration FROM ShiftRosterShifts INNER JOIN Shifts ON ShiftRosterShifts.ShiftId = Shifts.ShiftId";
        public const string vw_AttCalculation_EmployeeLeaveEntry = "SELECT * from EmployeeLeaveEntries ";
        /// <summary>
        /// EmployeeId is resolved from UserId through EmployeeCodeInDevice, and there is no
        /// RecordStatus filter, so logs of inactive employees are returned as well.
        /// </summary>
        public const string vw_AttCalculation_DeviceLogsDetails = "SELECT EmployeeId, LogDate, DeviceLogs.DeviceId, Duration,  DeviceLogs.Remarks, AttDirection, StatusCode, WorkCode, DeviceSName FROM (DeviceLogs INNER JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId";
        public const string vw_AttCalculation_DeviceDetails = "SELECT DeviceId, DeviceFName, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, DeviceType, DeviceLocation FROM Devices";
        public const string vw_AttCalculation_HolidayDetails = "SELECT HolidayId, HolidayName,HolidayType, CompanyId, HolidayDate FROM Holidays where RecordStatus=1";
        public const string vw_AttCalculation_LeaveTypeDetails = "SELECT LeaveTypes.LeaveTypeId, LeaveTypes.LeaveTypeName, LeaveTypes.LeaveTypeCode FROM LeaveTypes where RecordStatus=1";
        public const string vw_AttCalculation_MasterSettingsDetails = "SELECT IsAlphaNumericEmployeeCode, IsFixedShift, ShiftBeginTime, ShiftEndTime, IsDeviceCodeSame,AttendanceYearStartOn, PunchBeginDuration, MinDiffBetweenTwoPunch, IsAutoShift FROM MasterSettings";
        public const string vw_AttCalculation_ShiftDetails = "Select * from Shifts where  ShiftId>4 and  RecordStatus=1";
        public const string vw_AttCalculation_EmployeeLeaveEntriesDetails = "select * from  EmployeeLeaveEntries";
        public const string vw_AttCalculation_EmployeeShift = "SELECT EmployeeId, Shiftdate,  Shifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration, RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime FROM EmployeeShift INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId";
        public const string vw_AttCalculation_EmployeeSpecialEntries = "SELECT * FROM EmployeeSpecialEntries";
        /// <summary>
        /// Devices is joined twice, as Devices for InDeviceId and as Devices_1 for OutDeviceId, so
        /// each row names both the in and the out device. A row whose InDeviceId, OutDeviceId or
        /// ShiftId matches nothing is dropped by the inner joins.
        /// </summary>
        public const string vw_AttCalculation_AttendanceLogs = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName, EmployeeCode,Designation,EmployementType,Location,Grade,Team,CategorySName, InTime, OutTime,IsPartialDay, Duration, LateBy, EarlyBy,Email, IsOnLeave,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff, SpecialOffType, SpecialOffRemark, WeeklyOff, Holiday, PunchRecords,ReportPunchRecords, PunchDirections,PunchDevicesName,Present, Absent, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, AttendanceLogs.Remarks as AttRemarks, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName, Shifts.ShiftId, ShiftCode,BeginTime,EndTime,PartialDayBeginTime,PartialDayEndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId";

        #endregion


        #region li_string used in Database Layer

        /// <summary>
        /// List queries alias their key and label as Id and Name, so every consumer reads the same
        /// two columns. Several end in ORDER BY, and a filter that eTime_FillDataTable appends
        /// would then follow ORDER BY, so these fit calls made with an empty filter.
        /// </summary>
        public const string LI_Company = "SELECT CompanyId as Id, CompanySName as Name FROM Companies";
        public const string LI_Company_SystemUser = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies";
        public const string LI_Permission = "SELECT PermissionId as Id, Permission as Name FROM Permissions order by Permission";
        public const string LI_Department = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 order by DepartmentSName";
        /// <summary>
        /// There are two versions because the date-to-text function differs between engines:
        /// CONVERT for SQL Server and Format for Access. In both, the label is HolidayName followed
        /// by the date in parentheses.
        /// </summary>
        public const string LI_RestrcitedHoliday_SQLServer = "Select HolidayId as Id, HolidayName+'('+CONVERT(VARCHAR(11),HolidayDate,106)+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  order by HolidayName";
        public const string LI_RestrcitedHoliday_MSAccess = "Select HolidayId as Id, HolidayName+'('+Format(HolidayDate,'dd-MMM-yyyy')+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  order by HolidayName";
        public const string LI_Category = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 order by CategorySName";
        public const string LI_ShiftGroup = "Select ShiftGroupId as Id, ShiftGroupSName as Name From ShiftGroups order by ShiftGroupSName";
        /// <summary>
        /// Distinct value lists use the same column for Id and Name, so the Id is the text value
        /// itself.
        /// </summary>
        public const string LI_Designation = "SELECT distinct Employees.Designation as Id,  Employees.Designation as Name FROM Employees order by Designation";
        public const string LI_Location = "SELECT distinct Employees.Location as Id,  Employees.Location as Name FROM Employees order by Location";
        public const string LI_Grade = "SELECT distinct Employees.Grade as Id,  Employees.Grade as Name FROM Employees order by Grade";
        public const string LI_Team = "SELECT distinct Employees.Team as Id,  Employees.Team as Name FROM Employees order by Team";
        public const string LI_EmploymentType = "SELECT distinct Employees.EmployementType as Id,  Employees.EmployementType as Name FROM Employees order by EmployementType";
        public const string LI_DeviceLocation = "SELECT distinct DeviceLocation as Id,  DeviceLocation as Name FROM Devices order by DeviceLocation";
        public const string LI_Device = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where DeviceId>4 order by DeviceSName";
        public const string LI_CanteenItem = "SELECT StatusId as Id, StatusName as Name FROM Canteen_Item order by StatusName";
        public const string LI_Shift = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 order by ShiftCode";
        public const string LI_ShiftWithWeeklyOff = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 order by ShiftCode";
        public const string LI_LeaveType = "Select LeaveTypeId as Id, LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId>2 order by LeaveTypeCode";
        public const string LI_ExtendedLeaveType = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId not in(2)  order by LeaveTypeCode";
        /// <summary>
        /// EmployeeCode and EmployeeName are joined with '+'; LI_Employee below differs only in
        /// using '-' instead of ':' as the separator.
        /// </summary>
        public const string LI_Employees = "Select EmployeeId as Id, EmployeeCode+':'+EmployeeName as Name From Employees where RecordStatus=1 order by EmployeeName";
        public const string LI_ShiftRoster = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster order by ShiftRotationMasterName";
        public const string LI_Employee = "Select EmployeeId as Id, EmployeeCode+'-'+EmployeeName as Name From Employees where RecordStatus=1 order by EmployeeName";

        #endregion
        #endregion


        /// <summary>
        /// The connection that every method uses. ConnctToDB replaces it with a new object each
        /// time it runs, so a reference taken earlier can point to an older connection.
        /// </summary>
        public OleDbConnection objOleDbConnection;



        /// <summary>
        /// Static, so every instance shares it and each ConnctToDB call sets it. FilterCommand and
        /// the command builders compare it with the exact, case-sensitive strings 'MS Access' and
        /// 'SQL Server'.
        /// </summary>
        public static string DatabaseType;
        /// <summary>
        /// Columns whose values become #...# date literals on Access. Array.IndexOf matches by
        /// exact, case-sensitive name, so 'Shiftdate' matches but 'ShiftDate' would not.
        /// </summary>
        private string[] strDateTimeFields = { "LogDate", "HolidayDate", "DOJ", "DOR", "DOC", "DOB", "LastModifiedDate", "Shiftdate", "LeaveDate", "SpecialEntryDate" };

        #region constructor

        public DatabaseGlobal_PushDevice()
        {
            // The field has no initializer, so this test is always true here and every
            // construction connects. A failure to read the settings or to open the connection
            // throws out of the constructor.
            if (objOleDbConnection == null)
            {
                ConnctToDB();
            }
        }


        #endregion

        #region connection control method

        public void ConnctToDB()
        {

            string sConnectoString = string.Empty;
            // Settings come from DatabaseSettings.txt in the application base directory;
            // File.ReadAllLines throws if the file is missing.
            string strDatabaseSettingsFile = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
            string[] fLines = File.ReadAllLines(strDatabaseSettingsFile);
            // Lines are positional: 0 type, 1 Access file, 2 server, 3 database, 4 authentication
            // mode, 5 user, 6 password, 7 Oracle service, 8 password-protected flag, 9 Access
            // password. A file with fewer than ten lines throws IndexOutOfRangeException at the
            // first missing index.
            DatabaseType = fLines[0];

            string strMdbFile = fLines[1];           
            string strServerName = fLines[2];
            string strDatabaseName = fLines[3];
            string IntegratedSecurity = fLines[4];
            string UserName = fLines[5];
            string UserPassword = fLines[6];
            string OracleServiceName = fLines[7];
            string IsPasswordProtected = fLines[8];
            string strDataBasePassword = fLines[9];


            // An empty path line falls back to a default .mdb file in the base directory. Only the
            // Access branch uses this path.
            if (strMdbFile == "")
            {
                strMdbFile = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";
            }

            if (DatabaseType == "MS Access")
            {
                if (!Convert.ToBoolean(IsPasswordProtected))
                {
                    sConnectoString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strMdbFile;
                }
                else
                {
                    sConnectoString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strMdbFile + ";Jet OLEDB:Database Password=" + strDataBasePassword;
                }
            }
            else
            {
                if (DatabaseType == "SQL Server")
                {
                    // Only these two exact mode strings are handled. Any other value leaves
                    // sConnectoString empty, and Open below then fails because no connection
                    // string is set.
                    switch (IntegratedSecurity)
                    {
                        case "Windows Authentication":
                            sConnectoString = @"Provider=SQLOLEDB;Data Source=" + strServerName + ";Initial Catalog=" + strDatabaseName + ";Integrated Security=SSPI;";
                            break;
                        case "SQL Server Authentication":
                            sConnectoString = @"Provider=SQLOLEDB;Data Source=" + strServerName + ";Initial Catalog=" + strDatabaseName + ";User ID=" + UserName + ";Password=" + UserPassword + ";";
                            break;
                    }
                }
                else
                {
                    string ipAddress = strServerName.Split(':')[0].ToString();
                    string Port = strServerName.Split(':')[1].ToString();
                    sConnectoString = @"Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + ipAddress + ")(PORT = " + Port + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + OracleServiceName + "))); User Id =" + UserName + "; Password = " + UserPassword + ";";

                }


            }


            // A new connection object is created and opened on every call, including the
            // reconnects made by the execute methods.
            objOleDbConnection = new OleDbConnection(sConnectoString);
            objOleDbConnection.Open();
        }

        /// <summary>
        /// Same as ConnctToDB: it builds and opens a fresh connection rather than reopening the
        /// current one.
        /// </summary>
        public void OpenConnection()
        {
            ConnctToDB();
        }

        /// <summary>
        /// Closing is enough for later calls: each execute method sees the Closed state and
        /// reconnects.
        /// </summary>
        public void CloseConnection()
        {
            objOleDbConnection.Close();
        }

        /// <summary>
        /// Reconnects if needed, rewrites the text with FilterCommand and returns an open reader on
        /// the shared connection. Disposing the command does not close the reader, so the caller
        /// must close it; while it is open it keeps the connection busy.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReader(string cmdText)
        {

            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }


            cmdText = FilterCommand(cmdText);

            OleDbDataReader objOleDbDataReader;
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            objOleDbDataReader = objOleDbCommand.ExecuteReader();
            objOleDbCommand.Dispose();
            return objOleDbDataReader;
        }
        /// <summary>
        /// Runs the rewritten text on the shared connection without a transaction and discards the
        /// affected-row count.
        /// </summary>
        public void eTime_ExecuteNonQuery(string cmdText)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }


            cmdText = FilterCommand(cmdText);
            
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            objOleDbCommand.ExecuteNonQuery();
        }


        /// <summary>
        /// Returns the first column of the first row. ADO.NET gives null when there are no rows and
        /// DBNull.Value when that cell is null.
        /// </summary>
        public object eTime_ExecuteScalar(string cmdText)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }


            cmdText = FilterCommand(cmdText);
            object returnValue;
            OleDbCommand command = new OleDbCommand(cmdText, objOleDbConnection);
            returnValue = command.ExecuteScalar();
            return returnValue;
        }

        /// <summary>
        /// Fills objDataSet with the tables the adapter produces. A non-empty filter is always
        /// added with ' where ', unlike eTime_FillDataTable, so cmdText must not already contain a
        /// WHERE clause. The filter is added before FilterCommand, so it is rewritten too.
        /// </summary>
        public void eTime_FillDataset(string cmdText,string FilterExpression, DataSet objDataSet)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            if (FilterExpression!="")
            {
                 cmdText = cmdText  + " where " + FilterExpression;
            }



            cmdText = FilterCommand(cmdText);
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);

            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(objOleDbCommand);
            // Fill opens and closes the connection only when it starts closed; here it is already
            // open, so it stays open afterwards.
            objOleDbDataAdapter.Fill(objDataSet);
        }

        /// <summary>
        /// Runs inside objOleDbTransaction, which must have been begun on the current
        /// objOleDbConnection. A reconnect below creates a new connection that the transaction is
        /// not part of.
        /// </summary>
        public void eTime_ExecuteNonQueryWithTransaction(string cmdText,
            OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }


            cmdText = FilterCommand(cmdText);

            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection,
                objOleDbTransaction);
            objOleDbCommand.ExecuteNonQuery();
            objOleDbCommand.Dispose();

        }

        /// <summary>
        /// Scalar counterpart of the method above, with the same transaction rule and the same null
        /// or DBNull results as eTime_ExecuteScalar.
        /// </summary>
        public object eTime_ExecuteScalarWithTransaction(string cmdText,
            OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            cmdText = FilterCommand(cmdText);
            object returnValue;
            OleDbCommand command = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            returnValue = command.ExecuteScalar();
            return returnValue;
        }

        /// <summary>
        /// Reader counterpart inside a transaction. The caller must close the returned reader
        /// before running another command on the shared connection.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReaderWithTransaction(string cmdText,
            OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            cmdText = FilterCommand(cmdText);

            OleDbDataReader objOleDbDataReader;
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection,
                objOleDbTransaction);
            objOleDbDataReader = objOleDbCommand.ExecuteReader();
            return objOleDbDataReader;
        }


        /// <summary>
        /// Appends FilterExpression to cmdText, rewrites it with FilterCommand and fills
        /// objDataTable with the result.
        /// </summary>
        public void eTime_FillDataTable(string cmdText, string FilterExpression, DataTable objDataTable)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            // The choice is a case-insensitive substring test. vw_Employees contains 'where', so
            // the filter Status='Active' gives '... where Employees.RecordStatus=1 and
            // Status='Active''. vw_DeviceCommands has none, so it gets ' where Status='Active''.
            // Any 'where' counts, even inside a name or a quoted value.
            if (FilterExpression != "" && cmdText.ToLower().Contains("where"))
            {
                cmdText = cmdText + " and " + FilterExpression;
            }
            else if (FilterExpression != "" && !cmdText.ToLower().Contains("where"))
            {
                cmdText = cmdText + " where " + FilterExpression;
            }

            cmdText = FilterCommand(cmdText);
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);

            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(objOleDbCommand);
            // Fill adds rows to what objDataTable already holds; if the table has a primary key,
            // rows with a matching key are updated instead of added.
            objOleDbDataAdapter.Fill(objDataTable);
        }


        /// <summary>
        /// Same filter handling as eTime_FillDataTable, then limits the row count with TOP when
        /// MaxRecords is not zero; zero means no limit.
        /// </summary>
        public void eTime_FillDataTableWithMaxRecords(string cmdText, string FilterExpression,
            DataTable objDataTable, int MaxRecords)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            if (FilterExpression != "" && cmdText.ToLower().Contains("where"))
            {
                cmdText = cmdText + " and " + FilterExpression;
            }
            else if (FilterExpression != "" && !cmdText.ToLower().Contains("where"))
            {
                cmdText = cmdText + " where " + FilterExpression;
            }
            cmdText = FilterCommand(cmdText);

            if (MaxRecords != 0)
            {
                // Inserts after the first 'select' in any case: 'SELECT DeviceId ...' with
                // MaxRecords 50 becomes 'SELECT top 50 DeviceId ...'. The insert happens after
                // FilterCommand. For text without 'select', IndexOf returns -1, so the insert
                // lands at index 5.
                cmdText = cmdText.Insert(cmdText.IndexOf("select", StringComparison.OrdinalIgnoreCase) + 6, " top " + MaxRecords.ToString());
            }

            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);

            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(objOleDbCommand);
            // Both branches fill the same way; the limit is carried only by the TOP text.
            if (MaxRecords != 0)
            {
                objOleDbDataAdapter.Fill(objDataTable);
            }
            else
            {
                objOleDbDataAdapter.Fill(objDataTable);
            }
        }

        #endregion

        /// <summary>
        /// Builds a literal INSERT from column/value pairs. Columns and values are appended in the
        /// same loop, so they stay paired even though Hashtable order is not defined. Example:
        /// Departments with {DepartmentSName: it's} gives Insert into Departments(DepartmentSName)
        /// Values('it''s'). A null value throws on ToString.
        /// </summary>
        protected string generateInsertCommand(string TableName, Hashtable objHashtable)
        {
            string strCommand = string.Empty;
            string strColumns = string.Empty;
            string strValues = string.Empty;

            strColumns = "Insert into " + TableName + "(";
            foreach (DictionaryEntry objDictionaryEntry in objHashtable)
            {
                strColumns = strColumns + objDictionaryEntry.Key.ToString() + ",";

                bool IsSQLServerAndDateTimeField = false;
                // The flag is set by field name alone; the database type is checked on the next
                // line.
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    IsSQLServerAndDateTimeField = true;
                }

                // Only on Access do listed date fields become #value# literals, using the value's
                // ToString text unescaped. Every other value, including dates on other databases,
                // is wrapped in single quotes with inner quotes doubled.
                if (DatabaseType == "MS Access" && IsSQLServerAndDateTimeField!=false)
                    strValues = strValues + "#" + objDictionaryEntry.Value.ToString() + "#,";
                else
                    strValues = strValues + "'" + objDictionaryEntry.Value.ToString().Replace("'", "''") + "',";
            }

            // Removes the trailing comma. With an empty Hashtable there is no comma, so
            // LastIndexOf returns -1 and Remove throws ArgumentOutOfRangeException.
            strColumns = strColumns.Remove(strColumns.LastIndexOf(",")) + ") Values(";
            strValues = strValues.Remove(strValues.LastIndexOf(",")) + ")";
            strCommand = strColumns + strValues;

            return strCommand;

        }

        /// <summary>
        /// Rewrites SQL for the configured engine just before it runs. Access text is returned
        /// unchanged. Other types go through DatabaseGlobal.ReplaceHashOutsideQuotes, and for SQL
        /// Server the boolean literals are also turned into numbers.
        /// </summary>
        public string FilterCommand(string strSQL)
        {

            if (DatabaseType != "MS Access")
            {
                strSQL = DatabaseGlobal.ReplaceHashOutsideQuotes(strSQL);
            }

            if (DatabaseType == "SQL Server")
            {
                // These are plain, case-sensitive replacements of exact spellings with no spaces:
                // 'IsApproved=true' becomes 'IsApproved=1', but 'IsApproved = true' and '=TRUE'
                // are left as they are. Matches inside quoted text are replaced too.
                strSQL=strSQL.Replace("=true", "=1");
                strSQL=strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("in(true,false)", "in(1,0)");
                strSQL = strSQL.Replace("in(true)", "in(1)");
                strSQL = strSQL.Replace("in(false)", "in(0)");
                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");
            }

            
            return strSQL;
        }

        /// <summary>
        /// Builds a literal UPDATE with the same quoting as generateInsertCommand. Example: Shifts,
        /// {ShiftCode: G}, filter ShiftId=5 gives Update Shifts Set ShiftCode='G' Where ShiftId=5.
        /// An empty FilterExpression leaves no WHERE clause, so the statement applies to every row.
        /// </summary>
        protected string generateUpdateCommand(string TableName, Hashtable objHashtable, string FilterExpression)
        {
            string strCommand = string.Empty;
            foreach (DictionaryEntry objDictionaryEntry in objHashtable)
            {
                bool IsSQLServerAndDateTimeField = false;
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    IsSQLServerAndDateTimeField = true;
                }

                if (DatabaseType == "MS Access" && IsSQLServerAndDateTimeField!=false)
                    strCommand = strCommand + objDictionaryEntry.Key.ToString() + "=#" + objDictionaryEntry.Value.ToString() + "#,";
                else
                    strCommand = strCommand + objDictionaryEntry.Key.ToString() + "='" + objDictionaryEntry.Value.ToString().Replace("'", "''") + "',";

            }

            strCommand = "Update " + TableName + " Set " + strCommand;
            // Drops the trailing comma; an empty Hashtable leaves no comma, and Remove(-1) throws.
            strCommand = strCommand.Remove(strCommand.LastIndexOf(","));
            if (FilterExpression != "")
            {
                strCommand = strCommand + " Where " + FilterExpression;
            }

            return strCommand;
        }

        protected void ExecuteInsertParametrizeCommand(string TableName, Hashtable objHashtable)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            string strCommand = string.Empty;
            string strColumns = string.Empty;
            string strValues = string.Empty;

            strColumns = "Insert into " + TableName + "(";
            foreach (DictionaryEntry objDictionaryEntry in objHashtable)
            {
                strColumns = strColumns + objDictionaryEntry.Key.ToString() + ",";


                strValues = strValues + "@" + objDictionaryEntry.Key.ToString() + ",";


            }

            strColumns = strColumns.Remove(strColumns.LastIndexOf(",")) + ") Values(";
            strValues = strValues.Remove(strValues.LastIndexOf(",")) + ")";
            strCommand = strColumns + strValues;


            OleDbCommand objOleDbCommand = new OleDbCommand(strCommand, objOleDbConnection);

            foreach (DictionaryEntry objDictionaryEntry in objHashtable)
            {
                bool IsSQLServerAndDateTimeField = false;
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    IsSQLServerAndDateTimeField = true;
                }

                // Both branches add the parameter the same way. The value keeps its .NET type, so
                // no quoting or # literal is built.
                if (DatabaseType == "MS Access" && IsSQLServerAndDateTimeField != false)
                    objOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);
                else
                    objOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);
            }

            // Runs on the shared connection without a transaction; the row count is discarded.
            objOleDbCommand.ExecuteNonQuery();

        }

        protected void ExecuteUpdateParametrizeCommand(string TableName, Hashtable objHashtable
            ,Hashtable objFilterHashtable)
        {
            if (objOleDbConnection.State == ConnectionState.Closed ||
                objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            string strCommand = string.Empty;
            foreach (DictionaryEntry objDictionaryEntry in objHashtable)
            {
                strCommand = strCommand + objDictionaryEntry.Key.ToString() + "=@" + objDictionaryEntry.Key.ToString() + ",";

            }

            strCommand = "Update " + TableName + " Set " + strCommand;
            strCommand = strCommand.Remove(strCommand.LastIndexOf(","));
            strCommand = strCommand + " Where ";
            foreach (DictionaryEntry objDictionaryEntry in objFilterHashtable)
            {
                strCommand = strCommand + objDictionaryEntry.Key.ToString() + "=@" + objDictionaryEntry.Key.ToString() + " and ";

            }
            // Cuts from the last 'and', which removes the trailing ' and ' and leaves a space.
            // With an empty filter table no ' and ' is added, so the cut falls at an earlier 'and'
            // in the text, or Remove(-1) throws; the filter table must not be empty.
            strCommand = strCommand.Remove(strCommand.LastIndexOf("and"));


            OleDbCommand objOleDbCommand = new OleDbCommand(strCommand, objOleDbConnection);

            // Set values go first because their placeholders come first in the text.
            foreach (DictionaryEntry objDictionaryEntry in objHashtable)
            {
                bool IsSQLServerAndDateTimeField = false;
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    IsSQLServerAndDateTimeField = true;
                }

                if (DatabaseType == "MS Access" && IsSQLServerAndDateTimeField != false)
                    objOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);
                else
                    objOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);
            }
            // Filter values follow in the order of the WHERE placeholders. A key present in both
            // tables is bound twice, once for each position.
            foreach (DictionaryEntry objDictionaryEntry in objFilterHashtable)
            {
                bool IsSQLServerAndDateTimeField = false;
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    IsSQLServerAndDateTimeField = true;
                }

                if (DatabaseType == "MS Access" && IsSQLServerAndDateTimeField != false)
                    objOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);
                else
                    objOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value);
            }

            // Runs without a transaction, and no check is made that any row matched the filter.
            objOleDbCommand.ExecuteNonQuery();

        }

    }
}
