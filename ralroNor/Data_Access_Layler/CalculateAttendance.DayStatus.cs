using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using ralroNor.ClassObj;
using eTimeMate;
using System.IO;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {

        private void Message(string message)
        {
        }


        private void WriteLog(string message)
        {
        }

        private void WriteLog2(string message)
        {
            // Appends one line to Log2.txt in the application base directory; File.AppendAllText
            // creates the file if it does not yet exist.
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory+"Log2.txt", message + Environment.NewLine);
        }
        public string ReplaceFirst(string text, string search, string replace)
        {
            // Only the first occurrence is replaced, for example ReplaceFirst("a-b-c", "-", "+")
            // gives "a+b-c". An empty search string is found at index 0, so replace is simply
            // prepended.
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        /// <summary>
        /// Fills the three session statuses in two passes. First it sets per-session values from
        /// the punches and the leave session. Then a chain of whole-day conditions can overwrite
        /// all three at once.
        /// </summary>
        public void SetP1P2P3Status(AttendanceLogs objAttendanceLogs)
        {
            List<DateTime> objList;
            try
            {

                objList = new List<DateTime>();
                if (App_Shift_Break1 == true)
                {
                    objList = new List<DateTime>();
                    // Session 1 punches run from the shift start minus
                    // App_Shift_PunchBeginDuration minutes up to and including Break1BeginTime.
                    // For example, a begin time of 09:00 with a duration of 60 accepts punches
                    // from 08:00.
                    objList = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => PunchDate >= App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration) && PunchDate <= App_Shift_Break1BeginTime);
                    // A leave applied to this session comes first, then any punch, then a weekly
                    // off. If none of these match, P1Status keeps whatever value it already had.
                    if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.ApplicableSession == "Session1")
                    {
                        objAttendanceLogs.P1Status = objAttendanceLogs.LeaveType;
                    }
                    else if (objList.Count > 0)
                    {
                        objAttendanceLogs.P1Status = "P";
                    }
                    else if (objAttendanceLogs.WeeklyOff == 1 && objList.Count == 0)
                    {
                        objAttendanceLogs.P1Status = "WO";
                    }

                    objList = new List<DateTime>();
                    // Session 2 takes every punch strictly after Break1BeginTime, whatever its
                    // distance from the end time. A punch exactly at Break1BeginTime therefore
                    // counts only toward session 1.
                    objList = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => PunchDate > App_Shift_Break1BeginTime && (PunchDate <= App_Shift_EndTime || PunchDate > App_Shift_EndTime));
                    if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.ApplicableSession == "Session2")
                    {
                        objAttendanceLogs.P2Status = objAttendanceLogs.LeaveType;
                    }
                    else if (objList.Count > 0)
                    {
                        objAttendanceLogs.P2Status = "P";
                    }
                    else if (objAttendanceLogs.WeeklyOff == 1 && objList.Count == 0)
                    {
                        objAttendanceLogs.P2Status = "WO";
                    }
                }

                // P3Status is set only when the shift has both breaks. An out-of-station special
                // off overrides the "P" taken from StatusCode.
                if (App_Shift_Break1 == true && App_Shift_Break2 == true)
                {
                    if (objAttendanceLogs.StatusCode == "P")
                    {
                        objAttendanceLogs.P3Status = "P";
                    }
                    if (Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) == true && objAttendanceLogs.OutDoorType == "Out of Station")
                    {
                        objAttendanceLogs.P3Status = "P(OD)";
                    }
                }

                // These whole-day cases are checked in order and the first match overwrites all
                // three sessions. For example, a record with both Absent = 1 and WeeklyOff = 1
                // ends up with "A". The weekly-off, holiday and leave cases apply only when
                // Present is 0.
                if (Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) == true && objAttendanceLogs.OutDoorType == "Out of Station")
                {
                    objAttendanceLogs.P1Status = "P(OD)";
                    objAttendanceLogs.P2Status = "P(OD)";
                    objAttendanceLogs.P3Status = "P(OD)";
                }
                else if (objAttendanceLogs.Absent == 1)
                {
                    objAttendanceLogs.P1Status = "A";
                    objAttendanceLogs.P2Status = "A";
                    objAttendanceLogs.P3Status = "A";
                }
                else if (objAttendanceLogs.WeeklyOff == 1 && objAttendanceLogs.Present == 0)
                {
                    objAttendanceLogs.P1Status = "WO";
                    objAttendanceLogs.P2Status = "WO";
                    objAttendanceLogs.P3Status = "WO";
                }
                else if (objAttendanceLogs.Holiday == 1 && objAttendanceLogs.Present == 0)
                {
                    objAttendanceLogs.P1Status = "HO";
                    objAttendanceLogs.P2Status = "HO";
                    objAttendanceLogs.P3Status = "HO";
                }
                else if (objAttendanceLogs.IsOnLeave == 1 && objAttendanceLogs.Present == 0)
                {
                    objAttendanceLogs.P1Status = objAttendanceLogs.LeaveType;
                    objAttendanceLogs.P2Status = objAttendanceLogs.LeaveType;
                    objAttendanceLogs.P3Status = objAttendanceLogs.LeaveType;
                }
            }
            catch (Exception)
            {
            }
        }
        

        /// <summary>
        /// Marks the record as a holiday when a mandatory holiday row matches its date. It never
        /// resets Holiday to 0 when nothing matches.
        /// </summary>
        public void IsHoliday(AttendanceLogs objAttendanceLogs)
        {
            DataRow[] objRows;
            // The first lookup covers holidays that are not tied to a holiday group
            // (HolidayGroupId = 0), for company 0 or the employee's company.
            objRows = Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId + ") and HolidayGroupId=0");
            if (objRows.Length > 0)
            {
                objAttendanceLogs.Holiday = 1;
                objAttendanceLogs.ShiftId = 4;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
            else if (App_MasterSettings_OptionalHolidayType == "HolidayGroup")
            {
                objRows = Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId + ") and HolidayGroupId=" + App_Employee_HolidayGroup);
                if (objRows.Length > 0)
                {
                    objAttendanceLogs.Holiday = 1;
                    objAttendanceLogs.ShiftId = 4;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
            }
        }

        /// <summary>
        /// Sets WeeklyOff from the first source that matches, in this order: the category's first
        /// weekly-off day, the category's second weekly-off day in its listed weeks of the month,
        /// an employee shift with ShiftId 1 covering the date, a department shift with ShiftId 1 on
        /// the date, and the rotation pattern.
        /// </summary>
        public void IsWeeklyOff(AttendanceLogs objAttendanceLogs)
        {
            DataRow[] objRows;
            DataRow[] objDepartmentRows;
            DataRow[] objRotationRows;
            if (objAttendanceLogs.Holiday == 0)
            {
                if (App_Category_IsWeeklyOff1 == true)
                {
                    DateTime dtWO1 = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
                    // DayOfWeek + "" gives the enum name, such as "Sunday", so
                    // App_Category_WeeklyOff1Day must hold the same spelling.
                    if (dtWO1.DayOfWeek + "" == App_Category_WeeklyOff1Day)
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
                    DateTime dtWO2 = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
                    // The second weekly off also needs the week-of-month number. For example, a
                    // Saturday falling on day 10 gives "2", which must be found by Contains in
                    // App_Category_WeeklyOff2days.
                    if ((dtWO2.DayOfWeek + "") == App_Category_WeeklyOff2Day && (App_Category_WeeklyOff2days).Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = 1;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                        return;
                    }
                }

                // The employee shift row must span the date (ShiftDate up to ToDate). The
                // department row must match the date exactly.
                objRows = Local_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
                objDepartmentRows = Local_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
                if (objRows.Length > 0)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
                else if (objDepartmentRows.Length > 0)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
                else if (App_Employee_ShiftRotationMasterId > 0)
                {
                    objRotationRows = Global_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1 and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId);
                    if (objRotationRows.Length > 0)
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
        /// Returns the week of the month as a string from "1" to "5" based only on the day number.
        /// Days 1–7 give "1", 8–14 give "2", and days 29–31 give "5".
        /// </summary>
        private string GetDateForWeekDay(DateTime dtSat)
        {

            if (dtSat.Day >= 1 && dtSat.Day <= 7)
            {
                return "1";
            }
            else if (dtSat.Day >= 8 && dtSat.Day <= 14)
            {
                return "2";
            }
            else if (dtSat.Day >= 15 && dtSat.Day <= 21)
            {
                return "3";
            }
            else if (dtSat.Day >= 22 && dtSat.Day <= 28)
            {
                return "4";
            }
            else return "5";
        }

        /// <summary>
        /// Loads the leave covering the date into the record. It ignores leave whose Remarks
        /// contain "Auto Deduct Leave". If several leave rows match, only the first is used. If its
        /// LeaveTypeId has no row in Global_LeaveTypeDetails, nothing is changed.
        /// </summary>
        public void IsOnLeave(AttendanceLogs objAttendanceLogs)
        {
            DataRow[] objRows;
            DataRow objRow;
            objRows = Local_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and Remarks Not LIKE '%Auto Deduct Leave%'");
            if (objRows.Length > 0)
            {

                objRow = Global_LeaveTypeDetails.Select("LeaveTypeId=" + Convert.ToInt32(objRows[0]["LeaveTypeId"])).FirstOrDefault();
                if (objRow != null)
                {
                    objAttendanceLogs.IsOnLeave = 1;
                    objAttendanceLogs.LeaveTypeId = Convert.ToInt32(objRows[0]["LeaveTypeId"]);
                    string LeaveType = Convert.ToString(objRow["LeaveTypeCode"]);
                    objAttendanceLogs.LeaveType = LeaveType;
                    objAttendanceLogs.LeaveDuration = Convert.ToInt32(objRows[0]["LeaveDuration"].ToString());
                    objAttendanceLogs.LeaveStatus = objRows[0]["LeaveStatus"].ToString();
                    objAttendanceLogs.ApplicableSession = objRows[0]["ApplicableSession"].ToString();
                    objAttendanceLogs.LeaveRemarks = objRows[0]["Remarks"].ToString();
                    // Remarks is replaced by the leave remark. IsOnSpecialOff also writes Remarks,
                    // so when both are called the later call's value is kept.
                    objAttendanceLogs.Remarks = objAttendanceLogs.LeaveRemarks;
                    objAttendanceLogs.InDeviceId = 1;
                    objAttendanceLogs.OutDeviceId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                    // With LeaveStatus ".50", the shared App_Shift_* timings are moved to the
                    // shift's half-day values. SetP1P2P3Status and any later calculation on this
                    // class then see the adjusted shift.
                    if (objAttendanceLogs.LeaveStatus == ".50")
                    {
                        // For auto-detected shifts, the code picks the shift whose reference time
                        // is nearest to the first punch. That reference is HalfDayStartFrom for
                        // Session1 and BeginTime for Session2.
                        if (App_Shift_IsFoundFromAutoShift == true && objAttCalculationPunchDataView.Count > 0)
                        {
                            List<double> ateTime = new List<double>();
                            double dd = 0;
                            string firstpunch = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                            foreach (DataRow dr in Global_ShiftDetails.Rows)
                            {
                                string datetime = "";
                                if (objAttendanceLogs.ApplicableSession == "Session1")
                                {
                                    datetime = objAttendanceLogs.AttendanceDate + " " + dr["HalfDayStartFrom"];
                                }
                                else if (objAttendanceLogs.ApplicableSession == "Session2")
                                {
                                    datetime = objAttendanceLogs.AttendanceDate + " " + dr["BeginTime"];
                                }
                                double datDiff = CommonFunction.DateDiff(DateInterval.Minute, firstpunch, datetime);
                                // The minute gaps are stored in the same order as
                                // Global_ShiftDetails rows, so the index of the smallest gap is
                                // also the row index.
                                ateTime.Add(Math.Abs(datDiff));
                            }
                            dd = ateTime.Min();
                            // For example, a first punch at 13:05 against half-day starts of 13:00
                            // and 14:00 gives gaps of 5 and 55, so row 0 is chosen. On a tie,
                            // IndexOf returns the earlier row.
                            int itemindex = ateTime.IndexOf(dd);
                            DataRow dr1 = Global_ShiftDetails.Rows[itemindex];
                            if (objAttendanceLogs.ApplicableSession == "Session1")
                            {
                                App_Shift_ShiftId = Convert.ToInt16(dr1["ShiftId"]);
                                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["HalfDayStartFrom"].ToString());
                                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["EndTime"].ToString());
                                App_Shift_GraceTime = dr1["HalfDayGraceTime"] == DBNull.Value ? 0 : Convert.ToInt32(dr1["HalfDayGraceTime"]);
                            }
                            else if (objAttendanceLogs.ApplicableSession == "Session2")
                            {
                                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["HalfDayStartFrom"].ToString());
                                App_Shift_GraceTime = dr1["HalfDayGraceTime"] == DBNull.Value ? 0 : Convert.ToInt32(dr1["HalfDayGraceTime"]);
                            }
                        }
                        else if (objAttendanceLogs.ApplicableSession == "Session1" && App_Shift_HalfDayStartFrom > Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00"))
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
                    if (objAttendanceLogs.LeaveTypeId == 1)
                    {
                        //restricted holidays
                        objAttendanceLogs.IsOnRestrictedHoliday = 1;
                        // IsOnLeave is reset so that SetP1P2P3Status treats the day through its
                        // holiday branch instead of its leave branches.
                        objAttendanceLogs.IsOnLeave = 0;
                        objAttendanceLogs.Holiday = 1;
                        objAttendanceLogs.ShiftId = 4;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                    // A LeaveTypeId of 2 sets IsOnCompOff and clears IsOnLeave, so none of the
                    // leave branches in SetP1P2P3Status fire for this day.
                    if (objAttendanceLogs.LeaveTypeId == 2)
                    {
                        objAttendanceLogs.IsOnCompOff = 1;
                        objAttendanceLogs.IsOnLeave = 0;

                        objAttendanceLogs.ShiftId = 3;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                }
            }
        }

        /// <summary>
        /// Flags a special off when a row for this employee has a date range that includes
        /// AttendanceDate. Only the first matching row is read.
        /// </summary>
        public void IsOnSpecialOff(AttendanceLogs objAttendanceLogs)
        {
            DataRow[] objRows;

            // The attendance date is placed into the filter as a quoted literal and compared
            // against the SpecialEntryDate and ToDate columns.
            objRows = Local_EmployeeSpecialDetails.Select("EmployeeId=" + objAttendanceLogs.EmployeeId + " and '" + objAttendanceLogs.AttendanceDate + "'>=SpecialEntryDate and '" + objAttendanceLogs.AttendanceDate + "'<=ToDate");
            if (objRows.Length > 0)
            {
                objAttendanceLogs.IsonSpecialOff = 1;
                // Duration is parsed only when it is non-empty, so a blank value leaves
                // SpecialOffDuration as it was.
                if (objRows[0]["Duration"] != null && objRows[0]["Duration"].ToString() != "")
                {
                    objAttendanceLogs.SpecialOffDuration = Convert.ToInt32(objRows[0]["Duration"].ToString());
                }
                objAttendanceLogs.SpecialOffRemark = objRows[0]["Remarks"].ToString();
                // OutDoorType is what SetP1P2P3Status compares against "Out of Station" to mark
                // all sessions "P(OD)".
                objAttendanceLogs.OutDoorType = objRows[0]["OutDoorType"].ToString();
                objAttendanceLogs.Remarks = objAttendanceLogs.SpecialOffRemark;
            }
        }
    }
}
