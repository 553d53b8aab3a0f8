/*
 * Decides, for one employee and attendance date, whether the day is a mandatory holiday, weekly
 * off, leave or special off, and records it on a MultiShiftAttendanceLogs object with nine
 * numbered shift slots. IntializeAttendancelogs resets that object; IsHoliday, IsOnLeave and
 * IsOnSpecialOff search DataTables with DataTable.Select, and IsWeeklyOff compares the date with
 * category settings. Each check writes only when it finds a match, so the reset must run first.
 * Holiday, weekly off, restricted holiday and comp off matches overwrite all nine MultiShiftIdN
 * values with 3, 2, 3 and 1 respectively, so when several match, the check called last decides
 * them.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ralroNor.ClassObj;
using System.Data.SqlClient;
using System.Management;


namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Puts the object into a neutral state before the day checks run. Counters and leave
        /// fields go to zero or empty, and the restricted holiday and missed punch flags go to
        /// false. For each slot N from 1 to 9, the status, remarks and punch strings go to empty
        /// and MultiShiftIdN is set to N itself. Duration, late and early values go to 0, both
        /// device ids to 3 and both times to "00:00". Skipping this call would carry the previous
        /// day's holiday, leave or slot values into the next day.
        /// </summary>
        public void IntializeAttendancelogs(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            objMultiShiftAttendanceLogs.Absent = 0;
            objMultiShiftAttendanceLogs.Holiday = 0;
            objMultiShiftAttendanceLogs.IsOnCompOff = 0;
            objMultiShiftAttendanceLogs.IsOnLeave = 0;
            objMultiShiftAttendanceLogs.IsOnRestrictedHoliday = false;
            objMultiShiftAttendanceLogs.IsonSpecialOff = 0;
            objMultiShiftAttendanceLogs.LeaveDuration = 0;
            objMultiShiftAttendanceLogs.LeaveRemarks = "";
            objMultiShiftAttendanceLogs.LeaveStatus = "";
            objMultiShiftAttendanceLogs.LeaveType = "";
            objMultiShiftAttendanceLogs.LeaveTypeId = 0;
            objMultiShiftAttendanceLogs.MissedInPunch = false;
            objMultiShiftAttendanceLogs.MissedOutPunch = false;
            objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift1PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift1Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift1Status = "";
            objMultiShiftAttendanceLogs.MultiShift1StatusCode = "";
            // The slot id starts as its own number (1 here, up to 9 for slot 9), and IsHoliday,
            // IsWeeklyOff and IsOnLeave may later replace all nine at once.
            objMultiShiftAttendanceLogs.MultiShiftId1 = 1;
            objMultiShiftAttendanceLogs.MultiShiftId1Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy = 0;
            // Device id 3 is the reset value; a matched leave in IsOnLeave moves both in and out
            // device ids of every slot to 1.
            objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId1InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId1LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift2PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift2Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift2Status = "";
            objMultiShiftAttendanceLogs.MultiShift2StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId2 = 2;
            objMultiShiftAttendanceLogs.MultiShiftId2Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId2InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId2InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId2LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift3PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift3Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift3Status = "";
            objMultiShiftAttendanceLogs.MultiShift3StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId3 = 3;
            objMultiShiftAttendanceLogs.MultiShiftId3Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId3InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId3InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId3LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift4PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift4Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift4Status = "";
            objMultiShiftAttendanceLogs.MultiShift4StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId4 = 4;
            objMultiShiftAttendanceLogs.MultiShiftId4Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId4InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId4InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId4LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift5PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift5Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift5Status = "";
            objMultiShiftAttendanceLogs.MultiShift5StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId5 = 5;
            objMultiShiftAttendanceLogs.MultiShiftId5Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId5InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId5InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId5LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift6PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift6Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift6Status = "";
            objMultiShiftAttendanceLogs.MultiShift6StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId6 = 6;
            objMultiShiftAttendanceLogs.MultiShiftId6Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId6InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId6InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId6LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift7PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift7Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift7Status = "";
            objMultiShiftAttendanceLogs.MultiShift7StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId7 = 7;
            objMultiShiftAttendanceLogs.MultiShiftId7Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId7InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId7InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId7LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift8PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift8Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift8Status = "";
            objMultiShiftAttendanceLogs.MultiShift8StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId8 = 8;
            objMultiShiftAttendanceLogs.MultiShiftId8Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId8InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId8InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId8LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift9PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift9Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift9Status = "";
            objMultiShiftAttendanceLogs.MultiShift9StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId9 = 9;
            objMultiShiftAttendanceLogs.MultiShiftId9Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId9InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId9InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId9LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = "00:00";        

        }

        /// <summary>
        /// Looks for a holiday row on the attendance date with HolidayType 'Mandatory' and
        /// CompanyId 0 or the employee's company, so holidays for all companies and for this
        /// company both count. The date goes through Convert.ToDateTime and back to text by
        /// concatenation, so the filter literal is the DateTime's default string in the current
        /// culture. Only whether a row matched matters; no column of it is read.
        /// </summary>
        public void IsHoliday(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            //if the day is full day holiday
            DataRow[] r = Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId + ")");
            //if there is a non working holiday, check whether it is public or company specific
            if (r.Length > 0)
            {
                // A match sets the holiday flag and puts 3 into all nine slots; with no match
                // nothing is written, so any earlier Holiday value stays.
                objMultiShiftAttendanceLogs.Holiday = 1;
                objMultiShiftAttendanceLogs.MultiShiftId1 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId2 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId3 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId4 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId5 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId6 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId7 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId8 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId9 = 3;
            }
        }

        /// <summary>
        /// Marks the day as a weekly off when it falls on one of up to two weekdays configured in
        /// the category settings. The first rule matches on the weekday alone. The second also
        /// needs the week-of-month number from GetDateForWeekDay to be in
        /// App_Category_WeeklyOff2days. A match sets WeeklyOff to 1 and writes 2 into all nine
        /// slots.
        /// </summary>
        public void IsWeeklyOff(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            if (App_Category_IsWeeklyOff1)//Is Weeklyoff is checked
            {
                DateTime checkDay=Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate);
                // DayOfWeek.ToString() yields the enum name such as "Sunday" in any culture, and
                // string == compares exactly, so the setting must hold that name with the same
                // spelling and case.
                if (checkDay.DayOfWeek.ToString() == App_Category_WeeklyOff1Day)
                {
                    objMultiShiftAttendanceLogs.WeeklyOff = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId1 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId2 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId3 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId4 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId5 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId6 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId7 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId8 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId9 = 2;
                    // Returning here skips the second rule, which could only write the same values
                    // again.
                    return;
                }
               
            }
            if (App_Category_IsWeeklyOff2)
            {
                // Example: with the second weekday set to Saturday and the list holding "2" and
                // "4", a Saturday on the 10th gives "2" and matches, while a Saturday on the 17th
                // gives "3" and does not.
                if (Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Category_WeeklyOff2Day && App_Category_WeeklyOff2days.Contains(GetDateForWeekDay(Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate))))
                {
                    objMultiShiftAttendanceLogs.WeeklyOff = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId1 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId2 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId3 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId4 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId5 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId6 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId7 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId8 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId9 = 2;

                }
            }
            
        }
        /// <summary>
        /// Returns, as text, which occurrence of its weekday in the month the date is. Each
        /// seven-day block (1-7, 8-14, 15-21, 22-28) holds every weekday exactly once, so the block
        /// index is that occurrence. Example: Saturday the 23rd lies in 22-28 and gives "4", the
        /// fourth Saturday.
        /// </summary>
        private string GetDateForWeekDay(DateTime dtSat)
        {
            if (dtSat.Day >= 1 && dtSat.Day <= 7) return "1";
            if (dtSat.Day >= 8 && dtSat.Day <= 14) return "2";
            if (dtSat.Day >= 15 && dtSat.Day <= 21) return "3";
            if (dtSat.Day >= 22 && dtSat.Day <= 28) return "4";
            // Days 29 to 31 fall through the four checks above and give "5".
            return "5";
        }
        /// <summary>
        /// Finds leave rows whose LeaveDate to ToDate range covers the attendance date, leaving out
        /// rows whose Remarks contain 'Auto Deduct Leave'. When several rows overlap the date, only
        /// the first row returned by Select is used. Its LeaveTypeId must exist in
        /// Global_LeaveTypeDetails: the lookup indexes [0], so a missing type throws
        /// IndexOutOfRangeException. After this, leave type id 1 is turned into a holiday, 2 into a
        /// comp off, and any other id keeps IsOnLeave at 1 with the slot ids unchanged.
        /// </summary>
        public void IsOnLeave(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            //if the day is full day leave
            DataRow[] r = Local_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "' and Remarks Not LIKE '%Auto Deduct Leave%'");
            if (r.Length > 0)
            {
                // The flag is set before the type is known; the restricted holiday and comp off
                // branches below set it back to 0.
                objMultiShiftAttendanceLogs.IsOnLeave = 1;
                //this stores the Leavetypeid
                objMultiShiftAttendanceLogs.LeaveTypeId = Convert.ToInt32(r[0]["LeaveTypeId"]);
                string Leavetype = Convert.ToString(Global_LeaveTypeDetails.Select("LeaveTypeId=" + objMultiShiftAttendanceLogs.LeaveTypeId)[0]["LeaveTypeCode"]);
                objMultiShiftAttendanceLogs.LeaveType = Leavetype;
                // The value is converted through its text form, so a DBNull duration becomes ""
                // and Convert.ToInt32 throws FormatException.
                objMultiShiftAttendanceLogs.LeaveDuration = Convert.ToInt32(r[0]["LeaveDuration"].ToString());
                objMultiShiftAttendanceLogs.LeaveStatus = r[0]["LeaveStatus"].ToString();
                objMultiShiftAttendanceLogs.LeaveRemarks = r[0]["Remarks"].ToString();

                // Every matched leave, including restricted holiday and comp off, moves both
                // device ids of all nine slots from the reset value 3 to 1.
                objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId =1;
                objMultiShiftAttendanceLogs.MultiShiftId2InDeviceId =1;
                objMultiShiftAttendanceLogs.MultiShiftId3InDeviceId =1;
                objMultiShiftAttendanceLogs.MultiShiftId4InDeviceId =1;
                objMultiShiftAttendanceLogs.MultiShiftId5InDeviceId =1;
                objMultiShiftAttendanceLogs.MultiShiftId6InDeviceId =1;
                objMultiShiftAttendanceLogs.MultiShiftId7InDeviceId =1;
                objMultiShiftAttendanceLogs.MultiShiftId8InDeviceId =1;
                objMultiShiftAttendanceLogs.MultiShiftId9InDeviceId =1;
                objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId=1;
                objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId=1;
                objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId=1;
                objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId=1;
                objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId=1;
                objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId=1;
                objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId=1;
                objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId=1;
                objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId=1;
                //if RH is taken
                if (objMultiShiftAttendanceLogs.LeaveTypeId == 1)
                {
                    // Leave type id 1 keeps the restricted holiday flag, but clears IsOnLeave and
                    // sets Holiday with 3 in all nine slots, the same values IsHoliday writes. The
                    // leave type, duration, status and remarks copied above stay on the object.
                    objMultiShiftAttendanceLogs.IsOnRestrictedHoliday = true;
                    //have to let the attendance calculation take only holidayid as holiday no matter it is RH
                    objMultiShiftAttendanceLogs.IsOnLeave = 0;
                    objMultiShiftAttendanceLogs.Holiday = 1;

                    objMultiShiftAttendanceLogs.MultiShiftId1 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId2 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId3 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId4 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId5 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId6 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId7 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId8 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId9 = 3;
                }
                //comp off leave is not counted as leave
                if (objMultiShiftAttendanceLogs.LeaveTypeId == 2)
                {
                    // Leave type id 2 clears IsOnLeave, sets IsOnCompOff and puts 1 into all nine
                    // slots, while the copied leave details stay in place.
                    objMultiShiftAttendanceLogs.IsOnCompOff = 1;
                    objMultiShiftAttendanceLogs.IsOnLeave = 0;
                    objMultiShiftAttendanceLogs.MultiShiftId1 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId2 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId3 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId4 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId5 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId6 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId7 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId8 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId9 = 1;
                }

            }
        }
        /// <summary>
        /// Looks for a special entry of this employee whose SpecialEntryDate to ToDate range covers
        /// the attendance date and, on a match, sets IsonSpecialOff and copies the first row's
        /// duration and remarks. Unlike the other checks, AttendanceDate enters the filter in its
        /// own string form without Convert.ToDateTime, and no slot value is changed.
        /// </summary>
        public void IsOnSpecialOff(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            DataRow[] r = Global_EmployeeSpecialDetails.Select("EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + " and '" + objMultiShiftAttendanceLogs.AttendanceDate + "'>=SpecialEntryDate and '" + objMultiShiftAttendanceLogs.AttendanceDate + "'<=ToDate");
            if (r.Length > 0)
            {
                objMultiShiftAttendanceLogs.IsonSpecialOff = 1;
                // A database null reads back as DBNull.Value, whose ToString() is empty, so the
                // empty-string test skips a missing Duration, and SpecialOffDuration then keeps
                // whatever value it had.
                if (r[0]["Duration"] != null && r[0]["Duration"].ToString() != "")
                    objMultiShiftAttendanceLogs.SpecialOffDuration = Convert.ToInt32(r[0]["Duration"].ToString());
                // Remarks is overwritten with the special entry's remarks, replacing any text
                // already there.
                objMultiShiftAttendanceLogs.SpecialOffRemark = r[0]["Remarks"].ToString();
                objMultiShiftAttendanceLogs.Remarks = objMultiShiftAttendanceLogs.SpecialOffRemark;
            }

        }
        

    }
}
