/*
 * Holds three independent records. SMSSettings keeps the SMS gateway connection settings and the
 * message texts for each attendance case. MemoDetails keeps memo subjects, bodies, a signature and
 * CC options. AttendanceLogs holds one employee's computed attendance for one date. None of the
 * three refers to another, and every property reads and writes its own backing field with no
 * checks. AttendanceLogs is the only one that gives many of its string and id fields starting
 * values, so a fresh instance returns those values instead of null or 0.
 */
namespace ralroNor.ClassObj
{
    /// <summary>
    /// One gateway configuration: an Id, an int on/off flag, the URL, credentials and sender id,
    /// and the texts used for each attendance case; every string is null until set.
    /// </summary>
    public class SMSSettings
    {
        int _Id, _IsSMSRequired;
        /// <summary>
        /// The message texts are stored exactly as given; no formatting or substitution is applied
        /// to them here.
        /// </summary>
        string _SMSURL, _UserName, _SMSPassword, _SenderId, _FirstInText, _LastOutText, _AllInOutText, _NoPunchesText;
        /// <summary>
        /// SuccessStatusValue is only stored by this class, which does no comparison with it.
        /// </summary>
        string _PresentText, _AbsentText, _SuccessStatusValue;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public int IsSMSRequired
        {
            get { return _IsSMSRequired; }
            set { _IsSMSRequired = value; }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        public string SMSURL
        {
            get { return _SMSURL; }
            set { _SMSURL = value; }
        }
        public string SMSPassword
        {
            get { return _SMSPassword; }
            set { _SMSPassword = value; }
        }
        public string SenderId
        {
            get { return _SenderId; }
            set { _SenderId = value; }
        }
        public string FirstInText
        {
            get { return _FirstInText; }
            set { _FirstInText = value; }
        }
        public string LastOutText
        {
            get { return _LastOutText; }
            set { _LastOutText = value; }
        }
        public string AllInOutText
        {
            get { return _AllInOutText; }
            set { _AllInOutText = value; }
        }
        public string NoPunchesText
        {
            get { return _NoPunchesText; }
            set { _NoPunchesText = value; }
        }
        public string PresentText
        {
            get { return _PresentText; }
            set { _PresentText = value; }
        }
        public string AbsentText
        {
            get { return _AbsentText; }
            set { _AbsentText = value; }
        }
        public string SuccessStatusValue
        {
            get { return _SuccessStatusValue; }
            set { _SuccessStatusValue = value; }
        }
        
    }

    /// <summary>
    /// Pairs subject and body texts for absent, late/early and missed-punch memos with a shared
    /// signature; the half-day entry has a subject but no matching body field.
    /// </summary>
    public class MemoDetails
    {
        string _MemoSignature, _MemoAbsentSubject, _MemoAbsentText, _MemoLateEarlySubject, _MemoLateEarlyText;
        string _MemoMissedPunchSubject, _MemoMissedPunchText, _MemoHalfDayForLateEarlySubject;

        /// <summary>
        /// IsIncludeManagerInCC and CCMailId are public fields, not properties; the flag starts
        /// false and the address starts null.
        /// </summary>
        public bool IsIncludeManagerInCC;
        public string CCMailId;

        public string MemoSignature
        {
            get { return _MemoSignature; }
            set { _MemoSignature = value; }
        }
        public string MemoAbsentSubject
        {
            get { return _MemoAbsentSubject; }
            set { _MemoAbsentSubject = value; }
        }
        public string MemoAbsentText
        {
            get { return _MemoAbsentText; }
            set { _MemoAbsentText = value; }
        }
        public string MemoLateEarlySubject
        {
            get { return _MemoLateEarlySubject; }
            set { _MemoLateEarlySubject = value; }
        }
        public string MemoLateEarlyText
        {
            get { return _MemoLateEarlyText; }
            set { _MemoLateEarlyText = value; }
        }
        public string MemoMissedPunchSubject
        {
            get { return _MemoMissedPunchSubject; }
            set { _MemoMissedPunchSubject = value; }
        }
        public string MemoMissedPunchText
        {
            get { return _MemoMissedPunchText; }
            set { _MemoMissedPunchText = value; }
        }
        public string MemoHalfDayForLateEarlySubject
        {
            get { return _MemoHalfDayForLateEarlySubject; }
            set { _MemoHalfDayForLateEarlySubject = value; }
        }
    }

