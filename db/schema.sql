-- eTimeMate database for MariaDB: tables and columns the code uses (state after the code's last migration, 8.1) and the seed rows it relies on.
SET innodb_strict_mode = 0;

CREATE TABLE SystemUsers (
    UserId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    LoginName VARCHAR(50),
    LoginPassword VARCHAR(255),
    IsAdmin INT DEFAULT 0,
    RoleName VARCHAR(255),
    RecordStatus INT DEFAULT 1,
    AccessI INT,
    LastLogin VARCHAR(50),
    EmployeeId INT DEFAULT 0
);

CREATE TABLE Permissions (
    PermissionId INT NOT NULL PRIMARY KEY,
    Permission VARCHAR(255),
    ParentId INT
);

CREATE TABLE UserPermissions (
    UserId INT DEFAULT 0,
    PermissionId INT DEFAULT 0
);

CREATE TABLE UserCompanies (
    UserId INT DEFAULT 0,
    CompanyId INT DEFAULT 0
);

CREATE TABLE RoleGroup (
    RoleGroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RoleGroupName VARCHAR(50),
    Description VARCHAR(500)
);

CREATE TABLE RoleGroupEmployees (
    RoleGroupEmployeeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RoleGroupId INT DEFAULT 0,
    EmployeeId INT DEFAULT 0
);

CREATE TABLE ApprovalWorkFlow (
    ApprovalWorkFlowId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    WorkFlowName VARCHAR(50),
    WorkFlowDescription VARCHAR(50),
    RoleGroup1Id INT DEFAULT 0,
    RoleGroup2Id INT DEFAULT 0,
    RoleGroup3Id INT DEFAULT 0,
    EntityType VARCHAR(50)
);

CREATE TABLE MasterSettings (
    IsAlphaNumericEmployeeCode INT,
    IsDeviceCodeSame INT DEFAULT 0,
    IsFixedShift INT DEFAULT 0,
    ShiftBeginTime VARCHAR(50),
    ShiftEndTime VARCHAR(50),
    AttendanceYearStartOn VARCHAR(50),
    PunchBeginDuration INT DEFAULT 0,
    MinDiffBetweenTwoPunch INT DEFAULT 0,
    IsAutoShift INT DEFAULT 0,
    LiecenceKey VARCHAR(255),
    Version VARCHAR(255),
    TrialDate VARCHAR(255),
    MemoAbsentSubject VARCHAR(255),
    MemoAbsentText LONGTEXT,
    MemoLateEarlySubject VARCHAR(255),
    MemoLateEarlyText LONGTEXT,
    MemoMissedPunchSubject VARCHAR(255),
    MemoMissedPunchText LONGTEXT,
    MemoHalfDayForLateEarlySubject VARCHAR(255),
    MemoHalfDayForLateEarlyText LONGTEXT,
    MemoSignature LONGTEXT,
    IsAutoBackUp INT,
    AutoBackuppath VARCHAR(255),
    BackupDays INT,
    LastBackupDate DATETIME,
    RestrictedHolidayLimit INT,
    Duration_LateBy_EarlyByInMins INT,
    EmployeePhotoRepository VARCHAR(500),
    EmployeeDocumentRepository VARCHAR(500),
    IsUsePushDataCollectorService INT,
    ODAppliedBeforeDays INT,
    IsBiometricAttendance INT,
    WEBURL VARCHAR(50),
    IsLockAttendance INT,
    AttendanceLockOn INT DEFAULT 0,
    QuarterDayLeaveDuration INT DEFAULT 0,
    DefaultGroupByReports VARCHAR(250),
    IsBackgroundLeaveRunning INT,
    OptionalHolidayType VARCHAR(50),
    IsSendRealTimeMail INT,
    IsShowDailyCustomReport1 INT,
    IsShowDailyCustomReport2 INT,
    IsShowDailyCustomReport3 INT,
    IsShowMonthlyCustomReport1 INT,
    IsShowMonthlyCustomReport2 INT,
    IsShowMonthlyCustomReport3 INT,
    DailyCustomizeReport1Name VARCHAR(50),
    DailyCustomizeReport2Name VARCHAR(50),
    DailyCustomizeReport3Name VARCHAR(50),
    MonthlyCustomizeReport1Name VARCHAR(50),
    MonthlyCustomizeReport2Name VARCHAR(50),
    MonthlyCustomizeReport3Name VARCHAR(50),
    IsDeluserMaAsDeorResi INT,
    IsNewUserInDefault INT,
    IsAddUserInDevice INT DEFAULT 0,
    SMSprovision INT,
    RestrictedHolidayprovision INT,
    CompOffprovision INT,
    MultiShift INT,
    ShiftRoster INT,
    CalcAutoShiftAsPer VARCHAR(50),
    IsAutoGenerateEmpCode INT DEFAULT 0,
    EmpCodePrefix VARCHAR(50),
    Prefix VARCHAR(50),
    Length VARCHAR(50),
    IsResignEmpNotPFor INT,
    NotPresentDays INT,
    IsCheckAttRecalculation INT,
    AppPhysicalPath VARCHAR(200),
    LabourWelfarFundProvision INT,
    EmployeeLoan INT,
    EmployeeAdvance INT,
    EmployeeBonus INT,
    EmployeeVOLPF INT,
    EmployeeReimbrusment INT,
    EmployeeArrear INT,
    EmployeeLeaveEncashment INT,
    EmployeeGratuity INT,
    ProfessionalTax INT,
    IsSingleAttTable INT,
    CCMailId VARCHAR(50),
    IsIncludeManagerInCC INT,
    AppExpiredOn DATETIME,
    LastLeaveRunOn DATETIME,
    IsGenerateCompanyWise INT,
    WeeklyAttendance INT DEFAULT 0,
    YearlySummaryReport INT DEFAULT 0,
    LeaveEntryReport INT DEFAULT 0,
    RestrictedHolidayReport INT DEFAULT 0,
    CompOffEntryReport INT DEFAULT 0,
    WeeklyOffHolidayPresentReport INT DEFAULT 0,
    OutDoorEntryReport INT DEFAULT 0,
    LeaveSummaryReport INT DEFAULT 0,
    GenerateMemo INT DEFAULT 0,
    RandomCheckReport INT DEFAULT 0,
    FlatFileFormat INT DEFAULT 0,
    AbnormalityReport INT DEFAULT 0,
    EmployeeDetailsReport INT DEFAULT 0,
    CustomizeReport INT DEFAULT 0,
    ExportToExcel INT DEFAULT 0,
    IsMasterClient INT,
    CloudURL VARCHAR(50),
    CloudCompanyName VARCHAR(50),
    PayrollVersion VARCHAR(50),
    PyrollLicenseKey VARCHAR(50),
    LeaveCreditDay INT,
    AdvanceCategory INT DEFAULT 0
);

CREATE TABLE SMSSettings (
    IsSMSRequired INT DEFAULT 0,
    UserName VARCHAR(255),
    SMSPassword VARCHAR(255),
    SenderId VARCHAR(255),
    AppStatus VARCHAR(50),
    IsAllInOutPunches INT,
    SMSURL VARCHAR(1000),
    FirstInText VARCHAR(1000),
    LastOutText VARCHAR(1000),
    AllInOutText VARCHAR(1000),
    NoPunchesText VARCHAR(1000),
    PresentText VARCHAR(1000),
    AbsentText VARCHAR(1000),
    SuccessStatusValue VARCHAR(50)
);

CREATE TABLE WebSMSSettings (
    IsAllInOut INT DEFAULT 0,
    AllInOutStatus VARCHAR(50),
    AllInOutLastRun VARCHAR(50),
    IsPresent INT DEFAULT 0,
    PresentScheduleTime VARCHAR(50),
    PresentCurrentStatus VARCHAR(50),
    PresentLastRun VARCHAR(50),
    IsAbsent INT DEFAULT 0,
    AbsentScheduleTime VARCHAR(50),
    AbsentCurrentStatus VARCHAR(50),
    AbsenttLastRun VARCHAR(50)
);

CREATE TABLE ExcludeSMSDays (
    IsFirstIn INT DEFAULT 0,
    IsLastOut INT DEFAULT 0,
    IsAllInOut INT DEFAULT 0,
    IsNoPunch INT DEFAULT 0,
    IsPresent INT DEFAULT 0,
    IsAbsent INT DEFAULT 0,
    ExcludeDays VARCHAR(1000)
);

CREATE TABLE MailDetails (
    email VARCHAR(255),
    SMTPHost VARCHAR(255),
    Port VARCHAR(50),
    SMTPUserName VARCHAR(255),
    SMTPPassword VARCHAR(255),
    EnableSSL INT DEFAULT 0
);

CREATE TABLE DeviceSettings (
    IsAutoDownLoading INT DEFAULT 0,
    IsAutoClearLogs INT DEFAULT 0,
    IsDownLoadingFromBegining INT DEFAULT 0,
    DownloadInterval INT DEFAULT 0,
    CheckedDeviceIds LONGTEXT,
    IsParallelDatabaseDownload INT
);

CREATE TABLE DataCollectorService (
    IsExportLogs INT DEFAULT 0,
    IsCollectDeviceLogs INT DEFAULT 0,
    DeviceLogsScheduledTime VARCHAR(100),
    DeviceLogsLastRun VARCHAR(100),
    DeviceLogsInterval VARCHAR(100),
    ExportDevicelogsPath VARCHAR(100),
    IsFTPUpload INT DEFAULT 0,
    FTPDeviceLogsPath VARCHAR(100),
    FTPAttendanceLogsPath VARCHAR(100),
    IsProxyEnable INT DEFAULT 0,
    FTPProxyServer VARCHAR(100),
    FTPProxyPort VARCHAR(100),
    FTPUserName VARCHAR(100),
    FileNameFormat VARCHAR(100),
    IsPrefix INT DEFAULT 0,
    PrefixText VARCHAR(100),
    FileExtension VARCHAR(100),
    FieldSeparator VARCHAR(100),
    CreateFileLastDownload INT DEFAULT 0,
    CheckedDeviceIds VARCHAR(2000),
    IsDownloadOnCloud INT DEFAULT 0,
    IsCaptureLogs INT DEFAULT 0,
    CheckMisedLogsDays INT
);

CREATE TABLE FetchControllerLogs (
    DatabaseType VARCHAR(255),
    Authentication VARCHAR(255),
    DatabaseServer VARCHAR(255),
    DatabaseName VARCHAR(255),
    UserName VARCHAR(255),
    DatabasePassword VARCHAR(255),
    PortNumber VARCHAR(255)
);

CREATE TABLE ParallelDatabaseExportDetails (
    IsParallelDatabaseExport INT DEFAULT 0,
    DatabaseType VARCHAR(255),
    Authentication VARCHAR(255),
    DatabaseServer VARCHAR(255),
    DatabaseName VARCHAR(255),
    UserName VARCHAR(255),
    DatabasePassword VARCHAR(255),
    ServiceName VARCHAR(255),
    PortNumber VARCHAR(255),
    FilePath VARCHAR(255),
    TableNameMappedField VARCHAR(255),
    EmployeeCodeMappedField VARCHAR(255),
    EmployeeCodeLength VARCHAR(255),
    IsEmployeeCodePrefix INT,
    EmployeeCodePrefixText VARCHAR(255),
    LogDateMappedField VARCHAR(255),
    LogDateFormat VARCHAR(255),
    PunchDirectionMappedField VARCHAR(255),
    PunchDirectionInName VARCHAR(255),
    PunchDirectionOutName VARCHAR(255),
    WorkCodeMappedField VARCHAR(255),
    DownloadDateMappedField VARCHAR(255),
    DownloadDateFormat VARCHAR(255),
    ReservedField1MappedField VARCHAR(255),
    ReservedField1MappedFieldValue VARCHAR(255),
    ReservedField2MappedField VARCHAR(255),
    ReservedField2MappedFieldValue VARCHAR(255),
    ReservedField3MappedField VARCHAR(255),
    ReservedField3MappedFieldValue VARCHAR(255),
    LogTimeMappedField VARCHAR(50),
    LogTimeFormat VARCHAR(50),
    LogDateTimeMappedField VARCHAR(50),
    LogDateTimeFormat VARCHAR(50),
    RFIDMappedField VARCHAR(50),
    DeviceNameMappedField VARCHAR(50),
    DeviceIdMappedField VARCHAR(50),
    DeviceIdPrefixLength INT DEFAULT 0,
    DeviceIdPrefixText VARCHAR(1),
    IsEmpDeviceCodeUnique INT,
    IsEmpCodeUnique INT,
    IsLogDateUnique INT,
    IsLogTimeUnique INT,
    IsLogDateTimeUnique INT,
    IsRFIDUnique INT,
    IsRFIDNoWithIssueNoUnique INT,
    EmpCodeFieldName VARCHAR(50),
    IsEmpCodePrefixText INT,
    EmpCodePrefixLength INT,
    EmpCodePrefixText VARCHAR(255),
    RFIDNoWithIssueNoMappedField VARCHAR(255),
    RFIDIssueNoMappedField VARCHAR(255)
);

CREATE TABLE CustomizeFormatSettings (
    IsEtimeTrackLiteFormat INT DEFAULT 0,
    DataField1 VARCHAR(50),
    DataField2 VARCHAR(50),
    DataField3 VARCHAR(50),
    DataField4 VARCHAR(50),
    DataField5 VARCHAR(50),
    DataField6 VARCHAR(50),
    DataField7 VARCHAR(50),
    DataField8 VARCHAR(50),
    DataField9 VARCHAR(50),
    DataField1Header VARCHAR(50),
    DataField2Header VARCHAR(50),
    DataField3Header VARCHAR(50),
    DataField4Header VARCHAR(50),
    DataField5Header VARCHAR(50),
    DataField6Header VARCHAR(50),
    DataField7Header VARCHAR(50),
    DataField8Header VARCHAR(50),
    DataField9Header VARCHAR(50),
    DataField1Format VARCHAR(50),
    DataField2Format VARCHAR(50),
    DataField3Format VARCHAR(50),
    DataField4Format VARCHAR(50),
    DataField5Format VARCHAR(50),
    DataField6Format VARCHAR(50),
    DataField7Format VARCHAR(50),
    DataField8Format VARCHAR(50),
    DataField9Format VARCHAR(50),
    DataField1PrefixText VARCHAR(50),
    DataField2PrefixText VARCHAR(50),
    DataField3PrefixText VARCHAR(50),
    DataField4PrefixText VARCHAR(50),
    DataField5PrefixText VARCHAR(50),
    DataField6PrefixText VARCHAR(50),
    DataField7PrefixText VARCHAR(50),
    DataField8PrefixText VARCHAR(50),
    DataField9PrefixText VARCHAR(50),
    InText VARCHAR(50),
    OutText VARCHAR(50),
    BreakInText VARCHAR(50),
    BreakOutText VARCHAR(50),
    ShowHeader INT DEFAULT 0,
    FileNameFormat VARCHAR(50),
    IsPrefix INT DEFAULT 0,
    PrefixText VARCHAR(50),
    FileExtension VARCHAR(50),
    FieldSeparator VARCHAR(50),
    LastLogDownloadDate DATETIME,
    CreateFileLastDownload INT DEFAULT 0,
    EmpCodeSuffixText VARCHAR(50),
    EmpDCodeSuffixText VARCHAR(50)
);

CREATE TABLE CustomizeReport (
    CustomizeReportId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Group1 VARCHAR(255),
    Group2 VARCHAR(255),
    Field1 VARCHAR(255),
    Field2 VARCHAR(255),
    Field3 VARCHAR(255),
    Field4 VARCHAR(255),
    Field5 VARCHAR(255),
    Field6 VARCHAR(255),
    Field7 VARCHAR(255),
    Field8 VARCHAR(255),
    Field9 VARCHAR(255),
    Field10 VARCHAR(255),
    Field11 VARCHAR(255),
    Field12 VARCHAR(255),
    Field13 VARCHAR(255),
    Field14 VARCHAR(255),
    Field15 VARCHAR(255),
    Field16 VARCHAR(255),
    Field17 VARCHAR(255),
    Field18 VARCHAR(255),
    Field19 VARCHAR(255),
    Field20 VARCHAR(255),
    Field21 VARCHAR(255),
    Field22 VARCHAR(255),
    Field23 VARCHAR(255),
    Field24 VARCHAR(255),
    Field25 VARCHAR(255),
    Field26 VARCHAR(255),
    Field27 VARCHAR(255),
    Field28 VARCHAR(255),
    Field29 VARCHAR(255),
    Field30 VARCHAR(255),
    Field31 VARCHAR(255)
);

CREATE TABLE CustomizeStatusCode (
    CustomizeStatusCodeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    MainStatusCode VARCHAR(50),
    CustomStatusCode VARCHAR(50)
);

CREATE TABLE ExcelAttendanceLogs_Report (
    ExcelAttendanceCustomizeReportId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Field1 VARCHAR(255),
    Field2 VARCHAR(255),
    Field3 VARCHAR(255),
    Field4 VARCHAR(255),
    Field5 VARCHAR(255),
    Field6 VARCHAR(255),
    Field7 VARCHAR(255),
    Field8 VARCHAR(255),
    Field9 VARCHAR(255),
    Field10 VARCHAR(255),
    Field11 VARCHAR(255),
    Field12 VARCHAR(255),
    Field13 VARCHAR(255),
    Field14 VARCHAR(255),
    Field15 VARCHAR(255),
    Field16 VARCHAR(255),
    Field17 VARCHAR(255),
    Field18 VARCHAR(255),
    Field19 VARCHAR(255),
    Field20 VARCHAR(255),
    Field21 VARCHAR(255),
    Field22 VARCHAR(255),
    Field23 VARCHAR(255),
    Field24 VARCHAR(255),
    Field25 VARCHAR(255),
    Field26 VARCHAR(255),
    Field27 VARCHAR(255),
    Field28 VARCHAR(255),
    Field29 VARCHAR(255),
    Field30 VARCHAR(255),
    Field31 VARCHAR(255),
    Field32 VARCHAR(255),
    Field33 VARCHAR(255),
    FileNameFormat VARCHAR(50),
    IsPrefixText INT DEFAULT 0,
    PrefixText VARCHAR(50),
    FileExtension VARCHAR(50),
    Field35 VARCHAR(50),
    Field36 VARCHAR(50),
    Field37 VARCHAR(50),
    Field38 VARCHAR(50),
    Field34 VARCHAR(50)
);

CREATE TABLE ExcelDeviceLogs_Report (
    ExcelDeviceCustomizeReportId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Field1 VARCHAR(255),
    Field2 VARCHAR(255),
    Field3 VARCHAR(255),
    Field4 VARCHAR(255),
    Field5 VARCHAR(255),
    Field6 VARCHAR(255),
    Field7 VARCHAR(255),
    Field8 VARCHAR(255),
    Field9 VARCHAR(255),
    FileNameFormat VARCHAR(50),
    IsPrefixText INT DEFAULT 0,
    PrefixText VARCHAR(50),
    FileExtension VARCHAR(50),
    Field10 VARCHAR(50),
    Field11 VARCHAR(50),
    Field12 VARCHAR(50),
    FieldSeprator VARCHAR(50)
);

CREATE TABLE Companies (
    CompanyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CompanyFName VARCHAR(255),
    CompanySName VARCHAR(255),
    CompanyAddress VARCHAR(255),
    CompanyeMail VARCHAR(255),
    CompanyWebsite VARCHAR(255),
    CompanyIsVisible INT DEFAULT 0,
    RecordStatus INT DEFAULT 1,
    IsMetro INT,
    ResponsiblePerson VARCHAR(50),
    PFGroupId INT,
    PTGroupId INT,
    ESIGroupId INT,
    IsESIApplicable INT,
    StateId INT,
    IsAutoGenerateEmpCode INT DEFAULT 0,
    EmpCodePrefix VARCHAR(50),
    Prefix VARCHAR(50),
    Length VARCHAR(50)
);

CREATE TABLE Departments (
    DepartmentId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DepartmentFName VARCHAR(255),
    DepartmentSName VARCHAR(255),
    Description VARCHAR(255),
    RecordStatus INT DEFAULT 1
);

CREATE TABLE Categories (
    CategoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CategoryName VARCHAR(255),
    CategorySName VARCHAR(255),
    OTFormula VARCHAR(255),
    MinOT INT,
    IsMaxOT INT,
    MaxOT INT DEFAULT 0,
    IsConsiderFirstAndLastPunch INT,
    GraceTimeForLateComing INT,
    GracetimeForEarlyGoing INT,
    IsNeglectLastInPunch INT,
    IsWeeklyOff1 INT,
    WeeklyOff1Day VARCHAR(255),
    IsWeeklyOff2 INT,
    WeeklyOff2Day VARCHAR(255),
    WeeklyOff2days VARCHAR(255),
    IsConsiderEarlyComingPunch INT,
    IsConsiderLateGoingPunch INT,
    IsDeductBreakHourFromD INT DEFAULT 0,
    IsCHalfForLessD INT,
    CHalfForLessDMins INT,
    IsCAbsentDisLessThan INT,
    CAbsentDisLessThanMins INT,
    IsCHalfForLessD_P INT,
    CHalfForLessDMins_P INT,
    IsCAbsentDisLessThan_P INT,
    CAbsentDisLessThanMins_P INT,
    IsPrefixMarkWOAndHAbsent INT,
    IsSuffixMarkWOAndHAbsent INT,
    IsBothMarkWOAndHAbsent INT,
    IsMark INT,
    AbsentType VARCHAR(255),
    LateDay INT,
    IsMarkHalfDay_LateBy INT,
    MarkHalfDay_LateByMins INT,
    IsMarkHalfDay_EarlyGoing INT,
    MarkHalfDay_EarlyGoing INT,
    RecordStatus INT DEFAULT 1,
    ForSinglePunch VARCHAR(500),
    ConsiderWP_HPInOT INT,
    IsCalculateHalfCompOff INT,
    IsCalculateNoCompOff INT,
    CalculateHalfCompOffMins INT,
    CalculateNoCompOffMins INT,
    IsContiLateByWithEarlyBy INT,
    IsDeductBreakDuInOTWOHP INT,
    FlexiShiftId INT,
    IsAdjustLateComWithEarly INT,
    AdjustLateComWithEarlyDays INT,
    IsDeductCon_Le_Ab_LateByDays INT,
    IsDeduct_Le_Ab_LateByMins INT,
    IsDeduct_Le_Ab_EarlByMins INT,
    IsPerformSameConsecutiveLate INT,
    IsDeductContiLateLeave INT,
    IsDeductLateByLeave INT,
    IsDeductEarlyByLeave INT,
    DeductContiLateLeaveDay VARCHAR(50),
    DeductContiLateLeaveType1 INT,
    DeductContiLateLeaveType2 INT,
    DeductContiLateLeaveType3 INT,
    DeductContiLateLeaveLateFor INT,
    LateEarlyRecurringType VARCHAR(50),
    DeductLateByLeaveDay VARCHAR(50),
    DeductLateByLeaveType1 INT,
    DeductLateByLeaveType2 INT,
    DeductLateByLeaveType3 INT,
    DeductLateByLeaveLateFor INT,
    DeductEarlyByLeaveDay VARCHAR(50),
    DeductEarlyByLeaveType1 INT,
    DeductEarlyByLeaveType2 INT,
    DeductEarlyByLeaveType3 INT,
    DeductEarlyByLeaveEarlyFor INT,
    IsDeductCon_Le_Ab_EarlyByDays INT,
    IsMarkConEarly INT,
    AbsentTypeConEarly VARCHAR(50),
    ConEarlyDay INT,
    IsDeductContiEarlyLeave INT,
    DeductContiEarlyLeaveDay VARCHAR(50),
    DeductContiEarlyLeaveType1 INT,
    DeductContiEarlyLeaveType2 INT,
    DeductContiEarlyLeaveType3 INT,
    DeductContiEarlyLeaveEarlyFor INT,
    IsPerformSameConsecutiveEarly INT,
    IsCalLateEarlyForAbsent INT,
    IsMarkWOPHOP INT,
    TotalDurationFormula VARCHAR(500),
    IsRoundOTtoNearestHour INT,
    WorkDurationFormula VARCHAR(200),
    IsMarkWOAHOAforLDur INT,
    IsUseHHmmss INT,
    IsLateEarlyInStatus INT,
    IsConMissPunchInPrAb INT,
    IsCheckMissPunchForAll INT,
    IsSetMissedPunchStatus INT,
    IsSetMEStatus INT,
    IsCheckTillLastOut INT
);

CREATE TABLE Designations (
    DesignationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DesignationsName VARCHAR(50),
    DesignationCode VARCHAR(50),
    NormalNoticePeriodRequired INT,
    ProbationNoticePeriodRequired INT
);

CREATE TABLE Locations (
    LocationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    LocationName VARCHAR(50),
    LocationCode VARCHAR(50),
    LeaveApprovalWorkFlowId INT,
    OdApprovalWorkFlowId INT,
    AttRegularizeApprovalWorkFlowId INT
);

CREATE TABLE EmploymentStatus (
    Status VARCHAR(50)
);

CREATE TABLE HolidayGroups (
    HolidayGroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    HolidayGroupCode VARCHAR(50),
    Description VARCHAR(1000),
    HolidayGroupName VARCHAR(50)
);

CREATE TABLE Holidays (
    HolidayId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    HolidayName VARCHAR(255),
    HolidayDate DATETIME,
    CompanyId INT DEFAULT 0,
    Description VARCHAR(255),
    RecordStatus INT DEFAULT 1,
    HolidayType VARCHAR(50),
    HolidayGroupId INT DEFAULT 0
);

CREATE TABLE ShiftGroups (
    ShiftGroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ShiftGroupCode VARCHAR(50),
    Description VARCHAR(1000),
    ShiftGroupName VARCHAR(50),
    ShiftIds VARCHAR(200),
    ShiftGroupSName VARCHAR(50)
);

CREATE TABLE Shifts (
    ShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ShiftName VARCHAR(255),
    ShiftCode VARCHAR(50),
    BeginTime VARCHAR(50),
    EndTime VARCHAR(50),
    Break1 INT DEFAULT 0,
    Break1BeginTime VARCHAR(50),
    Break1EndTime VARCHAR(50),
    Break1Duration INT DEFAULT 0,
    Break2 INT DEFAULT 0,
    Break2BeginTime VARCHAR(50),
    Break2EndTime VARCHAR(50),
    Break2Duration INT DEFAULT 0,
    ShiftDuration INT DEFAULT 0,
    ShiftType VARCHAR(50),
    IsPunchBeginDuration INT DEFAULT 0,
    PunchBeginDuration INT DEFAULT 0,
    IsPunchEndDuration INT DEFAULT 0,
    PunchEndDuration INT DEFAULT 0,
    IsGraceTimeApplicable INT DEFAULT 0,
    GraceTime INT DEFAULT 0,
    IsPartialDayApplicable INT DEFAULT 0,
    PartialDay VARCHAR(50),
    PartialDayBeginTime VARCHAR(50),
    PartialDayEndTime VARCHAR(50),
    RecordStatus INT DEFAULT 1,
    IsMarkHalfDayTime INT DEFAULT 0,
    HalfDayDays VARCHAR(50),
    MarkHalfDayTime VARCHAR(50),
    IsFlexiShiftEndNextDay INT DEFAULT 0,
    FlexiShiftNextDayEndTime VARCHAR(50),
    IsPartialDay2Applicable INT,
    PartialDay2 VARCHAR(50),
    HalfDay2Days VARCHAR(50),
    ShiftScheduleType VARCHAR(50),
    FlexiShiftDuration INT DEFAULT 0,
    FlexiShiftBreakDuration INT DEFAULT 0,
    HalfDayStartFrom VARCHAR(50),
    HalfDayGraceTime INT DEFAULT 0,
    TimeGroupId INT,
    BreakPunchBeginBefore INT,
    BreakPunchEndAfter INT
);

CREATE TABLE ShiftRoster (
    ShiftRotationMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ShiftRotationMasterName VARCHAR(50),
    BeginDay DATETIME,
    EndDay DATETIME,
    SHIFTROTATIONTYPE VARCHAR(50),
    MondayShiftId INT DEFAULT 0,
    TuesdayShiftId INT DEFAULT 0,
    WednesdayShiftId INT DEFAULT 0,
    ThursdayShiftId INT DEFAULT 0,
    FridayShiftId INT DEFAULT 0,
    SaturdayShiftId INT DEFAULT 0,
    SundayShiftId INT DEFAULT 0,
    ShiftId1 INT DEFAULT 0,
    ShiftId2 INT DEFAULT 0,
    ShiftId3 INT DEFAULT 0,
    ShiftId4 INT DEFAULT 0,
    ShiftId5 INT DEFAULT 0,
    ShiftId6 INT DEFAULT 0,
    ShiftId7 INT DEFAULT 0,
    ShiftId8 INT DEFAULT 0,
    ShiftId9 INT DEFAULT 0,
    ShiftId10 INT DEFAULT 0,
    ShiftId20 INT DEFAULT 0,
    ShiftId19 INT DEFAULT 0,
    ShiftId18 INT DEFAULT 0,
    ShiftId17 INT DEFAULT 0,
    ShiftId16 INT DEFAULT 0,
    ShiftId15 INT DEFAULT 0,
    ShiftId14 INT DEFAULT 0,
    ShiftId13 INT DEFAULT 0,
    ShiftId12 INT DEFAULT 0,
    ShiftId11 INT DEFAULT 0,
    ShiftId30 INT,
    ShiftId29 INT,
    ShiftId28 INT,
    ShiftId27 INT DEFAULT 0,
    ShiftId26 INT DEFAULT 0,
    ShiftId25 INT DEFAULT 0,
    ShiftId24 INT DEFAULT 0,
    ShiftId23 INT DEFAULT 0,
    ShiftId22 INT DEFAULT 0,
    ShiftId21 INT DEFAULT 0,
    ShiftId31 INT,
    WeeklyOff1 INT DEFAULT 0,
    WeeklyOff2 INT DEFAULT 0,
    WeeklyOff1Day VARCHAR(50),
    WeeklyOff2Day VARCHAR(50),
    WeeklyOff2Occurrence VARCHAR(50)
);

CREATE TABLE ShiftRosterShifts (
    ShiftRosterShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ShiftRotationMasterId INT DEFAULT 0,
    ShiftDate DATETIME,
    ShiftId INT DEFAULT 0
);

CREATE TABLE DepartmentShifts (
    DepartmentShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DepartmentId INT DEFAULT 0,
    ShiftId INT DEFAULT 0,
    ShiftDate DATETIME,
    ShiftType VARCHAR(50),
    LastModifiedDate DATETIME
);

CREATE TABLE EmployeeShift (
    EmployeeShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    ShiftId INT DEFAULT 0,
    ShiftDate DATETIME,
    ToDate DATETIME,
    ShiftType VARCHAR(50),
    LastModifiedBy VARCHAR(50)
);

CREATE TABLE MultiShiftGroups (
    MultiShiftGroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    MultiShiftGroupSName VARCHAR(50),
    Description VARCHAR(200),
    MultiShiftGroupFName VARCHAR(50),
    ShiftIds VARCHAR(200)
);

CREATE TABLE MultiShifts (
    MultiShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    MultiShiftName VARCHAR(50),
    MultiShiftCode VARCHAR(50),
    MultiShiftBeginTime VARCHAR(50),
    MultiShiftEndTime VARCHAR(50),
    MultiShiftDuration INT DEFAULT 0,
    RecordStatus INT DEFAULT 1,
    PunchBeginDuration INT DEFAULT 0,
    PunchEndDuration INT DEFAULT 0,
    IsGraceTimeApplicable INT DEFAULT 0,
    GraceTime VARCHAR(50),
    IsPunchBeginDuration INT DEFAULT 0,
    IsPunchEndDuration INT DEFAULT 0,
    MultiShiftGroupId INT DEFAULT 0
);

CREATE TABLE MultiShiftDepartmentShift (
    MultiShiftDepartmentShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    MultiShiftId1 INT DEFAULT 0,
    MultiShiftId2 INT DEFAULT 0,
    MultiShiftId3 INT DEFAULT 0,
    MultiShiftId4 INT DEFAULT 0,
    MultiShiftId5 INT DEFAULT 0,
    MultiShiftId6 INT DEFAULT 0,
    MultiShiftId7 INT DEFAULT 0,
    MultiShiftId8 INT DEFAULT 0,
    MultiShiftId9 INT DEFAULT 0,
    DepartmentId INT DEFAULT 0,
    Shiftdate DATETIME,
    LastModifiedBy VARCHAR(50)
);

CREATE TABLE MultiShiftEmployeeShift (
    MultiShiftEmployeeShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    MultiShiftId1 INT DEFAULT 0,
    MultiShiftId2 INT DEFAULT 0,
    MultiShiftId3 INT DEFAULT 0,
    MultiShiftId4 INT DEFAULT 0,
    MultiShiftId5 INT DEFAULT 0,
    MultiShiftId6 INT DEFAULT 0,
    MultiShiftId7 INT DEFAULT 0,
    MultiShiftId8 INT DEFAULT 0,
    MultiShiftId9 INT DEFAULT 0,
    EmployeeId INT DEFAULT 0,
    Shiftdate DATETIME,
    LastModifiedBy VARCHAR(50),
    LastModifiedDate DATETIME,
    ToDate DATETIME
);

CREATE TABLE MultiShiftAttendanceLogs (
    MultiShiftAttendanceLogsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    AttendanceDate DATETIME,
    EmployeeId INT DEFAULT 0,
    MultiShiftId1 INT DEFAULT 0,
    MultiShiftId1InTime TEXT,
    MultiShiftId1InDeviceId INT,
    MultiShiftId1OutTime TEXT,
    MultiShiftId1OutDeviceId INT,
    MultiShiftId1Duration TEXT,
    MultiShiftId1LateBy TEXT,
    MultiShiftId1EarlyBy TEXT,
    MultiShiftId2 INT DEFAULT 0,
    MultiShiftId2InTime TEXT,
    MultiShiftId2InDeviceId INT,
    MultiShiftId2OutTime TEXT,
    MultiShiftId2OutDeviceId INT,
    MultiShiftId2Duration TEXT,
    MultiShiftId2LateBy TEXT,
    MultiShiftId2EarlyBy TEXT,
    MultiShiftId3 INT DEFAULT 0,
    MultiShiftId3InTime TEXT,
    MultiShiftId3InDeviceId INT,
    MultiShiftId3OutTime TEXT,
    MultiShiftId3OutDeviceId INT,
    MultiShiftId3Duration TEXT,
    MultiShiftId3LateBy TEXT,
    MultiShiftId3EarlyBy TEXT,
    MultiShiftId4 INT DEFAULT 0,
    MultiShiftId4InTime TEXT,
    MultiShiftId4InDeviceId INT,
    MultiShiftId4OutTime TEXT,
    MultiShiftId4OutDeviceId INT,
    MultiShiftId4Duration TEXT,
    MultiShiftId4LateBy TEXT,
    MultiShiftId4EarlyBy TEXT,
    MultiShiftId5 INT DEFAULT 0,
    MultiShiftId5InTime TEXT,
    MultiShiftId5InDeviceId INT,
    MultiShiftId5OutTime TEXT,
    MultiShiftId5OutDeviceId INT,
    MultiShiftId5Duration TEXT,
    MultiShiftId5LateBy TEXT,
    MultiShiftId5EarlyBy TEXT,
    MultiShiftId6 INT DEFAULT 0,
    MultiShiftId6InTime TEXT,
    MultiShiftId6InDeviceId INT,
    MultiShiftId6OutTime TEXT,
    MultiShiftId6OutDeviceId INT,
    MultiShiftId6Duration TEXT,
    MultiShiftId6LateBy TEXT,
    MultiShiftId6EarlyBy TEXT,
    MultiShiftId7 INT DEFAULT 0,
    MultiShiftId7InTime TEXT,
    MultiShiftId7InDeviceId INT,
    MultiShiftId7OutTime TEXT,
    MultiShiftId7OutDeviceId INT,
    MultiShiftId7Duration TEXT,
    MultiShiftId7LateBy TEXT,
    MultiShiftId7EarlyBy TEXT,
    MultiShiftId8 INT DEFAULT 0,
    MultiShiftId8InTime TEXT,
    MultiShiftId8InDeviceId INT,
    MultiShiftId8OutTime TEXT,
    MultiShiftId8OutDeviceId INT,
    MultiShiftId8Duration TEXT,
    MultiShiftId8LateBy TEXT,
    MultiShiftId8EarlyBy TEXT,
    MultiShiftId9 INT DEFAULT 0,
    MultiShiftId9InTime TEXT,
    MultiShiftId9InDeviceId INT,
    MultiShiftId9OutTime TEXT,
    MultiShiftId9OutDeviceId INT,
    MultiShiftId9Duration TEXT,
    MultiShiftId9LateBy TEXT,
    MultiShiftId9EarlyBy TEXT,
    IsOnLeave TEXT,
    LeaveTypeId INT DEFAULT 0,
    LeaveType TEXT,
    LeaveDuration TEXT,
    LeaveStatus TEXT,
    LeaveRemarks TEXT,
    IsonSpecialOff TEXT,
    SpecialOffType TEXT,
    SpecialOffRemark TEXT,
    SpecialOffDuration TEXT,
    WeeklyOff TEXT,
    Holiday TEXT,
    PunchRecords TEXT,
    PunchDirections TEXT,
    PunchDevicesName TEXT,
    Present TEXT,
    Absent TEXT,
    OverTime TEXT,
    OverTimeE TEXT,
    MissedOutPunch TEXT,
    MissedInPunch TEXT,
    Remarks TEXT,
    IsOnRestrictedHoliday TEXT,
    IsOnCompOff TEXT,
    ReportPunchRecords TEXT,
    MultiShift1PunchRecords TEXT,
    MultiShift2PunchRecords TEXT,
    MultiShift3PunchRecords TEXT,
    MultiShift4PunchRecords TEXT,
    MultiShift5PunchRecords TEXT,
    MultiShift6PunchRecords TEXT,
    MultiShift7PunchRecords TEXT,
    MultiShift8PunchRecords TEXT,
    MultiShift9PunchRecords TEXT,
    MultiShift1Remarks TEXT,
    MultiShift1StatusCode TEXT,
    MultiShift1DetailedStatusCode TEXT,
    MultiShift1Status TEXT,
    MultiShift1DetailedStatus TEXT,
    MultiShift2Remarks TEXT,
    MultiShift2StatusCode TEXT,
    MultiShift2DetailedStatusCode TEXT,
    MultiShift2Status TEXT,
    MultiShift2DetailedStatus TEXT,
    MultiShift3Remarks TEXT,
    MultiShift3StatusCode TEXT,
    MultiShift3DetailedStatusCode TEXT,
    MultiShift3Status TEXT,
    MultiShift3DetailedStatus TEXT,
    MultiShift4Remarks TEXT,
    MultiShift4StatusCode TEXT,
    MultiShift4DetailedStatusCode TEXT,
    MultiShift4Status TEXT,
    MultiShift4DetailedStatus TEXT,
    MultiShift5Remarks TEXT,
    MultiShift5StatusCode TEXT,
    MultiShift5DetailedStatusCode TEXT,
    MultiShift5Status TEXT,
    MultiShift5DetailedStatus TEXT,
    MultiShift6Remarks TEXT,
    MultiShift6StatusCode TEXT,
    MultiShift6DetailedStatusCode TEXT,
    MultiShift6Status TEXT,
    MultiShift6DetailedStatus TEXT,
    MultiShift7Remarks TEXT,
    MultiShift7StatusCode TEXT,
    MultiShift7DetailedStatusCode TEXT,
    MultiShift7Status TEXT,
    MultiShift7DetailedStatus TEXT,
    MultiShift8Remarks TEXT,
    MultiShift8StatusCode TEXT,
    MultiShift8DetailedStatusCode TEXT,
    MultiShift8Status TEXT,
    MultiShift8DetailedStatus TEXT,
    MultiShift9Remarks TEXT,
    MultiShift9StatusCode TEXT,
    MultiShift9DetailedStatusCode TEXT,
    MultiShift9Status TEXT,
    MultiShift9DetailedStatus TEXT
);

CREATE TABLE Employees (
    EmployeeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeName VARCHAR(50),
    EmployeeCode VARCHAR(50),
    StringCode VARCHAR(50),
    NumericCode INT DEFAULT 0,
    Gender VARCHAR(255),
    CompanyId INT DEFAULT 0,
    DepartmentId INT DEFAULT 0,
    Designation VARCHAR(255),
    CategoryId INT DEFAULT 0,
    DOJ DATETIME DEFAULT '1900-01-01',
    DOR DATETIME DEFAULT '3000-01-01',
    DOC DATETIME DEFAULT '1900-01-01',
    EmployeeCodeInDevice VARCHAR(50),
    EmployeeRFIDNumber VARCHAR(255),
    EmployementType VARCHAR(255),
    Status VARCHAR(255),
    EmployeeDevicePassword VARCHAR(50),
    EmployeeDeviceGroup VARCHAR(50),
    FatherName VARCHAR(255),
    MotherName VARCHAR(255),
    ResidentialAddress VARCHAR(255),
    PermanentAddress VARCHAR(255),
    ContactNo VARCHAR(255),
    Email VARCHAR(255),
    DOB DATETIME DEFAULT '1900-01-01',
    PlaceOfBirth VARCHAR(255),
    Nomenee1 VARCHAR(255),
    Nomenee2 VARCHAR(255),
    Remarks LONGTEXT,
    RecordStatus INT DEFAULT 1,
    C1 VARCHAR(255),
    C2 VARCHAR(255),
    C3 VARCHAR(255),
    C4 VARCHAR(255),
    C5 VARCHAR(255),
    C6 VARCHAR(255),
    C7 VARCHAR(255),
    Location VARCHAR(255),
    BLOODGROUP VARCHAR(255),
    WorkPlace VARCHAR(255),
    ExtensionNo VARCHAR(255),
    LoginName VARCHAR(255),
    LoginPassword VARCHAR(255),
    Grade VARCHAR(255),
    Team VARCHAR(255),
    IsRecieveNotification INT,
    HolidayGroup INT DEFAULT 0,
    ShiftGroupId INT DEFAULT 0,
    LastModifiedBy VARCHAR(50),
    ShiftRotationMasterId INT DEFAULT 0,
    ReportTo VARCHAR(500),
    ShiftType VARCHAR(50),
    OfficialPhone VARCHAR(50),
    OfficialMobile VARCHAR(50),
    PersonaleMailID VARCHAR(50),
    UIDNo VARCHAR(50),
    PANNo VARCHAR(50),
    VoterIdNo VARCHAR(50),
    MultiShiftGroupId INT DEFAULT 0,
    LastUpdatedOn DATETIME,
    EffectiveFrom DATETIME,
    PushNotificationId VARCHAR(50),
    IsSendApproveDeclineSMS INT,
    IsSendPushNotification INT,
    PassportExpireOn DATETIME,
    FRINExpireOn DATETIME,
    LeaveCreditFromDate DATETIME,
    AndroidDeviceIMEINo VARCHAR(50),
    IsMarkAndroidWebAttendance INT,
    BankAccountNumber VARCHAR(50),
    ModeOfPayment VARCHAR(50),
    ESINo VARCHAR(50),
    ESIDispensary VARCHAR(50),
    PFNo VARCHAR(50),
    SalaryStructureId INT,
    Nationality VARCHAR(50),
    DutiesAndResponsibilities VARCHAR(50),
    PassportNumber VARCHAR(50),
    DurationOfEmpFromDate DATETIME,
    DurationOfEmpToDate DATETIME,
    IsContractEmployeeAtt INT,
    CTakeUnlimitedLe INT,
    ISESINo TINYINT(1),
    ISPFNo TINYINT(1),
    PFNoDeptFile VARCHAR(50),
    IsRestrictPFcontri TINYINT(1),
    IsZeroPension TINYINT(1),
    IsZeroPT TINYINT(1),
    IsTDSApplicable TINYINT(1),
    WardCircle VARCHAR(50),
    IsMetro TINYINT(1),
    IsEmployerPFRestrict TINYINT(1),
    IsContractEmployee TINYINT(1),
    ISGratuity TINYINT(1),
    ReasonForLeaving VARCHAR(50),
    ResignationCode VARCHAR(2),
    SettlementDate DATETIME,
    SalaryHoldFrom DATETIME,
    IsFinalSettlementDone TINYINT(1),
    PFApplicabilityEffectiveFrom DATETIME,
    RestrictEmployeePFEffectiveFrom DATETIME,
    ZeroPensionApplicabilityEffectiveFrom DATETIME,
    ZeroPTApplicabilityFrom DATETIME,
    ESIApplicabilityEffectiveFrom DATETIME,
    RestrictEmployerPFEffectiveFrom DATETIME,
    ESIApplicabilityFirstHalf TINYINT(1),
    ESIApplicabilitySecondHalf TINYINT(1),
    ProbationCompletionDate DATETIME,
    FinalSettlementSalaryHoldFrom DATETIME,
    ExitInterviewDate DATETIME,
    ExitInterviewRemarks VARCHAR(500),
    ExitRemarks VARCHAR(50),
    ResignationSubmittedOn DATETIME,
    TentativeLeavingDate DATETIME,
    ShortFallInNotice INT,
    NoticePeriodDays INT,
    SpouseName VARCHAR(50),
    DateOfJoiningPF DATETIME,
    DateOfExitPF DATETIME,
    FinancialInstitutionId INT,
    DrivingLicenseNo VARCHAR(50),
    AadharCardNo VARCHAR(50),
    RationCardNo VARCHAR(50),
    PassportNo VARCHAR(50),
    UANNo VARCHAR(50),
    SalaryCalculateFrom DATETIME,
    ShiftPatternAssignedOn DATETIME,
    EmployeeAddedFromService INT
);

CREATE TABLE EmployeesAudit (
    EmployeeId INT DEFAULT 0,
    EmployeeName VARCHAR(50),
    EmployeeCode VARCHAR(50),
    StringCode VARCHAR(50),
    NumericCode INT DEFAULT 0,
    Gender VARCHAR(255),
    CompanyId INT DEFAULT 0,
    DepartmentId INT DEFAULT 0,
    Designation VARCHAR(255),
    CategoryId INT DEFAULT 0,
    DOJ DATETIME,
    DOR DATETIME,
    DOC DATETIME,
    EmployeeCodeInDevice VARCHAR(50),
    EmployeeRFIDNumber VARCHAR(255),
    EmployementType VARCHAR(255),
    Status VARCHAR(255),
    EmployeeDevicePassword VARCHAR(50),
    EmployeeDeviceGroup VARCHAR(50),
    FatherName VARCHAR(255),
    MotherName VARCHAR(255),
    ResidentialAddress VARCHAR(255),
    PermanentAddress VARCHAR(255),
    ContactNo VARCHAR(255),
    Email VARCHAR(255),
    DOB DATETIME,
    PlaceOfBirth VARCHAR(255),
    Nomenee1 VARCHAR(255),
    Nomenee2 VARCHAR(255),
    Remarks LONGTEXT,
    RecordStatus INT DEFAULT 1,
    C1 VARCHAR(255),
    C2 VARCHAR(255),
    C3 VARCHAR(255),
    C4 VARCHAR(255),
    C5 VARCHAR(255),
    C6 VARCHAR(255),
    C7 VARCHAR(255),
    Location VARCHAR(255),
    BLOODGROUP VARCHAR(255),
    WorkPlace VARCHAR(255),
    ExtensionNo VARCHAR(255),
    LoginName VARCHAR(255),
    LoginPassword VARCHAR(255),
    Grade VARCHAR(255),
    Team VARCHAR(255),
    IsRecieveNotification INT,
    HolidayGroup INT DEFAULT 0,
    ShiftGroupId INT DEFAULT 0,
    LastModifiedBy VARCHAR(50),
    ShiftRotationMasterId INT DEFAULT 0,
    ReportTo VARCHAR(500),
    ShiftType VARCHAR(50),
    OfficialPhone VARCHAR(50),
    OfficialMobile VARCHAR(50),
    PersonaleMailID VARCHAR(50),
    UIDNo VARCHAR(50),
    PANNo VARCHAR(50),
    VoterIdNo VARCHAR(50),
    MultiShiftGroupId INT DEFAULT 0,
    LastUpdatedOn DATETIME,
    EffectiveFrom DATETIME,
    PushNotificationId VARCHAR(50),
    IsSendApproveDeclineSMS INT,
    IsSendPushNotification INT,
    PassportExpireOn DATETIME,
    FRINExpireOn DATETIME,
    LeaveCreditFromDate DATETIME,
    AndroidDeviceIMEINo VARCHAR(50),
    IsMarkAndroidWebAttendance INT,
    BankAccountNumber VARCHAR(50),
    ModeOfPayment VARCHAR(50),
    ESINo VARCHAR(50),
    ESIDispensary VARCHAR(50),
    PFNo VARCHAR(50),
    SalaryStructureId INT,
    Nationality VARCHAR(50),
    DutiesAndResponsibilities VARCHAR(50),
    PassportNumber VARCHAR(50),
    DurationOfEmpFromDate DATETIME,
    DurationOfEmpToDate DATETIME,
    IsContractEmployeeAtt INT,
    CTakeUnlimitedLe INT,
    ISESINo TINYINT(1),
    ISPFNo TINYINT(1),
    PFNoDeptFile VARCHAR(50),
    IsRestrictPFcontri TINYINT(1),
    IsZeroPension TINYINT(1),
    IsZeroPT TINYINT(1),
    IsTDSApplicable TINYINT(1),
    WardCircle VARCHAR(50),
    IsMetro TINYINT(1),
    IsEmployerPFRestrict TINYINT(1),
    IsContractEmployee TINYINT(1),
    ISGratuity TINYINT(1),
    ReasonForLeaving VARCHAR(50),
    ResignationCode VARCHAR(2),
    SettlementDate DATETIME,
    SalaryHoldFrom DATETIME,
    IsFinalSettlementDone TINYINT(1),
    PFApplicabilityEffectiveFrom DATETIME,
    RestrictEmployeePFEffectiveFrom DATETIME,
    ZeroPensionApplicabilityEffectiveFrom DATETIME,
    ZeroPTApplicabilityFrom DATETIME,
    ESIApplicabilityEffectiveFrom DATETIME,
    RestrictEmployerPFEffectiveFrom DATETIME,
    ESIApplicabilityFirstHalf TINYINT(1),
    ESIApplicabilitySecondHalf TINYINT(1),
    ProbationCompletionDate DATETIME,
    FinalSettlementSalaryHoldFrom DATETIME,
    ExitInterviewDate DATETIME,
    ExitInterviewRemarks VARCHAR(500),
    ExitRemarks VARCHAR(50),
    ResignationSubmittedOn DATETIME,
    TentativeLeavingDate DATETIME,
    ShortFallInNotice INT,
    NoticePeriodDays INT,
    SpouseName VARCHAR(50),
    DateOfJoiningPF DATETIME,
    DateOfExitPF DATETIME,
    FinancialInstitutionId INT,
    DrivingLicenseNo VARCHAR(50),
    AadharCardNo VARCHAR(50),
    RationCardNo VARCHAR(50),
    PassportNo VARCHAR(50),
    UANNo VARCHAR(50),
    SalaryCalculateFrom DATETIME,
    ShiftPatternAssignedOn DATETIME
);

CREATE TABLE EmployeeHistory (
    EmployeeHistoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    EmployeeDetails VARCHAR(1000),
    UpdatedOn DATETIME
);

CREATE TABLE EmployeeDocuments (
    EmployeeDocumentId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    DocumentTitle VARCHAR(200),
    UploadedDate DATETIME,
    LastModifiedBy VARCHAR(50),
    Extension VARCHAR(50)
);

CREATE TABLE EmployeeFamilyMember (
    EmployeeFamilyMemberId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    IsNominated INT DEFAULT 0,
    IsDependent INT DEFAULT 0,
    IsCoveredUnderMediclaim INT DEFAULT 0,
    Name VARCHAR(255),
    DateOfBirth VARCHAR(255),
    Nationality VARCHAR(255),
    Gender VARCHAR(255),
    BloodGroup VARCHAR(255),
    Profession VARCHAR(255),
    Relationship VARCHAR(255),
    MedicalHistory VARCHAR(255)
);

CREATE TABLE EmployeeCardIssuedDetails (
    EmployeeCardIssuedDetailsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    IssueDate DATETIME,
    NoOfTime INT,
    CardNumber VARCHAR(50)
);

CREATE TABLE EmployeesBio (
    EmployeeBioId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeCodeInDevice VARCHAR(50),
    EmployeeName VARCHAR(255),
    Privilege INT,
    BioVersion VARCHAR(50),
    BioId INT,
    Bio LONGTEXT,
    BioPassword VARCHAR(50),
    CardNumber VARCHAR(50),
    DeviceId INT DEFAULT 0,
    RFIDIssuedNoOfTimes INT
);

CREATE TABLE UsersFP (
    UsersFPId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeCodeInDevice VARCHAR(255),
    BioVersion VARCHAR(50),
    FID INT,
    FingerPrint LONGTEXT,
    DeviceId INT DEFAULT 0
);

CREATE TABLE Devices (
    DeviceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DeviceFName VARCHAR(255),
    DeviceSName VARCHAR(255),
    DeviceDirection VARCHAR(50),
    SerialNumber VARCHAR(255),
    ConnectionType VARCHAR(50),
    IpAddress VARCHAR(50),
    BaudRate VARCHAR(50),
    ComPort VARCHAR(50),
    LastLogDownloadDate DATETIME,
    CommKey VARCHAR(50),
    TransactionStamp VARCHAR(50),
    LastPing DATETIME,
    DeviceType VARCHAR(50),
    OpStamp VARCHAR(50),
    DownLoadType VARCHAR(50),
    Timezone VARCHAR(50),
    DeviceLocation VARCHAR(255),
    TimeOut VARCHAR(50),
    DownloadedLogCount INT,
    IsRealTime INT DEFAULT 0,
    TransTimes VARCHAR(255),
    TransInterval VARCHAR(255),
    DeviceVendor VARCHAR(255),
    DeviceInfo VARCHAR(1000),
    TransFlag VARCHAR(50),
    MasterDeviceId INT,
    CompanyId INT DEFAULT 0,
    AdminId INT
);

CREATE TABLE DeviceCommands (
    DeviceCommandId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(255),
    DeviceCommand LONGTEXT,
    SerialNumber VARCHAR(50),
    Status VARCHAR(50),
    CreationDate VARCHAR(50),
    ExecutionDate VARCHAR(50),
    ReturnValue VARCHAR(50)
);

CREATE TABLE DeviceLogs (
    DeviceLogId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    AttenndanceMarkingType VARCHAR(50),
    DownloadDate DATETIME,
    DeviceId INT DEFAULT 0,
    UserId VARCHAR(50),
    LogDate DATETIME,
    Direction VARCHAR(10),
    AttDirection VARCHAR(10),
    AlternateAttDirection VARCHAR(10),
    StatusCode VARCHAR(10),
    WorkCode VARCHAR(10),
    Duration INT DEFAULT 0,
    Remarks VARCHAR(500),
    SMSFlag INT,
    VerificationMode VARCHAR(50),
    IsApproved INT DEFAULT 0,
    LogRecordLocation VARCHAR(500),
    ManagerRemarks VARCHAR(200),
    AttMarkAndroidIMEINo VARCHAR(50),
    Lattitude VARCHAR(50),
    Longitude VARCHAR(50)
);

CREATE TABLE AttendanceLogs (
    AttendanceLogId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    AttendanceDate DATETIME,
    EmployeeId INT DEFAULT 0,
    InTime VARCHAR(255),
    InDeviceId VARCHAR(255),
    OutTime VARCHAR(255),
    OutDeviceId VARCHAR(255),
    Duration DOUBLE DEFAULT 0,
    LateBy INT DEFAULT 0,
    EarlyBy INT DEFAULT 0,
    IsOnLeave INT DEFAULT 0,
    LeaveTypeId INT DEFAULT 0,
    LeaveType VARCHAR(50),
    LeaveDuration DOUBLE,
    LeaveStatus DOUBLE DEFAULT 0,
    LeaveRemarks VARCHAR(4000),
    IsonSpecialOff INT DEFAULT 0,
    SpecialOffType VARCHAR(255),
    SpecialOffRemark VARCHAR(4000),
    SpecialOffDuration INT,
    WeeklyOff INT DEFAULT 0,
    Holiday INT DEFAULT 0,
    PunchRecords LONGTEXT,
    PunchDirections LONGTEXT,
    PunchDevicesName LONGTEXT,
    ShiftId INT DEFAULT 0,
    Present DOUBLE DEFAULT 0,
    Absent DOUBLE DEFAULT 0,
    DailyLateLOP DOUBLE,
    DailyEarlyLOP DOUBLE,
    DetailedStatus VARCHAR(500),
    Status VARCHAR(255),
    DetailedStatusCode VARCHAR(500),
    StatusCode VARCHAR(255),
    P1Status VARCHAR(255),
    P2Status VARCHAR(255),
    P3Status VARCHAR(255),
    OverTime INT DEFAULT 0,
    OverTimeE INT DEFAULT 0,
    MissedOutPunch INT DEFAULT 0,
    MissedInPunch INT DEFAULT 0,
    Remarks VARCHAR(4000),
    IsOnRestrictedHoliday INT DEFAULT 0,
    IsOnCompOff INT DEFAULT 0,
    IsPartialDay INT DEFAULT 0,
    ReportPunchRecords LONGTEXT,
    SMSFlag INT,
    CompOff DOUBLE,
    EarlyByAdjustment INT,
    LateByAdjustment INT,
    ApplicableSession VARCHAR(50),
    LateComEarlygoingAdjustment INT,
    IsOverTimeOverride INT,
    IsPreverseOverTimeOverride INT,
    TotalDuration INT DEFAULT 0,
    OverTime1 INT,
    OverTime2 INT,
    BeginTime VARCHAR(50),
    EndTime VARCHAR(50),
    TotalDurationInHHMM VARCHAR(50),
    DeductedBreakDuration INT,
    LateGoingInHHMM VARCHAR(50),
    EarlyComingInHHMM VARCHAR(50),
    ShiftDuration INT DEFAULT 0
);

CREATE TABLE EmployeeAttendanceEntry (
    EmployeeAttendanceEntryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    AttendanceDate DATETIME,
    IsRecalRequired INT
);

CREATE TABLE PreserveEmployeeAttendance (
    PreserveEmployeeAttendanceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    AttendanceDate DATETIME,
    EmployeeId INT DEFAULT 0,
    Remarks VARCHAR(500)
);

CREATE TABLE MessageLogs (
    MessageLogId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DownloadDate DATETIME,
    EmployeeCode VARCHAR(50),
    MessageText VARCHAR(500),
    Status VARCHAR(500),
    IsSuccess INT,
    LogDate VARCHAR(50),
    SMSLogMobileNumber VARCHAR(50)
);

CREATE TABLE EmployeeNoPunchSMSDetails (
    EmployeeId INT DEFAULT 0,
    LogDate DATETIME,
    SMSFlag INT
);

CREATE TABLE LeaveTypes (
    LeaveTypeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    LeaveTypeName VARCHAR(255),
    LeaveTypeCode VARCHAR(255),
    CarryForwardLimit DOUBLE DEFAULT 0,
    Gender VARCHAR(255),
    YearlyLimit DOUBLE DEFAULT 0,
    Description VARCHAR(255),
    IsAllowNegativeBalance INT DEFAULT 0,
    RecordStatus INT DEFAULT 1,
    AllotOnMonthDay VARCHAR(50),
    AllotmentType VARCHAR(50),
    IsLeaveEncashment INT,
    LeaveEncashmentMinBalance DOUBLE,
    IsLossOfPay INT DEFAULT 0,
    AllotFrom VARCHAR(50),
    AllotAfterDaysEmployment INT,
    IncreaseLeaveBy DOUBLE DEFAULT 0,
    EmploymentCompleted INT DEFAULT 0,
    AvailFrom VARCHAR(50),
    AvailAfterDaysEmployment INT,
    LastLeaveCreditedOn DATETIME,
    LeaveTypeEffFrom VARCHAR(50),
    GraceDaysForConfirmation INT,
    GraceDaysEmploymentCompleted INT,
    MaxTakePerMonth DECIMAL(10,2),
    IsProrated INT,
    LeaveSubCategories VARCHAR(500)
);

CREATE TABLE LeaveTypeHistory (
    LeaveTypeHistoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    LeaveTypeId INT DEFAULT 0,
    LeaveTypeDetails VARCHAR(1000),
    UpdatedOn DATETIME
);

CREATE TABLE LeaveAllotmentByCategoryId (
    CategoryId INT DEFAULT 0,
    LeaveTypeId INT DEFAULT 0,
    IsLeaveEncashment INT,
    LeaveEncashmentMinBalance DOUBLE,
    IsLossOfPay INT DEFAULT 0,
    AllotAfterDaysEmployment INT,
    IncreaseLeaveBy DOUBLE DEFAULT 0,
    EmploymentCompleted INT DEFAULT 0,
    YearlyLimit INT DEFAULT 0,
    CarryForwardLimit INT DEFAULT 0
);

CREATE TABLE EmployeesLeavesBalance (
    EmployeeLeaveBalanceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    LeaveTypeId INT DEFAULT 0,
    LeaveBalance DOUBLE,
    LeaveYear INT,
    LeaveLapse INT,
    IsLeaveCarryForwarded INT
);

CREATE TABLE EmployeeLeaveEntries (
    EmployeeLeaveEntryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    LeaveTypeId INT DEFAULT 0,
    LeaveDate DATETIME,
    ToDate DATETIME,
    LeaveDuration INT,
    LeaveStatus VARCHAR(50),
    IsApproved INT DEFAULT 0,
    ApprovedBy VARCHAR(50),
    Remarks VARCHAR(255),
    LastModifiedBy VARCHAR(50),
    Reason VARCHAR(500),
    ContactNumber VARCHAR(50),
    LastModifiedDate DATETIME,
    ApplicableSession VARCHAR(50),
    LeaveApplicationStatus VARCHAR(50),
    AppliedDate DATETIME,
    ApprovedDeclinedDate DATETIME,
    ManagerRemarks VARCHAR(250),
    IsAutoDeduct INT,
    LeaveSubCategory VARCHAR(500)
);

CREATE TABLE EmployeeLeaveEntryApprovals (
    EmployeeLeaveEntryApprovalId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    LeaveFromDate DATETIME,
    LeaveToDate DATETIME,
    EmployeeId INT DEFAULT 0,
    RoleGroupId INT DEFAULT 0,
    LeaveTypeId INT DEFAULT 0,
    IsApproved INT DEFAULT 0,
    ToDate DATETIME
);

CREATE TABLE EmployeeLeaveCreditHistory (
    EmployeeLeaveCreditHistoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    LeaveTypeId INT DEFAULT 0,
    CreditedDate DATETIME,
    CreditedCycle DATETIME,
    Credited DOUBLE DEFAULT 0
);

CREATE TABLE EmployeeLeaveManualEntry (
    EmployeeLeaveManualEntryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    LeaveTypeId INT DEFAULT 0,
    CreditedDate DATETIME,
    CreditedCycle DATETIME,
    Credited DOUBLE DEFAULT 0,
    Remarks VARCHAR(100)
);

CREATE TABLE EmpAutoLeaveAllotHistory (
    EmpAutoLeaveAllotHistoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    LeaveTypeId INT DEFAULT 0,
    AutoAllotedOn DATETIME
);

CREATE TABLE OveEmpLeavesBalance (
    OveEmpLeavesBalanceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CreditedCycle DATETIME,
    EmployeeId INT DEFAULT 0,
    LeaveTypeId INT DEFAULT 0,
    LeaveBalance DOUBLE,
    Remarks VARCHAR(300)
);

CREATE TABLE EmployeeSpecialEntries (
    EmployeeSpecialEntryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    SpecialEntryDate DATETIME,
    ToDate DATETIME,
    BeginTime VARCHAR(50),
    EndTime VARCHAR(50),
    Duration INT DEFAULT 0,
    IsApproved INT DEFAULT 0,
    ApprovedBy VARCHAR(50),
    Remarks VARCHAR(255),
    LastModifiedBy VARCHAR(50),
    LastModifiedDate DATETIME,
    ApplicableSession VARCHAR(50),
    ODApplicationStatus VARCHAR(50),
    AppliedDate DATETIME,
    ApprovedDeclinedDate DATETIME,
    ManagerRemarks VARCHAR(250),
    OutDoorType VARCHAR(250)
);

CREATE TABLE EmployeeOutDoorEntryApprovals (
    EmployeOutDoorEntryApprovalId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ODBeginDateTime DATETIME,
    ODEndDateTime DATETIME,
    EmployeeId INT DEFAULT 0,
    RoleGroupId INT DEFAULT 0,
    IsApproved INT DEFAULT 0
);

CREATE TABLE EmployeeAttRegularizeEntryApprovals (
    EmployeeAttRegularizeEntryApprovalId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    AttLogDate DATETIME,
    EmployeeId INT DEFAULT 0,
    RoleGroupId INT DEFAULT 0,
    IsApproved INT DEFAULT 0
);

CREATE TABLE EmployeeCompOffBroker (
    EmployeeCompOffBrokerId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    CompOffDate DATETIME
);

CREATE TABLE EmployeeCompOffRequest (
    EmployeeCompOffRequestId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    WOP_HPDate DATETIME,
    Reason VARCHAR(500),
    Remarks VARCHAR(500),
    IsApproved INT DEFAULT 0,
    ApprovedBy VARCHAR(50),
    LastModifiedBy VARCHAR(50)
);

CREATE TABLE JobTitles (
    JobTitleId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    JobTitleName VARCHAR(50),
    Description VARCHAR(500)
);

CREATE TABLE Vacancies (
    VacancyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    JobTitleId INT DEFAULT 0,
    VacancyName VARCHAR(50),
    HiringManagerId INT DEFAULT 0,
    NumberOfPosition INT DEFAULT 0,
    Description VARCHAR(500),
    IsActive INT DEFAULT 0
);

CREATE TABLE Candidates (
    CandidateId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    VacancyId INT DEFAULT 0,
    CandidateStatus VARCHAR(50),
    CandidateName VARCHAR(50),
    Address VARCHAR(500),
    City VARCHAR(50),
    State VARCHAR(50),
    ZipCode VARCHAR(50),
    Country VARCHAR(50),
    MobileNumber VARCHAR(50),
    eMail VARCHAR(50),
    Keywords VARCHAR(500),
    Comment VARCHAR(500),
    DateOfApplication DATETIME,
    MaritialStatus VARCHAR(50)
);

CREATE TABLE Customers (
    CustomerId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CustomerName VARCHAR(50),
    Description VARCHAR(500)
);

CREATE TABLE Projects (
    ProjectId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CustomerId INT DEFAULT 0,
    ProjectName VARCHAR(50),
    ProjectAdminId INT DEFAULT 0,
    Description VARCHAR(500)
);

CREATE TABLE ProjectActivity (
    ProjectActivityId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ProjectId INT DEFAULT 0,
    ActivityName VARCHAR(50),
    Description VARCHAR(500)
);

CREATE TABLE EmployeesTimeSheet (
    EmployeesTimeSheetId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    StartDate DATETIME,
    EndDate DATETIME
);

CREATE TABLE TimeSheetHours (
    TimeSheetHoursId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeesTimeSheetId INT,
    ProjectId INT DEFAULT 0,
    ProjectActivityId INT,
    MondayHour INT,
    TuesdayHour INT,
    WednesdayHour INT,
    ThursdayHour INT,
    FridayHour INT,
    SaturdayHour INT,
    SundayHour INT
);

CREATE TABLE Training (
    TrainingId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CourseName VARCHAR(50),
    CompanyId INT DEFAULT 0,
    DateSchedule DATETIME,
    CoordinatorId INT DEFAULT 0,
    Status VARCHAR(50),
    TrainingTime VARCHAR(50),
    Location VARCHAR(50),
    Description VARCHAR(500)
);

CREATE TABLE EmployeeTraining (
    EmployeeTrainingId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    TrainingId INT DEFAULT 0,
    EmployeeId INT DEFAULT 0,
    Status VARCHAR(50)
);

CREATE TABLE Canteen_Item (
    StatusId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    StatusCode VARCHAR(50),
    StatusName VARCHAR(255),
    EmployeeContribution DOUBLE DEFAULT 0,
    EmployeerContribution DOUBLE DEFAULT 0,
    Description VARCHAR(255)
);

CREATE TABLE CanteenTimings (
    CanteemTimingId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    StatusId INT DEFAULT 0,
    CanteenTimingName VARCHAR(255),
    CanteenTimingShortName VARCHAR(50),
    BeginTime VARCHAR(50),
    EndTime VARCHAR(50)
);

CREATE TABLE DocumentTemplate (
    DocumentTemplateId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    TemplateText LONGTEXT,
    TemplateName VARCHAR(50)
);

CREATE TABLE AuditLogDetails (
    AuditLogDetailId INT NOT NULL AUTO_INCREMENT PRIMARY KEY
);

CREATE TABLE ClientIssues (
    ClientIssueId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    AssigneName VARCHAR(255),
    AssigneeContactNo VARCHAR(50),
    OpenTime DATETIME,
    Status VARCHAR(50),
    ActivationCode VARCHAR(255),
    Description LONGTEXT,
    AttachedFile LONGBLOB
);

CREATE TABLE PRoll_Month (
    PayrollMonthId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PayrollMonth DATETIME,
    PayrollBeginDate DATETIME,
    PayrollEndDate DATETIME,
    SalaryCalendayDays DECIMAL(5,2) DEFAULT 0,
    IsAttendanceLocked TINYINT(1) DEFAULT 0,
    LastPayrollProcessOn DATETIME
);

CREATE TABLE PRoll_DailyLOPSettings (
    DailyLOPSettingsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IsDailyLateEarlySettings INT DEFAULT 0,
    LateDuration1Min INT DEFAULT 0,
    LateDuration1Max DOUBLE DEFAULT 0,
    LateDuration1DeductionPer DOUBLE DEFAULT 0,
    LateDuration2Min INT DEFAULT 0,
    LateDuration2Max DOUBLE DEFAULT 0,
    LateDuration2DeductionPer DOUBLE DEFAULT 0,
    LateDuration3Min INT DEFAULT 0,
    LateDuration3Max DOUBLE DEFAULT 0,
    LateDuration3DeductionPer DOUBLE DEFAULT 0,
    LateDuration4Min INT DEFAULT 0,
    LateDuration4Max DOUBLE DEFAULT 0,
    LateDuration4DeductionPer DOUBLE DEFAULT 0,
    EarlyDuration1Min INT DEFAULT 0,
    EarlyDuration1Max DOUBLE DEFAULT 0,
    EarlyDuration1DeductionPer DOUBLE DEFAULT 0,
    EarlyDuration2Min INT DEFAULT 0,
    EarlyDuration2Max DOUBLE DEFAULT 0,
    EarlyDuration2DeductionPer DOUBLE DEFAULT 0,
    EarlyDuration3Min INT DEFAULT 0,
    EarlyDuration3Max DOUBLE DEFAULT 0,
    EarlyDuration3DeductionPer DOUBLE DEFAULT 0,
    EarlyDuration4Min INT DEFAULT 0,
    EarlyDuration4Max DOUBLE DEFAULT 0,
    EarlyDuration4DeductionPer DOUBLE DEFAULT 0,
    SalaryHeadIds VARCHAR(500),
    CategoryId INT DEFAULT 0
);

CREATE TABLE PRoll_WeeklySettings (
    IsWeekly INT DEFAULT 0,
    FirstWeekMinDuration INT DEFAULT 0,
    FirstWeekMaxDuration INT DEFAULT 0,
    FirstWeekLOPDays INT DEFAULT 0,
    FirstWeekConsiderWeeklyOffHolidayWork INT DEFAULT 0,
    SecondWeekMinDuration INT DEFAULT 0,
    SecondWeekMaxDuration INT DEFAULT 0,
    SecondWeekLOPDays INT DEFAULT 0,
    SecondWeekConsiderWeeklyOffHolidayWork INT DEFAULT 0,
    ThirdWeekMinDuration INT DEFAULT 0,
    ThirdWeekMaxDuration INT DEFAULT 0,
    ThirdWeekLOPDays INT DEFAULT 0,
    ThirdWeekConsiderWeeklyOffHolidayWork INT DEFAULT 0,
    FourthWeekMinDuration INT DEFAULT 0,
    FourthWeekMaxDuration INT DEFAULT 0,
    FourthWeekLOPDays INT DEFAULT 0,
    FourthWeekConsiderWeeklyOffHolidayWork INT DEFAULT 0,
    FifthWeekMinDuration INT DEFAULT 0,
    FifthWeekMaxDuration INT DEFAULT 0,
    FifthWeekLOPDays INT DEFAULT 0,
    FifthWeekConsiderWeeklyOffHolidayWork INT DEFAULT 0
);

CREATE TABLE PRoll_EmployeeFinalSettlementDetails (
    EmployeeFinalSettlementDetailsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId INT DEFAULT 0,
    SettlementDoneOn DATETIME
);

CREATE TABLE PRoll_ExpenseCategory (
    ExpenseCategoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ExpenseName VARCHAR(255)
);

CREATE TABLE PRoll_ExpenseSubCategory (
    ExpenseSubCategoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ExpenseCategoryId INT,
    ExpenseSubCategory VARCHAR(255)
);

CREATE TABLE PRoll_LTABlockYears (
    LTABlockId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    BlockFromYear INT,
    BlockToYear INT
);

CREATE TABLE PRoll_ModeOfPayment (
    ModeOfPayment VARCHAR(255)
);

CREATE TABLE PRoll_ReasonForLeaving (
    ResignationCode VARCHAR(50),
    ResignationReason VARCHAR(255)
);

CREATE TABLE PRoll_SalaryHeads (
    SalaryHeadId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SalaryHeadName VARCHAR(255)
);

INSERT INTO MasterSettings (Version, LiecenceKey, TrialDate, PayrollVersion, PyrollLicenseKey, IsAlphaNumericEmployeeCode, IsDeviceCodeSame, IsFixedShift, ShiftBeginTime, ShiftEndTime, AttendanceYearStartOn, PunchBeginDuration, MinDiffBetweenTwoPunch, IsAutoShift, CalcAutoShiftAsPer, OptionalHolidayType, RestrictedHolidayLimit, ODAppliedBeforeDays, IsLockAttendance, AttendanceLockOn, QuarterDayLeaveDuration, DefaultGroupByReports, IsBiometricAttendance, WEBURL, IsUsePushDataCollectorService, IsBackgroundLeaveRunning, IsSendRealTimeMail, DailyCustomizeReport1Name, DailyCustomizeReport2Name, DailyCustomizeReport3Name, MonthlyCustomizeReport1Name, MonthlyCustomizeReport2Name, MonthlyCustomizeReport3Name, IsNewUserInDefault, IsSingleAttTable, LastLeaveRunOn, NotPresentDays, LeaveCreditDay, Length)
VALUES ('Pelvalio Smart Office Suite 8.1', '', '', 'SmartOffice Payroll 7.0', '', 0, 1, 0, '09:00', '18:00', CONCAT(YEAR(NOW()), '-01-01'), 240, 1, 0, 'ShiftBeginTime', 'RestrictedHoliday', 5, 365, 0, 1, 420, 'Department Wise', 1, 'http://localhost:81', 0, 0, 1, 'DailyCustomizeReport1', 'DailyCustomizeReport2', 'DailyCustomizeReport3', 'MonthlyCustomizeReport1', 'MonthlyCustomizeReport2', 'MonthlyCustomizeReport3', 1, 0, '1900-01-01', 30, 1, '0');

INSERT INTO SMSSettings (IsSMSRequired, UserName, SMSPassword, SenderId, AppStatus, IsAllInOutPunches, SMSURL, FirstInText, LastOutText, AllInOutText, NoPunchesText, PresentText, AbsentText, SuccessStatusValue)
VALUES (0, '', '', '', '0', 0, '', '', '', '', '', '', '', '');

INSERT INTO MailDetails (email, SMTPHost, Port, SMTPUserName, SMTPPassword, EnableSSL) VALUES ('', '', '25', '', '', 0);

INSERT INTO DeviceSettings (IsAutoDownLoading, IsAutoClearLogs, IsDownLoadingFromBegining, DownloadInterval, CheckedDeviceIds, IsParallelDatabaseDownload) VALUES (0, 0, 0, 30, '', 0);

INSERT INTO WebSMSSettings (IsAllInOut, AllInOutStatus, AllInOutLastRun, IsPresent, PresentScheduleTime, PresentCurrentStatus, PresentLastRun, IsAbsent, AbsentScheduleTime, AbsentCurrentStatus, AbsenttLastRun)
VALUES (0, 'Not Running', '1900-01-01 00:00', 0, '00:00', 'Not Running', '1900-01-01 00:00', 0, '00:00', 'Not Running', '1900-01-01 00:00');

INSERT INTO ExcludeSMSDays (IsFirstIn, IsLastOut, IsAllInOut, IsNoPunch, IsPresent, IsAbsent, ExcludeDays) VALUES (0, 0, 0, 0, 0, 0, '');

INSERT INTO CustomizeFormatSettings (IsEtimeTrackLiteFormat, DataField1, DataField2, DataField3, DataField4, DataField5, DataField6, DataField7, DataField8, DataField9, DataField1Header, DataField2Header, DataField3Header, DataField4Header, DataField5Header, DataField6Header, DataField7Header, DataField8Header, DataField9Header, DataField1Format, DataField2Format, DataField3Format, DataField4Format, DataField5Format, DataField6Format, DataField7Format, DataField8Format, DataField9Format, DataField1PrefixText, DataField2PrefixText, DataField3PrefixText, DataField4PrefixText, DataField5PrefixText, DataField6PrefixText, DataField7PrefixText, DataField8PrefixText, DataField9PrefixText, InText, OutText, BreakInText, BreakOutText, ShowHeader, FileNameFormat, IsPrefix, PrefixText, FileExtension, FieldSeparator, CreateFileLastDownload, EmpCodeSuffixText, EmpDCodeSuffixText)
VALUES (0, 'EmployeeCode', 'LogDate', 'LogDate', 'Direction', 'None', 'None', 'None', 'None', 'None', 'EmployeeCode', 'LogDate', 'Direction', 'None', 'None', 'None', 'None', 'None', 'None', '8', 'yyyyMMdd', 'HH:mm:ss', '0', '0', '0', '0', '0', '0', '', '', '', '', '', '', '', '', '', ',,P10', ',,P20', '2', '3', 1, 'yyyyMMdd', 0, 'e', 'csv', 'Tab', 0, '', '');

INSERT INTO ParallelDatabaseExportDetails (IsParallelDatabaseExport, DatabaseType, Authentication, DatabaseServer, DatabaseName, UserName, DatabasePassword, ServiceName, PortNumber, FilePath, DeviceIdPrefixLength, DeviceIdPrefixText, IsEmpDeviceCodeUnique, IsEmpCodeUnique, IsLogDateUnique, IsLogTimeUnique, IsLogDateTimeUnique, IsRFIDUnique, IsRFIDNoWithIssueNoUnique, EmpCodeFieldName, IsEmpCodePrefixText, EmpCodePrefixLength, EmpCodePrefixText)
VALUES (0, 'SQL Server', 'Windows Autentication', 'LocalHost', '', 'pelvalio', 'pelvalio', 'XE', '1521', '', 1, '', 0, 0, 0, 0, 0, 0, 0, '', 0, 1, '');

INSERT INTO DataCollectorService (IsExportLogs, IsCollectDeviceLogs, DeviceLogsInterval, IsFTPUpload, IsProxyEnable, IsPrefix, CreateFileLastDownload, CheckedDeviceIds, IsDownloadOnCloud, IsCaptureLogs, CheckMisedLogsDays) VALUES (0, 1, '30', 0, 0, 0, 0, '', 0, 0, 3);

INSERT INTO FetchControllerLogs (DatabaseType, Authentication, DatabaseServer, DatabaseName, UserName, DatabasePassword, PortNumber) VALUES ('SQL Server', 'Windows Autentication', 'LocalHost', 'SmartOffice', '', 'SmartOffice', '1521');

INSERT INTO CustomizeReport (Group1, Group2, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9, Field10, Field11, Field12, Field13, Field14, Field15, Field16, Field17, Field18, Field19, Field20, Field21, Field22, Field23, Field24, Field25, Field26, Field27, Field28, Field29, Field30, Field31)
VALUES ('AttendanceDate', 'DepartmentSName', 'false$AttendanceDate$Attendance Date', 'false$EmployeeCode$Employee Code', 'false$EmployeeName$Employee Name', 'false$DepartmentSName$Department', 'false$Designation$Designation', 'false$DOJ$DOJ', 'false$DOR$DOR', 'false$EmployementType$EmployementType', 'false$Location$Location', 'false$Grade$Grade', 'false$Team$Team', 'false$ShiftName$Shift Name', 'false$ShiftCode$Shift Code', 'false$BeginTime$Begin Time', 'false$EndTime$End Time', 'false$InTime$In Time', 'false$OutTime$Out Time', 'false$Duration$Duration', 'false$LateBy$LateBy', 'false$EarlyBy$EarlyBy', 'false$LeaveType$LeaveType', 'false$LeaveStatus$Leave Status', 'false$LeaveRemarks$Leave Remarks', 'false$IsonSpecialOff$IsonSpecialOff', 'false$PunchRecords$Punch Records', 'false$P1Status$P1Status', 'false$P2Status$P2Status', 'false$P3Status$P3Status', 'false$OverTime$Over Time', 'false$Status$Status', 'false$StatusCode$StatusCode');

INSERT INTO ExcelAttendanceLogs_Report (Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9, Field10, Field11, Field12, Field13, Field14, Field15, Field16, Field17, Field18, Field19, Field20, Field21, Field22, Field23, Field24, Field25, Field26, Field27, Field28, Field29, Field30, Field31, Field32, Field33, Field34, Field35, Field36, Field37, Field38)
VALUES ('false$SerialNumber$Sl No', 'True$AttendanceDate$Attendance Date', 'True$EmployeeCode$Employee Code', 'True$EmployeeName$Employee Name', 'True$DepartmentSName$Department', 'false$Designation$Designation', 'false$DOJ$DOJ', 'false$DOR$DOR', 'false$EmployementType$EmployementType', 'false$Location$Location', 'false$Grade$Grade', 'false$Team$Team', 'false$ShiftName$Shift Name', 'True$ShiftCode$Shift Code', 'True$BeginTime$Begin Time', 'True$EndTime$End Time', 'True$InTime$In Time', 'True$OutTime$Out Time', 'True$Duration$Duration', 'True$LateBy$LateBy', 'True$EarlyBy$EarlyBy', 'false$LeaveType$LeaveType', 'false$LeaveStatus$Leave Status', 'false$LeaveRemarks$Leave Remarks', 'false$IsonSpecialOff$IsonSpecialOff', 'false$PunchRecords$Punch Records', 'false$P1Status$P1Status', 'false$P2Status$P2Status', 'false$P3Status$P3Status', 'True$OverTime$Over Time', 'True$AttStatus$Att Status', 'True$StatusCode$Status Code', 'false$EarlyIN$Early IN', 'True$EmployeeCodeInDevice$Employee Device Code', 'True$UIDNo$UID No', 'True$PANNo$PAN No', 'True$VoterIdNo$Voter IdNo', '');

INSERT INTO ExcelDeviceLogs_Report (Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9, Field10, Field11)
VALUES ('True$SerialNumber$Sl No$$', 'True$DownloadDate$Download Date$$', 'True$EmployeeCode$Employee Code$$', 'True$EmployeeName$Employee Name$$', 'True$DeviceSName$Device$$', 'True$LogDate$LogDate$$', 'True$AttDirection$AttDirection$$', 'false$WorkCode$WorkCode$$', 'false$VerificationMode$VerificationMode$$', 'False$LogDate$LogDateTime$$', 'False$LogDate$LogTime');

INSERT INTO Companies (CompanyId, CompanyFName, CompanySName, CompanyAddress, CompanyeMail, CompanyWebsite, CompanyIsVisible, RecordStatus, IsMetro, IsAutoGenerateEmpCode) VALUES (1, 'Default Company', 'Default', '', '', '', 1, 1, 0, 0);

INSERT INTO Departments (DepartmentId, DepartmentFName, DepartmentSName, Description, RecordStatus) VALUES (1, 'Default Department', 'Default', '', 1);

INSERT INTO Categories (CategoryId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsCHalfForLessD_P, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsBothMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, RecordStatus, ForSinglePunch, ConsiderWP_HPInOT,
 IsCalculateHalfCompOff, IsCalculateNoCompOff, CalculateHalfCompOffMins, CalculateNoCompOffMins, FlexiShiftId, IsAdjustLateComWithEarly, AdjustLateComWithEarlyDays, IsDeductCon_Le_Ab_LateByDays, IsDeduct_Le_Ab_LateByMins, IsDeduct_Le_Ab_EarlByMins, IsPerformSameConsecutiveLate, IsDeductContiLateLeave, IsDeductLateByLeave, IsDeductEarlyByLeave, LateEarlyRecurringType, IsDeductCon_Le_Ab_EarlyByDays, IsMarkConEarly, AbsentTypeConEarly, ConEarlyDay, IsDeductContiEarlyLeave, DeductContiEarlyLeaveDay, DeductContiEarlyLeaveType1, DeductContiEarlyLeaveType2, DeductContiEarlyLeaveType3, DeductContiEarlyLeaveEarlyFor, IsPerformSameConsecutiveEarly, IsContiLateByWithEarlyBy, IsDeductBreakDuInOTWOHP, TotalDurationFormula, WorkDurationFormula, IsCalLateEarlyForAbsent, IsMarkWOPHOP, IsMarkWOAHOAforLDur, IsSetMissedPunchStatus, IsSetMEStatus, IsCheckTillLastOut, IsConMissPunchInPrAb, IsCheckMissPunchForAll)
VALUES (1, 'Default', 'Default', 'Total Duration - Shift Hours', 10, 0, 20, 1, 10, 20, 0, 0, 'Saturday', 0, 'Sunday', '1,2,3,4,5,', 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'Half Day', 3, 0, 0, 0, 0, 1, 'In punch + 1 mins', 0,
 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'Daily Basis', 0, 0, 'Full Day', 1, 0, 'Full Day', 0, 0, 0, 1, 0, 0, 0, 'WorkDuration+OT', 'Within Shift Worked Duration', 0, 1, 1, 0, 0, 0, 1, 1);

INSERT INTO Devices (DeviceId, DeviceFName, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, DeviceType, DeviceLocation, CompanyId) VALUES
(1, 'Leave Entry', 'LE', '', '', '', '', '', 0),
(2, 'Out Door Entry', 'OD', '', '', '', '', '', 0),
(3, 'No Device', 'NA', '', '', '', '', '', 0),
(4, 'System Entry', 'SE', '', '', '', '', '', 0),
(5, 'Manual Entry', 'ME', '', '', '', '', '', 0);

INSERT INTO Shifts (ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break1Duration, Break2, Break2Duration, ShiftDuration, ShiftType, IsPunchBeginDuration, PunchBeginDuration, IsPunchEndDuration, PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, RecordStatus, IsMarkHalfDayTime, HalfDayDays, MarkHalfDayTime, IsFlexiShiftEndNextDay, FlexiShiftNextDayEndTime, IsPartialDay2Applicable, PartialDay2, HalfDay2Days, ShiftScheduleType, FlexiShiftDuration, FlexiShiftBreakDuration, HalfDayStartFrom, HalfDayGraceTime) VALUES
(1, 'Weekly Off', 'WO', '00:00', '00:00', 0, 0, 0, 0, 0, '', 0, 0, 0, 0, 0, 0, 0, 1, 0, '1,2,3,4,5,', '11:00', 0, '00:00', 0, '', '', 'Static', 0, 0, '14:30', 0),
(2, 'General Shift', 'GS', '09:00', '18:00', 0, 0, 0, 0, 540, '', 0, 0, 0, 0, 0, 0, 0, 1, 0, '1,2,3,4,5,', '11:00', 0, '00:00', 0, '', '', 'Static', 0, 0, '14:30', 0),
(3, 'No Shift', 'NS', '00:00', '00:00', 0, 0, 0, 0, 0, '', 0, 0, 0, 0, 0, 0, 0, 1, 0, '1,2,3,4,5,', '11:00', 0, '00:00', 0, '', '', 'Static', 0, 0, '14:30', 0),
(4, 'Holiday', 'H', '00:00', '00:00', 0, 0, 0, 0, 0, '', 0, 0, 0, 0, 0, 0, 0, 1, 0, '1,2,3,4,5,', '11:00', 0, '00:00', 0, '', '', 'Static', 0, 0, '14:30', 0),
(5, 'General Shift', 'G', '09:00', '18:00', 0, 0, 0, 0, 540, '', 0, 0, 0, 0, 0, 0, 0, 1, 0, '1,2,3,4,5,', '11:00', 0, '00:00', 0, '', '', 'Static', 0, 0, '14:30', 0);

INSERT INTO MultiShifts (MultiShiftId, MultiShiftName, MultiShiftCode, MultiShiftBeginTime, MultiShiftEndTime, MultiShiftDuration, RecordStatus, PunchBeginDuration, PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPunchBeginDuration, IsPunchEndDuration) VALUES
(1, 'No Shift', 'NS', '00:00', '00:00', 0, 1, 0, 0, 0, '0', 0, 0),
(2, 'Weekly Off', 'WO', '00:00', '00:00', 0, 1, 0, 0, 0, '0', 0, 0),
(3, 'Holiday', 'H', '00:00', '00:00', 0, 1, 0, 0, 0, '0', 0, 0);

INSERT INTO LeaveTypes (LeaveTypeId, LeaveTypeName, LeaveTypeCode, CarryForwardLimit, Gender, YearlyLimit, Description, IsAllowNegativeBalance, RecordStatus, AllotOnMonthDay, AllotmentType, IsLeaveEncashment, LeaveEncashmentMinBalance, IsLossOfPay, AllotFrom, AllotAfterDaysEmployment, IncreaseLeaveBy, EmploymentCompleted, AvailFrom, AvailAfterDaysEmployment, LastLeaveCreditedOn, LeaveTypeEffFrom, IsProrated) VALUES
(1, 'Restricted Holiday', 'RHO', 0, 'All', 5, '', 0, 1, '1', 'Yearly', 0, 0, 0, 'JoiningDate', 0, 0, 0, 'JoiningDate', 0, CONCAT(YEAR(NOW()), '-01-01'), CONCAT(YEAR(NOW()), '-01-01'), 0),
(2, 'Comp Off', 'COFF', 0, 'All', 0, '', 0, 1, '1', 'Yearly', 0, 0, 0, 'JoiningDate', 0, 0, 0, 'JoiningDate', 0, CONCAT(YEAR(NOW()), '-01-01'), CONCAT(YEAR(NOW()), '-01-01'), 0),
(3, 'Casual Leave', 'CL', 0, 'All', 0, '', 0, 1, '1', 'Yearly', 0, 0, 0, 'JoiningDate', 0, 0, 0, 'JoiningDate', 0, CONCAT(YEAR(NOW()), '-01-01'), CONCAT(YEAR(NOW()), '-01-01'), 0),
(4, 'Privilege Leave', 'PL', 0, 'All', 0, '', 0, 1, '1', 'Yearly', 0, 0, 0, 'JoiningDate', 0, 0, 0, 'JoiningDate', 0, CONCAT(YEAR(NOW()), '-01-01'), CONCAT(YEAR(NOW()), '-01-01'), 0),
(5, 'Sick Leave', 'SL', 0, 'All', 0, '', 0, 1, '1', 'Yearly', 0, 0, 0, 'JoiningDate', 0, 0, 0, 'JoiningDate', 0, CONCAT(YEAR(NOW()), '-01-01'), CONCAT(YEAR(NOW()), '-01-01'), 0);

INSERT INTO EmploymentStatus (Status) VALUES ('Working'), ('Resigned');

INSERT INTO SystemUsers (UserId, LoginName, LoginPassword, IsAdmin, RoleName, RecordStatus, AccessI, LastLogin, EmployeeId) VALUES (1, 'admin', 'uSp2SfZ2kVc=', 1, 'Administrator', 1, 0, '', 0);

INSERT INTO Permissions (PermissionId, Permission, ParentId) VALUES
(1,'SystemUsers',0), (2,'ViewSystemUsers',1), (3,'AddSystemUsers',1), (4,'EditSystemUsers',1), (5,'DeleteSystemUsers',1),
(6,'MasterSettings',0),
(7,'MailSettings',0),
(8,'Company',0), (9,'ViewCompany',8), (10,'AddCompany',8), (11,'EditCompany',8), (12,'DeleteCompany',8),
(13,'Department',0), (14,'ViewDepartment',13), (15,'AddDepartment',13), (16,'EditDepartment',13), (17,'DeleteDepartment',13),
(18,'Category',0), (19,'ViewCategory',18), (20,'AddCategory',18), (21,'EditCategory',18), (22,'DeleteCategory',18),
(23,'Shift',0), (24,'ViewShift',23), (25,'AddShift',23), (26,'EditShift',23), (27,'DeleteShift',23),
(28,'Canteen',0), (29,'ViewCanteen',28), (30,'AddCanteen',28), (31,'EditCanteen',28), (32,'DeleteCanteen',28),
(33,'PublicHolidays',0), (34,'ViewPublicHolidays',33), (35,'AddPublicHolidays',33), (36,'EditPublicHolidays',33), (37,'DeletePublicHolidays',33),
(38,'EmployeeDetails',0), (39,'ViewEmployeeDetails',38), (40,'AddEmployeeDetails',38), (41,'EditEmployeeDetails',38), (42,'DeleteEmployeeDetails',38),
(43,'LeaveType',0), (44,'ViewLeaveType',43), (45,'AddLeaveType',43), (46,'EditLeaveType',43), (47,'DeleteLeaveType',43),
(48,'DepartmentsShift',0), (49,'ViewDepartmentsShift',48), (50,'AddDepartmentsShift',48), (51,'EditDepartmentsShift',48), (52,'DeleteDepartmentsShift',48),
(53,'EmployeesShift',0), (54,'ViewEmployeesShift',53), (55,'AddEmployeesShift',53), (56,'EditEmployeesShift',53), (57,'DeleteEmployeesShift',53),
(58,'EmployeesLeaveEntries',0), (59,'ViewEmployeesLeaveEntries',58), (60,'AddEmployeesLeaveEntries',58), (61,'EditEmployeesLeaveEntries',58), (62,'DeleteEmployeesLeaveEntries',58),
(63,'EmployeesOutDoorEntry',0), (64,'ViewEmployeesOutDoorEntry',63), (65,'AddEmployeesOutDoorEntry',63), (66,'EditEmployeesOutDoorEntry',63), (67,'DeleteEmployeesOutDoorEntry',63),
(68,'EmployeesManualEntry',0), (69,'ViewEmployeesManualEntry',68), (70,'AddEmployeesManualEntry',68), (71,'EditEmployeesManualEntry',68), (72,'DeleteEmployeesManualEntry',68),
(73,'EmployeeAttendanceRegister',0),
(74,'EmployeeLeaveSummary',0),
(75,'EmployeeAttendanceLogs',0),
(76,'Devices',0),
(77,'ImportData',0),
(78,'ExportData',0), (79,'DeviceLogs',76), (80,'DeviceUsers',76), (81,'DeviceCommands',76),
(82,'Reports',0),
(83,'RecalculateAttendance',0),
(84,'ExportReport',0),
(85,'ShiftRoster',0), (86,'ViewShiftRoster',85), (87,'AddShiftRoster',85), (88,'EditShiftRoster',85), (89,'DeleteShiftRoster',85),
(90,'Multi Shift',0),
(91,'EmployeeCompOff',0), (92,'ViewEmployeeCompOff',91), (93,'AddEmployeeCompOff',91), (94,'EditEmployeeCompOff',91), (95,'DeleteEmployeeCompOff',91),
(96,'EmployeeRestrictedHoliday',0), (97,'ViewEmployeeRestrictedHoliday',96), (98,'AddEmployeeRestrictedHoliday',96), (99,'EditEmployeeRestrictedHoliday',96), (100,'DeleteEmployeeRestrictedHoliday',96),
(101,'TextSMSSettings',0),
(102,'TextSMSLogs',0),
(103,'MemoSettings',0),
(104,'EmployeeAnnualLeaveAccrual',0);
