/*
 * Computes one employee's flexible-shift day from the punches in
 * objAttCalculationPunchForFlexishift and writes the results onto the given AttendanceLogs object.
 * It first drops punches that belong to the previous day's shift when that shift ends on the next
 * day. It then sets alternating in/out directions on alternate in/out devices and rebuilds the
 * punch summary strings. Work minutes come either from the first-to-last punch span or from summed
 * in/out pairs parsed back out of PunchRecords. The matching flexible shift row then gives the
 * expected duration, from which early-going, overtime, in/out times and the break deduction are
 * derived. It relies on the shared App_*, Global_* and Local_AttendanceLogsDetails fields being
 * loaded for this employee and date, and it reassigns objAttCalculationPunchForFlexishift.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using eTimeMate;
using System.Collections.Generic;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        private void CalculationforFlexiShift(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Runs only when the category assigns a flexi shift or the current shift schedule is
            // Flexible; otherwise the log is left as it was.
            if (App_Category_FlexiShiftId > 0 || App_Shift_ShiftScheduleType == "Flexible")
            {
                objAttendanceLogs.ReportPunchRecords = "";
                double lnWorkDuration = 0;
                // Half-day marking is switched off and its time set to midnight of the attendance
                // date.
                App_Shift_IsMarkHalfDayTime = false;
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00");
                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    // Looks up this employee's log for the day before, to see whether that shift
                    // ran into today.
                    DataRow dr = Local_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
                    if (dr != null)
                    {
                        DataRow drFixedShift = Global_FlexibleShiftDetails.Select("ShiftId=" + dr["ShiftId"]).FirstOrDefault();
                        // When the previous shift is flagged to end on the next day, punches up to
                        // one minute after its next-day end time are treated as belonging to it.
                        if (drFixedShift != null && drFixedShift["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(drFixedShift["IsFlexiShiftEndNextDay"]))
                        {
                            // Example: with FlexiShiftNextDayEndTime 06:00, only punches later
                            // than 06:01:00 on the attendance date are kept, sorted by LogDate
                            // ascending.
                            DataRow[] FlexiShiftNextDayRecords = objAttCalculationPunchForFlexishift.Select("LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drFixedShift["FlexiShiftNextDayEndTime"]).AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                            if (FlexiShiftNextDayRecords.Length > 0)
                            {
                                objAttCalculationPunchForFlexishift = FlexiShiftNextDayRecords.CopyToDataTable();
                            }
                            else
                            {
                                // If every punch belongs to the previous shift, the table is
                                // emptied and the method returns without touching durations or
                                // times.
                                objAttCalculationPunchForFlexishift = new DataTable();
                                return;
                            }
                        }
                    }

                    DataTable alternateDevicePunchTable = new DataTable();
                    // Both variables now refer to the same table, so the row edits below change
                    // objAttCalculationPunchForFlexishift directly.
                    alternateDevicePunchTable = objAttCalculationPunchForFlexishift;
                    DataRow[] alternateDeviceRow = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
                    String alternateDeviceIDs = "";
                    foreach (DataRow dr1 in alternateDeviceRow)
                    {
                        alternateDeviceIDs = alternateDeviceIDs + dr1["DeviceId"].ToString() + ",";
                    }
                    // The trailing 0 keeps the IN list well formed even with no alternate devices,
                    // e.g. "5,7,0" or just "0".
                    alternateDeviceIDs = alternateDeviceIDs + "0";

                    DataRow[] alternateInOutDevicePa = alternateDevicePunchTable.Select("DeviceId in(" + alternateDeviceIDs + ")", "LogDate asc", DataViewRowState.CurrentRows);
                    // Alternate-device punches are taken in time order: even positions become in
                    // and odd positions become out, e.g. 08:00 in, 12:00 out, 13:00 in.
                    for (int k = 0; k < alternateInOutDevicePa.Length; k++)
                    {
                        DataRow drPunch = alternateInOutDevicePa[k];
                        drPunch.BeginEdit();
                        if (k % 2 == 0)
                        {
                            drPunch["AttDirection"] = "in";
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(drPunch["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(drPunch["LogDate"]).ToString("HH:mm:ss") + "(in)");
                        }
                        else
                        {
                            drPunch["AttDirection"] = "out";
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(drPunch["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(drPunch["LogDate"]).ToString("HH:mm:ss") + "(out)");
                        }
                        drPunch.EndEdit();
                    }
                    objAttCalculationPunchForFlexishift = alternateDevicePunchTable;
                }
                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    String ReportPunchRecords = "";
                    foreach (DataRow dr in objAttCalculationPunchForFlexishift.Rows)
                    {
                        // Builds entries such as "08:00(in),17:30(out)," with a trailing comma;
                        // PunchRecords gets the same string and is parsed again further down.
                        ReportPunchRecords += Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString().Trim() + "),";
                    }
                    objAttendanceLogs.ReportPunchRecords = ReportPunchRecords;
                    objAttendanceLogs.PunchRecords = ReportPunchRecords;
                }

                if (objAttCalculationPunchForFlexishift.Rows.Count > 1)
                {
                    // The default work minutes are the span from the first row to the last row,
                    // which assumes the rows are in time order.
                    lnWorkDuration = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[0]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));

                    DateTime inTimeDT = DateTime.MinValue;
                    DateTime outTimeDT = DateTime.MinValue;
                    // inTimeDT ends as the first in punch; the out loop below has no break, so
                    // outTimeDT ends as the last out punch.
                    foreach (DataRow dr in objAttCalculationPunchForFlexishift.Rows)
                    {
                        if (dr["AttDirection"].ToString() == "in")
                        {
                            inTimeDT = Convert.ToDateTime(dr["LogDate"]);
                            break;
                        }
                    }

                    foreach (DataRow dr in objAttCalculationPunchForFlexishift.Rows)
                    {
                        if (dr["AttDirection"].ToString() == "out")
                        {
                            outTimeDT = Convert.ToDateTime(dr["LogDate"]);
                        }
                    }
                    // Work time is zeroed when there is no in punch, or when the first in follows
                    // the last out, which includes the case of no out at all because outTimeDT
                    // stays at MinValue.
                    if (inTimeDT.Equals(DateTime.MinValue))
                    {
                        lnWorkDuration = 0;
                    }
                    else if (inTimeDT.Equals(DateTime.MinValue))
                    {
                        lnWorkDuration = 0;
                    }
                    else if (inTimeDT > outTimeDT)
                    {
                        lnWorkDuration = 0;
                    }
                }
                // When first-and-last punch is not used, work time is rebuilt as the sum of
                // matched in/out pairs.
                if (App_Category_IsConsiderFirstAndLastPunch == false)
                {
                    lnWorkDuration = 0;
                    List<DateTime> lstDate = new List<DateTime>();
                    String PunchRecords = objAttendanceLogs.PunchRecords;
                    // The trailing comma leaves an empty last part, which contains neither "in"
                    // nor "out" and is skipped.
                    String[] PunchParts = PunchRecords.Split(',');
                    int nextStart = 0;
                    for (int i = 0; i < (PunchParts.Length); i++)
                    {
                        // For each out, searches backward to nextStart for the nearest in;
                        // "08:00(in),12:00(out),13:00(in),17:00(out)" gives 240 + 240 = 480
                        // minutes, and an out with no in before it is ignored.
                        if (PunchParts[i].ToString().Contains("out"))
                        {
                            for (int j = i; j >= nextStart; j--)
                            {
                                if (PunchParts[j].ToString().Contains("in"))
                                {
                                    String InTime = PunchParts[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                    String OutTime = PunchParts[i].ToString().Replace("(in)", "").Replace("(out)", "");
                                    // Entries carry only HH:mm, so both times are placed on the
                                    // attendance date; if the in time is later, the out rolls to
                                    // the next day, e.g. 22:00 in and 06:00 out give 480 minutes.
                                    DateTime InDatetime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + InTime);
                                    DateTime OutDatetime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + OutTime);

                                    if (InDatetime > OutDatetime)
                                    {
                                        OutDatetime = OutDatetime.AddDays(1);
                                    }
                                    PunchRecords = PunchRecords.Remove(0, PunchRecords.IndexOf(InTime + "(in)") + (InTime + "(in)").Length);
                                    PunchRecords = PunchRecords.Remove(0, PunchRecords.IndexOf(OutTime + "(out)") + (OutTime + "(out)").Length);

                                    lstDate.Add(InDatetime);
                                    lstDate.Add(OutDatetime);
                                    // Moving nextStart past this out stops an in that is already
                                    // paired from being matched again.
                                    nextStart = i + 1;
                                    break;
                                }
                            }
                        }
                    }

                    // lstDate holds in and out times alternately, so each odd index closes one
                    // pair.
                    for (int i = 1; i < lstDate.Count; i = i + 2)
                    {
                        lnWorkDuration = lnWorkDuration + CommonFunction.DateDiff(DateInterval.Minute, lstDate[i - 1], lstDate[i]);
                    }
                }

                DataRow dr2;
                // A category flexi shift takes precedence and is also written onto the log;
                // otherwise the log's own shift id is used.
                if (App_Category_FlexiShiftId > 0)
                {
                    dr2 = Global_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                    objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;
                }
                else
                {
                    dr2 = Global_FlexibleShiftDetails.Select("ShiftId=" + objAttendanceLogs.ShiftId).FirstOrDefault();
                }
                // With no matching flexible shift row, duration, overtime and in/out times are not
                // set.
                if (dr2 != null)
                {

                    // The shortfall against FlexiShiftDuration becomes EarlyBy, and a shortfall
                    // below the early-going grace is cleared. Example: 480 expected with 15 grace;
                    // 470 worked gives 10, which is cleared to 0, while 450 worked gives 30.
                    double lateBy = Convert.ToInt16(dr2["FlexiShiftDuration"]) - lnWorkDuration;
                    if (lateBy < 0 || lateBy < App_Category_GracetimeForEarlyGoing)
                    {
                        lateBy = 0;
                    }
                    double lnOTHours = 0;
                    // Overtime is computed only under this OT formula, as the minutes beyond the
                    // shift duration, e.g. 540 worked on 480 gives 60.
                    if (lnWorkDuration > 0 && App_Category_OTFormula == "TotalDuration-ShiftDuration(Flexi Shift Only)")
                    {
                        lnOTHours = lnWorkDuration - Convert.ToInt16(dr2["FlexiShiftDuration"]);
                        if (lnOTHours < 0)
                        {
                            lnOTHours = 0;
                        }
                    }
                    // When there is overtime, Duration is capped at the shift duration so the
                    // extra minutes appear only in OverTime.
                    objAttendanceLogs.Duration = lnOTHours > 0 ? Convert.ToInt16(dr2["FlexiShiftDuration"]) : Convert.ToInt16(lnWorkDuration); ;

                    objAttendanceLogs.OverTimeE = Convert.ToInt16(lnOTHours);
                    objAttendanceLogs.OverTime = Convert.ToInt16(lnOTHours);
                    // Lateness fields are zeroed and the shortfall is reported only through
                    // EarlyBy.
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.LateByAdjustment = 0;
                    objAttendanceLogs.LateComEarlygoingAdjustment = 0;
                    objAttendanceLogs.EarlyBy = Convert.ToInt16(lateBy);

                    foreach (DataRow dr in objAttCalculationPunchForFlexishift.Rows)
                    {
                        // InTime defaults to "00:00" with device 3; the first row whose direction
                        // is in or blank supplies the real time and device.
                        objAttendanceLogs.InTime = "00:00";
                        objAttendanceLogs.InDeviceId = 3;
                        if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                        {
                            objAttendanceLogs.InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.InDeviceId = Convert.ToInt16(dr["DeviceId"]);
                            break;
                        }
                    }

                    objAttendanceLogs.OutTime = "00:00";
                    objAttendanceLogs.OutDeviceId = 3;
                    // OutTime takes the last out row; it stays "00:00" with device 3 if there is
                    // none.
                    foreach (DataRow dr in objAttCalculationPunchForFlexishift.Rows)
                    {
                        if (dr["AttDirection"].ToString() == "out")
                        {
                            objAttendanceLogs.OutTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt16(dr["DeviceId"]);
                        }
                    }
                    int shiftBreakDuration = Convert.ToInt16(dr2["FlexiShiftBreakDuration"]);
                    // Break minutes are subtracted only for full days when the category deducts
                    // breaks, after the overtime cap, e.g. 480 - 60 = 420.
                    if (App_Shift_IsPartialDay == false && App_Category_IsDeductBreakHourFromWorkDuration)
                    {
                        objAttendanceLogs.Duration = objAttendanceLogs.Duration - shiftBreakDuration;
                    }
                }
            }
        }
    }
}
