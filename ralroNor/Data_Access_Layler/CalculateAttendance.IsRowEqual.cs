/*
 * Compares one attendance record held in a DataRow with an AttendanceLogs object, field by field.
 * It returns true only when every compared column matches the object's property of the same name.
 * Most fields are compared as text through ToString. The boolean flags go through
 * Convert.ToBoolean on both sides. LeaveStatus is converted to double before printing, and
 * AttendanceDate is formatted as yyyy-MM-dd. The checks are nested, so the first mismatch skips
 * the rest and control falls to the final false.
 */
using eTimeMate;
using ralroNor.ClassObj;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// The row must contain every column named below, because the DataRow indexer throws
        /// ArgumentException for an unknown column name instead of returning false. The flag
        /// columns must hold a value that Convert.ToBoolean accepts; a DBNull there throws
        /// InvalidCastException rather than counting as a mismatch. Because most checks compare
        /// printed text, two values are equal here only if they print identically under the current
        /// culture. For example, a column value printed as "8.50" differs from a property printed
        /// as "8.5", even though the numbers are the same.
        /// </summary>
        internal static bool IsRowEqual(DataRow objNewDataRow, AttendanceLogs objAttendanceLogs)
        {
            // Each level of nesting acts as a logical AND, and the && groups inside a level also
            // short-circuit. Reordering the checks changes only which comparison fails first, not
            // the result. Adding a new field means nesting one more condition or appending it to
            // an existing && group.
            if (objNewDataRow["LeaveDuration"].ToString() == objAttendanceLogs.LeaveDuration.ToString())
                if (objNewDataRow["Duration"].ToString() == objAttendanceLogs.Duration.ToString())
                    if (objNewDataRow["OutDeviceId"].ToString() == objAttendanceLogs.OutDeviceId.ToString())
                        if (objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString() && objNewDataRow["P3Status"].ToString() == objAttendanceLogs.P3Status.ToString() && objNewDataRow["P2Status"].ToString() == objAttendanceLogs.P2Status.ToString())
                            if (objNewDataRow["ShiftId"].ToString() == objAttendanceLogs.ShiftId.ToString() && objNewDataRow["OutTime"].ToString() == objAttendanceLogs.OutTime.ToString())
                                if (objNewDataRow["OverTimeE"].ToString() == objAttendanceLogs.OverTimeE.ToString() && objNewDataRow["P1Status"].ToString() == objAttendanceLogs.P1Status.ToString())
                                    if (objNewDataRow["InDeviceId"].ToString() == objAttendanceLogs.InDeviceId.ToString() && objNewDataRow["LeaveType"].ToString() == objAttendanceLogs.LeaveType.ToString())
                                        if (objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString() && objNewDataRow["SpecialOffType"].ToString() == objAttendanceLogs.SpecialOffType.ToString())
                                            if (objNewDataRow["Holiday"].ToString() == objAttendanceLogs.Holiday.ToString() && Convert.ToBoolean(objNewDataRow["IsPartialDay"]) == Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && objNewDataRow["Status"].ToString() == objAttendanceLogs.Status.ToString())
                                                if (objNewDataRow["Present"].ToString() == objAttendanceLogs.Present.ToString() && Convert.ToBoolean(objNewDataRow["IsonSpecialOff"]) == Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) && Convert.ToBoolean(objNewDataRow["MissedOutPunch"]) == Convert.ToBoolean(objAttendanceLogs.MissedOutPunch))
                                                    if (objNewDataRow["WeeklyOff"].ToString() == objAttendanceLogs.WeeklyOff.ToString())
                                                        if (objNewDataRow["Absent"].ToString() == objAttendanceLogs.Absent.ToString() && Convert.ToBoolean(objNewDataRow["MissedInPunch"]) == Convert.ToBoolean(objAttendanceLogs.MissedInPunch) && objNewDataRow["LeaveRemarks"].ToString() == objAttendanceLogs.LeaveRemarks.ToString() && objNewDataRow["SpecialOffRemark"].ToString() == objAttendanceLogs.SpecialOffRemark.ToString() && Convert.ToBoolean(objNewDataRow["IsOnLeave"]) == Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objNewDataRow["DetailedStatus"].ToString() == objAttendanceLogs.DetailedStatus.ToString() && objNewDataRow["DetailedStatusCode"].ToString() == objAttendanceLogs.DetailedStatusCode.ToString())
                                                            if (objNewDataRow["EarlyBy"].ToString() == objAttendanceLogs.EarlyBy.ToString())
                                                                if (objNewDataRow["OverTime"].ToString() == objAttendanceLogs.OverTime.ToString() && objNewDataRow["InTime"].ToString() == objAttendanceLogs.InTime.ToString() && objNewDataRow["StatusCode"].ToString() == objAttendanceLogs.StatusCode.ToString())
                                                                    if (objNewDataRow["EmployeeId"].ToString() == objAttendanceLogs.EmployeeId.ToString())
                                                                        if (objNewDataRow["LeaveStatus"].ToString() == Convert.ToDouble(objAttendanceLogs.LeaveStatus).ToString())
                                                                            if (Convert.ToDateTime(objNewDataRow["AttendanceDate"]).ToString("yyyy-MM-dd") == objAttendanceLogs.AttendanceDate.ToString())
                                                                                if (objNewDataRow["LateBy"].ToString() == objAttendanceLogs.LateBy.ToString() && objNewDataRow["ReportPunchRecords"].ToString() == objAttendanceLogs.ReportPunchRecords.ToString())
                                                                                    if (objNewDataRow["EarlyByAdjustment"].ToString() == objAttendanceLogs.EarlyByAdjustment.ToString())
                                                                                        if (objNewDataRow["LateComEarlygoingAdjustment"].ToString() == objAttendanceLogs.LateComEarlygoingAdjustment.ToString())
                                                                                            if (objNewDataRow["CompOff"].ToString() == objAttendanceLogs.CompOff.ToString())
                                                                                                if (objNewDataRow["LateByAdjustment"].ToString() == objAttendanceLogs.LateByAdjustment.ToString())
                                                                                                    if (objNewDataRow["OverTime1"].ToString() == objAttendanceLogs.OverTime1.ToString())
                                                                                                        if (objNewDataRow["OverTime2"].ToString() == objAttendanceLogs.OverTime2.ToString())
                                                                                                            if (objNewDataRow["DailyLateLOP"].ToString() == objAttendanceLogs.DailyLateLOP.ToString())
                                                                                                                if (objNewDataRow["DailyEarlyLOP"].ToString() == objAttendanceLogs.DailyEarlyLOP.ToString())
                                                                                                                    if (objNewDataRow["TotalDuration"].ToString() == objAttendanceLogs.TotalDuration.ToString())
                                                                                                                        return true;
            // Reached when any single comparison fails. The caller learns only that the row and
            // the object differ, not which field caused the difference.
            return false;
        }
    }
}
