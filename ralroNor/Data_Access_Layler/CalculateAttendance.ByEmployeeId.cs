/*
 * Computes and saves one employee's attendance record for one date from the device punch logs
 * already loaded into the class's shared tables. The steps run in a fixed order: reset the shared
 * App_Shift_ fields, drop the day's record and stop if the employee is not active on that date,
 * then narrow the punch view in stages. Those stages are the day or shift window, removal of
 * near-duplicate punches, begin and end windows, synthetic in and out punches at the shift edges,
 * filling in blank directions, and first/last-only mode. The surviving punches feed the in/out,
 * duration, flexi-shift and status helpers, which all read and write the same objAttendanceLogs
 * instance before it is saved. The fields objAttCalculationPunchDataView,
 * objAttCalculationPunchForFlexishift and Employee_DeviceLogsDetails are shared with those
 * helpers, so each stage changes what the later ones see.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;



namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance: eTimeMate.DatabaseGlobal
    {



        /// <summary>
        /// EmployeeId must parse as an Int32. AttendanceDate must parse as a date when " 00:00" is
        /// appended, and the same text is pasted straight into DataView and Select filter strings,
        /// so its format must also suit those string comparisons.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string AttendanceDate)
        {
                #region "Global Variables"
                // These are instance fields shared with the other helper methods, so they are
                // reset here. Otherwise a previous employee's or date's shift values would carry
                // over; every time defaults to midnight at the start of AttendanceDate and the
                // shift id defaults to 3.
                App_Shift_ShiftId = 3;
                App_Shift_BeginTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_EndTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_Break1 = false;
                App_Shift_Break2 = false;
                App_Shift_Break1BeginTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_Break1EndTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_Break2BeginTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_Break2EndTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_PunchEndDuration = 0;
                App_Global_IsMarkedAsLOP = false;
                App_Shift_PunchBeginDuration = 0;
                App_Shift_ShiftDuration = 0;
                App_Shift_Break1Duration = 0;
                App_Shift_FlexiShiftBreakDuration = 0;
                App_Shift_Break2Duration = 0;
                App_Shift_IsPunchBeginDuration = false;
                App_Shift_IsPunchEndDuration = false;
                App_Shift_IsGraceTimeApplicable = false;
                App_Shift_GraceTime = 0;
                App_Shift_IsPartialDay = false;
                App_Shift_IsPartialDayApplicable = false;
                App_Shift_PartialDay = "";
                App_Shift_HalfDayDays = "";
                App_Shift_IsPartialDay2Applicable = false;
                App_Shift_PartialDay2 = "";
                App_Shift_HalfDay2Days = "";
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_PartialDayEndTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_IsEndOnNextDay = false;
                App_Shift_IsMarkHalfDayTime = false;
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(AttendanceDate + " " + "00:00");
                App_Shift_IsFoundFromAutoShift = false;
                App_Shift_HalfDayGraceTime = 0;
                // The schedule type defaults to "Static", which step 1.4 uses to force the flexi
                // next-day flag off unless the shift lookup changes it.
                App_Shift_ShiftScheduleType = "Static";
                App_Shift_IsFlexiShiftEndNextDay = false;
                IsShiftCalculatedFromAutoShift = false;

                #endregion

                #region "1. Initiate Object "

                // This record is the single object that every later step and helper fills in and
                // that is saved at the end. Its shift id starts at 3, matching the default in
                // App_Shift_ShiftId.
                ClassObj.AttendanceLogs objAttendanceLogs = new ClassObj.AttendanceLogs();
                objAttendanceLogs.AttendanceDate = AttendanceDate;
                objAttendanceLogs.EmployeeId = Convert.ToInt32(EmployeeId);
                objAttendanceLogs.ShiftId = 3;
                objAttendanceLogs.LateByAdjustment = 0;
                objAttendanceLogs.EarlyByAdjustment = 0;
                objAttendanceLogs.LateComEarlygoingAdjustment = 0;
                #region "1.1. Delete Punch Record If Employee Already Left"


                // The check runs only when the employee row exists and DOR has a value. It removes
                // the date's record if the employee is inactive (RecordStatus 0), left before the
                // date, or joined after it. An employee with no DOR skips the check entirely,
                // including the DOJ comparison.
                if (objEmployeeDataRow != null && objEmployeeDataRow["DOR"] != DBNull.Value)
                {
                    if (Convert.ToInt32(objEmployeeDataRow["RecordStatus"]) == 0 || Convert.ToDateTime(objEmployeeDataRow["DOR"]) < Convert.ToDateTime(AttendanceDate) || Convert.ToDateTime(objEmployeeDataRow["DOJ"]) > Convert.ToDateTime(AttendanceDate))
                    {
                        // Only an already stored record for the same AttendanceDate text is
                        // removed; if none is found, nothing is deleted and the method still
                        // returns.
                        DataRow objDataRow = Local_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "'").FirstOrDefault();


                        long lngAttendanceLogId = 0;
                        if (objDataRow != null)
                        {
                            lngAttendanceLogId = Convert.ToInt64(objDataRow["AttendanceLogId"]);

                           // The row is deleted from the main AttendanceLogs table first, then
                           // from the monthly table whose name is the month number without a
                           // leading zero, an underscore and the four-digit year.
                           var sqlQuerySecond = "Delete from AttendanceLogs where AttendanceLogId=" + lngAttendanceLogId + "";
                                    eTime_ExecuteNonQuery(sqlQuerySecond);

                                // Any failure of the monthly-table delete, for example when that
                                // table does not exist, is swallowed, so the main-table delete
                                // above still stands.
                                try
                                {
                                 string tableName="AttendanceLogs_"+Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("M_yyyy");
                                 sqlQuerySecond = "Delete from "+tableName+" where AttendanceLogId=" + lngAttendanceLogId + "";
                                eTime_ExecuteNonQuery(sqlQuerySecond);
                                
                                }
                                catch (Exception)
                                { }
                        }

                        // Returning here skips all punch processing and the final save, so no new
                        // record is written for a date outside the employment span.
                        return;
                    }
                }

                #endregion

                #region "1.2 Get Punch Details By Employee Employee Code"
                // The first view covers the whole calendar day, 00:00 through 23:59, in ascending
                // LogDate order. Later steps rebuild this field many times and each rebuild
                // replaces the previous filter.
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + AttendanceDate + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView.AllowDelete = true;
                #endregion

                #region "1.3 holiday status , Weekly Off, Special off"

                // These calls run before DeviceId 1 and 3 punches are filtered out on the next
                // line, so at that point the shared view still contains those devices.
                IsHoliday(objAttendanceLogs);
                IsWeeklyOff(objAttendanceLogs);
                IsOnSpecialOff(objAttendanceLogs);
                // ToTable copies the current rows, so the new view no longer depends on the filter
                // of the old one.
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

                #endregion

                #region "1.4 Get Employee Shift, GraceTime, Break..."
                // The App_Shift_ values reset at the top are what the later steps read, unless
                // these calls change them. The order matters: the shift must be known before the
                // windows below are built from its begin and end times.
                GetEmployeeShiftId(objAttendanceLogs);


                IsOnLeave(objAttendanceLogs);

                // A static schedule never uses the flexi next-day window, whatever the shift
                // lookup set.
                if (App_Shift_ShiftScheduleType == "Static")
                {
                    App_Shift_IsFlexiShiftEndNextDay = false;
                }

                // For a fixed shift that ends on the next day, the window is widened to run from
                // midnight of AttendanceDate to the shift end plus the end duration. This picks up
                // next-morning punches that the calendar-day filter would miss.
                if (App_Shift_IsFlexiShiftEndNextDay == false && App_Shift_IsEndOnNextDay == true)
                {
                    objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '"
                        + AttendanceDate + " 00:00' and LogDate <='"
                        + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss")
                        + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                    objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                }
                // In check-till-last-out mode, the window is taken from the shift itself, from
                // begin minus the begin duration to end plus the end duration. It replaces any
                // window set above.
                if (App_Category_IsCheckTillLastOut == true)
                {
                    objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '"
                      + App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='"
                      + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss")
                      + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

                    // The previous day's stored record is looked up by that date in yyyy-MM-dd
                    // form and by employee id. Its out time is used to skip punches already
                    // counted on that day.
                    DataRow objDataRow = Local_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
                    // The previous record is used only if it has begin, end and out times and the
                    // out time is not the "00:00" placeholder.
                    if (objDataRow != null && objDataRow["BeginTime"] != DBNull.Value && objDataRow["EndTime"] != DBNull.Value && objDataRow["OutTime"] != DBNull.Value && objDataRow["OutTime"].ToString() != "00:00")
                    {
                        // Any "(SE)" suffix is stripped from the stored out time before parsing.
                        // Only punches later than that time plus one minute are kept; for an out
                        // time of 06:10, the filter keeps LogDate > 06:11:00, so a 06:11:00 punch
                        // is dropped and 06:11:30 is kept.
                        objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate > '" + Convert.ToDateTime(Convert.ToDateTime(objDataRow["AttendanceDate"]).ToString("yyyy-MM-dd") + " " + objDataRow["OutTime"].ToString().Replace("(SE)", "")).AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                    }
                }


                #endregion

                #region "1.5 Partial Day Applicable"

                // This runs after the shift lookup because it works from the shift's partial-day
                // settings filled in above.
                isAttPartialDay(objAttendanceLogs);

                #endregion


                #region "1.6 Get Employees Punch Details By Employee Code (objAttCalculationPunchDataView)"
                // reportInPunches builds a readable trail of times with their directions, while
                // reportOutPunches and reportOutDeviceName are parallel comma lists of direction
                // and device short name per punch.
                string reportInPunches = "";
                string reportOutPunches = "";
                string punchRecords = "";
                string reportOutDeviceName = "";
                // The flexi table is reset to empty here, so step 4.1 finds no rows unless this
                // block or the flexi lookup in 4.1 fills it.
                objAttCalculationPunchForFlexishift = new DataTable();
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView drwView in objAttCalculationPunchDataView)
                    {
                        reportOutPunches = reportOutPunches + drwView["AttDirection"].ToString().Trim() + ",";
                        reportOutDeviceName = reportOutDeviceName + drwView["DeviceSName"].ToString() + ",";
                        // Each entry reads as "HH:mm:ss(direction)" plus a suffix of "ME" for
                        // DeviceId 5 or "OD" for DeviceId 2, followed by a comma.
                        reportInPunches = reportInPunches + Convert.ToDateTime(drwView["LogDate"]).ToString("HH:mm:ss") + "(" + drwView["AttDirection"].ToString().Trim() + ")" + (drwView["DeviceId"].ToString() == "5" ? "ME" : (drwView["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                    }
                    objAttendanceLogs.PunchDirections = reportOutPunches;
                    objAttendanceLogs.PunchDevicesName = reportOutDeviceName;
                    objAttendanceLogs.ReportPunchRecords = reportInPunches;


                    // The flexi-shift copy is taken before near-duplicates are removed, so flexi
                    // calculation sees every punch in the window.
                    objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchDataView.ToTable()).ToTable();
                    if (App_Shift_IsFlexiShiftEndNextDay == true)
                    {
                        // A flexi shift that ends next day instead reads the shared log table from
                        // midnight of AttendanceDate to one day past
                        // App_Shift_FlexiShiftNextDayEndTime, again without DeviceId 1 and 3.
                        objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                        objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                    }
             
                    // This pass removes near-duplicate punches. Each punch is compared with the
                    // one before it; if the gap is at most
                    // App_MasterSettings_MinDiffBetweenTwoPunch minutes, the later punch is
                    // deleted and i is stepped back so the next punch is compared with the kept
                    // one. With a limit of 2 and punches at 09:00, 09:01 and 09:03, the 09:01
                    // punch is deleted, and 09:03 is then compared with 09:00 (3 minutes) and
                    // kept.
                    for (int i = 1; i < objAttCalculationPunchDataView.Count; i++)
                    {
                        Double timeDifference = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[i - 1]["LogDate"].ToString(), objAttCalculationPunchDataView[i]["LogDate"].ToString());
                        if (App_MasterSettings_MinDiffBetweenTwoPunch >= timeDifference)
                        {
                            string strReplaceString = Convert.ToDateTime(objAttCalculationPunchDataView[i]["LogDate"]).ToString("HH:mm:ss");
                            // The discarded punch keeps its time in the report but loses its
                            // direction tag. Replace changes every occurrence of that time text
                            // with the tag, not just this punch's entry.
                            reportInPunches = reportInPunches.Replace(strReplaceString + "(in)", strReplaceString);
                            reportInPunches = reportInPunches.Replace(strReplaceString + "(out)", strReplaceString);
                            reportInPunches = reportInPunches.Replace(strReplaceString + "()", strReplaceString);

                            objAttCalculationPunchDataView.Delete(i);
                            i = i - 1;
                        }
                    }
                    objAttendanceLogs.ReportPunchRecords = reportInPunches;

                    #region "1.7.1 check till last out"
                    // The value 1900-01-01 marks that no cut-off was found; if it reaches step
                    // 1.7.2 unchanged, the removal range there is empty.
                    DateTime dtPunchDate = Convert.ToDateTime("1900-01-01");
                    bool IsPunchFound = false;
                    int count = 0;
                    if (App_Category_IsCheckTillLastOut == true)
                    {
                        if (objAttCalculationPunchDataView.Count > 0)
                        {
                            // The scan stops at the first "out" punch. A blank direction on the
                            // second punch (count 1) is also treated as out, so "in" followed by a
                            // blank stops at the second punch.
                            foreach (DataRowView drwView in objAttCalculationPunchDataView)
                            {
                                string punchDirection = drwView["AttDirection"].ToString();

                                if (count == 1 && punchDirection == "")
                                {
                                    punchDirection = "out";
                                }

                                if (punchDirection == "out")
                                {
                                    dtPunchDate = Convert.ToDateTime(drwView["LogDate"]);
                                    IsPunchFound = true;
                                    break;
                                }
                                count = count + 1;
                            }


                            // If no out punch is found, the last punch becomes the cut-off, so
                            // nothing is trimmed at the next step.
                            if (IsPunchFound == false)
                            {
                                dtPunchDate = Convert.ToDateTime(objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"]);
                            }

                            // Only punches at or before the cut-off are kept, which drops
                            // everything after the first out punch.
                            objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate<='" + dtPunchDate.ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);

                        }
                    }
                    #endregion

                    #region "1.7.2 Remove Punches for each day if end on next day"
                    // For a fixed overnight shift, the punches used for this date are removed from
                    // the shared Employee_DeviceLogsDetails table. Any later filter on that table,
                    // including the flexi lookup in step 4.1, will no longer return them.
                    if (App_Shift_IsFlexiShiftEndNextDay == false && App_Shift_IsEndOnNextDay == true)
                    {
                        if (App_Category_IsCheckTillLastOut == false)
                        {
                            // Without check-till-last-out, the removal reaches the end of the
                            // shift's end window; otherwise it uses the cut-off found in step
                            // 1.7.1.
                            dtPunchDate = App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration);

                        }

                        DataRow[] objDataRow = Employee_DeviceLogsDetails.Select("LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + dtPunchDate.ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                        foreach (DataRow objRow in objDataRow)
                        {
                            Employee_DeviceLogsDetails.Rows.Remove(objRow);
                        }

                    }
                    #endregion

                    #region "1.8 Apply Begin Duration" (Optional) (If 5:45Am to 6:15 am is punched, it will remove 5:45AM odd punch)

                    if (App_Shift_IsPunchBeginDuration == true)
                    {
                        // A punch is kept when its minute difference to the shift begin time is
                        // within App_Shift_PunchBeginDuration. Punches at or after the begin give
                        // a zero or negative difference and always pass; with a 14-minute window
                        // and a 06:00 begin, a 05:45 punch (15 minutes) is dropped.
                        IEnumerable<DataRow> query = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => CommonFunction.DateDiff(DateInterval.Minute, objDataRow["LogDate"].ToString(), App_Shift_BeginTime.ToString()) <= App_Shift_PunchBeginDuration);
                        if (query.Count() > 0)
                        {
                            objAttCalculationPunchDataView = query.CopyToDataTable().DefaultView;
                        }
                        else
                        {
                            // When no punch falls inside the window, the view is replaced with an
                            // empty one, which makes every later Count check false.
                            objAttCalculationPunchDataView = new DataView();
                        }
                    }
                    else
                    {
                        // Without a shift-specific begin window, the master setting applies. A
                        // negative master value skips begin filtering altogether.
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        {
                            IEnumerable<DataRow> query = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => CommonFunction.DateDiff(DateInterval.Minute, objDataRow["LogDate"].ToString(), App_Shift_BeginTime.ToString()) <= App_MasterSettings_PunchBeginDuration);
                            if (query.Count() > 0)
                            {
                                objAttCalculationPunchDataView = query.CopyToDataTable().DefaultView;
                            }
                            else
                            {
                                objAttCalculationPunchDataView = new DataView();
                            }
                        }
                    }
                    #endregion

                    #region "1.9 Apply end Duration" 
                    // Without a shift-specific end window, the end duration is derived so it stops
                    // where the next day's begin window opens. For a 09:00–18:00 shift with a
                    // 30-minute begin window, the gap from 18:00 to the next 09:00 is 900 minutes,
                    // so the end duration becomes 870 and punches up to 08:30 the next morning are
                    // accepted.
                    if (App_Shift_IsPunchEndDuration == false)
                    {
                        String from = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
                        String to = App_Shift_BeginTime.AddDays(1).ToString("yyyy-MM-dd HH:mm");
                        Double timeDifference = CommonFunction.DateDiff(DateInterval.Minute, from, to);
                        int punchBeginDuration = 0;
                        // A non-zero shift begin duration takes priority over the master setting
                        // when working out the gap.
                        if (App_Shift_PunchBeginDuration != 0)
                        {
                            punchBeginDuration = App_Shift_PunchBeginDuration;
                        }
                        else
                        {
                            punchBeginDuration = App_MasterSettings_PunchBeginDuration;
                        }
                        App_Shift_PunchEndDuration = Convert.ToInt32(timeDifference) - punchBeginDuration;

                    }
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // A punch is kept when the minutes from the shift end to the punch are
                        // within App_Shift_PunchEndDuration. Punches before the end give a
                        // negative difference and are always kept.
                        IEnumerable<DataRow> query = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime.ToString(), objDataRow["LogDate"].ToString()) <= App_Shift_PunchEndDuration);
                        if (query.Count() > 0)
                        {
                            objAttCalculationPunchDataView = query.CopyToDataTable().DefaultView;
                        }
                        else
                        {
                            objAttCalculationPunchDataView = new DataView();
                        }
                    }

                    // The report trail is rebuilt from scratch, so it now lists only punches that
                    // survived the begin and end windows. This discards the direction stripping
                    // done for near-duplicates, since those punches are already gone.
                    reportInPunches = "";
                    foreach (DataRowView drwView in objAttCalculationPunchDataView)
                    {
                        reportInPunches = reportInPunches + Convert.ToDateTime(drwView["LogDate"]).ToString("HH:mm:ss") + "(" + drwView["AttDirection"].ToString().Trim() + ")"+ (drwView["DeviceId"].ToString()=="5" ? "ME" : (drwView["DeviceId"].ToString() == "2" ? "OD" : ""))+",";
                    }
                    objAttendanceLogs.ReportPunchRecords = reportInPunches;

                    #endregion

                    #region "1.10 Consider Only First In From Available Punch" 
                    // When early-coming punches are not counted, every punch before the shift
                    // begin is dropped and replaced by one synthetic "in" punch at exactly the
                    // begin time. That punch carries the device of the latest early punch.
                    if (App_Category_IsConsiderEarlyComingPunch == false && objAttCalculationPunchDataView.Count > 0)
                    {
                        bool isAdded = false;
                        int intDeviceId = 0;
                        string strDeviceName = "";
                        IEnumerable<DataRow> query = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) < App_Shift_BeginTime);


                        if (query.Count() > 0)
                        {
                            isAdded = true;
                            intDeviceId = Convert.ToInt32(query.Last()["DeviceId"]);
                            strDeviceName = Convert.ToString(query.Last()["DeviceSName"]);

                        }


                        query = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_BeginTime);
                        if (query.Count() > 0)
                        {
                            objAttCalculationPunchDataView = query.CopyToDataTable().DefaultView;
                        }
                        else
                        {
                            objAttCalculationPunchDataView = new DataView();
                        }

                        // The synthetic punch is added only when at least one early punch existed;
                        // otherwise the kept punches are left as they are.
                        if (isAdded == true)
                        {

                            if (objAttCalculationPunchDataView.Count == 0)
                            {
                                // When no punch at or after the begin time remains, a new table is
                                // built. Its twelve columns are in the same order the positional
                                // row values below rely on.
                                DataTable dt = new DataTable();
                                dt.Columns.Add("DeviceLogId", typeof(System.Int16));
                                dt.Columns.Add("DownloadDate", typeof(DateTime));
                                dt.Columns.Add("UserId", typeof(System.String));
                                dt.Columns.Add("LogDate", typeof(DateTime));
                                dt.Columns.Add("Direction", typeof(System.String));
                                dt.Columns.Add("AlternateAttDirection", typeof(System.String));
                                dt.Columns.Add("AttDirection", typeof(System.String));
                                dt.Columns.Add("StatusCode", typeof(System.String));
                                dt.Columns.Add("WorkCode", typeof(System.String));
                                dt.Columns.Add("DeviceSName", typeof(System.String));
                                dt.Columns.Add("DeviceId", typeof(System.Int16));
                                dt.Columns.Add("SerialNumber", typeof(System.String));
                                dt.Rows.Add(1, DateTime.Now, objEmployeeDataRow["EmployeeCodeInDevice"].ToString(), App_Shift_BeginTime, "in", "in", "in", "0", "0", strDeviceName, intDeviceId,"");
                                objAttCalculationPunchDataView = new DataView(dt);

                            }
                            else
                            {


                                // The positional index assignments assume the copied log table has
                                // the same column order as the table built in the empty case, with
                                // LogDate at index 3 and DeviceId at index 10.
                                DataRowView objAttEditRow = objAttCalculationPunchDataView.AddNew();
                                objAttEditRow[0] = 1;
                                objAttEditRow[1] = DateTime.Now;
                                objAttEditRow[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                                objAttEditRow[3] = App_Shift_BeginTime;
                                objAttEditRow[4] = "in";
                                objAttEditRow[5] = "in";
                                objAttEditRow[6] = "in";
                                objAttEditRow[7] = "0";
                                objAttEditRow[8] = "0";
                                objAttEditRow[9] = strDeviceName;
                                objAttEditRow[10] = intDeviceId;
                                objAttEditRow[11] = "";
                                objAttEditRow.EndEdit();

                                // This list holds only the begin time for now; step 2.1 rebuilds
                                // it whenever the view still has rows.
                                objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                                objAttendanceLogs.AttCalculationPunch.Add(App_Shift_BeginTime);





                            }
                        }
                    }
                    #endregion

                    #region "1.10 Consider Only Last Out From Available Punch" 
                    // This is the mirror of the early-coming rule: punches after the shift end are
                    // dropped and replaced by one synthetic "out" punch at exactly the end time.
                    // That punch uses the device of the latest late punch.
                    if (App_Category_IsConsiderLateGoingPunch == false && objAttCalculationPunchDataView.Count > 0)
                    {
                        bool isAdded = false;
                        int intDeviceId = 0;
                        string strDeviceName = "";
                        IEnumerable<DataRow> query = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) > App_Shift_EndTime);


                        if (query.Count() > 0)
                        {
                            isAdded = true;
                            intDeviceId = Convert.ToInt32(query.Last()["DeviceId"]);
                            strDeviceName = Convert.ToString(query.Last()["DeviceSName"]);

                        }


                        // Only punches at or before the shift end are kept.
                        query = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_EndTime);
                        if (query.Count() > 0)
                        {
                            objAttCalculationPunchDataView = new DataView();
                            objAttCalculationPunchDataView = query.CopyToDataTable().DefaultView;
                        }
                        else
                        {
                            objAttCalculationPunchDataView = new DataView();
                        }

                        if (isAdded == true)
                        {
                            if (objAttCalculationPunchDataView.Count == 0)
                            {
                                DataTable dt = new DataTable();
                                dt.Columns.Add("DeviceLogId", typeof(System.Int16));
                                dt.Columns.Add("DownloadDate", typeof(DateTime));
                                dt.Columns.Add("UserId", typeof(System.String));
                                dt.Columns.Add("LogDate", typeof(DateTime));
                                dt.Columns.Add("Direction", typeof(System.String));
                                dt.Columns.Add("AlternateAttDirection", typeof(System.String));
                                dt.Columns.Add("AttDirection", typeof(System.String));
                                dt.Columns.Add("StatusCode", typeof(System.String));
                                dt.Columns.Add("WorkCode", typeof(System.String));
                                dt.Columns.Add("DeviceSName", typeof(System.String));
                                dt.Columns.Add("DeviceId", typeof(System.Int16));
                                dt.Columns.Add("SerialNumber", typeof(System.String));
                                dt.Rows.Add(1, DateTime.Now, objEmployeeDataRow["EmployeeCodeInDevice"].ToString(), App_Shift_EndTime, "out", "out", "out", "0", "0", strDeviceName, intDeviceId,"");
                                objAttCalculationPunchDataView = new DataView(dt);

                            }
                            else
                            {


                                DataRowView objAttEditRow = objAttCalculationPunchDataView.AddNew();
                                objAttEditRow.BeginEdit();
                                objAttEditRow[0] = 1;
                                objAttEditRow[1] = DateTime.Now;
                                objAttEditRow[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                                objAttEditRow[3] = App_Shift_EndTime;
                                objAttEditRow[4] = "out";
                                objAttEditRow[5] = "out";
                                objAttEditRow[6] = "out";
                                objAttEditRow[7] = "0";
                                objAttEditRow[8] = "0";
                                objAttEditRow[9] = strDeviceName;
                                objAttEditRow[10] = intDeviceId;
                                objAttEditRow[11] = "";

                                objAttEditRow.EndEdit();
                                objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                                objAttendanceLogs.AttCalculationPunch.Add(App_Shift_EndTime);
                            }
                        }
                    }
                    #endregion

                    #region "1.11 Arrange Punch Records By LogDate"
                    // Rows added through AddNew sit at the end of the view, so sorting by LogDate
                    // is needed to move a synthetic begin-time "in" ahead of the later punches.
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        objAttCalculationPunchDataView.Sort = "LogDate";
                    }

                    #endregion

                    #region "1.12 Assign in and Out When Direction is Blank" (IF in and out punch state is blank then set down direction where last state was in.)

                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // ToTable copies the rows in the view's sorted order, so the copy and its
                        // DefaultView stay in LogDate order.
                        Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();
                        // Only rows whose DeviceId is in the DeviceIds list are considered, and i
                        // counts positions within that subset. Punches from other devices keep a
                        // blank direction.
                        DataRow[] drwDataRow = Local_DeviceLogsDetails.Select("DeviceId in(" + DeviceIds + ")", "LogDate asc", DataViewRowState.CurrentRows);
                        for (int i = 0; i < drwDataRow.Length; i++)
                        {
                            DataRow objDataRow = drwDataRow[i];
                            if (String.IsNullOrWhiteSpace(objDataRow["AttDirection"].ToString()))
                            {
                                objDataRow.BeginEdit();
                                // A blank direction is set by position, not by the previous punch:
                                // even positions become "in" and odd positions become "out". With
                                // directions in, blank, blank, the second punch becomes out and
                                // the third becomes in.
                                if (i % 2 == 0)
                                {
                                    objDataRow["AttDirection"] = "in";
                                    // The report trail is patched to match by turning "HH:mm:ss()"
                                    // into "HH:mm:ss(in)" or "(out)" for that time.
                                    objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm:ss") + "(in)");
                                }
                                else
                                {
                                    objDataRow["AttDirection"] = "out";
                                    objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm:ss") + "(out)");
                                }
                               
                                objDataRow.EndEdit();
                            }
                        }
                        objAttCalculationPunchDataView = Local_DeviceLogsDetails.DefaultView;
                    }

                    #endregion

                    #region "1.13 Assign Direction Ids"

                    // The direction list is rebuilt from the final directions; if the view is now
                    // empty, the list built in step 1.6 is kept.
                    reportOutPunches = "";
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        foreach (DataRowView drwView in objAttCalculationPunchDataView)
                        {
                            reportOutPunches = reportOutPunches + drwView["AttDirection"].ToString().Trim() + ",";
                        }
                        objAttendanceLogs.PunchDirections = reportOutPunches;
                    }

                    #endregion

                    #region "1.14 Assign Missed Out Status (If Last Punch Direction is in then Missed Out is True)"

                    // The missed-out flag is set from the last punch before step 1.15 runs. It
                    // stays set even if that trailing "in" is then discarded.
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        int lastIndex = objAttCalculationPunchDataView.Count - 1;
                        if (Convert.ToString(objAttCalculationPunchDataView[lastIndex]["AttDirection"]).Equals("in"))
                        {
                            objAttendanceLogs.MissedOutPunch = 1;
                        }
                    }

                    #endregion

                    #region "1.15 Neglect Last In Punch"

                    // When the category neglects a trailing "in", that last punch is removed, so
                    // the day ends on the previous punch.
                    if (App_Category_IsNeglectLastInPunch == true && objAttCalculationPunchDataView.Count > 0)
                    {
                        int lastIndex = objAttCalculationPunchDataView.Count - 1;
                        if (Convert.ToString(objAttCalculationPunchDataView[lastIndex]["AttDirection"]).Equals("in"))
                        {
                            objAttCalculationPunchDataView.Delete(lastIndex);
                        }
                    }

                    #endregion

                    #region "2.1 Assign Punches into Punch Array - objAttCalculationPunchDataView"

                    // PunchRecords holds the final punches in order as "HH:mm:ss(direction),"
                    // entries; unlike the report trail, it has no device suffix.
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        foreach (DataRowView dr in objAttCalculationPunchDataView)
                        {
                            punchRecords = punchRecords + Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss") + "(" + dr["AttDirection"].ToString().Trim() + "),";
                        }
                        objAttendanceLogs.PunchRecords = punchRecords;
                    }
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // AttCalculationPunch is the list of times the duration and in/out helpers
                        // work from, rebuilt here in the same order as the view.
                        objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                        foreach (DataRowView dr in objAttCalculationPunchDataView)
                        {
                            objAttendanceLogs.AttCalculationPunch.Add(Convert.ToDateTime(dr["LogDate"]));
                        }
                    }

                    #endregion

                    #region "2.2.1.12.2 Consideration FirstIn And LastOut (If Allowed For that Company, then only First and Last punch will be processed)"

                    // With first-and-last-only processing and at least two punches, the list is
                    // cut to the first and last times.
                    if (App_Category_IsConsiderFirstAndLastPunch == true && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 1)
                    {
                        List<DateTime> objDtNewList = new List<DateTime>();
                        objDtNewList.Add(objAttendanceLogs.AttCalculationPunch[0]);
                        objDtNewList.Add(objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
                        objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                        objAttendanceLogs.AttCalculationPunch = objDtNewList;

                        // Each pass deletes the row at index 1 and steps the counter back, so the
                        // middle rows are removed one by one. With five punches, index 1 is
                        // deleted three times, leaving the first and last.
                        for (int intPunchCounter = 1; intPunchCounter < (objAttCalculationPunchDataView.Count - 1); intPunchCounter++)
                        {
                            objAttCalculationPunchDataView.Delete(intPunchCounter);
                            intPunchCounter = intPunchCounter - 1;
                        }
                    }

                    #endregion

                    #region "3. Get Employee In-Time-Out-Time & DeviceId-OutDeviceId"
                    // In/out times and devices are worked out only when at least one punch
                    // survived.
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(objAttendanceLogs);
                    }
                    #endregion


                    #region "4.0 If All punches available then GetEmployeeWorkDuration"

                    // Work duration needs at least two punch times; a single punch leaves duration
                    // to the later status steps.
                    if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 1)
                    {
                        GetEmployeeWorkDuration(objAttendanceLogs);
                    }




                    #endregion

                    #region "3.2 Employee is marked as per shift if punch is missed for one day and check before cycle"
                    // Contains checks the PunchRecords text, so it looks for any "(in)" entry.
                    // When there is none and the category does not set a missed-punch status, the
                    // in side and all durations are cleared. The shift falls back to 3 only when
                    // the shift came from auto shift.
                    if (!objAttendanceLogs.PunchRecords.Contains("in") && App_Category_SetMissedPunchStatus == false)
                    {
                        if (IsShiftCalculatedFromAutoShift == true)
                        {
                            objAttendanceLogs.ShiftId = 3;
                        }
                        objAttendanceLogs.InDeviceId = 3;
                        objAttendanceLogs.InTime = "00:00";
                        objAttendanceLogs.Duration = 0;
                        objAttendanceLogs.OverTime = 0;
                        objAttendanceLogs.OverTimeE = 0;
                        objAttendanceLogs.LateBy = 0;
                        objAttendanceLogs.EarlyBy = 0;
                    }

                    #endregion





                }


                #endregion

                #region "4.1 Calculation For Flexishift"
                // This check runs even when the day had no punches in the first view, because a
                // next-day flexi shift can still find punches up to one day after
                // App_Shift_FlexiShiftNextDayEndTime.
                if (App_Category_FlexiShiftId > 0)
                {
                    DataRow objFlexiShiftRow = Global_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId + "").FirstOrDefault();
                    if (objFlexiShiftRow != null && Convert.ToBoolean(objFlexiShiftRow["IsFlexiShiftEndNextDay"]) == true)
                    {
                        // The window reads the shared log table again, so any rows removed in step
                        // 1.7.2 are not seen here.
                        objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '"
                             + AttendanceDate + " 00:00' and LogDate <='"
                             + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss")
                             + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                        objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                    }
                }

                // Flexi calculation runs only when the flexi table has rows, whether they came
                // from step 1.6 or from the lookup above.
                if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    CalculationforFlexiShift(objAttendanceLogs);
                }

                #endregion

                #region "5. Employee Duration Setting"
                // Status from work duration is always set, even with no punches. The P1/P2/P3
                // status is set only when punches remain in the view.
                SetStatusAccordingEmployeeWorkDuration(objAttendanceLogs);
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    SetP1P2P3Status(objAttendanceLogs);
                }

                #endregion

                #region "6. Update At Database ... AttendanceLogs"
                // The record is saved with everything the steps above filled in; this is reached
                // on every path except the early return for an employee who is not active on the
                // date.
                AddEditEmployeeAttendanceLogs(objAttendanceLogs);
                #endregion
           
            #endregion
        }
    }
}