    /// <summary>
    /// Holds one employee's attendance for one date. Durations and late/early values are ints, day
    /// fractions such as Present, Absent and CompOff are doubles so that values like 0.5 can be
    /// stored, and times and statuses are strings.
    /// </summary>
    public class AttendanceLogs
    {
        /// <summary>
        /// A long, unlike the int ids elsewhere in this file, so it can hold values past
        /// int.MaxValue (2,147,483,647).
        /// </summary>
        long _AttendanceLogId;
        string _AttendanceDate;
        int _EmployeeId;
        int _Duration;
        int _LateBy, _EarlyBy;
        /// <summary>
        /// Numeric fields without an initializer start at 0, or 0.0 for the doubles.
        /// </summary>
        int _IsOnLeave, _LeaveDuration, _IsPreserveAttendance, _TotalDuration, _DeductedBreakDuration, _ShiftDuration, _WeeklyOff, _Holiday;
        double _Present, _Absent, _CompOff, _DailyLateLOP, _DailyEarlyLOP;
        int _IsonSpecialOff, _IsOnRestrictedHoliday, _IsOnCompOff, _SpecialOffDuration;
        int _OverTime, _OverTime1, _OverTime2, _OverTimeE;
        int _MissedOutPunch, _MissedInPunch, _LeaveTypeId;
        int _IsPartialDay, _LateByAdjustment, _EarlyByAdjustment, _LateComEarlygoingAdjustment;


        /// <summary>
        /// A public field with no initializer, so it is null until a list is assigned; calling Add
        /// or reading Count before then throws NullReferenceException.
        /// </summary>
        public System.Collections.Generic.List<System.DateTime> AttCalculationPunch;

        public long AttendanceLogId
        {
            get { return _AttendanceLogId; }
            set { _AttendanceLogId = value; }
        }

        /// <summary>
        /// A string, so its date format depends on the code that sets it.
        /// </summary>
        public string AttendanceDate
        {
            get { return _AttendanceDate; }
            set { _AttendanceDate = value; }
        }
        /// <summary>
        /// BeginTime, EndTime and the three HHMM properties return "00:00" until set, because of
        /// the initializers at the end of the class.
        /// </summary>
        public string BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }
        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        /// <summary>
        /// Separate from the int TotalDuration: setting one does not update the other, so callers
        /// that use both must keep them in step.
        /// </summary>
        public string TotalDurationInHHMM
        {
            get { return _TotalDurationInHHMM; }
            set { _TotalDurationInHHMM = value; }
        }
        public string LateGoingInHHMM
        {
            get { return _LateGoingInHHMM; }
            set { _LateGoingInHHMM = value; }
        }
        public string EarlyComingInHHMM
        {
            get { return _EarlyComingInHHMM; }
            set { _EarlyComingInHHMM = value; }
        }

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }


        public int DeductedBreakDuration
        {
            get { return _DeductedBreakDuration; }
            set { _DeductedBreakDuration = value; }
        }

        public int ShiftDuration
        {
            get { return _ShiftDuration; }
            set { _ShiftDuration = value; }
        }

        public int IsPreserveAttendance
        {
            get { return _IsPreserveAttendance; }
            set { _IsPreserveAttendance = value; }
        }

        /// <summary>
        /// InTime and OutTime start as "00:00", and InDeviceId and OutDeviceId start as 3, from the
        /// field initializers near the end of the class.
        /// </summary>
        public string InTime
        {
            get { return _InTime; }
            set { _InTime = value; }
        }
        public int InDeviceId
        {
            get { return _InDeviceId; }
            set { _InDeviceId = value; }
        }

        public string OutTime
        {
            get { return _OutTime; }
            set { _OutTime = value; }
        }

