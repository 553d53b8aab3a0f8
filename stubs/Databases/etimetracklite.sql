-- Stand-in for an eTimeTrackLite database, the source MigrationFromeTimeTrackLite.aspx reads (that program is not here):
-- the tables and columns the page's code reads, no rows. Rows are put in by hand (or by eTimeTrackLite). The page also reads
-- month tables DeviceLogs_<month>_<year> (2010 on) with DeviceLogs' columns when they exist.

CREATE TABLE Companies (
    CompanyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CompanyFName VARCHAR(255),
    CompanySName VARCHAR(255),
    CompanyAddress VARCHAR(255),
    CompanyIsVisible INT DEFAULT 0,
    CompanyeMail VARCHAR(255),
    CompanyWebsite VARCHAR(255),
    RecordStatus INT DEFAULT 1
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
    CategoryFName VARCHAR(255),
    CategorySName VARCHAR(255),
    OTFormula VARCHAR(255),
    MinOT INT DEFAULT 0,
    MaxOT INT DEFAULT 0,
    ConsiderFirstLastPunch INT DEFAULT 0,
    GraceTime INT DEFAULT 0,
    EarlyGoingGraceTime INT,
    ForMissedPunch INT DEFAULT 0,
    SundayWeeklyOff INT DEFAULT 0,
    WeeklyOff1 INT DEFAULT 0,
    SaturdayWeeklyOff INT DEFAULT 0,
    WeeklyOff2 INT DEFAULT 0,
    WhichSaturday VARCHAR(255),
    ConsiderEarlyPunch INT DEFAULT 0,
    ConsiderLatePunch INT DEFAULT 0,
    CalculateHalfDay INT DEFAULT 0,
    HalfDayMins INT DEFAULT 0,
    CalculateAbsentDay INT DEFAULT 0,
    AbsentDayMins INT DEFAULT 0,
    PCalculateHalfDay INT DEFAULT 0,
    PHalfDayMins INT DEFAULT 0,
    PCalculateAbsentDay INT DEFAULT 0,
    PAbsentDayMins INT DEFAULT 0,
    MarkWOandHAsPreDayAbsent INT DEFAULT 0,
    MarkWOandHAsAbsent INT DEFAULT 0,
    MarkWOandHAsBothDayAbsent INT DEFAULT 0,
    AbsentDayType VARCHAR(255),
    ContiousLateDay INT,
    MarkHalfDayForLate INT DEFAULT 0,
    HalfDayLateByMins INT,
    MarkHalfdayForEarlyGoing INT DEFAULT 0,
    HalfDayEarlyGoingMins INT,
    RecordStatus INT DEFAULT 1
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
    DOJ DATETIME,
    DOC DATETIME,
    DOR DATETIME,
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
    Location VARCHAR(255),
    BLOODGROUP VARCHAR(255),
    WorkPlace VARCHAR(255),
    ExtensionNo VARCHAR(255),
    LoginName VARCHAR(255),
    Grade VARCHAR(255),
    Team VARCHAR(255),
    IsRecieveNotification INT,
    LastModifiedBy VARCHAR(50)
);

CREATE TABLE Devices (
    DeviceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DeviceFName VARCHAR(255),
    DeviceSName VARCHAR(255),
    DeviceDirection VARCHAR(50),
    SerialNumber VARCHAR(255),
    ConnectionType VARCHAR(50),
    IpAddress VARCHAR(50),
    LastLogDownloadDate DATETIME
);

CREATE TABLE DeviceLogs (
    DownloadDate DATETIME,
    DeviceId INT DEFAULT 0,
    UserId VARCHAR(50),
    LogDate DATETIME,
    Direction VARCHAR(10),
    AttDirection VARCHAR(10),
    WorkCode VARCHAR(10)
);

CREATE TABLE SpecialEntries (
    EmployeeId INT DEFAULT 0,
    FromDate DATETIME,
    ToDate DATETIME,
    BeginTime VARCHAR(50),
    EndTime VARCHAR(50),
    Duration INT DEFAULT 0,
    IsApproved INT DEFAULT 0,
    ApprovedBy VARCHAR(50),
    Remarks VARCHAR(255),
    LastModifiedBy VARCHAR(50)
);

CREATE TABLE LeaveTypes (
    LeaveTypeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    LeaveTypeFName VARCHAR(255),
    LeaveTypeSName VARCHAR(255),
    CarryForwardLimit DOUBLE DEFAULT 0,
    Gender VARCHAR(255),
    YearlyLimit DOUBLE DEFAULT 0,
    Description VARCHAR(255),
    RecordStatus INT DEFAULT 1,
    IsAllowNegativeBalance INT DEFAULT 0
);

CREATE TABLE LeaveEntries (
    LeaveTypeId INT DEFAULT 0,
    EmployeeId INT DEFAULT 0,
    LeaveStatus VARCHAR(50),
    FromDate DATETIME,
    ToDate DATETIME,
    IsApproved INT DEFAULT 0,
    ApprovedBy VARCHAR(50),
    Remarks VARCHAR(255),
    LastModifiedBy VARCHAR(50)
);
