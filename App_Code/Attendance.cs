// Stand-in for the project's lost typed DataSet Attendance (Attendance.xsd): the report tables and rows with the columns the pages fill and read.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

public class Attendance : DataSet
{
    public abstract class AttendanceTableBase<TRow> : TypedTableBase<TRow> where TRow : AttendanceRowBase
    {
        protected AttendanceTableBase(int days = 0, params string[] numberedColumns)
        {
            TableName = typeof(TRow).Name.Substring(0, typeof(TRow).Name.Length - 3);
            foreach (PropertyInfo property in typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                Columns.Add(property.Name, property.PropertyType);
            }
            foreach (string column in numberedColumns.SelectMany(c => Enumerable.Range(1, days).Select(i => c.Replace("#", i.ToString()))))
            {
                Columns.Add(column);
            }
        }

        protected override Type GetRowType() => typeof(TRow);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => (TRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { builder }, null);
    }

    public abstract class AttendanceRowBase : DataRow
    {
        protected AttendanceRowBase(DataRowBuilder builder) : base(builder)
        {
        }

        protected T Get<T>([CallerMemberName] string column = null) => this[column] is T value ? value : default(T);

        protected void Set(object value, [CallerMemberName] string column = null) => this[column] = value ?? DBNull.Value;
    }

    public class DailyAttendanceDataTable : AttendanceTableBase<DailyAttendanceRow>
    {
        public DailyAttendanceRow NewDailyAttendanceRow() => (DailyAttendanceRow)NewRow();

        public void AddDailyAttendanceRow(DailyAttendanceRow row) => Rows.Add(row);
    }

    public class DailyAttendanceRow : AttendanceRowBase
    {
        internal DailyAttendanceRow(DataRowBuilder builder) : base(builder)
        {
        }

