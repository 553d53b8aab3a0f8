/*
 * Collects one employee's attendance for one date across nine shift slots, plus day-level leave,
 * off-day, overtime and punch data. Each slot repeats the same group of fields: in and out time,
 * shift id, in and out device ids, duration, late and early amounts, punch records, remarks, and a
 * short and a detailed status. All members are public fields with no logic, so callers fill and
 * read the slots directly. Slots 1 and 2 have field initializers and slots 3 to 9 do not, so a
 * fresh instance already shows the first two slots as absent while the rest start at 0 or null.
 */
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class MultiShiftAttendanceLogs
    {
        
        /// <summary>
        /// AttendanceDate is a string, so the date format is set by whoever fills it and no parsing
        /// happens here.
        /// </summary>
        public int MultiShiftAttendanceLogsId;
        public string AttendanceDate;
        public int EmployeeId;

        //MultiShiftId1 related datas>>>
        public int MultiShiftId1Duration;
        /// <summary>
        /// Duration, LateBy and EarlyBy are ints with no unit stated here; they start at 0 in every
        /// slot.
        /// </summary>
        public int MultiShiftId1LateBy;
        public int MultiShiftId1EarlyBy;
        /// <summary>
        /// Slot 1 times start as "00:00", not null, so string code reading an unset slot 1 gets a
        /// time-shaped value instead of a null reference.
        /// </summary>
        public string MultiShiftId1InTime = "00:00";
        public string MultiShiftId1OutTime = "00:00";
        /// <summary>
        /// Slot 1 shift id and both device ids start at 3 rather than 0; the same default is
        /// repeated for slot 2.
        /// </summary>
        public int MultiShiftId1 = 3;
        public int MultiShiftId1InDeviceId = 3 , MultiShiftId1OutDeviceId = 3;
        /// <summary>
        /// PunchRecords and Remarks start as empty strings, so appending to them in slots 1 and 2
        /// needs no null check.
        /// </summary>
        public string MultiShift1PunchRecords = "", MultiShift1Remarks = "";
        /// <summary>
        /// Each slot pairs a short code with a detailed form; the defaults "A" and "Absent" mark
        /// slot 1 as absent until a caller changes them.
        /// </summary>
        public string MultiShift1StatusCode = "A", MultiShift1DetailedStatusCode = "Absent";
        public string MultiShift1Status = "A", MultiShift1DetailedStatus = "Absent";
        //MultiShiftId1 related datas <<<

        //MultiShiftId2 related datas>>>
        public int MultiShiftId2Duration;
        public int MultiShiftId2LateBy;
        public int MultiShiftId2EarlyBy;
        public string MultiShiftId2InTime = "00:00";
        public string MultiShiftId2OutTime = "00:00";
        public int MultiShiftId2 = 3;
        public int MultiShiftId2InDeviceId = 3 , MultiShiftId2OutDeviceId = 3;
        public string MultiShift2PunchRecords = "", MultiShift2Remarks = "";
        /// <summary>
        /// Slot 2 declares the same four status fields on one line with the same defaults as slot
        /// 1.
        /// </summary>
        public string MultiShift2StatusCode = "A", MultiShift2DetailedStatusCode = "Absent", MultiShift2Status = "A", MultiShift2DetailedStatus = "Absent";
        //MultiShiftId2 related datas <<<

        //MultiShiftId3 related datas>>>
        public string MultiShiftId3InTime;
        public string MultiShiftId3OutTime;
        public int MultiShiftId3;
        public int MultiShiftId3InDeviceId, MultiShiftId3OutDeviceId;
        public int MultiShiftId3Duration;
        public int MultiShiftId3LateBy;
        public int MultiShiftId3EarlyBy;
        public string MultiShift3PunchRecords, MultiShift3Remarks;
        /// <summary>
        /// A caller that reads status fields in a loop over all nine slots gets "A" for slots 1 and
        /// 2 but null for slots 3 to 9 on a new instance.
        /// </summary>
        public string MultiShift3StatusCode, MultiShift3DetailedStatusCode, MultiShift3Status, MultiShift3DetailedStatus;
        //MultiShiftId3 related datas <<<

        //MultiShiftId4 related datas>>>
        public string MultiShiftId4InTime;
        public string MultiShiftId4OutTime;
        public int MultiShiftId4;
        public int MultiShiftId4InDeviceId, MultiShiftId4OutDeviceId;
        public int MultiShiftId4Duration;
        public int MultiShiftId4LateBy;
        public int MultiShiftId4EarlyBy;
        public string MultiShift4PunchRecords, MultiShift4Remarks;
        public string MultiShift4StatusCode, MultiShift4DetailedStatusCode, MultiShift4Status, MultiShift4DetailedStatus;
        //MultiShiftId4 related datas <<<

        //MultiShiftId5 related datas>>>
        public string MultiShiftId5InTime;
        public string MultiShiftId5OutTime;
        public int MultiShiftId5;
        public int MultiShiftId5InDeviceId, MultiShiftId5OutDeviceId;
        public int MultiShiftId5Duration;
        public int MultiShiftId5LateBy;
        public int MultiShiftId5EarlyBy;
        public string MultiShift5PunchRecords, MultiShift5Remarks;
        public string MultiShift5StatusCode, MultiShift5DetailedStatusCode, MultiShift5Status, MultiShift5DetailedStatus;
        //MultiShiftId5 related datas <<<

        //MultiShiftId6 related datas>>>
        public string MultiShiftId6InTime;
        public string MultiShiftId6OutTime;
        public int MultiShiftId6;
        public int MultiShiftId6InDeviceId, MultiShiftId6OutDeviceId;
        public int MultiShiftId6Duration;
        public int MultiShiftId6LateBy;
        public int MultiShiftId6EarlyBy;
        public string MultiShift6PunchRecords, MultiShift6Remarks;
        public string MultiShift6StatusCode, MultiShift6DetailedStatusCode, MultiShift6Status, MultiShift6DetailedStatus;
        //MultiShiftId6 related datas <<<

        //MultiShiftId7 related datas>>>
        public string MultiShiftId7InTime;
        public string MultiShiftId7OutTime;
        public int MultiShiftId7;
        public int MultiShiftId7InDeviceId, MultiShiftId7OutDeviceId;
        public int MultiShiftId7Duration;
        public int MultiShiftId7LateBy;
        public int MultiShiftId7EarlyBy;
        public string MultiShift7PunchRecords, MultiShift7Remarks;
        public string MultiShift7StatusCode, MultiShift7DetailedStatusCode, MultiShift7Status, MultiShift7DetailedStatus;
        //MultiShiftId7 related datas <<<

        //MultiShiftId8 related datas>>>
        public string MultiShiftId8InTime;
        public string MultiShiftId8OutTime;
        public int MultiShiftId8;
        public int MultiShiftId8InDeviceId, MultiShiftId8OutDeviceId;
        public int MultiShiftId8Duration;
        public int MultiShiftId8LateBy;
        public int MultiShiftId8EarlyBy;
        public string MultiShift8PunchRecords, MultiShift8Remarks;
        public string MultiShift8StatusCode, MultiShift8DetailedStatusCode, MultiShift8Status, MultiShift8DetailedStatus;
        //MultiShiftId8 related datas <<<

        //MultiShiftId9 related datas<<<
        public string MultiShiftId9InTime;
        public string MultiShiftId9OutTime;
        public int MultiShiftId9;
        public int MultiShiftId9InDeviceId, MultiShiftId9OutDeviceId;
        public int MultiShiftId9Duration;
        public int MultiShiftId9LateBy;
        public int MultiShiftId9EarlyBy;
        public string MultiShift9PunchRecords, MultiShift9Remarks;
        public string MultiShift9StatusCode, MultiShift9DetailedStatusCode, MultiShift9Status, MultiShift9DetailedStatus;
        //MultiShiftId9 related datas <<<
     
      
        public int IsOnLeave;
        public int LeaveTypeId;
        public int LeaveDuration;
        public string LeaveStatus;
        public int IsonSpecialOff;
        public int SpecialOffDuration;
        public int WeeklyOff;
        public int Holiday;
        /// <summary>
        /// Present and Absent are separate ints, so both can hold non-zero values at once; nothing
        /// here keeps them exclusive.
        /// </summary>
        public int Present;
        public int Absent;
        public int OverTime, OverTimeE;
        /// <summary>
        /// The missed-punch and restricted-holiday flags are real bools and start false.
        /// </summary>
        public bool MissedOutPunch, MissedInPunch;
        public bool IsOnRestrictedHoliday;
        public int IsOnCompOff;
        /// <summary>
        /// These punch strings are separate from the per-slot PunchRecords fields and are not
        /// derived from them here.
        /// </summary>
        public string ReportPunchRecords;
        public string PunchDevicesName;
        public string PunchDirections;
        public string PunchRecords;
        public string SpecialOffRemark, SpecialOffType;
        public string LeaveType, LeaveRemarks;
        public string Remarks;
        
    }
}
