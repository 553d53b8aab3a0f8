using System;
using System.Collections.Generic;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Results go into App_Shift_ fields, App_Shift_IsEndOnNextDay,
        /// IsShiftCalculatedFromAutoShift and objAttendanceLogs.ShiftId. A branch that does not
        /// assign a field leaves the value from the previous call in place. The caller must
        /// therefore fill the punch view and the lookup tables for this employee and date before
        /// calling.
        /// </summary>
        public void GetEmployeeShiftId(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Matches the employee's assignment rows whose ShiftDate..ToDate range contains the
            // attendance date. For example, a range from the 1st to the 10th matches the 5th. The
            // date goes into the filter in DateTime's default string form. Ids of 4 and below are
            // filtered out in all three queries, because the method uses 1, 2 and 4 as special
            // ids.
            System.Data.DataRow[] autoShift = Local_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");
            // Department and rotation rows must match the attendance date exactly, unlike the date
            // range above. All three queries run before the branches, even when the fixed-shift
            // setting makes them unnecessary.
            System.Data.DataRow[] departmentShift = Local_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");
            // Only rows of the employee's own rotation master are kept. When
            // App_Employee_ShiftRotationMasterId is 0 the query usually finds nothing, and the
            // branch below also checks that the id is above 0.
            System.Data.DataRow[] ShiftRotation = Global_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4  and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId.ToString() + "");
            // The fixed-shift setting takes precedence over every table lookup. Because this is an
            // if/else chain, the first source that has a row wins and the others are ignored.
            if (App_MasterSettings_IsFixedShift)
            {
                // The fixed shift sets only the id, begin, end and duration. The break, grace,
                // punch-window and half-day fields keep their previous values.
                App_Shift_ShiftId = 2;
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftBeginTime);
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftEndTime);
                // The duration is the difference in minutes before any next-day adjustment. For
                // example, 09:00 to 18:00 gives 540. Convert.ToInt16 limits the value to the Int16
                // range.
                App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));

            }

            else if (App_Employee_ShiftRotationMasterId > 0 && ShiftRotation.Length > 0)
            {
                // Only the first row that Select returns is used. Every time field is built by
                // joining the attendance date text, a space and the stored time text, then parsing
                // the result. Both parts must therefore be in a form Convert.ToDateTime accepts in
                // the current culture.
                App_Shift_ShiftId = Convert.ToInt16(ShiftRotation[0]["ShiftId"]);
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(ShiftRotation[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(ShiftRotation[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(ShiftRotation[0]["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt16(ShiftRotation[0]["GraceTime"]);
                App_Shift_ShiftDuration = Convert.ToInt16(ShiftRotation[0]["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt16(ShiftRotation[0]["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt16(ShiftRotation[0]["Break2Duration"]);
                App_Shift_PunchBeginDuration = Convert.ToInt16(ShiftRotation[0]["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = Convert.ToInt16(ShiftRotation[0]["PunchEndDuration"]);
                // A null punch-window flag counts as false. Columns read without such a DBNull
                // check must hold a value, because Convert.ToBoolean and Convert.ToInt16 throw
                // InvalidCastException on DBNull. Convert.ToString turns DBNull into an empty
                // string.
                App_Shift_IsPunchBeginDuration = ShiftRotation[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(ShiftRotation[0]["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = ShiftRotation[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(ShiftRotation[0]["IsPunchEndDuration"]);
                App_Shift_IsPartialDayApplicable = Convert.ToBoolean(ShiftRotation[0]["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(ShiftRotation[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(ShiftRotation[0]["HalfDayDays"]);

                App_Shift_IsPartialDay2Applicable = Convert.ToBoolean(ShiftRotation[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(ShiftRotation[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(ShiftRotation[0]["HalfDay2Days"]);


                // The partial-day window uses the same date-plus-time parse. A null column leaves
                // only the date text, which parses to midnight of the attendance date.
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["PartialDayEndTime"]);

                App_Shift_IsPartialDay2Applicable = Convert.ToBoolean(ShiftRotation[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(ShiftRotation[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(ShiftRotation[0]["HalfDay2Days"]);
                App_Shift_IsMarkHalfDayTime = ShiftRotation[0]["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(ShiftRotation[0]["IsMarkHalfDayTime"]);
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["MarkHalfDayTime"].ToString());
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["HalfDayStartFrom"].ToString());
                // A null half-day grace time becomes 0 minutes instead of failing the conversion.
                App_Shift_HalfDayGraceTime = ShiftRotation[0]["HalfDayGraceTime"] == DBNull.Value ? 0 : Convert.ToInt16(ShiftRotation[0]["HalfDayGraceTime"]);
                // A null schedule type is treated as "Static". This is the same value the
                // automatic pick further down uses to choose candidate shifts from
                // Global_ShiftDetails.
                App_Shift_ShiftScheduleType = ShiftRotation[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(ShiftRotation[0]["ShiftScheduleType"]);
                App_Shift_IsFlexiShiftEndNextDay = ShiftRotation[0]["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(ShiftRotation[0]["IsFlexiShiftEndNextDay"]);
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ShiftRotation[0]["FlexiShiftNextDayEndTime"].ToString());



            }
            else if (autoShift.Length > 0)
            {
                // The dated assignment is used only when no rotation row applies. As above, only
                // its first matching row is read.
                App_Shift_ShiftId = Convert.ToInt16(autoShift[0]["ShiftId"]);
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(autoShift[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(autoShift[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(autoShift[0]["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt16(autoShift[0]["GraceTime"]);
                // In this branch the numeric durations default to 0 when null. The rotation and
                // department branches convert some of the same columns without a null check.
                App_Shift_ShiftDuration = autoShift[0]["ShiftDuration"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(autoShift[0]["ShiftDuration"]);
                App_Shift_Break1Duration = autoShift[0]["Break1Duration"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(autoShift[0]["Break1Duration"]);
                App_Shift_Break2Duration = autoShift[0]["Break2Duration"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(autoShift[0]["Break2Duration"]);
                App_Shift_PunchBeginDuration = autoShift[0]["PunchBeginDuration"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(autoShift[0]["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = autoShift[0]["PunchEndDuration"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(autoShift[0]["PunchEndDuration"]);                
                App_Shift_IsPunchBeginDuration = autoShift[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(autoShift[0]["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = autoShift[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(autoShift[0]["IsPunchEndDuration"]);

                // A null partial-day flag means the partial-day rules are off for this shift.
                App_Shift_IsPartialDayApplicable = autoShift[0]["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(autoShift[0]["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(autoShift[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(autoShift[0]["HalfDayDays"]);

                App_Shift_IsPartialDay2Applicable = autoShift[0]["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(autoShift[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(autoShift[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(autoShift[0]["HalfDay2Days"]);



                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["PartialDayEndTime"]);
                App_Shift_IsMarkHalfDayTime = autoShift[0]["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(autoShift[0]["IsMarkHalfDayTime"]);

                // A null mark-half-day time defaults to 23:59 on the attendance date. The
                // automatic pick further down uses 11:00 instead.
                App_Shift_MarkHalfDayTime = autoShift[0]["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + "23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["MarkHalfDayTime"].ToString());
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["HalfDayStartFrom"].ToString());
                App_Shift_HalfDayGraceTime = autoShift[0]["HalfDayGraceTime"] == DBNull.Value ? 0 : Convert.ToInt16(autoShift[0]["HalfDayGraceTime"]);
                App_Shift_ShiftScheduleType = autoShift[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(autoShift[0]["ShiftScheduleType"]);
                App_Shift_IsFlexiShiftEndNextDay = autoShift[0]["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(autoShift[0]["IsFlexiShiftEndNextDay"]);
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + autoShift[0]["FlexiShiftNextDayEndTime"].ToString());
                
                
            }
            else if (departmentShift.Length > 0)
            {
                // The department shift for the date is the last table source; it is used only when
                // the rotation and the dated assignment both found nothing.
                App_Shift_ShiftId = Convert.ToInt16(departmentShift[0]["ShiftId"]);
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(departmentShift[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(departmentShift[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(departmentShift[0]["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt16(departmentShift[0]["GraceTime"]);
                App_Shift_ShiftDuration = Convert.ToInt16(departmentShift[0]["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt16(departmentShift[0]["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt16(departmentShift[0]["Break2Duration"]);
                // Here only the punch-window durations are null-guarded. The shift and break
                // durations just above are converted directly, so those columns need values.
                App_Shift_PunchBeginDuration = departmentShift[0]["PunchBeginDuration"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(departmentShift[0]["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = departmentShift[0]["PunchEndDuration"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(departmentShift[0]["PunchEndDuration"]);
                App_Shift_IsPunchBeginDuration = departmentShift[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(departmentShift[0]["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = departmentShift[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(departmentShift[0]["IsPunchEndDuration"]);

                App_Shift_IsPartialDayApplicable = departmentShift[0]["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(departmentShift[0]["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(departmentShift[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(departmentShift[0]["HalfDayDays"]);

                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["PartialDayEndTime"]);

                App_Shift_IsPartialDay2Applicable = departmentShift[0]["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(departmentShift[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(departmentShift[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(departmentShift[0]["HalfDay2Days"]);

                // This flag has no DBNull check in this branch, so a null value fails the
                // conversion.
                App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(departmentShift[0]["IsMarkHalfDayTime"]);
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["MarkHalfDayTime"].ToString());
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["HalfDayStartFrom"].ToString());
                App_Shift_HalfDayGraceTime = departmentShift[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(departmentShift[0]["HalfDayGraceTime"]) : 0;
                App_Shift_ShiftScheduleType = departmentShift[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(departmentShift[0]["ShiftScheduleType"]);
                App_Shift_IsFlexiShiftEndNextDay = departmentShift[0]["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(departmentShift[0]["IsFlexiShiftEndNextDay"]);
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + departmentShift[0]["FlexiShiftNextDayEndTime"].ToString());
            }

            else
            {
                List<double> diffShiftList;
                double minShiftDiff;
                String AttDate;
                System.Data.DataRow[] tempShift;
                String startTime, tmpAttDate;
                double datediff;
                int minShiftIndex;
                System.Data.DataRow drShift;

                // This is reached when no table covers the date. With auto shift switched on, the
                // shift is picked from the day's punches; otherwise the previous day's shift is
                // reused.
                if (App_MasterSettings_IsAutoShift)
                {
                    System.Data.DataRow fltrData = Local_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
                    // The automatic pick needs at least one punch. With no punches nothing below
                    // runs, and every App_Shift_ field, including the id, keeps its earlier value.
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // The flag is set as soon as punches exist, even if no static shift is
                        // found to pick.
                        IsShiftCalculatedFromAutoShift = true;

                        diffShiftList = new List<double>();
                        minShiftDiff = 0;
                        // The default reference time is the first row of a table copied from the
                        // view in view order. The loop then replaces it with the first punch whose
                        // direction is "in" or blank. For example, punches "out" at 07:10 and "in"
                        // at 08:55 give 08:55. The "in" comparison is exact and case-sensitive;
                        // only the blank test trims.
                        AttDate = (objAttCalculationPunchDataView.ToTable()).Rows[0]["LogDate"].ToString();

                        foreach (System.Data.DataRowView drv in objAttCalculationPunchDataView)
                        {
                            if (drv["AttDirection"].ToString() == "in" || drv["AttDirection"].ToString().Trim() == "")
                            {
                                AttDate = drv["LogDate"].ToString();
                                break;
                            }
                        }
                        // Only shifts whose stored schedule type is 'Static' are candidates.
                        // diffShiftList gets exactly one entry per candidate, so list index i
                        // always refers to tempShift[i].
                        tempShift = Global_ShiftDetails.Select("ShiftScheduleType='Static'");
                        foreach (System.Data.DataRow ShiftRow in tempShift)
                        {
                            // The group filter applies only when the employee has a group id and
                            // that group has a row. Otherwise every static shift stays a
                            // candidate.
                            if (App_Employee_ShiftGroupId > 0 && Global_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId).Count() > 0)
                            {
                                // A leading comma is added so that an id matches only as a whole
                                // entry between commas. The stored list therefore needs a comma
                                // after its last id: "5,7," becomes ",5,7," and matches 7, but 17
                                // would not match 7.
                                string ShiftIds = "," + Global_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId)[0]["ShiftIds"].ToString();
                                if (!ShiftIds.Contains("," + ShiftRow["ShiftId"] + ","))
                                {
                                    // A shift outside the group gets 50000 minutes, far more than
                                    // the 1440 minutes in a day, instead of being skipped.
                                    // Skipping it would break the index pairing with tempShift.
                                    diffShiftList.Add(50000);
                                    continue;
                                }
                            }
                            // The candidate's begin time is placed on the attendance date, while
                            // the reference punch keeps its own LogDate.
                            startTime = objAttendanceLogs.AttendanceDate + " " + ShiftRow["BeginTime"];
                            tmpAttDate = AttDate;
                            // The absolute minute gap makes early and late arrivals count the
                            // same. For example, an 08:50 punch is 10 minutes from a 09:00 shift
                            // and 310 minutes from a 14:00 shift, so 09:00 is picked.
                            datediff = CommonFunction.DateDiff(DateInterval.Minute, tmpAttDate, startTime);
                            diffShiftList.Add(Math.Abs(datediff));
                        }

                        // The list is empty only when Global_ShiftDetails has no static shift. In
                        // that case no shift is assigned.
                        if (diffShiftList.Count > 0)
                        {
                            minShiftDiff = diffShiftList.Min();
                            // IndexOf returns the first occurrence, so on a tie the candidate
                            // earlier in tempShift wins. If every candidate is outside the group,
                            // all entries are 50000 and the first static shift is taken.
                            minShiftIndex = diffShiftList.IndexOf(minShiftDiff);
                            drShift = tempShift[minShiftIndex];


                            App_Shift_ShiftId = Convert.ToInt16(drShift["ShiftId"]);
                            App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["BeginTime"].ToString());
                            App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["EndTime"].ToString());
                            App_Shift_Break1 = Convert.ToBoolean(drShift["Break1"]);
                            App_Shift_Break2 = Convert.ToBoolean(drShift["Break2"]);
                            App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["Break1BeginTime"].ToString());
                            App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["Break1EndTime"].ToString());
                            App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["Break2BeginTime"].ToString());
                            App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["Break2EndTime"].ToString());
                            App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(drShift["IsGraceTimeApplicable"]);
                            // An empty grace time becomes "0" before conversion. DBNull converts
                            // to an empty string, so a null grace time is also 0.
                            App_Shift_GraceTime = Convert.ToInt16(drShift["GraceTime"].ToString() == "" ? "0" : drShift["GraceTime"]);
                            App_Shift_ShiftDuration = Convert.ToInt16(drShift["ShiftDuration"]);
                            App_Shift_Break1Duration = Convert.ToInt16(drShift["Break1Duration"]);
                            App_Shift_Break2Duration = Convert.ToInt16(drShift["Break2Duration"]);
                            App_Shift_PunchBeginDuration = Convert.ToInt16(drShift["PunchBeginDuration"]);
                            App_Shift_PunchEndDuration = Convert.ToInt16(drShift["PunchEndDuration"]);
                            App_Shift_IsPunchBeginDuration = drShift["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(drShift["IsPunchBeginDuration"]);
                            App_Shift_IsPunchEndDuration = drShift["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(drShift["IsPunchEndDuration"]);
                            App_Shift_IsPartialDayApplicable = drShift["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(drShift["IsPartialDayApplicable"]);
                            App_Shift_PartialDay = drShift["PartialDay"] == DBNull.Value ? "" : Convert.ToString(drShift["PartialDay"]);
                            App_Shift_HalfDayDays = drShift["HalfDayDays"] == DBNull.Value ? "" : Convert.ToString(drShift["HalfDayDays"]);
                            // For a null partial-day time, "00:00" parsed alone gives midnight of
                            // the current system date, not of the attendance date.
                            App_Shift_PartialDayBeginTime = drShift["PartialDayBeginTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["PartialDayBeginTime"]);
                            App_Shift_PartialDayEndTime = drShift["PartialDayEndTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["PartialDayEndTime"]);
                            App_Shift_IsMarkHalfDayTime = drShift["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(drShift["IsMarkHalfDayTime"]);
                            App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["MarkHalfDayTime"].ToString());
                            // This assignment replaces the one on the line before. A null
                            // mark-half-day time becomes 11:00 on the attendance date.
                            // HalfDayStartFrom, HalfDayGraceTime, the schedule type and the flexi
                            // fields are not set in this branch and keep their earlier values.
                            App_Shift_MarkHalfDayTime = drShift["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + "11:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["MarkHalfDayTime"].ToString());
                            App_Shift_IsPartialDay2Applicable = drShift["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(drShift["IsPartialDay2Applicable"]);
                            App_Shift_PartialDay2 = drShift["PartialDay2"] == DBNull.Value ? "" : Convert.ToString(drShift["PartialDay2"]);
                            App_Shift_HalfDay2Days = drShift["HalfDay2Days"] == DBNull.Value ? "" : Convert.ToString(drShift["HalfDay2Days"]);
                        }


                    }
                }
                else
                {
                    // The id comes from GetEmployeePreviousDayShift. An id of 4 or below is stored
                    // as it is, and the timing fields are left unchanged.
                    App_Shift_ShiftId = GetEmployeePreviousDayShift(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);
                    if (App_Shift_ShiftId > 4)
                    {
                        // The detail row is looked up by id, and only the first match is read.
                        // Every column below except HalfDayGraceTime is converted without a DBNull
                        // check.
                        System.Data.DataRow[] tmpShiftDetails = Global_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId);
                        string start = tmpShiftDetails[0]["BeginTime"].ToString();
                        string end = tmpShiftDetails[0]["EndTime"].ToString();

                        App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + start);
                        App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + end);
                        App_Shift_Break1 = Convert.ToBoolean(tmpShiftDetails[0]["Break1"]);
                        App_Shift_Break2 = Convert.ToBoolean(tmpShiftDetails[0]["Break2"]);
                        App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + tmpShiftDetails[0]["Break1BeginTime"].ToString());
                        App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + tmpShiftDetails[0]["Break1EndTime"].ToString());
                        App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + tmpShiftDetails[0]["Break2BeginTime"].ToString());
                        App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + tmpShiftDetails[0]["Break2EndTime"].ToString());
                        App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(tmpShiftDetails[0]["IsGraceTimeApplicable"]);
                        App_Shift_GraceTime = Convert.ToInt16(tmpShiftDetails[0]["GraceTime"]);
                        App_Shift_ShiftDuration = Convert.ToInt16(tmpShiftDetails[0]["ShiftDuration"]);
                        App_Shift_Break1Duration = Convert.ToInt16(tmpShiftDetails[0]["Break1Duration"]);
                        App_Shift_Break2Duration = Convert.ToInt16(tmpShiftDetails[0]["Break2Duration"]);
                        App_Shift_PunchBeginDuration = Convert.ToInt16(tmpShiftDetails[0]["PunchBeginDuration"]);
                        App_Shift_PunchEndDuration = Convert.ToInt16(tmpShiftDetails[0]["PunchEndDuration"]);
                        App_Shift_IsPunchBeginDuration = Convert.ToBoolean(tmpShiftDetails[0]["IsPunchBeginDuration"]);
                        App_Shift_IsPunchEndDuration = Convert.ToBoolean(tmpShiftDetails[0]["IsPunchEndDuration"]);
                        App_Shift_IsPartialDayApplicable = Convert.ToBoolean(tmpShiftDetails[0]["IsPartialDayApplicable"]);
                        App_Shift_PartialDay = Convert.ToString(tmpShiftDetails[0]["PartialDay"]);
                        App_Shift_HalfDayDays = Convert.ToString(tmpShiftDetails[0]["HalfDayDays"]);
                        App_Shift_IsPartialDay2Applicable = Convert.ToBoolean(tmpShiftDetails[0]["IsPartialDay2Applicable"]);
                        App_Shift_PartialDay2 = Convert.ToString(tmpShiftDetails[0]["PartialDay2"]);
                        App_Shift_HalfDay2Days = Convert.ToString(tmpShiftDetails[0]["HalfDay2Days"]);
                        App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + tmpShiftDetails[0]["PartialDayBeginTime"]);
                        App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + tmpShiftDetails[0]["PartialDayEndTime"]);
                        App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(tmpShiftDetails[0]["IsMarkHalfDayTime"]);
                        App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + tmpShiftDetails[0]["MarkHalfDayTime"].ToString());
                        App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + tmpShiftDetails[0]["HalfDayStartFrom"].ToString());
                        App_Shift_HalfDayGraceTime = tmpShiftDetails[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(tmpShiftDetails[0]["HalfDayGraceTime"]) : 0;

                    }
                }
            }

            // A category flexi shift overrides only the next-day end flag and time. Begin, end,
            // breaks and grace still come from the shift resolved above. If the flexi id has no
            // row in Global_ShiftDetails, nothing changes.
            if (App_Category_FlexiShiftId > 0)
            {
                System.Data.DataRow flexiShift = Global_ShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                if (flexiShift != null)
                {
                    App_Shift_IsFlexiShiftEndNextDay = flexiShift["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(flexiShift["IsFlexiShiftEndNextDay"]);
                    App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + flexiShift["FlexiShiftNextDayEndTime"].ToString());
                }
            }
            // The log receives the resolved id first. A flexi category then replaces it on the log
            // only, so App_Shift_ShiftId and objAttendanceLogs.ShiftId can differ afterwards.
            objAttendanceLogs.ShiftId = App_Shift_ShiftId;
            if (App_Category_FlexiShiftId > 0)
            {
                objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;
            }
            //Check End Time is on next day or not


            if (App_Shift_BeginTime > App_Shift_EndTime)
            {
                // This adjustment runs after every branch, so all sources get it. For example, a
                // 22:00 to 06:00 shift ends at 06:00 on the following day. Without it the end
                // would fall before the begin on the same date.
                App_Shift_IsEndOnNextDay = true;
                App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
            }

            // Breaks that cross midnight get the same adjustment. For example, 23:30 to 00:15 ends
            // at 00:15 on the next day.
            if (App_Shift_Break1BeginTime > App_Shift_Break1EndTime)
            {
                App_Shift_Break1EndTime = App_Shift_Break1EndTime.AddDays(1);
            }

            if (App_Shift_Break2BeginTime > App_Shift_Break2EndTime)
            {
                App_Shift_Break2EndTime = App_Shift_Break2EndTime.AddDays(1);
            }



            // Only the clock time of end plus the punch-end window is kept and put back on the
            // attendance date, so a window that crosses midnight wraps to the early morning. For
            // example, an end of 23:00 plus 120 minutes gives 01:00, which is before a 14:00
            // begin. The shift is then flagged as ending on the next day, while App_Shift_EndTime
            // is left unchanged.
            DateTime tempEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("HH:mm"));
            if (App_Shift_BeginTime > tempEndTime)
            {
                App_Shift_IsEndOnNextDay = true;
            }

            // The number of punches in the shared view decides between marking the day off and
            // handing it on for a shift pick.
            int AttCount = objAttCalculationPunchDataView.Count;
            // The checks run in order, so on a day that is both weekly off and holiday, with no
            // punches, id 1 wins over 4. A weekly off or holiday that has punches keeps the
            // resolved id unless that id is already 1 or 4.
            if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && AttCount == 0)
                objAttendanceLogs.ShiftId = 1;
            else if (objAttendanceLogs.ShiftId == 1 && AttCount > 0)
                GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
            else if ((Convert.ToBoolean(objAttendanceLogs.Holiday) ||
               Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)) && AttCount == 0)
            {
                // A holiday or restricted holiday with no punches gets id 4. A log already at id 4
                // that has punches is passed to GetEmployeeAutoShiftOnWeeklyOff_Holiday.
                objAttendanceLogs.ShiftId = 4;
            }
            else if (objAttendanceLogs.ShiftId == 4 && AttCount > 0)
                GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);

        }
    }
}