        public int OutDeviceId
        {
            get { return _OutDeviceId; }
            set { _OutDeviceId = value; }
        }
        
        /// <summary>
        /// Duration and TotalDuration are independent ints; neither is derived from InTime or
        /// OutTime here.
        /// </summary>
        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        public int TotalDuration
        {
            get { return _TotalDuration; }
            set { _TotalDuration = value; }
        }

        /// <summary>
        /// LateBy and EarlyBy are stored as given; this class neither computes them from shift
        /// times nor clamps negative values.
        /// </summary>
        public int LateBy
        {
            get { return _LateBy; }
            set { _LateBy = value; }
        }
        public int EarlyBy
        {
            get { return _EarlyBy; }
            set { _EarlyBy = value; }
        }

        public int IsOnLeave
        {
            get { return _IsOnLeave; }
            set { _IsOnLeave = value; }
        }

        public int IsPartialDay
        {
            get { return _IsPartialDay; }
            set { _IsPartialDay = value; }
        }

        public int LeaveDuration
        {
            get { return _LeaveDuration; }
            set { _LeaveDuration = value; }
        }
        /// <summary>
        /// LeaveStatus starts as the string "0" and ApplicableSession as "All", not null.
        /// </summary>
        public string LeaveStatus
        {
            get { return _LeaveStatus; }
            set { _LeaveStatus = value; }
        }
        public string ApplicableSession
        {
            get { return _ApplicableSession; }
            set { _ApplicableSession = value; }
        }

        public int WeeklyOff
        {
            get { return _WeeklyOff; }
            set { _WeeklyOff = value; }
        }
        public int Holiday
        {
            get { return _Holiday; }
            set { _Holiday = value; }
        }
        public string LeaveType
        {
            get { return _LeaveType; }
            set { _LeaveType = value; }
        }

        public string LeaveRemarks
        {
            get { return _LeaveRemarks; }
            set { _LeaveRemarks = value; }
        }

        /// <summary>
        /// PunchRecords, ReportPunchRecords, PunchDirections and PunchDevicesName start empty and
        /// are unrelated to AttCalculationPunch, so changing that list leaves these strings
        /// unchanged.
        /// </summary>
        public string PunchRecords
        {
            get { return _PunchRecords; }
            set { _PunchRecords = value; }
        }

        public string ReportPunchRecords
        {
            get { return _ReportPunchRecords; }
            set { _ReportPunchRecords = value; }
        }

        public string PunchDirections
        {
            get { return _PunchDirections; }
            set { _PunchDirections = value; }
        }

        public string PunchDevicesName
        {
            get { return _PunchDevicesName; }
            set { _PunchDevicesName = value; }
        }

        /// <summary>
        /// Starts at 3 from its initializer, while the other int ids here start at 0.
        /// </summary>
        public int ShiftId
        {
            get { return _ShiftId; }
            set { _ShiftId = value; }
        }

        public int MissedOutPunch
        {
            get { return _MissedOutPunch; }
            set { _MissedOutPunch = value; }
        }

        public int MissedInPunch
        {
            get { return _MissedInPunch; }
            set { _MissedInPunch = value; }
        }

        public int LeaveTypeId
        {
            get { return _LeaveTypeId; }
            set { _LeaveTypeId = value; }
        }

        public int OverTimeE
        {
            get { return _OverTimeE; }
            set { _OverTimeE = value; }
        }

        /// <summary>
        /// The four overtime values are independent ints; none is computed from the others.
        /// </summary>
        public int OverTime
        {
            get { return _OverTime; }
            set { _OverTime = value; }
        }

        public int OverTime1
        {
            get { return _OverTime1; }
            set { _OverTime1 = value; }
        }

        public int OverTime2
        {
            get { return _OverTime2; }
            set { _OverTime2 = value; }
        }

        public int SpecialOffDuration
        {
            get { return _SpecialOffDuration; }
            set { _SpecialOffDuration = value; }
        }

