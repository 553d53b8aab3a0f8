/*
 * Classifies a single attendance day. Each public method takes an AttendanceLogs record and
 * changes it in place. It reads shift and category settings from the App_ fields, and it reads
 * holiday, shift, leave and special-entry tables through DataTable.Select string filters.
 * SetP1P2P3Status marks the three parts of the day present or absent from the punch times.
 * IsHoliday, IsWeeklyOff, IsOnLeave and IsOnSpecialOff each flag one kind of day. The first three
 * of these also set ShiftId and blank the part statuses. For a half-day leave, IsOnLeave also
 * overwrites the shared App_Shift_BeginTime, App_Shift_EndTime and App_Shift_GraceTime fields, so
 * anything that reads them afterwards sees the adjusted shift.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using ralroNor.ClassObj;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder:DatabaseGlobal
    {

        #region Key

        /// <summary>
        /// Sets P1Status, P2Status and P3Status from the punches in AttCalculationPunch. Each part
        /// needs at least one punch inside its window to be "P", and none makes it "A". The part
        /// boundaries come from the shift's break times. When a part's break is not configured, the
        /// part becomes "P" only for StatusCode P, HP or WOP. Any other StatusCode leaves that
        /// part's previous value untouched.
        /// </summary>
        public void SetP1P2P3Status(AttendanceLogs objAttendanceLogs)
        {
            List<DateTime> g = new List<DateTime>();

            #region Part-1

            if (App_Shift_Break1 == true)
            {
                g = new List<DateTime>();
                g = objAttendanceLogs.AttCalculationPunch.FindAll(
                        delegate(DateTime PunchDate)
                        {
                            // When BeginTime is not after Break1BeginTime, the two conditions
                            // together accept any punch at or before Break1BeginTime. For example,
                            // with a 09:00 begin and a 13:00 break, punches at 08:40 and at 12:10
                            // both count, and a punch at 14:00 does not.
                            return
                                ((PunchDate <= App_Shift_BeginTime) ||
                                 ((PunchDate >= App_Shift_BeginTime) &&
                                  (PunchDate <= App_Shift_Break1BeginTime)));
                        }
                    );

                if (g.Count > 0)
                {
                    objAttendanceLogs.P1Status = "P";
                }
                else
                {
                    objAttendanceLogs.P1Status = "A";
                }
            }
            else
            {
            if (objAttendanceLogs.StatusCode == "P" || objAttendanceLogs.StatusCode == "HP" || objAttendanceLogs.StatusCode == "WOP")
            {
                objAttendanceLogs.P1Status = "P";
            }
            }

            #endregion

            #region Part-2

            // Part 2 is the stretch between the two breaks, so it is evaluated only when both
            // breaks are configured.
            if ((App_Shift_Break1 == true) && (App_Shift_Break2 == true))
            {
                g = new List<DateTime>();
                g = objAttendanceLogs.AttCalculationPunch.FindAll(
                        delegate(DateTime PunchDate)
                        {
                            return ((PunchDate >= App_Shift_Break1EndTime) && (PunchDate <= App_Shift_Break2BeginTime));
                        }
                    );

                if (g.Count > 0)
                {
                    objAttendanceLogs.P2Status = "P";
                }
                else
                {
                    objAttendanceLogs.P2Status = "A";
                }

            }
            else
            {
                if (objAttendanceLogs.StatusCode == "P" || objAttendanceLogs.StatusCode == "HP" || objAttendanceLogs.StatusCode == "WOP")
                {
                    objAttendanceLogs.P2Status = "P";
                }
            }

            #endregion

            #region Part-3

            if (App_Shift_Break2 == true)
            {
                g = new List<DateTime>();
                g = objAttendanceLogs.AttCalculationPunch.FindAll(
                        delegate(DateTime PunchDate)
                        {
                            // When Break2EndTime is not after EndTime, this accepts any punch at
                            // or after Break2EndTime. For example, with a 16:30 break end, punches
                            // at 17:00 and 19:45 both count.
                            return ((PunchDate >= App_Shift_EndTime) || ((PunchDate >= App_Shift_Break2EndTime)
                             && (PunchDate <= App_Shift_EndTime)));
                        }
                   );

                if (g.Count > 0)
                {
                    objAttendanceLogs.P3Status = "P";
                }
                else
                {
                    objAttendanceLogs.P3Status = "A";
                }

            }
            else
            {
                if (objAttendanceLogs.StatusCode == "P" || objAttendanceLogs.StatusCode == "HP" || objAttendanceLogs.StatusCode == "WOP")
                {
                    objAttendanceLogs.P3Status = "P";
                }
            }

            #endregion

        }

        /// <summary>
        /// Marks the day as a holiday (Holiday = 1, ShiftId = 4, part statuses blanked) when a
        /// Mandatory holiday exists for the date. Such a holiday can apply to all companies
        /// (CompanyId 0) or to the employee's company. When no match is found, nothing is changed.
        /// </summary>
        public void IsHoliday(AttendanceLogs objAttendanceLogs)
        {

            // HolidayGroupId 0 selects holidays that are not tied to any holiday group, so this
            // first check covers everyone.
            DataRow[] g = Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and " +
                                              "HolidayType='Mandatory'  and (CompanyId=0 or CompanyId="+ App_Employee_CompanyId +") and HolidayGroupId=0");

            if (g.Length > 0)
            {
                objAttendanceLogs.Holiday = 1;
                objAttendanceLogs.ShiftId = 4;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
            else
            {
                // Group-specific holidays are checked only when the master setting is
                // "HolidayGroup". The match is then limited to the employee's own holiday group.
                if (App_MasterSettings_OptionalHolidayType == "HolidayGroup")
                {
                    DataRow[] h =
                        Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + "' and " +
                                                   "HolidayType='Mandatory'  and (CompanyId=0 or CompanyId="+ App_Employee_CompanyId +") and HolidayGroupId=" + App_Employee_HolidayGroup);

                    if (h.Length > 0)
                    {
                        objAttendanceLogs.Holiday = 1;
                        objAttendanceLogs.ShiftId = 4;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                }
            }
        }

        /// <summary>
        /// Flags a weekly off (WeeklyOff = 1, ShiftId = 1, part statuses blanked). The first match
        /// wins, in this order: the category's first weekly-off day, the second weekly-off day in
        /// its listed weeks, the employee's assigned shift, the department shift for that date, and
        /// finally the employee's shift rotation.
        /// </summary>
        public void IsWeeklyOff(AttendanceLogs objAttendanceLogs)
        {

            if (App_Category_IsWeeklyOff1 == true)
            {
                DateTime sat = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
                String d = sat.DayOfWeek.ToString();

                // DayOfWeek.ToString() gives English day names such as "Sunday", so
                // App_Category_WeeklyOff1Day must hold the same spelling to match.
                if (d == App_Category_WeeklyOff1Day)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                    return;
                }
            }

            if (App_Category_IsWeeklyOff2 == true)
            {
                DateTime sat = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
                String d = sat.DayOfWeek.ToString();

                if (d == App_Category_WeeklyOff2Day)
                {
                    // The second weekly-off day counts only in selected weeks of the month. For
                    // example, a Saturday on the 15th maps to "3", so it is off only if "3" is
                    // found in App_Category_WeeklyOff2days.
                    if (App_Category_WeeklyOff2days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = 1;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                        return;
                    }
                }
            }

            // This matches an employee shift assignment whose date range covers the day and whose
            // ShiftId is 1, the same id this method writes for a weekly off.
            DataRow[] g = Local_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
            // The department shift table is matched on the exact date rather than a range. It is
            // consulted only when no employee-level assignment matched.
            DataRow[] h = Local_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) +
                                              "'  and ShiftId=1");
            if (g.Length > 0)
            {
                objAttendanceLogs.WeeklyOff = 1;
                objAttendanceLogs.ShiftId = 1;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";

            }
            else if (h.Length > 0)
            {
                objAttendanceLogs.WeeklyOff = 1;
                objAttendanceLogs.ShiftId = 1;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";

            }
            else
            {
                // A rotation is checked only when the employee has a rotation master id above
                // zero. The match needs a row for that rotation, on this exact date, with ShiftId
                // 1.
                if (App_Employee_ShiftRotationMasterId > 0)
                {
                    DataRow[] sh = Global_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) +
                                               "'  and ShiftId=1 and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId);
                    if (sh.Length > 0)
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = 1;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                }
            }
        }

        /// <summary>
        /// Returns which seven-day block of the month the date falls in, not the calendar week.
        /// Days 1–7 give "1", 8–14 give "2", 15–21 give "3" and 22–28 give "4". Days 29–31 give
        /// "5"; for example, the 30th returns "5" whatever weekday it is.
        /// </summary>
        private String GetDateForWeekDay(DateTime dtSat)
        {
            String d = "";
            if (dtSat.Day >= 1 && dtSat.Day <= 7)
            {
                d = "1";
            }
            else if (dtSat.Day >= 8 && dtSat.Day <= 14)
            {
                d = "2";
            }
            else if (dtSat.Day >= 15 && dtSat.Day <= 21)
            {
                d = "3";
            }
            else if (dtSat.Day >= 22 && dtSat.Day <= 28)
            {
                d = "4";
            }
            else
            {
                d = "5";
            }

            return d;
        }

        /// <summary>
        /// Applies a leave whose date range covers the attendance day. Rows whose Remarks contain
        /// "Auto Deduct Leave" are ignored. Only the first matching row is used. The record changes
        /// only if that row's LeaveTypeId exists in Global_LeaveTypeDetails.
        /// </summary>
        public void IsOnLeave(AttendanceLogs objAttendanceLogs)
        {

            DataRow[] g = Local_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and Remarks Not LIKE '%Auto Deduct Leave%'");

            if (g.Length > 0)
            {
                DataRow dr = Global_LeaveTypeDetails.Select("LeaveTypeId=" + Convert.ToInt32(g[0]["LeaveTypeId"])).FirstOrDefault();

                if (dr != null)
                {
                    objAttendanceLogs.IsOnLeave = 1;
                    objAttendanceLogs.LeaveTypeId = Convert.ToInt32(g[0]["LeaveTypeId"]);
                    String LeaveTypeCode = Convert.ToString(dr["LeaveTypeCode"]);
                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                    objAttendanceLogs.LeaveDuration = Convert.ToInt32(g[0]["LeaveDuration"].ToString());
                    objAttendanceLogs.LeaveStatus = g[0]["LeaveStatus"].ToString();
                    objAttendanceLogs.ApplicableSession = g[0]["ApplicableSession"].ToString();
                    objAttendanceLogs.LeaveRemarks = g[0]["Remarks"].ToString();
                    // The leave remarks also become the day's general Remarks.
                    objAttendanceLogs.Remarks = objAttendanceLogs.LeaveRemarks;

                    objAttendanceLogs.InDeviceId = 1;
                    objAttendanceLogs.OutDeviceId = 1;

                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";

                    #region Auto Shift-For Half Day

                    // A LeaveStatus of ".50" marks a half-day leave, and ApplicableSession names
                    // which half is on leave. The shift window is then narrowed to the half that
                    // is worked.
                    if (objAttendanceLogs.LeaveStatus == ".50")
                    {
                        //  To Calculate Auto Shift for HalfDay employee
                        if (App_MasterSettings_IsAutoShift == true && objAttCalculationPunchDataView.Count > 0)
                        {
                            // With auto shift on, the shift is chosen by proximity. For each row
                            // of Global_ShiftDetails, one distance is added to autoDistList in row
                            // order, so list indices line up with row indices. Each distance is
                            // the absolute minute gap between the first punch and that shift's
                            // HalfDayStartFrom (Session1) or BeginTime (Session2).
                            List<double> autoDistList = new List<double>();
                            double autoDiff = 0.0;
                            // The first row of the punch view, in the view's current order,
                            // supplies the reference time.
                            string autologDate = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                            string n;
                            double dr1 = 0.0;

                            foreach (DataRow distdr in Global_ShiftDetails.Rows)
                            {
                                n = "";
                                if (objAttendanceLogs.ApplicableSession == "Session1")
                                {
                                    n = objAttendanceLogs.AttendanceDate + " " + distdr["HalfDayStartFrom"];
                                }
                                else if (objAttendanceLogs.ApplicableSession == "Session2")
                                {
                                    n = objAttendanceLogs.AttendanceDate + " " + distdr["BeginTime"];
                                }

                                dr1 =
                                    CommonFunction.DateDiff(
                                        DateInterval.Minute, autologDate,
                                        n);

                                autoDistList.Add(Math.Abs(dr1));
                            }
                            // This needs at least one shift row, because Min throws
                            // InvalidOperationException on an empty list. IndexOf returns the
                            // first position of the minimum, so on a tie the earlier shift row
                            // wins. For example, with gaps of 45, 10 and 10, row 1 is picked.
                            autoDiff = autoDistList.Min();
                            int i = autoDistList.IndexOf(autoDiff);
                            DataRow distancedr = Global_ShiftDetails.Rows[i];
                            App_Shift_ShiftId = Convert.ToInt16(distancedr["ShiftId"]);
                            // Session1 leave means the first half is off, so the worked window
                            // runs from HalfDayStartFrom to the shift end. In Session2 it runs
                            // from the shift begin to HalfDayStartFrom. In both cases the half-day
                            // grace replaces the normal grace.
                            if (objAttendanceLogs.ApplicableSession == "Session1")
                            {
                                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + distancedr["HalfDayStartFrom"].ToString());
                                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + distancedr["EndTime"].ToString());
                                App_Shift_GraceTime = Convert.ToInt16(distancedr["HalfDayGraceTime"]);
                            }
                            else if (objAttendanceLogs.ApplicableSession == "Session2")
                            {
                                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + distancedr["BeginTime"].ToString());
                                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + distancedr["HalfDayStartFrom"].ToString());
                                App_Shift_GraceTime = Convert.ToInt16(distancedr["HalfDayGraceTime"]);
                            }

                        }
                        else
                        {
                            // Without auto shift, the current shift is adjusted only if its
                            // HalfDayStartFrom falls after midnight of the attendance date. For
                            // example, with a 13:30 half-day start, Session1 moves BeginTime to
                            // 13:30, and Session2 moves EndTime to 13:30. Here the half-day grace
                            // is applied only when the shift allows grace time.
                            if (objAttendanceLogs.ApplicableSession == "Session1" &&
                                App_Shift_HalfDayStartFrom > Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00"))
                            {
                                App_Shift_BeginTime = App_Shift_HalfDayStartFrom;
                                if (App_Shift_IsGraceTimeApplicable == true)
                                {
                                    App_Shift_GraceTime = App_Shift_HalfDayGraceTime;
                                }
                            }
                            else if (objAttendanceLogs.ApplicableSession == "Session2" && App_Shift_HalfDayStartFrom > Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00"))
                            {
                                App_Shift_EndTime = App_Shift_HalfDayStartFrom;
                                if (App_Shift_IsGraceTimeApplicable == true)
                                {
                                    App_Shift_GraceTime = App_Shift_HalfDayGraceTime;
                                }
                            }
                        }
                    }

                    #endregion

                    #region For Restricted Holiday

                    // Leave type id 1 turns the leave into a restricted holiday. IsOnLeave is
                    // cleared, and the day gets the same Holiday = 1 and ShiftId = 4 that
                    // IsHoliday writes. This runs after the half-day block, so any shift-time
                    // change made above is kept.
                    if (objAttendanceLogs.LeaveTypeId == 1)
                    {
                        objAttendanceLogs.IsOnRestrictedHoliday = 1;
                        objAttendanceLogs.IsOnLeave = 0;
                        objAttendanceLogs.Holiday = 1;
                        objAttendanceLogs.ShiftId = 4;

                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }

                    #endregion

                    #region For Compensatory Off

                    // Leave type id 2 turns the leave into a compensatory off with ShiftId 3, and
                    // IsOnLeave is cleared.
                    if (objAttendanceLogs.LeaveTypeId == 2)
                    {
                        objAttendanceLogs.IsOnCompOff = 1;
                        objAttendanceLogs.IsOnLeave = 0;
                        objAttendanceLogs.ShiftId = 3;

                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Flags a special entry for this employee whose SpecialEntryDate–ToDate range covers the
        /// attendance date. The date is inserted into the filter as a text literal. Only the first
        /// matching row is used. Unlike the other checks, it leaves ShiftId and the part statuses
        /// unchanged.
        /// </summary>
        public void IsOnSpecialOff(AttendanceLogs objAttendanceLogs)
        {
            DataRow[] g =
                Global_EmployeeSpecialDetails.Select("EmployeeId=" + objAttendanceLogs.EmployeeId + " and '" +
                                                     objAttendanceLogs.AttendanceDate +
                                                     "'>=SpecialEntryDate and '" + objAttendanceLogs.AttendanceDate +
                                                     "'<=ToDate");

            if (g.Length > 0)
            {
                objAttendanceLogs.IsonSpecialOff = 1;

                // A DBNull Duration turns into "" through ToString, so it fails this test. In that
                // case SpecialOffDuration keeps whatever value it already had.
                if (g[0]["Duration"] != null && g[0]["Duration"].ToString() != "")
                {
                    objAttendanceLogs.SpecialOffDuration = Convert.ToInt32(g[0]["Duration"].ToString());
                }

                // The special-entry remarks overwrite the day's general Remarks, including any
                // text IsOnLeave may have put there.
                objAttendanceLogs.SpecialOffRemark = g[0]["Remarks"].ToString();
                objAttendanceLogs.OutDoorType = g[0]["OutDoorType"].ToString();
                objAttendanceLogs.Remarks = objAttendanceLogs.SpecialOffRemark;
            }
        }

        #endregion
    }
}
