/*
 * Loads one employee's settings and raw data, then works out their attendance one day at a time.
 * It first copies the employee's row and their category's rules from the cached Global_ tables
 * into the shared App_Employee_ and App_Category_ fields. It then builds the Local_ tables for
 * that employee: department shifts, device punches, assigned shifts, leave and existing attendance
 * rows. Only after all of this is ready does it call CalculateAttendanceByEmployeeId once for each
 * day in the range, and that method reads these shared fields and tables. Any exception stops the
 * run for this employee and is appended to Error.txt through WriteLog.
 */
using eTimeMate;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {
        /// <summary>
        /// FromDate and ToDate are used in two ways: they are parsed with Convert.ToDateTime to
        /// drive the day loop, and they are inserted unchanged into the SQL text as date literals.
        /// Both therefore have to be in a form that the .NET parser and the database both accept.
        /// The method returns nothing and reports failures only through the log files.
        /// </summary>
        public void CalculateEmployeeAttendance(String FromDate, String ToDate, string EmployeeId)
        {
            try
            {
                // dr is the first employee row that matches, and it is used later only to read
                // EmployeeCodeInDevice for the punch queries. If no row matches, dr stays null,
                // the punch query line throws, and the outer catch logs the error for this
                // EmployeeId.
                DataRow dr = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                int cat;

                // The employee settings are copied only when a matching row exists. Because the
                // App_Employee_ values are fields rather than locals, a missing employee leaves in
                // place whatever the previous call on this instance stored.
                if (Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId).Count() > 0)
                {
                    // Convert.ToInt16 throws an OverflowException for values outside the short
                    // range. That exception ends the whole method through the outer catch rather
                    // than being clamped.
                    cat = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"]);
                    App_Employee_CategoryId = cat;
                    App_Employee_CompanyId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["CompanyId"]);

                    App_Employee_DepartmentId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["DepartmentId"]);

                    // A null ShiftRotationMasterId, HolidayGroup or ShiftGroupId is turned into 0,
                    // so the per-day logic always gets a number and never sees DBNull.
                    App_Employee_ShiftRotationMasterId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"] != DBNull.Value ? Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"]) : 0;
                    App_Employee_HolidayGroup = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["HolidayGroup"] != DBNull.Value ? Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["HolidayGroup"]) : 0;

                    App_Employee_ShiftGroupId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftGroupId"] != DBNull.Value ? Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftGroupId"]) : 0;
                    // A null ShiftPatternAssignedOn is replaced by the fixed date in the literal,
                    // so the field always holds a real DateTime that can be compared.
                    App_Employee_ShiftPatternAssignedOn = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftPatternAssignedOn"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftPatternAssignedOn"]);

                    // The category lookup uses the CategoryId just read. If the category row is
                    // missing, every App_Category_ field keeps the value from the previous call,
                    // in the same way as the employee fields.
                    if (Global_CategoryDetails.Select("CategoryId=" + cat.ToString()).Count() > 0)
                    {
                        DataRow catdr = Global_CategoryDetails.Select("CategoryId=" + cat.ToString())[0];

                        App_Employee_CategoryId = cat;
                        // Numeric columns follow one pattern: DBNull becomes 0. Boolean columns
                        // use &&, so a DBNull short-circuits to false and Convert.ToBoolean is
                        // never called on DBNull.
                        App_Category_MinOT = catdr["MinOT"] != DBNull.Value ? Convert.ToInt16(catdr["MinOT"]) : 0;
                        App_Category_IsMaxOT = catdr["IsMaxOT"] != DBNull.Value && Convert.ToBoolean(catdr["IsMaxOT"]);
                        App_Category_MaxOT = catdr["MaxOT"] != DBNull.Value ? Convert.ToInt16(catdr["MaxOT"]) : 0;
                        App_Category_GraceTimeForLateComing = catdr["GraceTimeForLateComing"] != DBNull.Value ? Convert.ToInt16(catdr["GraceTimeForLateComing"]) : 0;
                        App_Category_GracetimeForEarlyGoing = catdr["GracetimeForEarlyGoing"] != DBNull.Value ? Convert.ToInt16(catdr["GracetimeForEarlyGoing"]) : 0;
                        App_Category_IsCalculateHalfForLessWorkDuration = catdr["IsCHalfForLessD"] != DBNull.Value && Convert.ToBoolean(catdr["IsCHalfForLessD"]);
                        App_Category_CalculateHalfForLessWorkDurationMins = catdr["CHalfForLessDMins"] != DBNull.Value ? Convert.ToInt16(catdr["CHalfForLessDMins"]) : 0;
                        App_Category_IsCalculateAbsentWorkdurationisLessThan = catdr["IsCAbsentDisLessThan"] != DBNull.Value && Convert.ToBoolean(catdr["IsCAbsentDisLessThan"]);
                        App_Category_CalculateAbsentWorkdurationisLessThanMins = catdr["CAbsentDisLessThanMins"] != DBNull.Value ? Convert.ToInt16(catdr["CAbsentDisLessThanMins"]) : 0;
                        App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = catdr["IsCHalfForLessD_P"] != DBNull.Value && Convert.ToBoolean(catdr["IsCHalfForLessD_P"]);
                        App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = catdr["CHalfForLessDMins_P"] != DBNull.Value ? Convert.ToInt16(catdr["CHalfForLessDMins_P"]) : 0;
                        App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = catdr["IsCAbsentDisLessThan_P"] != DBNull.Value && Convert.ToBoolean(catdr["IsCAbsentDisLessThan_P"]);
                        App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = catdr["CAbsentDisLessThanMins_P"] != DBNull.Value ? Convert.ToInt16(catdr["CAbsentDisLessThanMins_P"]) : 0;
                        App_Category_LateDay = catdr["LateDay"] != DBNull.Value ? Convert.ToInt16(catdr["LateDay"]) : 0;
                        App_Category_MarkHalfDay_LateByMins = catdr["MarkHalfDay_LateByMins"] != DBNull.Value ? Convert.ToInt16(catdr["MarkHalfDay_LateByMins"]) : 0;
                        App_Category_MarkHalfDay_EarlyGoing = catdr["MarkHalfDay_EarlyGoing"] != DBNull.Value ? Convert.ToInt16(catdr["MarkHalfDay_EarlyGoing"]) : 0;
                        App_Category_IsConsiderFirstAndLastPunch = catdr["IsConsiderFirstAndLastPunch"] != DBNull.Value && Convert.ToBoolean(catdr["IsConsiderFirstAndLastPunch"]);
                        App_Category_IsNeglectLastInPunch = catdr["IsNeglectLastInPunch"] != DBNull.Value && Convert.ToBoolean(catdr["IsNeglectLastInPunch"]);
                        App_Category_IsConsiderEarlyComingPunch = catdr["IsConsiderEarlyComingPunch"] != DBNull.Value && Convert.ToBoolean(catdr["IsConsiderEarlyComingPunch"]);
                        App_Category_IsConsiderLateGoingPunch = catdr["IsConsiderLateGoingPunch"] != DBNull.Value && Convert.ToBoolean(catdr["IsConsiderLateGoingPunch"]);
                        App_Category_IsDeductBreakHourFromWorkDuration = catdr["IsDeductBreakHourFromD"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeductBreakHourFromD"]);
                        App_Category_IsPrefixMarkWOAndHAbsent = catdr["IsPrefixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(catdr["IsPrefixMarkWOAndHAbsent"]);
                        App_Category_IsSuffixMarkWOAndHAbsent = catdr["IsSuffixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(catdr["IsSuffixMarkWOAndHAbsent"]);
                        App_Category_IsBothMarkWOAndHAbsent = catdr["IsBothMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(catdr["IsBothMarkWOAndHAbsent"]);
                        App_Category_IsMark = catdr["IsMark"] != DBNull.Value && Convert.ToBoolean(catdr["IsMark"]);
                        App_Category_IsMarkHalfDay_LateBy = catdr["IsMarkHalfDay_LateBy"] != DBNull.Value && Convert.ToBoolean(catdr["IsMarkHalfDay_LateBy"]);
                        App_Category_IsMarkHalfDay_EarlyGoing = catdr["IsMarkHalfDay_EarlyGoing"] != DBNull.Value && Convert.ToBoolean(catdr["IsMarkHalfDay_EarlyGoing"]);
                        App_Category_ConsiderWP_HPInOT = catdr["ConsiderWP_HPInOT"] != DBNull.Value && Convert.ToBoolean(catdr["ConsiderWP_HPInOT"]);
                        App_Category_IsDeductBreakDuInOTWOHP = catdr["IsDeductBreakDuInOTWOHP"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeductBreakDuInOTWOHP"]);
                        // Text columns read with ToString() pass DBNull through as empty text
                        // rather than a default label. This is unlike the deduction and recurrence
                        // columns below, which substitute a named default.
                        App_Category_OTFormula = catdr["OTFormula"].ToString();
                        App_Category_IsWeeklyOff1 = catdr["IsWeeklyOff1"] != DBNull.Value && Convert.ToBoolean(catdr["IsWeeklyOff1"]);
                        App_Category_IsWeeklyOff2 = catdr["IsWeeklyOff2"] != DBNull.Value && Convert.ToBoolean(catdr["IsWeeklyOff2"]);
                        App_Category_WeeklyOff1Day = catdr["WeeklyOff1Day"].ToString();
                        App_Category_WeeklyOff2Day = catdr["WeeklyOff2Day"].ToString();
                        App_Category_WeeklyOff2days = catdr["WeeklyOff2days"].ToString();
                        App_Category_AbsentType = catdr["AbsentType"].ToString();
                        App_Category_ForSinglePunch = catdr["ForSinglePunch"].ToString();
                        // When these columns are null they get the labels "Half Day" or "Daily
                        // Basis" in place of empty text.
                        App_Category_DeductContiLateLeaveDay = catdr["DeductContiLateLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(catdr["DeductContiLateLeaveDay"]);
                        App_Category_LateEarlyRecurringType = catdr["LateEarlyRecurringType"] == DBNull.Value ? "Daily Basis" : Convert.ToString(catdr["LateEarlyRecurringType"]);
                        App_Category_DeductLateByLeaveDay = catdr["DeductLateByLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(catdr["DeductLateByLeaveDay"]);

                        App_Category_DeductEarlyByLeaveDay = catdr["DeductEarlyByLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(catdr["DeductEarlyByLeaveDay"]);

                        App_Category_IsCalculateHalfCompOff = catdr["IsCalculateHalfCompOff"] != DBNull.Value && Convert.ToBoolean(catdr["IsCalculateHalfCompOff"]);
                        App_Category_IsCalculateNoCompOff = catdr["IsCalculateNoCompOff"] != DBNull.Value && Convert.ToBoolean(catdr["IsCalculateNoCompOff"]);
                        App_Category_CalculateHalfCompOffMins = catdr["CalculateHalfCompOffMins"] != DBNull.Value ? Convert.ToInt16(catdr["CalculateHalfCompOffMins"]) : 0;
                        App_Category_CalculateNoCompOffMins = catdr["CalculateNoCompOffMins"] != DBNull.Value ? Convert.ToInt16(catdr["CalculateNoCompOffMins"]) : 0;
                        App_Category_IsDeductCon_Le_Ab_LateByDays = catdr["IsDeductCon_Le_Ab_LateByDays"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeductCon_Le_Ab_LateByDays"]);
                        App_Category_IsDeduct_Le_Ab_LateByMins = catdr["IsDeduct_Le_Ab_LateByMins"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeduct_Le_Ab_LateByMins"]);
                        App_Category_IsDeduct_Le_Ab_EarlByMins = catdr["IsDeduct_Le_Ab_EarlByMins"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeduct_Le_Ab_EarlByMins"]);
                        App_Category_IsPerformSameConsecutiveLate = catdr["IsPerformSameConsecutiveLate"] != DBNull.Value && Convert.ToBoolean(catdr["IsPerformSameConsecutiveLate"]);
                        App_Category_IsPerformSameConsecutiveEarly = catdr["IsPerformSameConsecutiveEarly"] != DBNull.Value && Convert.ToBoolean(catdr["IsPerformSameConsecutiveEarly"]);
                        // The DataRow indexer throws if a column is absent from the category
                        // table. Wrapping these five flags means a missing column only skips the
                        // flags after the failing one, and those keep their earlier values.
                        // Loading then continues with the columns below.
                        try
                        {
                            App_Category_IsDeductContiLateLeave = catdr["IsDeductContiLateLeave"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeductContiLateLeave"]);
                            App_Category_IsDeductLateByLeave = catdr["IsDeductLateByLeave"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeductLateByLeave"]);
                            App_Category_IsDeductEarlyByLeave = catdr["IsDeductEarlyByLeave"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeductEarlyByLeave"]);
                            App_Category_IsAdjustLateComWithEarly = catdr["IsAdjustLateComWithEarly"] != DBNull.Value && Convert.ToBoolean(catdr["IsAdjustLateComWithEarly"]);
                            App_Category_IsContiLateByWithEarlyBy = catdr["IsContiLateByWithEarlyBy"] != DBNull.Value && Convert.ToBoolean(catdr["IsContiLateByWithEarlyBy"]);
                        }
                        catch (Exception Ex26)
                        {
                            // Failures in this inner block go to Log.txt with a fixed tag. Errors
                            // from the rest of the method go to Error.txt through WriteLog.
                            System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "Individual Employee Attendance26" + Ex26.Message);
                        }
                        
                        // The three type values and the LateFor threshold for deducting leave on
                        // continuous late coming are read together, each with 0 when null.
                        App_Category_DeductContiLateLeaveType1 = catdr["DeductContiLateLeaveType1"] != DBNull.Value ? Convert.ToInt16(catdr["DeductContiLateLeaveType1"]) : 0;
                        App_Category_DeductContiLateLeaveType2 = catdr["DeductContiLateLeaveType2"] != DBNull.Value ? Convert.ToInt16(catdr["DeductContiLateLeaveType2"]) : 0;
                        App_Category_DeductContiLateLeaveType3 = catdr["DeductContiLateLeaveType3"] != DBNull.Value ? Convert.ToInt16(catdr["DeductContiLateLeaveType3"]) : 0;
                        App_Category_DeductContiLateLeaveLateFor = catdr["DeductContiLateLeaveLateFor"] != DBNull.Value ? Convert.ToInt16(catdr["DeductContiLateLeaveLateFor"]) : 0;

                        App_Category_DeductLateByLeaveType1 = catdr["DeductLateByLeaveType1"] != DBNull.Value ? Convert.ToInt16(catdr["DeductLateByLeaveType1"]) : 0;
                        App_Category_DeductLateByLeaveType2 = catdr["DeductLateByLeaveType2"] != DBNull.Value ? Convert.ToInt16(catdr["DeductLateByLeaveType2"]) : 0;
                        App_Category_CalculateNoCompOffMins = catdr["CalculateNoCompOffMins"] != DBNull.Value ? Convert.ToInt16(catdr["CalculateNoCompOffMins"]) : 0;
                        App_Category_DeductLateByLeaveType3 = catdr["DeductLateByLeaveType3"] != DBNull.Value ? Convert.ToInt16(catdr["DeductLateByLeaveType3"]) : 0;
                        App_Category_DeductLateByLeaveLateFor = catdr["DeductLateByLeaveLateFor"] != DBNull.Value ? Convert.ToInt16(catdr["DeductLateByLeaveLateFor"]) : 0;

                        App_Category_DeductEarlyByLeaveType1 = catdr["DeductEarlyByLeaveType1"] != DBNull.Value ? Convert.ToInt16(catdr["DeductEarlyByLeaveType1"]) : 0;
                        // FlexiShiftId is read among the early-going deduction values and also
                        // falls back to 0 when null.
                        App_Category_FlexiShiftId = catdr["FlexiShiftId"] != DBNull.Value ? Convert.ToInt16(catdr["FlexiShiftId"]) : 0;
                        App_Category_DeductEarlyByLeaveType2 = catdr["DeductEarlyByLeaveType2"] != DBNull.Value ? Convert.ToInt16(catdr["DeductEarlyByLeaveType2"]) : 0;
                        App_Category_DeductEarlyByLeaveType3 = catdr["DeductEarlyByLeaveType3"] != DBNull.Value ? Convert.ToInt16(catdr["DeductEarlyByLeaveType3"]) : 0;
                        App_Category_DeductEarlyByLeaveEarlyFor = catdr["DeductEarlyByLeaveEarlyFor"] != DBNull.Value ? Convert.ToInt16(catdr["DeductEarlyByLeaveEarlyFor"]) : 0;

                        // The number of days allowed for offsetting late coming against early
                        // stays is read here, with 0 when null.
                        App_Category_AdjustLateComWithEarlyDays = catdr["AdjustLateComWithEarlyDays"] != DBNull.Value ? Convert.ToInt16(catdr["AdjustLateComWithEarlyDays"]) : 0;


                        App_Category_IsDeductCon_Le_Ab_EarlyByDays = catdr["IsDeductCon_Le_Ab_EarlyByDays"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeductCon_Le_Ab_EarlyByDays"]);
                        App_Category_IsMarkConEarly = catdr["IsMarkConEarly"] != DBNull.Value && Convert.ToBoolean(catdr["IsMarkConEarly"]);
                        App_Category_IsDeductContiEarlyLeave = catdr["IsDeductContiEarlyLeave"] != DBNull.Value && Convert.ToBoolean(catdr["IsDeductContiEarlyLeave"]);
                        // A null AbsentTypeConEarly falls back to the "Half Day" label, the same
                        // way as the other deduction-day columns.
                        App_Category_AbsentTypeConEarly = catdr["AbsentTypeConEarly"] == DBNull.Value ? "Half Day" : Convert.ToString(catdr["AbsentTypeConEarly"]);
                        // ConEarlyDay is the one count here whose null default is 1 rather than 0.
                        App_Category_ConEarlyDay = catdr["ConEarlyDay"] != DBNull.Value ? Convert.ToInt16(catdr["ConEarlyDay"]) : 1;
                        App_Category_DeductContiEarlyLeaveDay = catdr["DeductContiEarlyLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(catdr["DeductContiEarlyLeaveDay"]);

                        App_Category_DeductContiEarlyLeaveType1 = catdr["DeductContiEarlyLeaveType1"] != DBNull.Value ? Convert.ToInt16(catdr["DeductContiEarlyLeaveType1"]) : 0;
                        App_Category_DeductContiEarlyLeaveType2 = catdr["DeductContiEarlyLeaveType2"] != DBNull.Value ? Convert.ToInt16(catdr["DeductContiEarlyLeaveType2"]) : 0;
                        App_Category_DeductContiEarlyLeaveType3 = catdr["DeductContiEarlyLeaveType3"] != DBNull.Value ? Convert.ToInt16(catdr["DeductContiEarlyLeaveType3"]) : 0;
                        App_Category_DeductContiEarlyLeaveEarlyFor = catdr["DeductContiEarlyLeaveEarlyFor"] != DBNull.Value ? Convert.ToInt16(catdr["DeductContiEarlyLeaveEarlyFor"]) : 0;

                    }
                }

                // dtt runs the raw SQL strings below and fills the target DataTable that is passed
                // by ref.
                DataGridManagement dtt = new DataGridManagement();

                // The department filter uses App_Employee_DepartmentId, which was set above or,
                // for an unknown employee, left from an earlier call. ToTable copies the filtered
                // rows, sorted by ShiftDate, into a separate table.
                DataView dv = new DataView(Global_DepartmentShiftDetails, "DepartmentId=" + App_Employee_DepartmentId, "ShiftDate asc ", DataViewRowState.CurrentRows);
                Local_DepartmentShiftDetails = dv.ToTable();
                DateTime currentDate, endDate;
                // .Date removes any time part, so the loop steps in whole days and the comparison
                // with endDate includes the last day.
                currentDate = Convert.ToDateTime(FromDate).Date;
                endDate = Convert.ToDateTime(ToDate).Date;

                Int32 fromMonth, fromYear, toMonth, toYear;

                fromMonth = currentDate.Month;
                fromYear = currentDate.Year;
                toMonth = endDate.Month;
                toYear = endDate.Year;

                Employee_DeviceLogsDetails = new DataTable();
                // Device punches are stored in month tables named by month and year with no zero
                // padding. For example, month 3 and month 4 of the same year produce two different
                // names, and both tables are queried.
                String qry, Currlogtable = "DeviceLogs_" + fromMonth + "_" + fromYear, Nextlogtable = "DeviceLogs_" + toMonth + "_" + toYear;

                // Single quotes in the device user code are doubled to keep the string literal
                // intact. The date bounds are wrapped in # as date literals, and BETWEEN includes
                // both ends. The two '' columns give the result the DeviceSName and SerialNumber
                // columns without reading them from the log table.
                qry = "Select DeviceLogId,DownloadDate,UserId,LogDate,Direction,AlternateAttDirection,AttDirection,StatusCode,WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber from " + Currlogtable + " where UserId='" + dr["EmployeeCodeInDevice"].ToString().Replace("'", "''") + "' and LogDate between #" + FromDate + "# and #" + ToDate + "#";

                dtt.getDataGridRecordsWithSQL(qry, ref  Employee_DeviceLogsDetails);

                // A second query runs only when the range ends in a different month or year from
                // where it starts. Its rows are merged into the same Employee_DeviceLogsDetails
                // table, so later code sees one combined punch list.
                if (Currlogtable != Nextlogtable)
                {
                    DataTable dt = new DataTable();

                    qry = "Select DeviceLogId,DownloadDate,UserId,LogDate,Direction,AlternateAttDirection,AttDirection,StatusCode,WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber from " + Nextlogtable + " where UserId='" + dr["EmployeeCodeInDevice"].ToString().Replace("'", "''") + "' and LogDate between #" + FromDate + "# and #" + ToDate + "#";
                    dtt.getDataGridRecordsWithSQL(qry, ref  dt);

                    Employee_DeviceLogsDetails.Merge(dt);
                }

                // The employee's assigned shifts and leave records are each filtered from the
                // global tables and copied in date order, so the per-day calls can look them up
                // without going back to the database.
                dv = new DataView(Global_EmployeeShift, "EmployeeId=" + EmployeeId, "Shiftdate asc ", DataViewRowState.CurrentRows);
                Local_EmployeeShift = dv.ToTable();

                dv = new DataView(Global_EmployeeLeaveDetails, "EmployeeId=" + EmployeeId, "LeaveDate asc ", DataViewRowState.CurrentRows);
                Local_EmployeeLeaveDetails = dv.ToTable();

                Local_AttendanceLogsDetails = new DataTable();

                // The attendance rows already saved for this employee and range are loaded, so the
                // per-day calculation can find the existing record for each day.
                qry = "Select * from AttendanceLogs where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                dtt.getDataGridRecordsWithSQL(qry, ref  Local_AttendanceLogsDetails);


                Local_AttendanceLogsDetailsForContinuousLate = new DataTable();
                // This assignment replaces the empty table created just above with a reference to
                // the same table as Local_AttendanceLogsDetails. Both fields therefore point to
                // one DataTable, and a change made through either one is visible through the
                // other.
                Local_AttendanceLogsDetailsForContinuousLate = Local_AttendanceLogsDetails;

                // The loop runs from FromDate to ToDate inclusive, passing each day as yyyy-MM-dd.
                // If FromDate is later than ToDate, no day is calculated. For example, a range
                // from the 1st to the 3rd of a month makes three calls.
                for (; currentDate <= endDate; currentDate = currentDate.AddDays(1))
                {
                    CalculateAttendanceByEmployeeId(EmployeeId, currentDate.Date.ToString("yyyy-MM-dd"));
                }
            }
            catch (Exception Ex)
            {
                // An exception at any step, including inside a per-day call, skips every remaining
                // day for this employee. The error is recorded with the EmployeeId so it can be
                // found in Error.txt.
                WriteLog("Error occured for EmployeeId - " + EmployeeId + "  as " + Ex.Message);
            }
        }

        /// <summary>
        /// WriteLog appends each message on its own line to Error.txt in the application's base
        /// directory, creating the file if it does not exist.
        /// </summary>
        void WriteLog(String message)
        {
            System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.txt", message + Environment.NewLine);
        }
    }
}
