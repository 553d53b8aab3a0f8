/*
 * Saves one employee-day attendance record to the database and keeps two in-memory DataTable
 * caches in step with it. AddEditEmployeeAttendanceLogs first normalizes the record from category
 * settings, fills its daily LOP values and calls SetValues, then picks either the per-month table
 * or the single table. A cached row for the date with a positive AttendanceLogId leads to an
 * UPDATE, which runs only when IsRowEqual finds a change. Otherwise any stored row for that date
 * and employee is deleted and a new one inserted. When continuous late or early settings are on, a
 * second cache receives the same values.
 */
using System;
using System.Data;
using System.Linq;
using System.Management;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        #region Variable
        /// <summary>
        /// Takes a computed attendance record, adjusts it in place and persists it. The caller's
        /// object is changed, so values read from it afterwards reflect the zeroing, the LOP
        /// fields, AttendanceLogId and any changes SetValues makes. Local_AttendanceLogsDetails
        /// must be loaded before the call, because the insert-or-update decision is made from that
        /// cache alone, not from the database. Database errors are not rethrown here; each is
        /// passed to CheckExistenceOfTable.
        /// </summary>
        public void AddEditEmployeeAttendanceLogs(AttendanceLogs objAttendanceLogs)
        {

            // An absent day carries no late, early or overtime values unless the category setting
            // asks for them on absent days. Absent must equal exactly 1 for this branch; any other
            // value falls through to the off-day check.
            if ((objAttendanceLogs.Absent == 1) && (!App_Category_IsCalLateEarlyForAbsent))
            {
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
                objAttendanceLogs.OverTime = 0;
                objAttendanceLogs.OverTimeE = 0;
            }
            else if ((objAttendanceLogs.WeeklyOff == 1) || (objAttendanceLogs.Holiday == 1) || (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)))
            {
                // This check is reached only when the absent branch did not apply. On a weekly
                // off, holiday or restricted holiday, punching in does not count as presence
                // unless IsMarkWOPHOP is set. Without it, the day loses its Present mark along
                // with its late, early and overtime values.
                if ((objAttendanceLogs.Present > 0) && (!App_Category_IsMarkWOPHOP))
                {
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.EarlyBy = 0;
                    objAttendanceLogs.OverTime = 0;
                    objAttendanceLogs.OverTimeE = 0;
                    // Replace removes every occurrence of the text and leaves any separator
                    // behind, so a status such as "WO Present" becomes "WO " with the space kept.
                    // Status must be non-null here, or Replace throws.
                    objAttendanceLogs.Status = objAttendanceLogs.Status.Replace("Present", "");
                    // Every capital P in StatusCode is removed, not just a trailing one, so "WOP"
                    // becomes "WO". StatusCode must be non-null, or Replace throws.
                    objAttendanceLogs.StatusCode = objAttendanceLogs.StatusCode.Replace("P", "");
                    // Present is zeroed together with the status text, so the SQL and cache rows
                    // below show the day as not present.
                    objAttendanceLogs.Present = 0;
                }
            }


            // The LOP values are computed from the record after the normalization above, so any
            // zeroed late and early values already apply. They are stored on the record so that
            // the SQL statements and cache rows below carry them.
            objAttendanceLogs.DailyLateLOP = GetDailyLOPSettings_LateBy(objAttendanceLogs);
            objAttendanceLogs.DailyEarlyLOP = GetDailyLOPSettings_EarlyBy(objAttendanceLogs);

            // SetValues runs after the LOP fields are filled and before any SQL is built, so
            // whatever it changes on the record is what gets saved.
            SetValues(objAttendanceLogs);


            String utstrSQL = "";
            // Per-month tables are named from the attendance date without zero padding: month 3
            // gives AttendanceLogs_3_ followed by the four-digit year, and month 11 gives
            // AttendanceLogs_11_ followed by the year. AttendanceDate must be convertible by
            // Convert.ToDateTime, or this line throws before anything is saved.
            String strAttendanceLogTableName = "AttendanceLogs_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month + "_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year;
            // With the single-table setting on, every month goes to one AttendanceLogs table and
            // the per-month name computed above is discarded.
            if (App_MasterSettings_IsSingleAttTable)
            {
                strAttendanceLogTableName = "AttendanceLogs";
            }

            // The main cache is searched by AttendanceDate only, with the date's string form
            // quoted inside the filter expression. The first match is taken, and null means the
            // date is not cached.
            DataRow orow = Local_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "'").FirstOrDefault();


            // These defaults mean a missing cached row yields id 0, which sends the save down the
            // delete-and-insert path.
            Int64 lngAttendanceLogId = 0;
            int intAlreadyExistsBefore = 0;
            int intExistingOvertimeE = 0;
            if (orow != null)
            {
                // A cached row without an id is treated like a new day: id 0 routes it to
                // delete-and-insert rather than to an UPDATE.
                if (orow["AttendanceLogId"] == System.DBNull.Value)
                {
                    lngAttendanceLogId = 0;
                }
                else
                {
                    lngAttendanceLogId = Convert.ToInt64(orow["AttendanceLogId"]);
                }
                if (orow["OverTimeE"] != System.DBNull.Value)
                {
                    // Convert.ToInt16 throws OverflowException for a stored value outside -32768
                    // to 32767.
                    intExistingOvertimeE = Convert.ToInt16(orow["OverTimeE"]);
                }
                else
                {
                    intExistingOvertimeE = 0;
                }

                if (Convert.ToBoolean(intAlreadyExistsBefore))
                {
                    objAttendanceLogs.OverTimeE = intExistingOvertimeE;
                }
            }

            // The record's own AttendanceLogId is overwritten with the cached one, so an id set by
            // the caller has no effect on which path is taken.
            objAttendanceLogs.AttendanceLogId = lngAttendanceLogId;
            if (objAttendanceLogs.AttendanceLogId > 0)
            {
                // Remarks is written only when it is non-empty, so an empty Remarks leaves
                // whatever the table already holds. A null Remarks also takes this branch, and
                // EscapeSqlLiteral turns it into an empty string, which clears the column.
                if (objAttendanceLogs.Remarks != "")
                {
                    // AttendanceDate is written as a #...# date literal. Most columns are written
                    // as quoted text, but the adjustment, LOP, TotalDuration, OverTime1 and
                    // OverTime2 values are inserted bare and must format as numbers. Only Remarks,
                    // PunchDevicesName, LeaveRemarks and SpecialOffRemark pass through
                    // EscapeSqlLiteral.
                    utstrSQL = "Update " + strAttendanceLogTableName + " Set OutDeviceId='" + objAttendanceLogs.OutDeviceId + "',LeaveTypeId='" + objAttendanceLogs.LeaveTypeId + "',LeaveDuration='" + objAttendanceLogs.LeaveDuration + "',Duration='" + objAttendanceLogs.Duration + "',ShiftId='" + objAttendanceLogs.ShiftId + "',OutTime='" + objAttendanceLogs.OutTime + "',AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "#,P3Status='" + objAttendanceLogs.P3Status + "',P2Status='" + objAttendanceLogs.P2Status + "',InDeviceId='" + objAttendanceLogs.InDeviceId + "',OverTimeE='" + objAttendanceLogs.OverTimeE + "',PunchRecords='" + objAttendanceLogs.PunchRecords + "',SpecialOffType='" + objAttendanceLogs.SpecialOffType + "',P1Status='" + objAttendanceLogs.P1Status + "',Holiday='" + objAttendanceLogs.Holiday + "',LeaveType='" + objAttendanceLogs.LeaveType + "',Present='" + objAttendanceLogs.Present + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff + "',IsOnRestrictedHoliday='" + objAttendanceLogs.IsOnRestrictedHoliday + "',IsPartialDay='" + objAttendanceLogs.IsPartialDay + "',IsOnCompOff='" + objAttendanceLogs.IsOnCompOff + "',Remarks='" + EscapeSqlLiteral(objAttendanceLogs.Remarks) + "',Status='" + objAttendanceLogs.Status + "',Absent='" + objAttendanceLogs.Absent + "',MissedInPunch='" + objAttendanceLogs.MissedInPunch + "',MissedOutPunch='" + objAttendanceLogs.MissedOutPunch + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff + "',PunchDirections='" + objAttendanceLogs.PunchDirections + "',PunchDevicesName='" + EscapeSqlLiteral(objAttendanceLogs.PunchDevicesName) + "',LeaveRemarks='" + EscapeSqlLiteral(objAttendanceLogs.LeaveRemarks) + "',IsOnLeave='" + objAttendanceLogs.IsOnLeave + "',EarlyBy='" + objAttendanceLogs.EarlyBy + "',OverTime='" + objAttendanceLogs.OverTime + "',DetailedStatus='" + objAttendanceLogs.DetailedStatus + "',DetailedStatusCode='" + objAttendanceLogs.DetailedStatusCode + "',StatusCode='" + objAttendanceLogs.StatusCode + "',EmployeeId='" + objAttendanceLogs.EmployeeId + "',InTime='" + objAttendanceLogs.InTime + "',SpecialOffRemark='" + EscapeSqlLiteral(objAttendanceLogs.SpecialOffRemark) + "',SpecialOffDuration='" + objAttendanceLogs.SpecialOffDuration + "',LateBy='" + objAttendanceLogs.LateBy + "',ReportPunchRecords='" + objAttendanceLogs.ReportPunchRecords + "',LeaveStatus='" + objAttendanceLogs.LeaveStatus + "',CompOff='" + objAttendanceLogs.CompOff.ToString() + "',LateByAdjustment=" + objAttendanceLogs.LateByAdjustment + ",EarlyByAdjustment=" + objAttendanceLogs.EarlyByAdjustment + ",LateComEarlygoingAdjustment=" + objAttendanceLogs.LateComEarlygoingAdjustment + ",DailyLateLOP=" + objAttendanceLogs.DailyLateLOP + ",DailyEarlyLOP=" + objAttendanceLogs.DailyEarlyLOP + ",TotalDuration=" + objAttendanceLogs.TotalDuration + ",OverTime1=" + objAttendanceLogs.OverTime1 + ",OverTime2=" + objAttendanceLogs.OverTime2 + ",BeginTime='" + objAttendanceLogs.BeginTime + "',EndTime='" + objAttendanceLogs.EndTime + "',TotalDurationInHHMM='" + objAttendanceLogs.TotalDurationInHHMM + "',DeductedBreakDuration='" + objAttendanceLogs.DeductedBreakDuration + "',LateGoingInHHMM='" + objAttendanceLogs.LateGoingInHHMM + "',EarlyComingInHHMM='" + objAttendanceLogs.EarlyComingInHHMM + "',ShiftDuration='" + objAttendanceLogs.ShiftDuration + "' Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId + "";
                }
                else
                {
                    // This is the same statement without the Remarks column. Keep both SET lists
                    // in step when adding or renaming a column.
                    utstrSQL = "Update " + strAttendanceLogTableName + " Set OutDeviceId='" + objAttendanceLogs.OutDeviceId + "',LeaveTypeId='" + objAttendanceLogs.LeaveTypeId + "',LeaveDuration='" + objAttendanceLogs.LeaveDuration + "',Duration='" + objAttendanceLogs.Duration + "',ShiftId='" + objAttendanceLogs.ShiftId + "',OutTime='" + objAttendanceLogs.OutTime + "',AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "#,P3Status='" + objAttendanceLogs.P3Status + "',P2Status='" + objAttendanceLogs.P2Status + "',InDeviceId='" + objAttendanceLogs.InDeviceId + "',OverTimeE='" + objAttendanceLogs.OverTimeE + "',PunchRecords='" + objAttendanceLogs.PunchRecords + "',SpecialOffType='" + objAttendanceLogs.SpecialOffType + "',P1Status='" + objAttendanceLogs.P1Status + "',Holiday='" + objAttendanceLogs.Holiday + "',LeaveType='" + objAttendanceLogs.LeaveType + "',Present='" + objAttendanceLogs.Present + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff + "',IsOnRestrictedHoliday='" + objAttendanceLogs.IsOnRestrictedHoliday + "',IsPartialDay='" + objAttendanceLogs.IsPartialDay + "',IsOnCompOff='" + objAttendanceLogs.IsOnCompOff + "',Status='" + objAttendanceLogs.Status + "',Absent='" + objAttendanceLogs.Absent + "',MissedInPunch='" + objAttendanceLogs.MissedInPunch + "',MissedOutPunch='" + objAttendanceLogs.MissedOutPunch + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff + "',PunchDirections='" + objAttendanceLogs.PunchDirections + "',PunchDevicesName='" + EscapeSqlLiteral(objAttendanceLogs.PunchDevicesName) + "',LeaveRemarks='" + EscapeSqlLiteral(objAttendanceLogs.LeaveRemarks) + "',IsOnLeave='" + objAttendanceLogs.IsOnLeave + "',EarlyBy='" + objAttendanceLogs.EarlyBy + "',OverTime='" + objAttendanceLogs.OverTime + "',DetailedStatus='" + objAttendanceLogs.DetailedStatus + "',DetailedStatusCode='" + objAttendanceLogs.DetailedStatusCode + "',StatusCode='" + objAttendanceLogs.StatusCode + "',EmployeeId='" + objAttendanceLogs.EmployeeId + "',InTime='" + objAttendanceLogs.InTime + "',SpecialOffRemark='" + EscapeSqlLiteral(objAttendanceLogs.SpecialOffRemark) + "',SpecialOffDuration='" + objAttendanceLogs.SpecialOffDuration + "',LateBy='" + objAttendanceLogs.LateBy + "',ReportPunchRecords='" + objAttendanceLogs.ReportPunchRecords + "',LeaveStatus='" + objAttendanceLogs.LeaveStatus + "',CompOff='" + objAttendanceLogs.CompOff.ToString() + "',LateByAdjustment=" + objAttendanceLogs.LateByAdjustment + ",EarlyByAdjustment=" + objAttendanceLogs.EarlyByAdjustment + ",LateComEarlygoingAdjustment=" + objAttendanceLogs.LateComEarlygoingAdjustment + ",DailyLateLOP=" + objAttendanceLogs.DailyLateLOP + ",DailyEarlyLOP=" + objAttendanceLogs.DailyEarlyLOP + ",TotalDuration=" + objAttendanceLogs.TotalDuration + ",OverTime1=" + objAttendanceLogs.OverTime1 + ",OverTime2=" + objAttendanceLogs.OverTime2 + ",BeginTime='" + objAttendanceLogs.BeginTime + "',EndTime='" + objAttendanceLogs.EndTime + "',TotalDurationInHHMM='" + objAttendanceLogs.TotalDurationInHHMM + "',DeductedBreakDuration='" + objAttendanceLogs.DeductedBreakDuration + "',LateGoingInHHMM='" + objAttendanceLogs.LateGoingInHHMM + "',EarlyComingInHHMM='" + objAttendanceLogs.EarlyComingInHHMM + "',ShiftDuration='" + objAttendanceLogs.ShiftDuration + "' Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId + "";
                }

                // The UPDATE and the cache refresh run only when IsRowEqual reports that the
                // cached row and the record differ, so an unchanged day costs no database write.
                if (!IsRowEqual(orow, objAttendanceLogs))
                {
                    try
                    {
                        eTime_ExecuteNonQuery(utstrSQL);
                    }
                    catch (Exception ex)
                    {
                        // A failing UPDATE is passed with its table name and statement text to
                        // CheckExistenceOfTable rather than rethrown. Once that call returns, the
                        // cache is refreshed as if the write had succeeded.
                        CheckExistenceOfTable(strAttendanceLogTableName, utstrSQL, ex);
                    }

                    // The cache refresh copies most fields the UPDATE set. Remarks,
                    // IsOnRestrictedHoliday, IsOnCompOff, SpecialOffDuration, AttendanceDate,
                    // BeginTime, EndTime, TotalDurationInHHMM, DeductedBreakDuration,
                    // LateGoingInHHMM, EarlyComingInHHMM and ShiftDuration are not copied and keep
                    // their cached values.
                    orow.BeginEdit();
                    orow["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    orow["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    orow["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    orow["Duration"] = objAttendanceLogs.Duration;
                    orow["ShiftId"] = objAttendanceLogs.ShiftId;
                    orow["OutTime"] = objAttendanceLogs.OutTime;
                    orow["P3Status"] = objAttendanceLogs.P3Status;
                    orow["P2Status"] = objAttendanceLogs.P2Status;
                    orow["P1Status"] = objAttendanceLogs.P1Status;
                    orow["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    orow["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    orow["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    orow["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                    orow["Holiday"] = objAttendanceLogs.Holiday;
                    orow["LeaveType"] = objAttendanceLogs.LeaveType;
                    orow["TotalDuration"] = objAttendanceLogs.TotalDuration;
                    orow["Present"] = objAttendanceLogs.Present;
                    orow["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    orow["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    orow["Status"] = objAttendanceLogs.Status;
                    orow["Absent"] = objAttendanceLogs.Absent;
                    orow["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    orow["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    orow["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    orow["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    orow["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    orow["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                    orow["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    orow["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    orow["OverTime"] = objAttendanceLogs.OverTime;
                    orow["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    orow["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    orow["StatusCode"] = objAttendanceLogs.StatusCode;
                    orow["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    orow["InTime"] = objAttendanceLogs.InTime;
                    orow["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    orow["LateBy"] = objAttendanceLogs.LateBy;
                    orow["CompOff"] = objAttendanceLogs.CompOff;
                    orow["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    orow["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    orow["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    orow["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    orow["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                    orow["DailyLateLOP"] = objAttendanceLogs.DailyLateLOP;
                    orow["DailyEarlyLOP"] = objAttendanceLogs.DailyEarlyLOP;
                    orow["OverTime1"] = objAttendanceLogs.OverTime1;
                    orow["OverTime2"] = objAttendanceLogs.OverTime2;
                    // EndEdit closes the edit begun above. If the row was unchanged before, its
                    // RowState becomes Modified until AcceptChanges is called on it.
                    orow.EndEdit();
                }
            }
            else
            {
                // Deleting by date and employee first makes the insert act as a replace. A stored
                // row the cache did not know about, or one whose cached id was null, is removed
                // rather than duplicated. The delete may match nothing, as it does for a new day.
                utstrSQL = "Delete from " + strAttendanceLogTableName + " where AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "# and EmployeeId=" + objAttendanceLogs.EmployeeId + "";
                try
                {
                    eTime_ExecuteNonQuery(utstrSQL);
                }
                catch (Exception ex)
                {
                    // A failing delete also goes to CheckExistenceOfTable, and the insert is still
                    // attempted afterwards.
                    CheckExistenceOfTable(strAttendanceLogTableName, utstrSQL, ex);
                }
                // The column list and the value list are positional and must stay in the same
                // order when columns are added. Unlike in the UPDATE, DeductedBreakDuration is
                // written unquoted here, so it must format as a number.
                utstrSQL = "Insert into " + strAttendanceLogTableName + "(OutDeviceId,LeaveTypeId,LeaveDuration,Duration,ShiftId,OutTime,AttendanceDate,P3Status,P2Status,InDeviceId,OverTimeE,PunchRecords,SpecialOffType,P1Status,Holiday,LeaveType,Present,IsonSpecialOff,Remarks,Status,Absent,MissedInPunch,MissedOutPunch,WeeklyOff,PunchDirections,PunchDevicesName,LeaveRemarks,IsOnLeave,EarlyBy,OverTime,StatusCode,EmployeeId,InTime,SpecialOffRemark,SpecialOffDuration,LateBy,DetailedStatus,DetailedStatusCode,IsOnRestrictedHoliday,IsOnCompOff,IsPartialDay,ReportPunchRecords,LeaveStatus,CompOff,LateByAdjustment,EarlyByAdjustment,LateComEarlygoingAdjustment,DailyLateLOP,DailyEarlyLOP,TotalDuration,OverTime1,OverTime2,BeginTime,EndTime,TotalDurationInHHMM,DeductedBreakDuration,LateGoingInHHMM,EarlyComingInHHMM,ShiftDuration) Values('" + objAttendanceLogs.OutDeviceId +
                                                 "','" + objAttendanceLogs.LeaveTypeId +
                                                 "','" + objAttendanceLogs.LeaveDuration +
                                                 "','" + objAttendanceLogs.Duration +
                                                 "','" + objAttendanceLogs.ShiftId +
                                                 "','" + objAttendanceLogs.OutTime +
                                                 "',#" + objAttendanceLogs.AttendanceDate +
                                                 "#,'" + objAttendanceLogs.P3Status +
                                                 "','" + objAttendanceLogs.P2Status +
                                                 "','" + objAttendanceLogs.InDeviceId +
                                                 "','" + objAttendanceLogs.OverTimeE +
                                                 "','" + objAttendanceLogs.PunchRecords +
                                                 "','" + objAttendanceLogs.SpecialOffType +
                                                 "','" + objAttendanceLogs.P1Status +
                                                 "','" + objAttendanceLogs.Holiday +
                                                 "','" + objAttendanceLogs.LeaveType +
                                                 "','" + objAttendanceLogs.Present +
                                                 "','" + objAttendanceLogs.IsonSpecialOff +
                                                 "','" + EscapeSqlLiteral(objAttendanceLogs.Remarks) +
                                                 "','" + objAttendanceLogs.Status +
                                                 "','" + objAttendanceLogs.Absent +
                                                 "','" + objAttendanceLogs.MissedInPunch +
                                                 "','" + objAttendanceLogs.MissedOutPunch +
                                                 "','" + objAttendanceLogs.WeeklyOff +
                                                 "','" + objAttendanceLogs.PunchDirections +
                                                 "','" + EscapeSqlLiteral(objAttendanceLogs.PunchDevicesName) +
                                                 "','" + EscapeSqlLiteral(objAttendanceLogs.LeaveRemarks) +
                                                 "','" + objAttendanceLogs.IsOnLeave +
                                                 "','" + objAttendanceLogs.EarlyBy +
                                                 "','" + objAttendanceLogs.OverTime +
                                                 "','" + objAttendanceLogs.StatusCode +
                                                 "','" + objAttendanceLogs.EmployeeId +
                                                 "','" + objAttendanceLogs.InTime +
                                                 "','" + EscapeSqlLiteral(objAttendanceLogs.SpecialOffRemark) +
                                                 "','" + objAttendanceLogs.SpecialOffDuration +
                                                 "','" + objAttendanceLogs.LateBy +
                                                 "','" + objAttendanceLogs.DetailedStatus +
                                                 "','" + objAttendanceLogs.DetailedStatusCode +
                                                 "','" + objAttendanceLogs.IsOnRestrictedHoliday +
                                                 "','" + objAttendanceLogs.IsOnCompOff +
                                                 "','" + objAttendanceLogs.IsPartialDay +
                                                 "','" + objAttendanceLogs.ReportPunchRecords +
                                                 "','" + objAttendanceLogs.LeaveStatus +
                                                 "','" + objAttendanceLogs.CompOff.ToString() +
                                                 "'," + objAttendanceLogs.LateByAdjustment +
                                                 "," + objAttendanceLogs.EarlyByAdjustment +
                                                 "," + objAttendanceLogs.LateComEarlygoingAdjustment +
                                                 "," + objAttendanceLogs.DailyLateLOP +
                                                 "," + objAttendanceLogs.DailyEarlyLOP +
                                                 "," + objAttendanceLogs.TotalDuration +
                                                 "," + objAttendanceLogs.OverTime1 +
                                                 "," + objAttendanceLogs.OverTime2 +
												 ",'" + objAttendanceLogs.BeginTime +
												 "','" + objAttendanceLogs.EndTime +
												 "','" + objAttendanceLogs.TotalDurationInHHMM +
												 "'," + objAttendanceLogs.DeductedBreakDuration +
												 ",'" + objAttendanceLogs.LateGoingInHHMM +
												 "','" + objAttendanceLogs.EarlyComingInHHMM +
												 "','" + objAttendanceLogs.ShiftDuration +
												 "')";
                try
                {
                    // Insert failures are handed to CheckExistenceOfTable as well, and the new
                    // cache row below is added either way.
                    eTime_ExecuteNonQuery(utstrSQL);
                }
                catch (Exception ex)
                {
                    CheckExistenceOfTable(strAttendanceLogTableName, utstrSQL, ex);
                }
                // The new cache row carries AttendanceDate, so the date lookup finds it on the
                // next call, but it gets no AttendanceLogId. Unless that column has a default, a
                // later save for this date reads a null id, gets 0, and goes through
                // delete-and-insert again.
                var row1 = Local_AttendanceLogsDetails.NewRow();
                row1["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                row1["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                row1["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                row1["Duration"] = objAttendanceLogs.Duration;
                row1["ShiftId"] = objAttendanceLogs.ShiftId;
                row1["OutTime"] = objAttendanceLogs.OutTime;
                row1["P3Status"] = objAttendanceLogs.P3Status;
                row1["P2Status"] = objAttendanceLogs.P2Status;
                row1["P1Status"] = objAttendanceLogs.P1Status;
                row1["InDeviceId"] = objAttendanceLogs.InDeviceId;
                row1["OverTimeE"] = objAttendanceLogs.OverTimeE;
                row1["PunchRecords"] = objAttendanceLogs.PunchRecords;
                row1["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                row1["Holiday"] = objAttendanceLogs.Holiday;
                row1["LeaveType"] = objAttendanceLogs.LeaveType;
                row1["Present"] = objAttendanceLogs.Present;
                row1["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                row1["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                row1["Status"] = objAttendanceLogs.Status;
                row1["Absent"] = objAttendanceLogs.Absent;
                row1["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                row1["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                row1["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                row1["PunchDirections"] = objAttendanceLogs.PunchDirections;
                row1["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                row1["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                row1["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                row1["EarlyBy"] = objAttendanceLogs.EarlyBy;
                row1["OverTime"] = objAttendanceLogs.OverTime;
                row1["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                row1["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                row1["StatusCode"] = objAttendanceLogs.StatusCode;
                row1["EmployeeId"] = objAttendanceLogs.EmployeeId;
                row1["InTime"] = objAttendanceLogs.InTime;
                row1["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                row1["LateBy"] = objAttendanceLogs.LateBy;
                row1["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                row1["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                row1["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                row1["CompOff"] = objAttendanceLogs.CompOff;
                row1["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                row1["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                row1["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                row1["TotalDuration"] = objAttendanceLogs.TotalDuration;
                row1["OverTime1"] = objAttendanceLogs.OverTime1;
                row1["OverTime2"] = objAttendanceLogs.OverTime2;
                row1["BeginTime"] = objAttendanceLogs.BeginTime;
                row1["EndTime"] = objAttendanceLogs.EndTime;
                row1["TotalDurationInHHMM"] = objAttendanceLogs.TotalDurationInHHMM;
                row1["DeductedBreakDuration"] = objAttendanceLogs.DeductedBreakDuration;
                row1["LateGoingInHHMM"] = objAttendanceLogs.LateGoingInHHMM;
                row1["EarlyComingInHHMM"] = objAttendanceLogs.EarlyComingInHHMM;
                row1["ShiftDuration"] = objAttendanceLogs.ShiftDuration;
                // The row is added after the SQL has run, so the cache lists this day even when
                // the insert failed and CheckExistenceOfTable returned normally.
                Local_AttendanceLogsDetails.Rows.Add(row1);
            }

            // The continuous-late cache is maintained only when at least one of these is on:
            // continuous late deduction, IsMark, continuous early deduction, or half-day marking
            // for early going. With all four off, this cache is not touched.
            if (App_Category_IsDeductContiLateLeave || App_Category_IsMark || (App_Category_IsDeductContiEarlyLeave || (App_Category_IsMarkHalfDay_EarlyGoing)))
            {
                // This cache is matched on both date and EmployeeId, unlike the main cache.
                // EmployeeId is placed unquoted in the filter expression, so it must be numeric.
                DataRow orow2 = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();

                if (orow2 == null)
                {
                    // A missing entry gets a full new row, including the time and duration string
                    // fields that the main cache refresh skips.
                    var row1 = Local_AttendanceLogsDetailsForContinuousLate.NewRow();
                    row1["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    row1["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    row1["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    row1["Duration"] = objAttendanceLogs.Duration;
                    row1["ShiftId"] = objAttendanceLogs.ShiftId;
                    row1["OutTime"] = objAttendanceLogs.OutTime;
                    row1["P3Status"] = objAttendanceLogs.P3Status;
                    row1["P2Status"] = objAttendanceLogs.P2Status;
                    row1["P1Status"] = objAttendanceLogs.P1Status;
                    row1["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    row1["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    row1["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    row1["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                    row1["Holiday"] = objAttendanceLogs.Holiday;
                    row1["LeaveType"] = objAttendanceLogs.LeaveType;
                    row1["Present"] = objAttendanceLogs.Present;
                    row1["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    row1["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    row1["Status"] = objAttendanceLogs.Status;
                    row1["Absent"] = objAttendanceLogs.Absent;
                    row1["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    row1["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    row1["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    row1["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    row1["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    row1["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                    row1["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    row1["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    row1["OverTime"] = objAttendanceLogs.OverTime;
                    row1["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    row1["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    row1["StatusCode"] = objAttendanceLogs.StatusCode;
                    row1["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    row1["InTime"] = objAttendanceLogs.InTime;
                    row1["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    row1["LateBy"] = objAttendanceLogs.LateBy;
                    row1["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    row1["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    row1["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                    row1["CompOff"] = objAttendanceLogs.CompOff;
                    row1["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    row1["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    row1["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                    row1["TotalDuration"] = objAttendanceLogs.TotalDuration;
                    row1["OverTime1"] = objAttendanceLogs.OverTime1;
                    row1["OverTime2"] = objAttendanceLogs.OverTime2;
                    row1["BeginTime"] = objAttendanceLogs.BeginTime;
                    row1["EndTime"] = objAttendanceLogs.EndTime;
                    row1["TotalDurationInHHMM"] = objAttendanceLogs.TotalDurationInHHMM;
                    row1["DeductedBreakDuration"] = objAttendanceLogs.DeductedBreakDuration;
                    row1["LateGoingInHHMM"] = objAttendanceLogs.LateGoingInHHMM;
                    row1["EarlyComingInHHMM"] = objAttendanceLogs.EarlyComingInHHMM;
                    row1["ShiftDuration"] = objAttendanceLogs.ShiftDuration;
                    // The entry is added regardless of whether the main save succeeded or whether
                    // the record changed.
                    Local_AttendanceLogsDetailsForContinuousLate.Rows.Add(row1);
                }
                else
                {

                    // An existing entry is overwritten field by field on every call, with no
                    // equality check. This includes BeginTime, EndTime and the duration strings,
                    // so this cache can hold newer values for those fields than the main cache
                    // does.
                    orow2["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    orow2["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    orow2["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    orow2["Duration"] = objAttendanceLogs.Duration;
                    orow2["ShiftId"] = objAttendanceLogs.ShiftId;
                    orow2["OutTime"] = objAttendanceLogs.OutTime;
                    orow2["P3Status"] = objAttendanceLogs.P3Status;
                    orow2["P2Status"] = objAttendanceLogs.P2Status;
                    orow2["P1Status"] = objAttendanceLogs.P1Status;
                    orow2["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    orow2["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    orow2["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    orow2["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                    orow2["Holiday"] = objAttendanceLogs.Holiday;
                    orow2["LeaveType"] = objAttendanceLogs.LeaveType;
                    orow2["Present"] = objAttendanceLogs.Present;
                    orow2["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    orow2["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    orow2["Status"] = objAttendanceLogs.Status;
                    orow2["Absent"] = objAttendanceLogs.Absent;
                    orow2["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    orow2["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    orow2["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    orow2["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    orow2["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    orow2["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                    orow2["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    orow2["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    orow2["OverTime"] = objAttendanceLogs.OverTime;
                    orow2["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    orow2["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    orow2["StatusCode"] = objAttendanceLogs.StatusCode;
                    orow2["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    orow2["InTime"] = objAttendanceLogs.InTime;
                    orow2["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    orow2["LateBy"] = objAttendanceLogs.LateBy;
                    orow2["CompOff"] = objAttendanceLogs.CompOff;
                    orow2["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    orow2["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    orow2["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    orow2["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    orow2["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                    orow2["TotalDuration"] = objAttendanceLogs.TotalDuration;
                    orow2["OverTime1"] = objAttendanceLogs.OverTime1;
                    orow2["OverTime2"] = objAttendanceLogs.OverTime2;
                    orow2["BeginTime"] = objAttendanceLogs.BeginTime;
                    orow2["EndTime"] = objAttendanceLogs.EndTime;
                    orow2["TotalDurationInHHMM"] = objAttendanceLogs.TotalDurationInHHMM;
                    orow2["DeductedBreakDuration"] = objAttendanceLogs.DeductedBreakDuration;
                    orow2["LateGoingInHHMM"] = objAttendanceLogs.LateGoingInHHMM;
                    orow2["EarlyComingInHHMM"] = objAttendanceLogs.EarlyComingInHHMM;
                    orow2["ShiftDuration"] = objAttendanceLogs.ShiftDuration;
                    orow2.EndEdit();
                }
            }
        }

        /// <summary>
        /// Makes a value usable inside a single-quoted SQL literal. Convert.ToString turns null
        /// into an empty string, and each single quote is doubled, so it's becomes it''s. All other
        /// characters pass through unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion
    }
}