        public int IsonSpecialOff
        {
            get { return _IsonSpecialOff; }
            set { _IsonSpecialOff = value; }
        }

        public int IsOnRestrictedHoliday
        {
            get { return _IsOnRestrictedHoliday; }
            set { _IsOnRestrictedHoliday = value; }
        }

        public int LateByAdjustment
        {
            get { return _LateByAdjustment; }
            set { _LateByAdjustment = value; }
        }

        public int EarlyByAdjustment
        {
            get { return _EarlyByAdjustment; }
            set { _EarlyByAdjustment = value; }
        }
        
        public int LateComEarlygoingAdjustment
        {
            get { return _LateComEarlygoingAdjustment; }
            set { _LateComEarlygoingAdjustment = value; }
        }

        public int IsOnCompOff
        {
            get { return _IsOnCompOff; }
            set { _IsOnCompOff = value; }
        }

        /// <summary>
        /// P1Status, P2Status and P3Status each start as "A", while Status, DetailedStatus and both
        /// status codes start as empty strings.
        /// </summary>
        public string P3Status
        {
            get { return _P3Status; }
            set { _P3Status = value; }
        }

        public string P2Status
        {
            get { return _P2Status; }
            set { _P2Status = value; }
        }

        public string P1Status
        {
            get { return _P1Status; }
            set { _P1Status = value; }
        }

        public string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }
        public string DetailedStatusCode
        {
            get { return _DetailedStatusCode; }
            set { _DetailedStatusCode = value; }
        }
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string DetailedStatus
        {
            get { return _DetailedStatus; }
            set { _DetailedStatus = value; }
        }

        /// <summary>
        /// Absent, Present, CompOff and the two LOP values are doubles that start at 0.0; nothing
        /// here makes Present and Absent add up to any total.
        /// </summary>
        public double Absent
        {
            get { return _Absent; }
            set { _Absent = value; }
        }

        public double DailyLateLOP
        {
            get { return _DailyLateLOP; }
            set { _DailyLateLOP = value; }
        }

        public double DailyEarlyLOP
        {
            get { return _DailyEarlyLOP; }
            set { _DailyEarlyLOP = value; }
        }

        public double CompOff
        {
            get { return _CompOff; }
            set { _CompOff = value; }
        }

        public double Present
        {
            get { return _Present; }
            set { _Present = value; }
        }
        public string SpecialOffType
        {
            get { return _SpecialOffType; }
            set { _SpecialOffType = value; }
        }
        public string SpecialOffRemark
        {
            get { return _SpecialOffRemark; }
            set { _SpecialOffRemark = value; }
        }
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        public string PreserveRemarks
        {
            get { return _PreserveRemarks; }
            set { _PreserveRemarks = value; }
        }
        public string OutDoorType
        {
            get { return _OutDoorType; }
            set { _OutDoorType = value; }
        }
        

        /// <summary>
        /// Field initializers run before any constructor body, so every new instance starts with
        /// these values, and an object initializer then overwrites only the members it names.
        /// </summary>
        string _InTime = "00:00"; int _InDeviceId = 3;
        string _OutTime = "00:00"; int _OutDeviceId = 3;


        string _LeaveType = "";
        string _LeaveStatus = "0";
        string _ApplicableSession = "All";

        string _BeginTime = "00:00";
        string _EndTime = "00:00";
        string _TotalDurationInHHMM = "00:00";
        string _LateGoingInHHMM = "00:00";
        string _EarlyComingInHHMM = "00:00";

        string _LeaveRemarks = "";
        string _PunchRecords = "";
        string _PunchDirections = "", _PunchDevicesName = "";
        string _ReportPunchRecords = "";
        string _PreserveRemarks = "";

        int _ShiftId = 3;
        string _Status = "";
        string _DetailedStatus = "";
        string _StatusCode = "";
        string _DetailedStatusCode = "";
        string _P1Status = "A", _P2Status = "A", _P3Status = "A";

        string _SpecialOffType = "";
        string _SpecialOffRemark = "";

        string _Remarks = "";

        string _OutDoorType = "";

    }
}