        public double Absent { get => Get<double>(); set => Set(value); }
        public string AttRemarks { get => Get<string>(); set => Set(value); }
        public string AttStatus { get => Get<string>(); set => Set(value); }
        public string AttendanceDate { get => Get<string>(); set => Set(value); }
        public string BeginTime { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public byte[] CompanyLogo { get => Get<byte[]>(); set => Set(value); }
        public string CompanySName { get => Get<string>(); set => Set(value); }
        public string DOJ { get => Get<string>(); set => Set(value); }
        public string DOR { get => Get<string>(); set => Set(value); }
        public string DeductedBreakDuration { get => Get<string>(); set => Set(value); }
        public short DeductedBreakDurationNumeric { get => Get<short>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string DetailedStatus { get => Get<string>(); set => Set(value); }
        public string DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string Duration { get => Get<string>(); set => Set(value); }
        public short DurationNumeric { get => Get<short>(); set => Set(value); }
        public string EarlyBy { get => Get<string>(); set => Set(value); }
        public short EarlyByNumeric { get => Get<short>(); set => Set(value); }
        public string EarlyComing { get => Get<string>(); set => Set(value); }
        public string EarlyIn { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeCodeInDevice { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string EndTime { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Holiday { get => Get<string>(); set => Set(value); }
        public string InDevice { get => Get<string>(); set => Set(value); }
        public string InDeviceLocation { get => Get<string>(); set => Set(value); }
        public string InDeviceName { get => Get<string>(); set => Set(value); }
        public string InTime { get => Get<string>(); set => Set(value); }
        public string IsonSpecialOff { get => Get<string>(); set => Set(value); }
        public string LateBy { get => Get<string>(); set => Set(value); }
        public short LateByNumeric { get => Get<short>(); set => Set(value); }
        public string LateGoing { get => Get<string>(); set => Set(value); }
        public string LeaveRemarks { get => Get<string>(); set => Set(value); }
        public string LeaveStatus { get => Get<string>(); set => Set(value); }
        public string LeaveType { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public long NumericCode { get => Get<long>(); set => Set(value); }
        public string OutDevice { get => Get<string>(); set => Set(value); }
        public string OutDeviceLocation { get => Get<string>(); set => Set(value); }
        public string OutDeviceName { get => Get<string>(); set => Set(value); }
        public string OutTime { get => Get<string>(); set => Set(value); }
        public string OverTime { get => Get<string>(); set => Set(value); }
        public string OverTimeE { get => Get<string>(); set => Set(value); }
        public short OverTimeNumeric { get => Get<short>(); set => Set(value); }
        public string P1Status { get => Get<string>(); set => Set(value); }
        public string P2Status { get => Get<string>(); set => Set(value); }
        public string P3Status { get => Get<string>(); set => Set(value); }
        public string PANNo { get => Get<string>(); set => Set(value); }
        public double Present { get => Get<double>(); set => Set(value); }
        public string PunchRecords { get => Get<string>(); set => Set(value); }
        public string Remarks { get => Get<string>(); set => Set(value); }
        public string ReportPunchRecords { get => Get<string>(); set => Set(value); }
        public string SerialNumber { get => Get<string>(); set => Set(value); }
        public string ShiftCode { get => Get<string>(); set => Set(value); }
        public short ShiftDuration { get => Get<short>(); set => Set(value); }
        public string ShiftName { get => Get<string>(); set => Set(value); }
        public string Status { get => Get<string>(); set => Set(value); }
        public string StatusCode { get => Get<string>(); set => Set(value); }
        public string StringCode { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
        public short TotalDiurationnumeric { get => Get<short>(); set => Set(value); }
        public string TotalDuration { get => Get<string>(); set => Set(value); }
        public string UIDNo { get => Get<string>(); set => Set(value); }
        public string VoterIdNo { get => Get<string>(); set => Set(value); }
        public string WeeklyOff { get => Get<string>(); set => Set(value); }
    }

    public class DailyAttendanceMultiShiftBasicDataTable : AttendanceTableBase<DailyAttendanceMultiShiftBasicRow>
    {
        public DailyAttendanceMultiShiftBasicRow NewDailyAttendanceMultiShiftBasicRow() => (DailyAttendanceMultiShiftBasicRow)NewRow();

        public void AddDailyAttendanceMultiShiftBasicRow(DailyAttendanceMultiShiftBasicRow row) => Rows.Add(row);
    }

    public class DailyAttendanceMultiShiftBasicRow : AttendanceRowBase
    {
        internal DailyAttendanceMultiShiftBasicRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string AttendanceDate { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1Description { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2Description { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3Description { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4Description { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5Description { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6Description { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7Description { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8Description { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9Description { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
    }

    public class DailyAttendanceMultiShiftDataTable : AttendanceTableBase<DailyAttendanceMultiShiftRow>
    {
        public DailyAttendanceMultiShiftRow NewDailyAttendanceMultiShiftRow() => (DailyAttendanceMultiShiftRow)NewRow();

        public void AddDailyAttendanceMultiShiftRow(DailyAttendanceMultiShiftRow row) => Rows.Add(row);
    }

    public class DailyAttendanceMultiShiftRow : AttendanceRowBase
    {
        internal DailyAttendanceMultiShiftRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string AttendanceDate { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string MultiShift1BeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShift1DetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShift1DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift1EndTime { get => Get<string>(); set => Set(value); }
        public string MultiShift1PunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShift1Remarks { get => Get<string>(); set => Set(value); }
        public string MultiShift1Status { get => Get<string>(); set => Set(value); }
        public string MultiShift1StatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift2BeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShift2DetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShift2DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift2EndTime { get => Get<string>(); set => Set(value); }
        public string MultiShift2PunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShift2Remarks { get => Get<string>(); set => Set(value); }
        public string MultiShift2Status { get => Get<string>(); set => Set(value); }
        public string MultiShift2StatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift3BeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShift3DetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShift3DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift3EndTime { get => Get<string>(); set => Set(value); }
        public string MultiShift3PunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShift3Remarks { get => Get<string>(); set => Set(value); }
        public string MultiShift3Status { get => Get<string>(); set => Set(value); }
        public string MultiShift3StatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift4BeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShift4DetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShift4DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift4EndTime { get => Get<string>(); set => Set(value); }
        public string MultiShift4PunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShift4Remarks { get => Get<string>(); set => Set(value); }
        public string MultiShift4Status { get => Get<string>(); set => Set(value); }
        public string MultiShift4StatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift5BeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShift5DetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShift5DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift5EndTime { get => Get<string>(); set => Set(value); }
        public string MultiShift5PunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShift5Remarks { get => Get<string>(); set => Set(value); }
        public string MultiShift5Status { get => Get<string>(); set => Set(value); }
        public string MultiShift5StatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift6BeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShift6DetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShift6DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift6EndTime { get => Get<string>(); set => Set(value); }
        public string MultiShift6PunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShift6Remarks { get => Get<string>(); set => Set(value); }
        public string MultiShift6Status { get => Get<string>(); set => Set(value); }
        public string MultiShift6StatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift7BeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShift7DetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShift7DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift7EndTime { get => Get<string>(); set => Set(value); }
        public string MultiShift7PunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShift7Remarks { get => Get<string>(); set => Set(value); }
        public string MultiShift7Status { get => Get<string>(); set => Set(value); }
        public string MultiShift7StatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift8BeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShift8DetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShift8DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift8EndTime { get => Get<string>(); set => Set(value); }
        public string MultiShift8PunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShift8Remarks { get => Get<string>(); set => Set(value); }
        public string MultiShift8Status { get => Get<string>(); set => Set(value); }
        public string MultiShift8StatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift9BeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShift9DetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShift9DetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShift9EndTime { get => Get<string>(); set => Set(value); }
        public string MultiShift9PunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShift9Remarks { get => Get<string>(); set => Set(value); }
        public string MultiShift9Status { get => Get<string>(); set => Set(value); }
        public string MultiShift9StatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode1 { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode2 { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode3 { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode4 { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode5 { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode6 { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode7 { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode8 { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode9 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1Duration { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1EarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1InDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1InDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1InTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1LateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1OutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1OutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId1OutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2Duration { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2EarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2InDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2InDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2InTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2LateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2OutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2OutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId2OutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3Duration { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3EarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3InDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3InDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3InTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3LateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3OutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3OutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId3OutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4Duration { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4EarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4InDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4InDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4InTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4LateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4OutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4OutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId4OutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5Duration { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5EarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5InDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5InDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5InTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5LateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5OutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5OutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId5OutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6Duration { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6EarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6InDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6InDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6InTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6LateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6OutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6OutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId6OutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7Duration { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7EarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7InDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7InDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7InTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7LateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7OutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7OutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId7OutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8Duration { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8EarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8InDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8InDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8InTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8LateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8OutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8OutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId8OutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9 { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9Duration { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9EarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9InDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9InDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9InTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9LateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9OutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9OutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftId9OutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftName1 { get => Get<string>(); set => Set(value); }
        public string MultiShiftName2 { get => Get<string>(); set => Set(value); }
        public string MultiShiftName3 { get => Get<string>(); set => Set(value); }
        public string MultiShiftName4 { get => Get<string>(); set => Set(value); }
        public string MultiShiftName5 { get => Get<string>(); set => Set(value); }
        public string MultiShiftName6 { get => Get<string>(); set => Set(value); }
        public string MultiShiftName7 { get => Get<string>(); set => Set(value); }
        public string MultiShiftName8 { get => Get<string>(); set => Set(value); }
        public string MultiShiftName9 { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
    }

    public class DailyAttendanceMultiShift_MainDataTable : AttendanceTableBase<DailyAttendanceMultiShift_MainRow>
    {
        public DailyAttendanceMultiShift_MainRow NewDailyAttendanceMultiShift_MainRow() => (DailyAttendanceMultiShift_MainRow)NewRow();

        public void AddDailyAttendanceMultiShift_MainRow(DailyAttendanceMultiShift_MainRow row) => Rows.Add(row);
    }

    public class DailyAttendanceMultiShift_MainRow : AttendanceRowBase
    {
        internal DailyAttendanceMultiShift_MainRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string AttendanceDate { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string MultiShiftBeginTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftCode { get => Get<string>(); set => Set(value); }
        public string MultiShiftDetailedStatus { get => Get<string>(); set => Set(value); }
        public string MultiShiftDetailedStatusCode { get => Get<string>(); set => Set(value); }
        public string MultiShiftEndTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftId { get => Get<string>(); set => Set(value); }
        public string MultiShiftIdDuration { get => Get<string>(); set => Set(value); }
        public string MultiShiftIdEarlyBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftIdInDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftIdInDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftIdInTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftIdLateBy { get => Get<string>(); set => Set(value); }
        public string MultiShiftIdOutDeviceId { get => Get<string>(); set => Set(value); }
        public string MultiShiftIdOutDeviceName { get => Get<string>(); set => Set(value); }
        public string MultiShiftIdOutTime { get => Get<string>(); set => Set(value); }
        public string MultiShiftName { get => Get<string>(); set => Set(value); }
        public string MultiShiftPunchRecords { get => Get<string>(); set => Set(value); }
        public string MultiShiftRemarks { get => Get<string>(); set => Set(value); }
        public string MultiShiftStatus { get => Get<string>(); set => Set(value); }
        public string MultiShiftStatusCode { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
    }

    public class DailyInOutPunchReportDataTable : AttendanceTableBase<DailyInOutPunchReportRow>
    {
        public DailyInOutPunchReportDataTable() : base(31, "Log#", "Device#")
        {
        }

        public DailyInOutPunchReportRow NewDailyInOutPunchReportRow() => (DailyInOutPunchReportRow)NewRow();

        public void AddDailyInOutPunchReportRow(DailyInOutPunchReportRow row) => Rows.Add(row);
    }

    public class DailyInOutPunchReportRow : AttendanceRowBase
    {
        internal DailyInOutPunchReportRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string AttendanceDate { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanyLogo { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public long NumericCode { get => Get<long>(); set => Set(value); }
        public string StringCode { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
    }

    public class EmployeeDetailsDataTable : AttendanceTableBase<EmployeeDetailsRow>
    {
        public EmployeeDetailsRow NewEmployeeDetailsRow() => (EmployeeDetailsRow)NewRow();

        public void AddEmployeeDetailsRow(EmployeeDetailsRow row) => Rows.Add(row);
    }

    public class EmployeeDetailsRow : AttendanceRowBase
    {
        internal EmployeeDetailsRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string BloodGroup { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanyLogo { get => Get<string>(); set => Set(value); }
        public string CompanySName { get => Get<string>(); set => Set(value); }
        public string ContactNo { get => Get<string>(); set => Set(value); }
        public string DOB { get => Get<string>(); set => Set(value); }
        public string DOC { get => Get<string>(); set => Set(value); }
        public string DOJ { get => Get<string>(); set => Set(value); }
        public string DOR { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string Email { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployeePhoto { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string FatherName { get => Get<string>(); set => Set(value); }
        public string Gender { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string MotherName { get => Get<string>(); set => Set(value); }
        public long NumericCode { get => Get<long>(); set => Set(value); }
        public string PlaceOfBirth { get => Get<string>(); set => Set(value); }
        public string StringCode { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
    }

    public class EmployeeGraphicalReportDataTable : AttendanceTableBase<EmployeeGraphicalReportRow>
    {
        public EmployeeGraphicalReportRow NewEmployeeGraphicalReportRow() => (EmployeeGraphicalReportRow)NewRow();

        public void AddEmployeeGraphicalReportRow(EmployeeGraphicalReportRow row) => Rows.Add(row);
    }

    public class EmployeeGraphicalReportRow : AttendanceRowBase
    {
        internal EmployeeGraphicalReportRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string AbsentCount { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanyLogo { get => Get<string>(); set => Set(value); }
        public string CompanySName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public long NumericCode { get => Get<long>(); set => Set(value); }
        public string PresentCount { get => Get<string>(); set => Set(value); }
        public string Status { get => Get<string>(); set => Set(value); }
        public string StringCode { get => Get<string>(); set => Set(value); }
    }

    public class EmployeeInOutDurationDataTable : AttendanceTableBase<EmployeeInOutDurationRow>
    {
        public EmployeeInOutDurationRow NewEmployeeInOutDurationRow() => (EmployeeInOutDurationRow)NewRow();

        public void AddEmployeeInOutDurationRow(EmployeeInOutDurationRow row) => Rows.Add(row);
    }

    public class EmployeeInOutDurationRow : AttendanceRowBase
    {
        internal EmployeeInOutDurationRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string AttendanceDate { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanyLogo { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string InDuration { get => Get<string>(); set => Set(value); }
        public long NumericCode { get => Get<long>(); set => Set(value); }
        public string OutDuration { get => Get<string>(); set => Set(value); }
        public string PunchRecords { get => Get<string>(); set => Set(value); }
        public string StringCode { get => Get<string>(); set => Set(value); }
    }

    public class EmployeeLeaveSummaryDataTable : AttendanceTableBase<EmployeeLeaveSummaryRow>
    {
        public EmployeeLeaveSummaryDataTable() : base(15, "LeaveType#", "LeaveType#Allowed", "LeaveType#Taken", "LeaveType#Balance")
        {
        }

        public EmployeeLeaveSummaryRow NewEmployeeLeaveSummaryRow() => (EmployeeLeaveSummaryRow)NewRow();

        public void AddEmployeeLeaveSummaryRow(EmployeeLeaveSummaryRow row) => Rows.Add(row);
    }

    public class EmployeeLeaveSummaryRow : AttendanceRowBase
    {
        internal EmployeeLeaveSummaryRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanySName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeId { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
    }

    public class EmployeeLeaveSummary_ReportDataTable : AttendanceTableBase<EmployeeLeaveSummary_ReportRow>
    {
        public EmployeeLeaveSummary_ReportRow NewEmployeeLeaveSummary_ReportRow() => (EmployeeLeaveSummary_ReportRow)NewRow();

        public void AddEmployeeLeaveSummary_ReportRow(EmployeeLeaveSummary_ReportRow row) => Rows.Add(row);
    }

    public class EmployeeLeaveSummary_ReportRow : AttendanceRowBase
    {
        internal EmployeeLeaveSummary_ReportRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanySName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string LeaveType { get => Get<string>(); set => Set(value); }
        public string LeaveTypeAllowed { get => Get<string>(); set => Set(value); }
        public string LeaveTypeBalance { get => Get<string>(); set => Set(value); }
        public string LeaveTypeTaken { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public long NumericCode { get => Get<long>(); set => Set(value); }
        public string StringCode { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
    }

    public class EmployeeLeaveorOutDoorEntriesDataTable : AttendanceTableBase<EmployeeLeaveorOutDoorEntriesRow>
    {
        public EmployeeLeaveorOutDoorEntriesRow NewEmployeeLeaveorOutDoorEntriesRow() => (EmployeeLeaveorOutDoorEntriesRow)NewRow();

        public void AddEmployeeLeaveorOutDoorEntriesRow(EmployeeLeaveorOutDoorEntriesRow row) => Rows.Add(row);
    }

    public class EmployeeLeaveorOutDoorEntriesRow : AttendanceRowBase
    {
        internal EmployeeLeaveorOutDoorEntriesRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string ApprovedBy { get => Get<string>(); set => Set(value); }
        public string AttendanceDate { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanyLogo { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string Duration { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string IsApproved { get => Get<string>(); set => Set(value); }
        public string LeaveTypeName { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public long NumericCode { get => Get<long>(); set => Set(value); }
        public string Remarks { get => Get<string>(); set => Set(value); }
        public string StringCode { get => Get<string>(); set => Set(value); }
    }

    public class EmployeeYearlySummaryDataTable : AttendanceTableBase<EmployeeYearlySummaryRow>
    {
        public EmployeeYearlySummaryRow NewEmployeeYearlySummaryRow() => (EmployeeYearlySummaryRow)NewRow();

        public void AddEmployeeYearlySummaryRow(EmployeeYearlySummaryRow row) => Rows.Add(row);
    }

    public class EmployeeYearlySummaryRow : AttendanceRowBase
    {
        internal EmployeeYearlySummaryRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string AbsentCount { get => Get<string>(); set => Set(value); }
        public string CLLeaveCount { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanyLogo { get => Get<string>(); set => Set(value); }
        public string CompanySName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployeePhoto { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string HolidayCount { get => Get<string>(); set => Set(value); }
        public string HolidayPresentCount { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string MonthName { get => Get<string>(); set => Set(value); }
        public string OtherLeaveCount { get => Get<string>(); set => Set(value); }
        public string PLLeaveCount { get => Get<string>(); set => Set(value); }
        public string PresentCount { get => Get<string>(); set => Set(value); }
        public string SLLeaveCount { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
        public string TotalLeaveCount { get => Get<string>(); set => Set(value); }
        public string WeeklyOffCount { get => Get<string>(); set => Set(value); }
        public string WeeklyOffPresentCount { get => Get<string>(); set => Set(value); }
    }

    public class LogReportDataTable : AttendanceTableBase<LogReportRow>
    {
        public LogReportRow NewLogReportRow() => (LogReportRow)NewRow();

        public void AddLogReportRow(LogReportRow row) => Rows.Add(row);
    }

    public class LogReportRow : AttendanceRowBase
    {
        internal LogReportRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanyLogo { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string DeviceLocation { get => Get<string>(); set => Set(value); }
        public string DeviceName { get => Get<string>(); set => Set(value); }
        public string Direction { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string LogDate { get => Get<string>(); set => Set(value); }
        public string LogTime { get => Get<string>(); set => Set(value); }
        public string Remarks { get => Get<string>(); set => Set(value); }
    }

    public class MemoDetailsDataTable : AttendanceTableBase<MemoDetailsRow>
    {
        public MemoDetailsRow NewMemoDetailsRow() => (MemoDetailsRow)NewRow();

        public void AddMemoDetailsRow(MemoDetailsRow row) => Rows.Add(row);
    }

    public class MemoDetailsRow : AttendanceRowBase
    {
        internal MemoDetailsRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string MemoBody { get => Get<string>(); set => Set(value); }
        public string MemoDate { get => Get<string>(); set => Set(value); }
        public string MemoSignature { get => Get<string>(); set => Set(value); }
        public string MemoSubject { get => Get<string>(); set => Set(value); }
    }

    public class MultiShiftDailyAttendance_PresentCountDataTable : AttendanceTableBase<MultiShiftDailyAttendance_PresentCountRow>
    {
        public MultiShiftDailyAttendance_PresentCountRow NewMultiShiftDailyAttendance_PresentCountRow() => (MultiShiftDailyAttendance_PresentCountRow)NewRow();

        public void AddMultiShiftDailyAttendance_PresentCountRow(MultiShiftDailyAttendance_PresentCountRow row) => Rows.Add(row);
    }

    public class MultiShiftDailyAttendance_PresentCountRow : AttendanceRowBase
    {
        internal MultiShiftDailyAttendance_PresentCountRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string AttendanceDate { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string PresentCount { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
        public string TotalCount { get => Get<string>(); set => Set(value); }
    }

    public class MultiShiftMonthlyAttendance_PresentCountDataTable : AttendanceTableBase<MultiShiftMonthlyAttendance_PresentCountRow>
    {
        public MultiShiftMonthlyAttendance_PresentCountDataTable() : base(31, "Day#", "Day#PresentCount", "Day#Total")
        {
        }

        public MultiShiftMonthlyAttendance_PresentCountRow NewMultiShiftMonthlyAttendance_PresentCountRow() => (MultiShiftMonthlyAttendance_PresentCountRow)NewRow();

        public void AddMultiShiftMonthlyAttendance_PresentCountRow(MultiShiftMonthlyAttendance_PresentCountRow row) => Rows.Add(row);
    }

    public class MultiShiftMonthlyAttendance_PresentCountRow : AttendanceRowBase
    {
        internal MultiShiftMonthlyAttendance_PresentCountRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
        public string TotalMonthCount { get => Get<string>(); set => Set(value); }
        public string TotalMonthPresentCount { get => Get<string>(); set => Set(value); }
    }

    public class MultiShiftWeeklyAttendance_PresentCountDataTable : AttendanceTableBase<MultiShiftWeeklyAttendance_PresentCountRow>
    {
        public MultiShiftWeeklyAttendance_PresentCountDataTable() : base(31, "Day#", "Day#PresentCount", "Day#TotalCount")
        {
        }

        public MultiShiftWeeklyAttendance_PresentCountRow NewMultiShiftWeeklyAttendance_PresentCountRow() => (MultiShiftWeeklyAttendance_PresentCountRow)NewRow();

        public void AddMultiShiftWeeklyAttendance_PresentCountRow(MultiShiftWeeklyAttendance_PresentCountRow row) => Rows.Add(row);
    }

    public class MultiShiftWeeklyAttendance_PresentCountRow : AttendanceRowBase
    {
        internal MultiShiftWeeklyAttendance_PresentCountRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
        public string TotalWeekCount { get => Get<string>(); set => Set(value); }
        public string TotalWeekPresentCount { get => Get<string>(); set => Set(value); }
    }

    public class ReportHeaderFooterDataTable : AttendanceTableBase<ReportHeaderFooterRow>
    {
        public ReportHeaderFooterRow NewReportHeaderFooterRow() => (ReportHeaderFooterRow)NewRow();

        public void AddReportHeaderFooterRow(ReportHeaderFooterRow row) => Rows.Add(row);
    }

    public class ReportHeaderFooterRow : AttendanceRowBase
    {
        internal ReportHeaderFooterRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string LoginName { get => Get<string>(); set => Set(value); }
        public string ReportFromDate { get => Get<string>(); set => Set(value); }
        public string ReportName { get => Get<string>(); set => Set(value); }
        public string ReportToDate { get => Get<string>(); set => Set(value); }
    }

    public class ShiftGroupWise_DailyAttendanceReportDataTable : AttendanceTableBase<ShiftGroupWise_DailyAttendanceReportRow>
    {
        public ShiftGroupWise_DailyAttendanceReportDataTable() : base(9, "MultiShiftPresentPercent#", "Multishift#Attended")
        {
        }

        public ShiftGroupWise_DailyAttendanceReportRow NewShiftGroupWise_DailyAttendanceReportRow() => (ShiftGroupWise_DailyAttendanceReportRow)NewRow();

        public void AddShiftGroupWise_DailyAttendanceReportRow(ShiftGroupWise_DailyAttendanceReportRow row) => Rows.Add(row);
    }

    public class ShiftGroupWise_DailyAttendanceReportRow : AttendanceRowBase
    {
        internal ShiftGroupWise_DailyAttendanceReportRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public string MultiShift1 { get => Get<string>(); set => Set(value); }
        public string MultiShift2 { get => Get<string>(); set => Set(value); }
        public string MultiShift3 { get => Get<string>(); set => Set(value); }
        public string MultiShift4 { get => Get<string>(); set => Set(value); }
        public string MultiShift5 { get => Get<string>(); set => Set(value); }
        public string MultiShift6 { get => Get<string>(); set => Set(value); }
        public string MultiShift7 { get => Get<string>(); set => Set(value); }
        public string MultiShift8 { get => Get<string>(); set => Set(value); }
        public string MultiShift9 { get => Get<string>(); set => Set(value); }
        public string Multishift1Total { get => Get<string>(); set => Set(value); }
        public string ShiftGroupName { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
    }

    public class WorkDurationDataTable : AttendanceTableBase<WorkDurationRow>
    {
        public WorkDurationDataTable() : base(31, "Day#", "Day#Name", "Day#Status", "Day#InTime", "Day#OutTime", "Day#TotalDuration", "Day#Duration", "Day#LateBy", "Day#EarlyBy", "Day#OT", "Day#OTHrs", "Day#Shift", "Day#P1Status", "Day#P2Status", "Day#P3Status", "Day#EarlyComingBy", "Day#LateGoingBy", "Day#Present", "Day#Absent", "Day#MoreWork", "Day#Adjustment")
        {
        }

        public WorkDurationRow NewWorkDurationRow() => (WorkDurationRow)NewRow();

        public void AddWorkDurationRow(WorkDurationRow row) => Rows.Add(row);
    }

    public class WorkDurationRow : AttendanceRowBase
    {
        internal WorkDurationRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string AbsentCount { get => Get<string>(); set => Set(value); }
        public string Age { get => Get<string>(); set => Set(value); }
        public string BreakBeginTime { get => Get<string>(); set => Set(value); }
        public string BreakEndTime { get => Get<string>(); set => Set(value); }
        public string CLLeaveCount { get => Get<string>(); set => Set(value); }
        public string CategorySName { get => Get<string>(); set => Set(value); }
        public string CoffCount { get => Get<string>(); set => Set(value); }
        public string CompanyFName { get => Get<string>(); set => Set(value); }
        public string CompanyLogo { get => Get<string>(); set => Set(value); }
        public string CompanySName { get => Get<string>(); set => Set(value); }
        public string DepartmentSName { get => Get<string>(); set => Set(value); }
        public string DepartmentTotalMoreWeekDuration { get => Get<string>(); set => Set(value); }
        public string DepartmentTotalWeekDuration { get => Get<string>(); set => Set(value); }
        public string Descriptions { get => Get<string>(); set => Set(value); }
        public string Designation { get => Get<string>(); set => Set(value); }
        public string DurationInMins { get => Get<string>(); set => Set(value); }
        public string EarlyGoingCount { get => Get<string>(); set => Set(value); }
        public string EmployeeCode { get => Get<string>(); set => Set(value); }
        public string EmployeeId { get => Get<string>(); set => Set(value); }
        public string EmployeeName { get => Get<string>(); set => Set(value); }
        public string EmployeePhoto { get => Get<string>(); set => Set(value); }
        public string EmployeeTotalMoreWeekDuration { get => Get<string>(); set => Set(value); }
        public string EmployeeTotalWeekDuration { get => Get<string>(); set => Set(value); }
        public string EmployementType { get => Get<string>(); set => Set(value); }
        public string Gender { get => Get<string>(); set => Set(value); }
        public string Grade { get => Get<string>(); set => Set(value); }
        public string HolidayCount { get => Get<string>(); set => Set(value); }
        public string HolidayPresentCount { get => Get<string>(); set => Set(value); }
        public string LateComingCount { get => Get<string>(); set => Set(value); }
        public string LeaveTaken { get => Get<string>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public long NumericCode { get => Get<long>(); set => Set(value); }
        public string OtherLeaveCount { get => Get<string>(); set => Set(value); }
        public string PANNo { get => Get<string>(); set => Set(value); }
        public string PLLeaveCount { get => Get<string>(); set => Set(value); }
        public string PayDays { get => Get<string>(); set => Set(value); }
        public string PresentCount { get => Get<string>(); set => Set(value); }
        public string RHOCount { get => Get<string>(); set => Set(value); }
        public string ReportTotalMoreWeekDuration { get => Get<string>(); set => Set(value); }
        public string ReportTotalWeekDuration { get => Get<string>(); set => Set(value); }
        public string SLLeaveCount { get => Get<string>(); set => Set(value); }
        public string ShiftBeginTime { get => Get<string>(); set => Set(value); }
        public string ShiftEndTime { get => Get<string>(); set => Set(value); }
        public string StringCode { get => Get<string>(); set => Set(value); }
        public string Team { get => Get<string>(); set => Set(value); }
        public string TotalDurationWithOT { get => Get<string>(); set => Set(value); }
        public string TotalDurationWithOTInMins { get => Get<string>(); set => Set(value); }
        public string TotalEarlyByMins { get => Get<string>(); set => Set(value); }
        public string TotalLateByMins { get => Get<string>(); set => Set(value); }
        public string TotalLeaveCount { get => Get<string>(); set => Set(value); }
        public string TotalOTHours { get => Get<string>(); set => Set(value); }
        public string TotalOTMins { get => Get<string>(); set => Set(value); }
        public string TotalWorkDuration { get => Get<string>(); set => Set(value); }
        public string UIDNo { get => Get<string>(); set => Set(value); }
        public string VoterIdNo { get => Get<string>(); set => Set(value); }
        public string WeeklyOffCount { get => Get<string>(); set => Set(value); }
        public string WeeklyOffPresentCount { get => Get<string>(); set => Set(value); }
    }
}
