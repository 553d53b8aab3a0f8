/*
 * Works out one employee's attendance for one date from device punch rows held in shared in-memory
 * tables, then hands the result on to the status helpers. CalculateAttendanceByEmployeeId first
 * resets the shared shift fields and checks the employee's joining date, relieving date and record
 * status. It then builds a punch view for the day and calls the holiday, weekly-off, special-off,
 * shift, leave and partial-day helpers in a fixed order. Next it trims, replaces and re-labels
 * punches, and fills in the AttendanceLogs object for the duration, flexi-shift and status steps.
 * The helpers read the same instance fields (objAttCalculationPunchDataView and the App_Shift_*
 * values), so this order matters. Message appends text to a log file, and ReplaceFirst is a small
 * string helper.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {

        /// <summary>
        /// EmployeeId must parse as an integer and AttendanceDate as a date, because both go
        /// through Convert and are also pasted into DataTable filter strings. The method returns
        /// nothing; its results are in objAttendanceLogs, which it passes to the helper methods,
        /// and in the shared fields.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string AttendanceDate)
        {
            // The App_Shift_* fields are instance state shared with the helpers and kept between
            // calls. They are reset here so that a shift loaded for an earlier employee or date
            // cannot carry over. Every time field starts at midnight of AttendanceDate, and shift
            // id 3 is the default until GetEmployeeShiftId runs.
            IsShiftCalculatedFromAutoShift = false;
            App_Shift_ShiftId = 3;
            App_Shift_BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break1 = false;
            App_Shift_Break2 = false;
            App_Shift_Break1BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break1EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break2BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break2EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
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
            App_Shift_PartialDayBeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_PartialDayEndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_IsEndOnNextDay = false;
            App_Shift_IsMarkHalfDayTime = false;
            App_Shift_MarkHalfDayTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_HalfDayStartFrom = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_HalfDayGraceTime = 0;
            App_Shift_ShiftScheduleType = "Static";
            App_Shift_IsFlexiShiftEndNextDay = false;

            // The log starts with shift 3 and zero adjustments. The helpers called below fill in
            // the remaining values.
            AttendanceLogs objAttendanceLogs = new AttendanceLogs();
            objAttendanceLogs.AttendanceDate = AttendanceDate;
            objAttendanceLogs.EmployeeId = Convert.ToInt32(EmployeeId);
            objAttendanceLogs.ShiftId = 3;
            objAttendanceLogs.LateByAdjustment = 0;
            objAttendanceLogs.EarlyByAdjustment = 0;
            objAttendanceLogs.LateComEarlygoingAdjustment = 0;

            //To get the employee details
            DataRow dr_EmpDetails = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId).FirstOrDefault();

            // If no employee row matches, the check below is skipped and the calculation goes
            // ahead.
            if (dr_EmpDetails != null)
            {
                // The day is not counted if the record status is 0, the relieving date (DOR) is
                // before the date, or the joining date (DOJ) is after it. For example, DOJ
                // 2020-03-10 with AttendanceDate 2020-03-01 takes this branch.
                if (Convert.ToInt16(dr_EmpDetails["RecordStatus"]) == Convert.ToInt16(0) || Convert.ToDateTime(dr_EmpDetails["DOR"]) < Convert.ToDateTime(AttendanceDate) || Convert.ToDateTime(dr_EmpDetails["DOJ"]) > Convert.ToDateTime(AttendanceDate))
                {
                    // Any attendance log row already stored for this date is deleted, so that an
                    // out-of-range day keeps no stale record.
                    DataRow dr_att_logs = Local_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "'").FirstOrDefault();
                    long AttendanceLogId = 0;
                    if (dr_att_logs != null)
                    {
                        AttendanceLogId = Convert.ToInt64(dr_att_logs["AttendanceLogId"]);
                        //delete attendance logs record an attendance daily log record for an employee.
                        string str_cmd = "Delete from AttendanceLogs where AttendanceLogId=" + AttendanceLogId.ToString();
                        eTime_ExecuteNonQuery(str_cmd);
                    }

                    // The method returns early here, so none of the status methods run for this
                    // day.
                    return;
                }
            }


            //To Get the punch data from the database.
            this.objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + AttendanceDate + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);
            objAttCalculationPunchDataView.AllowDelete = true;

            //Get holidays on selected date
            IsHoliday(objAttendanceLogs);
            //Get weekly off's on selected date
            IsWeeklyOff(objAttendanceLogs);
            //is on special Off
            IsOnSpecialOff(objAttendanceLogs);
            // Devices 1 and 3 are filtered out only after the three day-type checks, so those
            // checks still see their punches. Everything from here on does not.
            objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

            // The shift is looked up before the leave and partial-day checks, and before the
            // window below, because the window uses App_Shift_EndTime and
            // App_Shift_PunchEndDuration.
            GetEmployeeShiftId(objAttendanceLogs);

            IsOnLeave(objAttendanceLogs);

            // For a fixed shift that ends on the next day, the window is widened from midnight to
            // shift end plus the punch end duration. For example, a 22:00 to 06:00 shift with a
            // 60-minute end duration takes punches up to 07:00 the next day.
            if (!App_Shift_IsFlexiShiftEndNextDay)
            {
                if (App_Shift_IsEndOnNextDay)
                {
                    this.objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                    objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

                    // The rows in that widened window, including those from devices 1 and 3, are
                    // removed from the shared Employee_DeviceLogsDetails table. Later filters on
                    // that table in this instance no longer return them. The view built above was
                    // copied to its own table first, so it keeps them.
                    DataRow[] drsPunchTemp = Employee_DeviceLogsDetails.Select("LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                    foreach (var row in drsPunchTemp)
                        Employee_DeviceLogsDetails.Rows.Remove(row);
                }
            }

            // The partial-day check runs after the shift and leave lookups, so it sees the shift
            // values they loaded.
            isAttPartialDay(objAttendanceLogs);



            string PunchRecords = "";
            string inOut = "";
            string PunchDeviceName = "";
            string PunchRecordsFull = string.Empty;

            objAttCalculationPunchForFlexishift = new DataTable();

            // The raw punch strings are built before any filtering, so the report lists every
            // punch. An entry looks like "09:02:11(in),". Device 5 or 2 adds a suffix after the
            // direction.
            if (objAttCalculationPunchDataView.Count > 0)
            {
                foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                {
                    inOut = inOut + objDataRow["AttDirection"].ToString().Trim() + ",";
                    PunchDeviceName = PunchDeviceName + objDataRow["DeviceSName"].ToString() + ",";
                    PunchRecordsFull += Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm:ss") + "(" + objDataRow["AttDirection"].ToString().Trim() + ")" +
                                        (objDataRow["DeviceId"].ToString() == "5" ? "ME" : (objDataRow["DeviceId"].ToString() == "2" ? "OD" : "")) +
                                        ",";
                }
                objAttendanceLogs.PunchDirections = inOut; //To get the Punch directions.
                objAttendanceLogs.PunchDevicesName = PunchDeviceName; //To get the Punch Devices.
                objAttendanceLogs.ReportPunchRecords = PunchRecordsFull; //To get the ReportPunchRecords.
                // This snapshot of the raw punches is taken before de-duplication and is used by
                // the flexi-shift calculation.
                objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchDataView.ToTable()).ToTable();

                // When the shift's flexi flag says it ends on the next day, the flexi punches are
                // taken instead from midnight to FlexiShiftNextDayEndTime plus one day, again
                // without devices 1 and 3.
                if (App_Shift_IsFlexiShiftEndNextDay)
                {
                    this.objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                    objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();

                }

                //Remove punches that follow the previous punch too closely
                for (int PunchIndex = 1; PunchIndex < objAttCalculationPunchDataView.Count; PunchIndex++)
                {
                    double PunchDifference = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objAttCalculationPunchDataView[PunchIndex - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objAttCalculationPunchDataView[PunchIndex]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                    if (App_MasterSettings_MinDiffBetweenTwoPunch >= PunchDifference)
                    {
                        string RemovedPunchTime = Convert.ToDateTime(objAttCalculationPunchDataView[PunchIndex]["LogDate"]).ToString("HH:mm:ss");
                        // A removed punch stays in the report text but loses its direction tag.
                        // Replace changes every match of that time string, not only the first.
                        PunchRecordsFull = PunchRecordsFull.Replace(RemovedPunchTime + "(in)", RemovedPunchTime);
                        PunchRecordsFull = PunchRecordsFull.Replace(RemovedPunchTime + "(out)", RemovedPunchTime);
                        PunchRecordsFull = PunchRecordsFull.Replace(RemovedPunchTime + "()", RemovedPunchTime);
                        objAttCalculationPunchDataView.Delete(PunchIndex);
                        PunchIndex--;
                    }
                }
                objAttendanceLogs.ReportPunchRecords = PunchRecordsFull;

                IEnumerable<DataRow> drsFilteredPunches;

                //Keep only punches within the punch begin duration
                if (App_Shift_IsPunchBeginDuration)
                {
                    drsFilteredPunches = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objDataRow["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(App_Shift_BeginTime).ToString("yyyy-MM-dd HH:mm:ss")) <= App_Shift_PunchBeginDuration);
                    // When nothing passes, an empty DataView replaces the view, and every later
                    // step is guarded on Count.
                    if (drsFilteredPunches.Count() > 0)
                        objAttCalculationPunchDataView = drsFilteredPunches.CopyToDataTable().DefaultView;
                    else
                        objAttCalculationPunchDataView = new DataView();
                }
                else if (App_MasterSettings_PunchBeginDuration >= 0)
                {
                    drsFilteredPunches = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objDataRow["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(App_Shift_BeginTime).ToString("yyyy-MM-dd HH:mm:ss")) <= App_MasterSettings_PunchBeginDuration);
                    if (drsFilteredPunches.Count() > 0)
                        objAttCalculationPunchDataView = drsFilteredPunches.CopyToDataTable().DefaultView;
                    else
                        objAttCalculationPunchDataView = new DataView();
                }

                //Work out the punch end duration when the shift has none
                if (!App_Shift_IsPunchEndDuration)
                {
                    string ShiftEndTime = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
                    string NextShiftBeginTime = App_Shift_BeginTime.AddDays(1).ToString("yyyy-MM-dd HH:mm");
                    double MinutesToNextShift = CommonFunction.DateDiff(DateInterval.Minute, ShiftEndTime, NextShiftBeginTime);
                    int PunchBeginDuration = 0;
                    if (App_Shift_PunchBeginDuration != 0)
                        PunchBeginDuration = App_Shift_PunchBeginDuration;
                    else
                        PunchBeginDuration = App_MasterSettings_PunchBeginDuration;
                    // Convert.ToInt16 rounds the double. The result replaces
                    // App_Shift_PunchEndDuration for the filter below and for any later reader of
                    // that field.
                    App_Shift_PunchEndDuration = Convert.ToInt16(MinutesToNextShift) - PunchBeginDuration;
                }

                //Keep only punches within the punch end duration
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // Punches more than PunchEndDuration minutes after shift end are dropped.
                    // Punches before the end give a negative difference and are kept.
                    drsFilteredPunches = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objDataRow["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss")) <= App_Shift_PunchEndDuration);
                    if (drsFilteredPunches.Count() > 0)
                        objAttCalculationPunchDataView = drsFilteredPunches.CopyToDataTable().DefaultView;
                    else
                        objAttCalculationPunchDataView = new DataView();
                }

                //Replace early coming punches with the shift begin time
                if (!App_Category_IsConsiderEarlyComingPunch && objAttCalculationPunchDataView.Count > 0)
                {
                    bool IsEarlyComingPunch = false;
                    int EarlyComingDeviceId = 0;
                    string EarlyComingDeviceName = "";
                    drsFilteredPunches = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) < App_Shift_BeginTime);
                    if (drsFilteredPunches.Count() > 0)
                    {
                        IsEarlyComingPunch = true;
                        EarlyComingDeviceId = Convert.ToInt16(drsFilteredPunches.Last()["DeviceId"]);
                        EarlyComingDeviceName = Convert.ToString(drsFilteredPunches.Last()["DeviceSName"]);
                    }

                    drsFilteredPunches = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_BeginTime);
                    if (drsFilteredPunches.Count() > 0)
                        objAttCalculationPunchDataView = drsFilteredPunches.CopyToDataTable().DefaultView;
                    else
                        objAttCalculationPunchDataView = new DataView();

                    if (IsEarlyComingPunch)
                    {
                        if (objAttCalculationPunchDataView.Count == 0)
                        {
                            // If no punches are left, a new table is built with the same nine
                            // columns in the same order, so the later steps can read it by column
                            // name.
                            DataTable dtEarlyComingPunch = new DataTable();
                            dtEarlyComingPunch.Columns.Add("EmployeeId", typeof(int));
                            dtEarlyComingPunch.Columns.Add("LogDate", typeof(DateTime));
                            dtEarlyComingPunch.Columns.Add("DeviceId", typeof(short));
                            dtEarlyComingPunch.Columns.Add("Duration", typeof(short));
                            dtEarlyComingPunch.Columns.Add("Remarks", typeof(string));
                            dtEarlyComingPunch.Columns.Add("AttDirection", typeof(string));
                            dtEarlyComingPunch.Columns.Add("StatusCode", typeof(string));
                            dtEarlyComingPunch.Columns.Add("WorkCode", typeof(string));
                            dtEarlyComingPunch.Columns.Add("DeviceSName", typeof(string));
                            dtEarlyComingPunch.Rows.Add(objAttendanceLogs.EmployeeId, App_Shift_BeginTime, EarlyComingDeviceId, 0, "", "in", "0", "0", EarlyComingDeviceName);
                            objAttCalculationPunchDataView = new DataView(dtEarlyComingPunch);
                        }
                        else
                        {
                            DataRowView drvEarlyComingPunch = objAttCalculationPunchDataView.AddNew();
                            drvEarlyComingPunch[0] = objAttendanceLogs.EmployeeId;
                            drvEarlyComingPunch[1] = App_Shift_BeginTime;
                            drvEarlyComingPunch[2] = EarlyComingDeviceId;
                            drvEarlyComingPunch[3] = 0;
                            drvEarlyComingPunch[4] = "";
                            drvEarlyComingPunch[5] = "in";
                            drvEarlyComingPunch[6] = "0";
                            drvEarlyComingPunch[7] = "0";
                            drvEarlyComingPunch[8] = EarlyComingDeviceName;
                            drvEarlyComingPunch.EndEdit();
                            objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                            objAttendanceLogs.AttCalculationPunch.Add(App_Shift_BeginTime);
                        }
                    }
                }

                //Replace late going punches with the shift end time
                if (!App_Category_IsConsiderLateGoingPunch && objAttCalculationPunchDataView.Count > 0)
                {
                    bool IsLateGoingPunch = false;
                    int LateGoingDeviceId = 0;
                    string LateGoingDeviceName = "";
                    drsFilteredPunches = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) > App_Shift_EndTime);
                    if (drsFilteredPunches.Count() > 0)
                    {
                        IsLateGoingPunch = true;
                        LateGoingDeviceId = Convert.ToInt16(drsFilteredPunches.Last()["DeviceId"]);
                        LateGoingDeviceName = Convert.ToString(drsFilteredPunches.Last()["DeviceSName"]);
                    }

                    drsFilteredPunches = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_EndTime);
                    if (drsFilteredPunches.Count() > 0)
                        objAttCalculationPunchDataView = drsFilteredPunches.CopyToDataTable().DefaultView;
                    else
                        objAttCalculationPunchDataView = new DataView();

                    if (IsLateGoingPunch)
                    {
                        if (objAttCalculationPunchDataView.Count == 0)
                        {
                            DataTable dtLateGoingPunch = new DataTable();
                            dtLateGoingPunch.Columns.Add("EmployeeId", typeof(int));
                            dtLateGoingPunch.Columns.Add("LogDate", typeof(DateTime));
                            dtLateGoingPunch.Columns.Add("DeviceId", typeof(short));
                            dtLateGoingPunch.Columns.Add("Duration", typeof(short));
                            dtLateGoingPunch.Columns.Add("Remarks", typeof(string));
                            dtLateGoingPunch.Columns.Add("AttDirection", typeof(string));
                            dtLateGoingPunch.Columns.Add("StatusCode", typeof(string));
                            dtLateGoingPunch.Columns.Add("WorkCode", typeof(string));
                            dtLateGoingPunch.Columns.Add("DeviceSName", typeof(string));
                            dtLateGoingPunch.Rows.Add(objAttendanceLogs.EmployeeId, App_Shift_EndTime, LateGoingDeviceId, 0, "", "out", "0", "0", LateGoingDeviceName);
                            objAttCalculationPunchDataView = new DataView(dtLateGoingPunch);
                        }
                        else
                        {
                            DataRowView drvLateGoingPunch = objAttCalculationPunchDataView.AddNew();
                            drvLateGoingPunch.BeginEdit();
                            drvLateGoingPunch[0] = objAttendanceLogs.EmployeeId;
                            drvLateGoingPunch[1] = App_Shift_EndTime;
                            drvLateGoingPunch[2] = LateGoingDeviceId;
                            drvLateGoingPunch[3] = 0;
                            drvLateGoingPunch[4] = "";
                            drvLateGoingPunch[5] = "out";
                            drvLateGoingPunch[6] = "0";
                            drvLateGoingPunch[7] = "0";
                            drvLateGoingPunch[8] = LateGoingDeviceName;
                            drvLateGoingPunch.EndEdit();
                            objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                            objAttendanceLogs.AttCalculationPunch.Add(App_Shift_EndTime);
                        }
                    }
                }

                // Sorting is needed because AddNew appends the added begin or end punch at the end
                // of the view. After sorting it sits in time order, before the directions are
                // paired.
                if (objAttCalculationPunchDataView.Count > 0)
                    objAttCalculationPunchDataView.Sort = "LogDate";

                //Set alternate in and out directions for alternate in/out devices
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // The rows are copied into Local_DeviceLogsDetails, so the direction edits
                    // below change that copy and not the source log tables.
                    Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();
                    DataRow[] drsAlternateDevices = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
                    string AlternateDeviceIds = "";
                    foreach (DataRow drAlternateDevice in drsAlternateDevices)
                        AlternateDeviceIds = AlternateDeviceIds + drAlternateDevice["DeviceId"].ToString() + ",";
                    // A trailing 0 keeps the IN list valid when no device is set to alternate. For
                    // example, devices 4 and 7 give "4,7,0", and no such devices give "0".
                    AlternateDeviceIds += "0";

                    DataRow[] drsAlternatePunches = Local_DeviceLogsDetails.Select("DeviceId in(" + AlternateDeviceIds + ")", "LogDate asc", DataViewRowState.CurrentRows);
                    for (int AlternateIndex = 0; AlternateIndex < drsAlternatePunches.Length; AlternateIndex++)
                    {
                        DataRow drAlternatePunch = drsAlternatePunches[AlternateIndex];
                        drAlternatePunch.BeginEdit();
                        string AlternatePunchTime = Convert.ToDateTime(drAlternatePunch["LogDate"]).ToString("HH:mm:ss");
                        // On alternate devices, direction comes only from order: the 1st, 3rd, 5th
                        // and so on become "in", and the others become "out". Only report entries
                        // with an empty tag "()" are updated to show the new direction.
                        if (AlternateIndex % 2 == 0)
                        {
                            drAlternatePunch["AttDirection"] = "in";
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(AlternatePunchTime + "()", AlternatePunchTime + "(in)");
                        }
                        else
                        {
                            drAlternatePunch["AttDirection"] = "out";
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(AlternatePunchTime + "()", AlternatePunchTime + "(out)");
                        }
                        drAlternatePunch.EndEdit();
                    }
                    objAttCalculationPunchDataView = Local_DeviceLogsDetails.AsDataView();
                }

                inOut = "";
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                        inOut = inOut + objDataRow["AttDirection"].ToString().Trim() + ",";
                    objAttendanceLogs.PunchDirections = inOut;
                }

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    int LastPunchIndex = objAttCalculationPunchDataView.Count - 1;
                    // A final "in" marks a missed out punch. This is recorded before the optional
                    // removal below, so the flag stays set even when that punch is then dropped.
                    if (Convert.ToString(objAttCalculationPunchDataView[LastPunchIndex]["AttDirection"]).Equals("in"))
                        objAttendanceLogs.MissedOutPunch = 1;
                }

                if (App_Category_IsNeglectLastInPunch && objAttCalculationPunchDataView.Count > 0)
                {
                    int LastInPunchIndex = objAttCalculationPunchDataView.Count - 1;
                    if (Convert.ToString(objAttCalculationPunchDataView[LastInPunchIndex]["AttDirection"]).Equals("in"))
                        objAttCalculationPunchDataView.Delete(LastInPunchIndex);
                }

                // PunchRecords uses the HH:mm form of the punches that are left.
                // ReportPunchRecords keeps HH:mm:ss and includes the removed punches.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                        PunchRecords = PunchRecords + Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm") + "(" + objDataRow["AttDirection"].ToString().Trim() + "),";
                    objAttendanceLogs.PunchRecords = PunchRecords;
                }

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                    foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                        objAttendanceLogs.AttCalculationPunch.Add(Convert.ToDateTime(objDataRow["LogDate"]));
                }

                //Keep only the first and last punch
                if (App_Category_IsConsiderFirstAndLastPunch && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 1)
                {
                    List<DateTime> FirstAndLastPunch = new List<DateTime>();
                    FirstAndLastPunch.Add(objAttendanceLogs.AttCalculationPunch[0]);
                    FirstAndLastPunch.Add(objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
                    objAttendanceLogs.AttCalculationPunch = FirstAndLastPunch;
                    while (objAttCalculationPunchDataView.Count > 2)
                        objAttCalculationPunchDataView.Delete(1);
                }

                if (objAttCalculationPunchDataView.Count > 0)
                    GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(objAttendanceLogs);

                // Work duration needs at least two punch times. A single punch leaves the duration
                // fields as they are.
                if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 1)
                    GetEmployeeWorkDuration(objAttendanceLogs);

                // Contains matches the "(in)" tags in PunchRecords. With no in punch, the day is
                // cleared to zero duration, overtime, late and early, and the in time is set to
                // "00:00".
                if (!objAttendanceLogs.PunchRecords.Contains("in"))
                {
                    if (IsShiftCalculatedFromAutoShift)
                        objAttendanceLogs.ShiftId = 3;
                    objAttendanceLogs.InDeviceId = 3;
                    objAttendanceLogs.InTime = "00:00";
                    objAttendanceLogs.Duration = 0;
                    objAttendanceLogs.OverTime = 0;
                    objAttendanceLogs.OverTimeE = 0;
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.EarlyBy = 0;
                }
            }

            // This runs even when the day had no punches. A category flexi shift that ends on the
            // next day loads its punches up to FlexiShiftNextDayEndTime plus one day.
            if (App_Category_FlexiShiftId > 0)
            {
                DataRow dr_FlexiShift = Global_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                if (dr_FlexiShift != null && Convert.ToBoolean(dr_FlexiShift["IsFlexiShiftEndNextDay"]))
                {
                    this.objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                    objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                }
            }

            if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 0)
                CalculationforFlexiShift(objAttendanceLogs);

            // The status is set for every day that gets past the employment check, with or without
            // punches. The P1P2P3 status is set only when punches are left in the view.
            SetStatusAccordingEmployeeWorkDuration(objAttendanceLogs);

            if (objAttCalculationPunchDataView.Count > 0)
                SetP1P2P3Status(objAttendanceLogs);
        }

        /// <summary>
        /// Each message is appended as one line to Log.txt in the application's base directory. The
        /// file is created if it does not exist.
        /// </summary>
        private void Message(string message)
        {
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", message + Environment.NewLine);
        }

        /// <summary>
        /// Only the first match is replaced, and the text is returned unchanged when there is no
        /// match. For example, ReplaceFirst("a,b,a", "a", "x") gives "x,b,a". An empty search
        /// string matches at position 0, so the replacement is put in front of the text.
        /// </summary>
        public string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }
    }
}
