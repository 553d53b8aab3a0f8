/*
 * Writes one employee's calculated attendance for one day to the AttendanceLogs database table and
 * keeps two cached DataTables in step with it. AddEditEmployeeAttendanceLogs first looks the day
 * up in Local_AttendanceLogsDetails. A cached row leads to an UPDATE, which runs only when
 * IsRowEqual reports a difference. No cached row leads to a DELETE and INSERT, and the new row is
 * added to the cache. In both cases it then adds or refreshes the matching row in
 * Local_AttendanceLogsDetailsForContinuousLate. UpdateAttendanceLogs rewrites only the status
 * columns of an existing day. EscapeSqlText doubles single quotes in the free-text values built
 * into the SQL strings.
 */
using System;
using ralroNor.ClassObj;
using eTimeMate;

using System.Collections;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {
        #region Public Methods

        #region  AddEditEmployeeAttendanceLogs 
        /// <summary>
        /// Upserts one attendance day. The insert-or-update choice comes only from the cached
        /// Local_AttendanceLogsDetails table, not from a database lookup. So that table must be
        /// loaded before this is called, and it is changed here so that the next call for the same
        /// day finds the row.
        /// </summary>
        public void AddEditEmployeeAttendanceLogs(AttendanceLogs objAttendanceLogs)
        {
            string sqlQuery = "";
            Hashtable htalColDetails = new Hashtable();
            // Finds the cached row whose AttendanceDate matches. The filter uses the date alone,
            // not EmployeeId, and only the first match is used.
            DataRow row = Local_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "'").FirstOrDefault();

            // The continuous-late cache is keyed by both date and EmployeeId. It is looked up
            // before either branch runs, so a row added to the main cache below does not affect
            // this lookup.
            DataRow rowContinuousLate = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
            // The id stays 0 when no cached row exists. The value the caller set on
            // objAttendanceLogs is ignored and overwritten below.
            long AttendanceLogId = 0;
            if (row != null)
            {
                AttendanceLogId = Convert.ToInt64(row["AttendanceLogId"]);
            }
            // After this assignment, a positive id means the day is in the cache and takes the
            // update path. An id of 0 takes the insert path.
            objAttendanceLogs.AttendanceLogId = AttendanceLogId;

            #region Update Query
            if (objAttendanceLogs.AttendanceLogId > 0)
            {
                // A non-empty Remarks is written. An empty one is left out of the SET list, so the
                // Remarks already stored in the database is kept. A null Remarks is not equal to
                // "" and takes this branch, and EscapeSqlText turns it into an empty string.
                if (objAttendanceLogs.Remarks != "")
                {
                    // Text columns are quoted and dates are wrapped in # delimiters. The three
                    // adjustment columns are written unquoted as numbers. Only Remarks,
                    // LeaveRemarks and SpecialOffRemark pass through EscapeSqlText. The
                    // SpecialOffType column is filled from the OutDoorType property.
                    sqlQuery = "Update AttendanceLogs Set OutDeviceId='" + objAttendanceLogs.OutDeviceId + "',LeaveTypeId='" + objAttendanceLogs.LeaveTypeId + "',LeaveDuration='" + objAttendanceLogs.LeaveDuration + "',Duration='" + objAttendanceLogs.Duration + "',ShiftId='" + objAttendanceLogs.ShiftId + "',OutTime='" + objAttendanceLogs.OutTime + "',AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "#,P3Status='" + objAttendanceLogs.P3Status + "',P2Status='" + objAttendanceLogs.P2Status + "',InDeviceId='" + objAttendanceLogs.InDeviceId + "',OverTimeE='" + objAttendanceLogs.OverTimeE + "',PunchRecords='" + objAttendanceLogs.PunchRecords + "',SpecialOffType='" + objAttendanceLogs.OutDoorType + "',P1Status='" + objAttendanceLogs.P1Status + "',Holiday='" + objAttendanceLogs.Holiday + "',LeaveType='" + objAttendanceLogs.LeaveType + "',Present='" + objAttendanceLogs.Present + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff + "',IsOnRestrictedHoliday='" + objAttendanceLogs.IsOnRestrictedHoliday + "',IsPartialDay='" + objAttendanceLogs.IsPartialDay + "',IsOnCompOff='" + objAttendanceLogs.IsOnCompOff + "',Remarks='" + EscapeSqlText(objAttendanceLogs.Remarks) + "',Status='" + objAttendanceLogs.Status + "',Absent='" + objAttendanceLogs.Absent + "',MissedInPunch='" + objAttendanceLogs.MissedInPunch + "',MissedOutPunch='" + objAttendanceLogs.MissedOutPunch + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff + "',PunchDirections='" + objAttendanceLogs.PunchDirections + "',PunchDevicesName='" + objAttendanceLogs.PunchDevicesName + "',LeaveRemarks='" + EscapeSqlText(objAttendanceLogs.LeaveRemarks) + "',IsOnLeave='" + objAttendanceLogs.IsOnLeave + "',EarlyBy='" + objAttendanceLogs.EarlyBy + "',OverTime='" + objAttendanceLogs.OverTime + "',DetailedStatus='" + objAttendanceLogs.DetailedStatus + "',DetailedStatusCode='" + objAttendanceLogs.DetailedStatusCode + "',StatusCode='" + objAttendanceLogs.StatusCode + "',EmployeeId='" + objAttendanceLogs.EmployeeId + "',InTime='" + objAttendanceLogs.InTime + "',SpecialOffRemark='" + EscapeSqlText(objAttendanceLogs.SpecialOffRemark) + "',SpecialOffDuration='" + objAttendanceLogs.SpecialOffDuration + "',LateBy='" + objAttendanceLogs.LateBy + "',ReportPunchRecords='" + objAttendanceLogs.ReportPunchRecords + "',LeaveStatus='" + objAttendanceLogs.LeaveStatus + "',CompOff='" + objAttendanceLogs.CompOff.ToString() + "',LateByAdjustment=" + objAttendanceLogs.LateByAdjustment + ",EarlyByAdjustment=" + objAttendanceLogs.EarlyByAdjustment + ",LateComEarlygoingAdjustment=" + objAttendanceLogs.LateComEarlygoingAdjustment + " Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId;
                }
                else
                {
                    // This is the same statement as above without the Remarks assignment. Any
                    // column added to one of these two UPDATE strings must also be added to the
                    // other.
                    sqlQuery = "Update AttendanceLogs Set OutDeviceId='" + objAttendanceLogs.OutDeviceId + "',LeaveTypeId='" + objAttendanceLogs.LeaveTypeId + "',LeaveDuration='" + objAttendanceLogs.LeaveDuration + "',Duration='" + objAttendanceLogs.Duration + "',ShiftId='" + objAttendanceLogs.ShiftId + "',OutTime='" + objAttendanceLogs.OutTime + "',AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "#,P3Status='" + objAttendanceLogs.P3Status + "',P2Status='" + objAttendanceLogs.P2Status + "',InDeviceId='" + objAttendanceLogs.InDeviceId + "',OverTimeE='" + objAttendanceLogs.OverTimeE + "',PunchRecords='" + objAttendanceLogs.PunchRecords + "',SpecialOffType='" + objAttendanceLogs.OutDoorType + "',P1Status='" + objAttendanceLogs.P1Status + "',Holiday='" + objAttendanceLogs.Holiday + "',LeaveType='" + objAttendanceLogs.LeaveType + "',Present='" + objAttendanceLogs.Present + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff + "',IsOnRestrictedHoliday='" + objAttendanceLogs.IsOnRestrictedHoliday + "',IsPartialDay='" + objAttendanceLogs.IsPartialDay + "',IsOnCompOff='" + objAttendanceLogs.IsOnCompOff + "',Status='" + objAttendanceLogs.Status + "',Absent='" + objAttendanceLogs.Absent + "',MissedInPunch='" + objAttendanceLogs.MissedInPunch + "',MissedOutPunch='" + objAttendanceLogs.MissedOutPunch + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff + "',PunchDirections='" + objAttendanceLogs.PunchDirections + "',PunchDevicesName='" + objAttendanceLogs.PunchDevicesName + "',LeaveRemarks='" + EscapeSqlText(objAttendanceLogs.LeaveRemarks) + "',IsOnLeave='" + objAttendanceLogs.IsOnLeave + "',EarlyBy='" + objAttendanceLogs.EarlyBy + "',OverTime='" + objAttendanceLogs.OverTime + "',DetailedStatus='" + objAttendanceLogs.DetailedStatus + "',DetailedStatusCode='" + objAttendanceLogs.DetailedStatusCode + "',StatusCode='" + objAttendanceLogs.StatusCode + "',EmployeeId='" + objAttendanceLogs.EmployeeId + "',InTime='" + objAttendanceLogs.InTime + "',SpecialOffRemark='" + EscapeSqlText(objAttendanceLogs.SpecialOffRemark) + "',SpecialOffDuration='" + objAttendanceLogs.SpecialOffDuration + "',LateBy='" + objAttendanceLogs.LateBy + "',ReportPunchRecords='" + objAttendanceLogs.ReportPunchRecords + "',LeaveStatus='" + objAttendanceLogs.LeaveStatus + "',CompOff='" + objAttendanceLogs.CompOff.ToString() + "',LateByAdjustment=" + objAttendanceLogs.LateByAdjustment + ",EarlyByAdjustment=" + objAttendanceLogs.EarlyByAdjustment + ",LateComEarlygoingAdjustment=" + objAttendanceLogs.LateComEarlygoingAdjustment + " Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId;
                }
                // Compares the cached row with the new values. When IsRowEqual reports them equal,
                // no SQL runs and the cached row is left untouched, so recalculating an unchanged
                // day costs no database write.
                if (!CalculateAttendance.IsRowEqual(row, objAttendanceLogs))
                {
                    // The database is written before the cache. If the statement throws, the
                    // cached row keeps its old values and the two stay consistent.
                    eTime_ExecuteNonQuery(sqlQuery);
                    // BeginEdit holds back row change events and constraint checks until EndEdit.
                    // The cache then sees the whole set of new values as one edit.
                    row.BeginEdit();
                    row["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    row["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    row["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    row["Duration"] = objAttendanceLogs.Duration;
                    row["ShiftId"] = objAttendanceLogs.ShiftId;
                    row["OutTime"] = objAttendanceLogs.OutTime;
                    row["P3Status"] = objAttendanceLogs.P3Status;
                    row["P2Status"] = objAttendanceLogs.P2Status;
                    row["P1Status"] = objAttendanceLogs.P1Status;
                    row["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    row["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    row["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    // This is the same column-to-property mapping as the SQL: the cached
                    // SpecialOffType column receives OutDoorType.
                    row["SpecialOffType"] = objAttendanceLogs.OutDoorType;
                    row["Holiday"] = objAttendanceLogs.Holiday;
                    row["LeaveType"] = objAttendanceLogs.LeaveType;
                    row["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    row["Present"] = objAttendanceLogs.Present;
                    row["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    row["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    row["Status"] = objAttendanceLogs.Status;
                    row["Absent"] = objAttendanceLogs.Absent;
                    row["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    row["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    row["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    row["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    row["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    row["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                    row["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    row["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    row["OverTime"] = objAttendanceLogs.OverTime;
                    row["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    row["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    row["StatusCode"] = objAttendanceLogs.StatusCode;
                    row["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    row["InTime"] = objAttendanceLogs.InTime;
                    row["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    row["LateBy"] = objAttendanceLogs.LateBy;
                    // The cached row is given the values just sent to the database, so the next
                    // IsRowEqual check for this day compares against what was stored. Remarks,
                    // SpecialOffDuration, IsOnRestrictedHoliday and IsOnCompOff are not copied
                    // into the cache here.
                    row["CompOff"] = objAttendanceLogs.CompOff;


                    row["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    // In the cache LeaveStatus is stored as a double, while the SQL sends its
                    // string form in quotes. For example, a LeaveStatus of 0.5 becomes the number
                    // 0.5 in the cached row.
                    row["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    row["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    row["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    row["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;


                    row.EndEdit();

                }
            }
            #endregion
            #region Insert Query
            else
            {
                // This is the insert path, taken when the day is not in the cache.
                string sqlQueryDelete;
                sqlQueryDelete = "Delete from AttendanceLogs where AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "# and EmployeeId=" + objAttendanceLogs.EmployeeId;
                // Removes any database rows for this employee and date before inserting. A day
                // that exists in the table but was not in the cache then ends up with one row, not
                // a duplicate.
                eTime_ExecuteNonQuery(sqlQueryDelete);
                // This lists the same columns as the UPDATE, in a different order, plus Remarks
                // unconditionally. Each value must stay in the same position as its column name.
                // For example, the seventh column, AttendanceDate, pairs with the seventh value,
                // the #-delimited date.
                sqlQuery = "Insert into AttendanceLogs(OutDeviceId,LeaveTypeId,LeaveDuration,Duration,ShiftId,OutTime,AttendanceDate,P3Status,P2Status,InDeviceId,OverTimeE,PunchRecords,SpecialOffType,P1Status,Holiday,LeaveType,Present,IsonSpecialOff,Remarks,Status,Absent,MissedInPunch,MissedOutPunch,WeeklyOff,PunchDirections,PunchDevicesName,LeaveRemarks,IsOnLeave,EarlyBy,OverTime,StatusCode,EmployeeId,InTime,SpecialOffRemark,SpecialOffDuration,LateBy,DetailedStatus,DetailedStatusCode,IsOnRestrictedHoliday,IsOnCompOff,IsPartialDay,ReportPunchRecords,LeaveStatus,CompOff,LateByAdjustment,EarlyByAdjustment,LateComEarlygoingAdjustment) Values('" + objAttendanceLogs.OutDeviceId + "','" + objAttendanceLogs.LeaveTypeId + "','" + objAttendanceLogs.LeaveDuration + "','" + objAttendanceLogs.Duration + "','" + objAttendanceLogs.ShiftId + "','" + objAttendanceLogs.OutTime + "',#" + objAttendanceLogs.AttendanceDate + "#,'" + objAttendanceLogs.P3Status + "','" + objAttendanceLogs.P2Status + "','" + objAttendanceLogs.InDeviceId + "','" + objAttendanceLogs.OverTimeE + "','" + objAttendanceLogs.PunchRecords + "','" + objAttendanceLogs.OutDoorType + "','" + objAttendanceLogs.P1Status + "','" + objAttendanceLogs.Holiday + "','" + objAttendanceLogs.LeaveType + "','" + objAttendanceLogs.Present + "','" + objAttendanceLogs.IsonSpecialOff + "','" + EscapeSqlText(objAttendanceLogs.Remarks) + "','" + objAttendanceLogs.Status + "','" + objAttendanceLogs.Absent + "','" + objAttendanceLogs.MissedInPunch + "','" + objAttendanceLogs.MissedOutPunch + "','" + objAttendanceLogs.WeeklyOff + "','" + objAttendanceLogs.PunchDirections + "','" + objAttendanceLogs.PunchDevicesName + "','" + EscapeSqlText(objAttendanceLogs.LeaveRemarks) + "','" + objAttendanceLogs.IsOnLeave + "','" + objAttendanceLogs.EarlyBy + "','" + objAttendanceLogs.OverTime + "','" + objAttendanceLogs.StatusCode + "','" + objAttendanceLogs.EmployeeId + "','" + objAttendanceLogs.InTime + "','" + EscapeSqlText(objAttendanceLogs.SpecialOffRemark) + "','" + objAttendanceLogs.SpecialOffDuration + "','" + objAttendanceLogs.LateBy + "','" + objAttendanceLogs.DetailedStatus + "','" + objAttendanceLogs.DetailedStatusCode + "','" + objAttendanceLogs.IsOnRestrictedHoliday + "','" + objAttendanceLogs.IsOnCompOff + "','" + objAttendanceLogs.IsPartialDay + "','" + objAttendanceLogs.ReportPunchRecords + "','" + objAttendanceLogs.LeaveStatus + "','" + objAttendanceLogs.CompOff.ToString() + "'," + objAttendanceLogs.LateByAdjustment + "," + objAttendanceLogs.EarlyByAdjustment + "," + objAttendanceLogs.LateComEarlygoingAdjustment + ")";
                // The insert runs after the delete and before the cache row is added. If the
                // insert throws, the database rows for the day are already gone and the cache is
                // unchanged.
                eTime_ExecuteNonQuery(sqlQuery);


                // NewRow only creates a row with the table's schema. It joins the cache only when
                // Rows.Add runs below.
                DataRow rowNew = Local_AttendanceLogsDetails.NewRow();
                ///////Insert into Local datatable
                rowNew["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                rowNew["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                rowNew["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                rowNew["Duration"] = objAttendanceLogs.Duration;
                rowNew["ShiftId"] = objAttendanceLogs.ShiftId;
                rowNew["OutTime"] = objAttendanceLogs.OutTime;

                rowNew["P3Status"] = objAttendanceLogs.P3Status;
                rowNew["P2Status"] = objAttendanceLogs.P2Status;
                rowNew["P1Status"] = objAttendanceLogs.P1Status;
                rowNew["InDeviceId"] = objAttendanceLogs.InDeviceId;
                rowNew["OverTimeE"] = objAttendanceLogs.OverTimeE;
                rowNew["PunchRecords"] = objAttendanceLogs.PunchRecords;
                rowNew["SpecialOffType"] = objAttendanceLogs.OutDoorType;
                rowNew["Holiday"] = objAttendanceLogs.Holiday;
                rowNew["LeaveType"] = objAttendanceLogs.LeaveType;
                rowNew["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                rowNew["Present"] = objAttendanceLogs.Present;
                rowNew["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                rowNew["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                rowNew["Status"] = objAttendanceLogs.Status;
                rowNew["Absent"] = objAttendanceLogs.Absent;
                rowNew["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                rowNew["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                rowNew["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                rowNew["PunchDirections"] = objAttendanceLogs.PunchDirections;
                rowNew["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                rowNew["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                rowNew["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                rowNew["EarlyBy"] = objAttendanceLogs.EarlyBy;
                rowNew["OverTime"] = objAttendanceLogs.OverTime;
                rowNew["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                rowNew["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                rowNew["StatusCode"] = objAttendanceLogs.StatusCode;
                rowNew["EmployeeId"] = objAttendanceLogs.EmployeeId;
                rowNew["InTime"] = objAttendanceLogs.InTime;
                rowNew["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                rowNew["LateBy"] = objAttendanceLogs.LateBy;
                rowNew["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                rowNew["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                // AttendanceDate is set here because the new cached row has no date yet. The
                // update path does not set it, because the existing row already matched on date.
                rowNew["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                rowNew["CompOff"] = objAttendanceLogs.CompOff;
                rowNew["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                rowNew["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                rowNew["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;

                // Adding the row lets a later call for the same date find it through the Select
                // above and take the update path.
                Local_AttendanceLogsDetails.Rows.Add(rowNew);
            }

            // The continuous-late cache is brought up to date on both paths, even when IsRowEqual
            // skipped the database write. It always holds the newest calculated values for this
            // employee and date.
            if (rowContinuousLate == null)
            {
                // This builds a new cached row for a date and employee pair that is not yet in the
                // continuous-late table. It uses the same column mapping as the main cache,
                // including AttendanceDate.
                DataRow rowNew = Local_AttendanceLogsDetailsForContinuousLate.NewRow();
                ///////Insert into Local datatable
                rowNew["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                rowNew["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                rowNew["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                rowNew["Duration"] = objAttendanceLogs.Duration;
                rowNew["ShiftId"] = objAttendanceLogs.ShiftId;
                rowNew["OutTime"] = objAttendanceLogs.OutTime;

                rowNew["P3Status"] = objAttendanceLogs.P3Status;
                rowNew["P2Status"] = objAttendanceLogs.P2Status;
                rowNew["P1Status"] = objAttendanceLogs.P1Status;
                rowNew["InDeviceId"] = objAttendanceLogs.InDeviceId;
                rowNew["OverTimeE"] = objAttendanceLogs.OverTimeE;
                rowNew["PunchRecords"] = objAttendanceLogs.PunchRecords;
                rowNew["SpecialOffType"] = objAttendanceLogs.OutDoorType;
                rowNew["Holiday"] = objAttendanceLogs.Holiday;
                rowNew["LeaveType"] = objAttendanceLogs.LeaveType;
                rowNew["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                rowNew["Present"] = objAttendanceLogs.Present;
                rowNew["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                rowNew["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                rowNew["Status"] = objAttendanceLogs.Status;
                rowNew["Absent"] = objAttendanceLogs.Absent;
                rowNew["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                rowNew["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                rowNew["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                rowNew["PunchDirections"] = objAttendanceLogs.PunchDirections;
                rowNew["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                rowNew["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                rowNew["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                rowNew["EarlyBy"] = objAttendanceLogs.EarlyBy;
                rowNew["OverTime"] = objAttendanceLogs.OverTime;
                rowNew["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                rowNew["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                rowNew["StatusCode"] = objAttendanceLogs.StatusCode;
                rowNew["EmployeeId"] = objAttendanceLogs.EmployeeId;
                rowNew["InTime"] = objAttendanceLogs.InTime;
                rowNew["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                rowNew["LateBy"] = objAttendanceLogs.LateBy;
                rowNew["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                rowNew["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                rowNew["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                rowNew["CompOff"] = objAttendanceLogs.CompOff;
                rowNew["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                rowNew["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                rowNew["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;


                // After this Add, a second call for the same date and employee finds the row and
                // takes the refresh branch.
                Local_AttendanceLogsDetailsForContinuousLate.Rows.Add(rowNew);
            }
            else
            {
                // This overwrites the existing continuous-late row in place with the same columns
                // as the main cache update. AttendanceDate and EmployeeId already match the lookup
                // filter, and EmployeeId is rewritten with the same value.
                rowContinuousLate["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                rowContinuousLate["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                rowContinuousLate["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                rowContinuousLate["Duration"] = objAttendanceLogs.Duration;
                rowContinuousLate["ShiftId"] = objAttendanceLogs.ShiftId;
                rowContinuousLate["OutTime"] = objAttendanceLogs.OutTime;
                rowContinuousLate["P3Status"] = objAttendanceLogs.P3Status;
                rowContinuousLate["P2Status"] = objAttendanceLogs.P2Status;
                rowContinuousLate["P1Status"] = objAttendanceLogs.P1Status;
                rowContinuousLate["InDeviceId"] = objAttendanceLogs.InDeviceId;
                rowContinuousLate["OverTimeE"] = objAttendanceLogs.OverTimeE;
                rowContinuousLate["PunchRecords"] = objAttendanceLogs.PunchRecords;
                rowContinuousLate["SpecialOffType"] = objAttendanceLogs.OutDoorType;
                rowContinuousLate["Holiday"] = objAttendanceLogs.Holiday;
                rowContinuousLate["LeaveType"] = objAttendanceLogs.LeaveType;
                rowContinuousLate["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                rowContinuousLate["Present"] = objAttendanceLogs.Present;
                rowContinuousLate["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                rowContinuousLate["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                rowContinuousLate["Status"] = objAttendanceLogs.Status;
                rowContinuousLate["Absent"] = objAttendanceLogs.Absent;
                rowContinuousLate["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                rowContinuousLate["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                rowContinuousLate["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                rowContinuousLate["PunchDirections"] = objAttendanceLogs.PunchDirections;
                rowContinuousLate["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                rowContinuousLate["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                rowContinuousLate["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                rowContinuousLate["EarlyBy"] = objAttendanceLogs.EarlyBy;
                rowContinuousLate["OverTime"] = objAttendanceLogs.OverTime;
                rowContinuousLate["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                rowContinuousLate["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                rowContinuousLate["StatusCode"] = objAttendanceLogs.StatusCode;
                rowContinuousLate["EmployeeId"] = objAttendanceLogs.EmployeeId;
                rowContinuousLate["InTime"] = objAttendanceLogs.InTime;
                rowContinuousLate["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                rowContinuousLate["LateBy"] = objAttendanceLogs.LateBy;
                rowContinuousLate["CompOff"] = objAttendanceLogs.CompOff;


                rowContinuousLate["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                rowContinuousLate["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                rowContinuousLate["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                rowContinuousLate["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                rowContinuousLate["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;


                // EndEdit closes the current edit of the refreshed row.
                rowContinuousLate.EndEdit();
            }
            #endregion
        }

        /// <summary>
        /// This queues the statement on a background task and returns at once, without waiting for
        /// it to finish. The caller gets no result and no exception from it.
        /// </summary>
        private void ExecuteNonQueryAsync(string sqlQuery)
        {
            // Task.Factory.StartNew runs the lambda on a thread-pool thread. Statements queued
            // this way may finish in any order relative to each other and to the synchronous
            // writes above.
            Task.Factory.StartNew(() =>
            {
                ExecuteQuery(sqlQuery);
            });
        }

        /// <summary>
        /// This wraps eTime_ExecuteNonQuery so the background task has a single method to call.
        /// </summary>
        private void ExecuteQuery(string sqlQuery)
        {
            eTime_ExecuteNonQuery(sqlQuery);
        }

        /// <summary>
        /// Rewrites only the five status columns of the database rows for one employee and date. No
        /// cached table is touched, so Local_AttendanceLogsDetails can differ from the database
        /// afterwards until it is reloaded.
        /// </summary>
        public void UpdateAttendanceLogs(string AttendanceDate, string EmployeeId, string DetailedStatus, string Status, string DetailedStatusCode, string StatusCode, string Absent)
        {
            string sqlquery;
            // The five text values pass through EscapeSqlText. AttendanceDate goes between #
            // delimiters and EmployeeId is appended as an unquoted number, both exactly as the
            // caller passed them. If no row matches, the statement changes nothing.
            sqlquery = "Update AttendanceLogs Set DetailedStatus='" + EscapeSqlText(DetailedStatus) + "',Status='" + EscapeSqlText(Status) + "',DetailedStatusCode='" + EscapeSqlText(DetailedStatusCode) + "',StatusCode='" + EscapeSqlText(StatusCode) + "',Absent='" + EscapeSqlText(Absent) + "'  where AttendanceDate=#" + AttendanceDate + "# and EmployeeId=" + EmployeeId;
            eTime_ExecuteNonQuery(sqlquery);
        }

        #endregion

        /// <summary>
        /// Makes a value usable inside a single-quoted SQL literal by doubling each apostrophe. For
        /// example, O'Brien becomes O''Brien, which the SQL reads back as O'Brien.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            // Convert.ToString(object) returns an empty string for null, so a null value becomes
            // '' in the SQL.
            return Convert.ToString(value).Replace("'", "''");
        }

        #endregion


    }
}
