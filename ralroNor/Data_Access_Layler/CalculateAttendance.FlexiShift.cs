/*
 * Works out a day's attendance for an employee on a flexible shift. It runs only when fixed shifts
 * are off, and only when a category flexi shift or a "Flexible" schedule type applies. It works on
 * the shared punch table objAttCalculationPunchForFlexishift. If the previous day's flexi shift
 * ends the next day, it drops punches that belong to that shift. It then labels the remaining
 * punches in and out, builds the punch-record string and measures the minutes worked. From those
 * minutes and the flexi shift row it derives early going, overtime, duration, in/out times, break
 * deduction and comp-off. All results are written onto the passed AttendanceLogs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Web;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Management;
using eTimeMate;
using ralroNor.ClassObj;



namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// Fills objAttendanceLogs from the punches already loaded into
        /// objAttCalculationPunchForFlexishift and from the App_ settings fields. It returns
        /// nothing; every result is set on the log object, and the App_Shift half-day fields are
        /// reset as a side effect.
        /// </summary>
        private void CalculationforFlexiShift(AttendanceLogs objAttendanceLogs)
        {
            if (!App_MasterSettings_IsFixedShift)
            {
                // Either a flexi shift id on the category or a "Flexible" schedule type on the
                // shift is enough to treat the day as flexible.
                if (App_Category_FlexiShiftId > 0 || App_Shift_ShiftScheduleType == "Flexible")
                {
                    // Resets the outputs so that a day with no usable punches still ends with
                    // in/out at 00:00, device 3 and an empty report string.
                    objAttendanceLogs.ReportPunchRecords = "";
                    double actualHrs = 0;
                    App_Shift_IsMarkHalfDayTime = false;
                    // Sets the half-day marker to midnight of the attendance date while the
                    // half-day flag is cleared.
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00");
                    objAttendanceLogs.InTime = "00:00";
                    objAttendanceLogs.InDeviceId = 3;
                    objAttendanceLogs.OutTime = "00:00";
                    objAttendanceLogs.OutDeviceId = 3;
                    if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                    {
                        // To Check Any Next Day Punch is there bcz of Flexi Shift.
                        DataRow PreAttDtLog = Local_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId + "").FirstOrDefault();
                        // Finds the previous day's log for the same employee. A shift from
                        // yesterday that ends today can own some of today's early punches.
                        if (PreAttDtLog != null)
                        {
                            DataRow FlexiShiftDetails = Global_FlexibleShiftDetails.Select("ShiftId=" + PreAttDtLog["ShiftId"] + "").FirstOrDefault();
                            // A missing or DBNull IsFlexiShiftEndNextDay counts as false, so the
                            // punches are kept as they are.
                            if (FlexiShiftDetails != null && FlexiShiftDetails["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(FlexiShiftDetails["IsFlexiShiftEndNextDay"]))
                            {
                                // Keeps only punches strictly later than one minute past
                                // yesterday's next-day end time on today's date, sorted ascending.
                                // For example, an end time of 06:00 keeps punches from 06:01:00
                                // onward.
                                DataRow[] rows = objAttCalculationPunchForFlexishift.Select("LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + FlexiShiftDetails["FlexiShiftNextDayEndTime"]).AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                                if (rows.Length > 0)
                                {
                                    // CopyToDataTable builds a new sorted table, which replaces
                                    // the shared punch table from here on.
                                    objAttCalculationPunchForFlexishift = rows.CopyToDataTable();
                                }
                                else
                                {
                                    // Every punch today belonged to yesterday's shift, so the
                                    // method stops. The log keeps the 00:00 defaults and no
                                    // duration is computed.
                                    objAttCalculationPunchForFlexishift = new DataTable();
                                    return;
                                }
                            }
                        }

                        DataTable dtLogs = new DataTable();
                        // dtLogs points at the same table as the shared field, so the edits below
                        // change those rows in place; the new DataTable made on the previous line
                        // is discarded.
                        dtLogs = objAttCalculationPunchForFlexishift;

                        // The doubled backslash in the filter text matches the direction value
                        // Alternate In\Out Device.
                        DataRow[] rowDevices = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
                        string strDevices = "";
                        foreach (DataRow drDevice in rowDevices)
                        {
                            strDevices += drDevice["DeviceId"].ToString() + ",";
                        }

                        // The trailing 0 closes the comma list and keeps the IN clause valid when
                        // no device matches. For example, devices 5 and 7 give "5,7,0", and none
                        // gives "0".
                        strDevices += "0";

                        // Only punches from those devices, plus device 0, are relabelled. Rows
                        // from other devices keep the AttDirection they already had.
                        DataRow[] drLogs = dtLogs.Select("DeviceId in(" + strDevices + ")", "LogDate asc", DataViewRowState.CurrentRows);



                        for (int i = 0; i < drLogs.Length; i++)
                        {
                            DataRow dataRow = drLogs[i];
                            dataRow.BeginEdit();

                            // Directions alternate by position in time order. Punches at 09:00,
                            // 13:00, 14:00 and 18:00 become in, out, in, out.
                            if (i % 2 == 0)
                            {
                                dataRow["AttDirection"] = "in";
                                // Tags the matching HH:mm:ss() entry in the report string with its
                                // new direction.
                                objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(dataRow["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(dataRow["LogDate"]).ToString("HH:mm:ss") + "(in)");
                            }
                            else
                            {
                                dataRow["AttDirection"] = "out";
                                objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(dataRow["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(dataRow["LogDate"]).ToString("HH:mm:ss") + "(out)");
                            }
                            dataRow.EndEdit();
                        }
                        objAttCalculationPunchForFlexishift = dtLogs;
                    }




                    if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                    {
                        //To Update Punch Records List in Shift Deatsils
                        string strPunchRecords = "";
                        foreach (DataRow logRow in objAttCalculationPunchForFlexishift.Rows)
                        {
                            // Each entry is HH:mm(direction) followed by a comma, so the list ends
                            // with a trailing comma. An example is "09:00(in),13:00(out),".
                            // Seconds are dropped here.
                            strPunchRecords += Convert.ToDateTime(logRow["LogDate"]).ToString("HH:mm") + "(" + logRow["AttDirection"].ToString().Trim() + "),";
                        }
                        // The same string feeds both report and punch records, and the pairing
                        // loop below parses PunchRecords.
                        objAttendanceLogs.ReportPunchRecords = strPunchRecords;
                        objAttendanceLogs.PunchRecords = strPunchRecords;
                    }


                    DateTime firstInTime;
                    DateTime lastOutTime;
                    firstInTime = DateTime.MinValue;
                    lastOutTime = DateTime.MinValue;
                    if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                    {
                        // Minutes from the first row to the last row in table order. This is the
                        // first-to-last figure, used unless pairing is switched on.
                        actualHrs = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[0]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                        // Get First IN

                        foreach (DataRow rowDetails in objAttCalculationPunchForFlexishift.Rows)
                        {
                            // The first row labelled "in" gives the start time. If no row is
                            // labelled "in", firstInTime stays at MinValue.
                            if (rowDetails["AttDirection"].ToString() == "in")
                            {
                                firstInTime = Convert.ToDateTime(rowDetails["LogDate"]);
                                break;
                            }



                        }
                    }


                    // Get Last OUT
                    if (objAttCalculationPunchForFlexishift.Rows.Count > 1)
                    {
                        // The last row is used as the last out only when there are at least two
                        // rows. A single punch leaves lastOutTime at MinValue.
                        lastOutTime = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]);
                    }


                    // The figure is zeroed when there is no in, fewer than two rows, or the first
                    // in falls after the last row.
                    if (firstInTime.Equals(DateTime.MinValue))
                    {
                        // Handle when first in time is null
                        actualHrs = 0;
                    }
                    else if (lastOutTime.Equals(DateTime.MinValue))
                    {
                        // Handle when last out time is null
                        actualHrs = 0;
                    }
                    else if (firstInTime > lastOutTime)
                    {
                        // Handle when first in time is later than last out time
                        actualHrs = 0;
                    }

                    // Pairing mode replaces the first-to-last figure with the sum of in/out pairs
                    // taken from the punch-record string.
                    if (App_Category_IsConsiderFirstAndLastPunch == false)
                    {
                        actualHrs = 0;
                        List<DateTime> Mutlipunches = new List<DateTime>();
                        string punRecoeds = objAttendanceLogs.PunchRecords;

                        // For each "out" entry, the loop searches back to the nearest "in" entry.
                        // An "out" with no "in" before it is skipped.
                        for (int Pcount = 0; Pcount < punRecoeds.Split(',').Length; Pcount++)
                        {

                            if (punRecoeds.Split(',')[Pcount].ToString().Contains("out"))
                            {

                                for (int PcountIn = Pcount; PcountIn >= 0; PcountIn--)
                                {
                                    if (punRecoeds.Split(',')[PcountIn].ToString().Contains("in"))
                                    {
                                        string strINtime = punRecoeds.Split(',')[PcountIn].ToString().Replace("(in)", "").Replace("(out)", "");
                                        string strOuttime = punRecoeds.Split(',')[Pcount].ToString().Replace("(in)", "").Replace("(out)", "");

                                        // Both times are placed on the attendance date. An out
                                        // that is earlier than its in is moved to the next day, so
                                        // 22:00 in and 02:00 out gives 240 minutes.
                                        DateTime InTime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + strINtime);
                                        DateTime OutTime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + strOuttime);
                                        if (InTime > OutTime)
                                        {
                                            OutTime = OutTime.AddDays(1);
                                        }
                                        // Cuts the string through the used in token and then
                                        // through the used out token, so that pair cannot match
                                        // again.
                                        punRecoeds = punRecoeds.Remove(0, punRecoeds.IndexOf(strINtime + "(in)") + (strINtime + "(in)").Length);
                                        punRecoeds = punRecoeds.Remove(0, punRecoeds.IndexOf(strOuttime + "(out)") + (strOuttime + "(out)").Length);
                                        Mutlipunches.Add(InTime);
                                        Mutlipunches.Add(OutTime);

                                        // Setting the index to -1 restarts the scan from the start
                                        // of the shortened string after the loop increments it.
                                        // For example,
                                        // "09:00(in),13:00(out),14:00(in),18:00(out)," gives the
                                        // pairs 09:00–13:00 and 14:00–18:00.
                                        Pcount = -1;
                                        break;
                                    }
                                }
                            }
                        }
                        // Sums each in/out pair. With the example above, 240 + 240 = 480 minutes.
                        for (int i = 1; i < Mutlipunches.Count; i += 2)
                        {
                            actualHrs += CommonFunction.DateDiff(DateInterval.Minute, Mutlipunches[i - 1], Mutlipunches[i]);
                        }
                    }




                    //Get Selected FlexiShiftDetails
                    DataRow rowFlexiDtls;
                    // A category flexi shift takes priority and is also written as the log's
                    // ShiftId. Otherwise the log's own ShiftId selects the flexi row.
                    if (App_Category_FlexiShiftId > 0)
                    {
                        rowFlexiDtls = Global_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                        objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;
                    }
                    else
                    {
                        rowFlexiDtls = Global_FlexibleShiftDetails.Select("ShiftId=" + objAttendanceLogs.ShiftId).FirstOrDefault();
                    }


                    // Without a matching flexi shift row, duration, overtime and in/out stay at
                    // their defaults and only the comp-off step below runs.
                    if (rowFlexiDtls != null)
                    {
                        double shiftDuration;
                        double overTime;
                        // The shortfall against the flexi duration. A 480-minute shift with 470
                        // worked gives 10.
                        shiftDuration = Convert.ToInt16(rowFlexiDtls["FlexiShiftDuration"]) - actualHrs;

                        //if condition for early going
                        if (shiftDuration < 0 || shiftDuration < App_Category_GracetimeForEarlyGoing)
                        {
                            shiftDuration = 0;
                        }
                        overTime = 0;
                        // Overtime is counted only under this OT formula and when some time was
                        // worked. 540 worked on a 480 shift gives 60.
                        if (actualHrs > 0 && App_Category_OTFormula == "TotalDuration-ShiftDuration(Flexi Shift Only)")
                        {
                            overTime = (actualHrs - Convert.ToInt16(rowFlexiDtls["FlexiShiftDuration"]));

                            if (overTime < 0)
                            {
                                overTime = 0;
                            }
                        }

                        // With overtime, Duration is capped at the shift length and the excess
                        // goes to overtime. Otherwise Duration is the worked minutes.
                        objAttendanceLogs.Duration = overTime > 0 ? Convert.ToInt16(rowFlexiDtls["FlexiShiftDuration"]) : Convert.ToInt16(actualHrs);
                        // OverTimeE keeps the raw overtime. Only OverTime gets the minimum,
                        // maximum and rounding rules below.
                        objAttendanceLogs.OverTimeE = Convert.ToInt16(overTime);
                        objAttendanceLogs.OverTime = Convert.ToInt16(overTime);

                        // Overtime below the category minimum is dropped to 0. A null minimum
                        // leaves it unchanged.
                        if (objAttendanceLogs.OverTime < App_Category_MinOT && App_Category_MinOT != null)
                        {
                            objAttendanceLogs.OverTime = 0;
                        }
                        if (App_Category_IsMaxOT && objAttendanceLogs.OverTime > App_Category_MaxOT)
                        {
                            objAttendanceLogs.OverTime = App_Category_MaxOT;
                        }

                        // Rounds to the nearest hour, with half an hour rounding up. 80 minutes
                        // becomes 60 and 95 becomes 120.
                        if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTime > 0)
                        {
                            int Mints;
                            Mints = objAttendanceLogs.OverTime % 60;

                            if (Mints > 0)
                            {
                                if (Mints < 30) objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - Mints;
                                else objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - Mints);
                            }

                        }



                        // Late values are zeroed because a flexi day has no fixed start. Early
                        // going takes the shortfall computed above.
                        objAttendanceLogs.LateBy = 0;
                        objAttendanceLogs.LateByAdjustment = 0;
                        objAttendanceLogs.LateComEarlygoingAdjustment = 0;
                        objAttendanceLogs.EarlyBy = Convert.ToInt16(shiftDuration);

                        foreach (DataRow rowLog in objAttCalculationPunchForFlexishift.Rows)
                        {
                            // The in time is the first row labelled "in" or left with a blank
                            // direction.
                            if (rowLog["AttDirection"].ToString() == "in" || rowLog["AttDirection"].ToString().Trim() == "")
                            {
                                objAttendanceLogs.InTime = Convert.ToDateTime(rowLog["LogDate"]).ToString("HH:mm:ss");
                                objAttendanceLogs.InDeviceId = Convert.ToInt16(rowLog["DeviceId"]);
                                break;
                            }
                        }
                        if (App_Category_IsConsiderFirstAndLastPunch == false)
                        {
                            // In pairing mode the loop does not break, so OutTime ends as the last
                            // row labelled "out".
                            foreach (DataRow rowLog in objAttCalculationPunchForFlexishift.Rows)
                            {
                                if (rowLog["AttDirection"].ToString() == "out")
                                {
                                    objAttendanceLogs.OutTime = Convert.ToDateTime(rowLog["LogDate"]).ToString("HH:mm:ss");
                                    objAttendanceLogs.OutDeviceId = Convert.ToInt16(rowLog["DeviceId"]);


                                }
                            }
                        }
                        else if (objAttCalculationPunchForFlexishift.Rows.Count > 1)
                        {
                            // Otherwise the out time is the last row, and only when there are at
                            // least two rows.
                            objAttendanceLogs.OutTime = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt16(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["DeviceId"]);
                        }

                        int FlexiShiftBreakDuration = Convert.ToInt16(rowFlexiDtls["FlexiShiftBreakDuration"]);
                        // The break is deducted from Duration only on a day that is not partial
                        // and when the category asks for it. The deduction also applies to a
                        // Duration already capped at the shift length.
                        if (App_Shift_IsPartialDay == false)
                        {
                            if (App_Category_IsDeductBreakHourFromWorkDuration)
                            {
                                objAttendanceLogs.Duration = (objAttendanceLogs.Duration - FlexiShiftBreakDuration);
                            }
                        }
                    }



                    // Comp-off is earned only for time worked on a weekly off, a holiday or a
                    // restricted holiday.
                    if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1)
                    {


                        if (objAttendanceLogs.Duration > 0)
                        {
                            if (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff)
                            {
                                // Thresholds are checked in order. With a no-comp-off limit of 120
                                // and a half limit of 240, 100 minutes gives 0, 200 gives 0.5 and
                                // 300 gives 1. When only the no-comp-off option is on and Duration
                                // is above its limit, CompOff is left unchanged.
                                if (App_Category_IsCalculateNoCompOff && objAttendanceLogs.Duration <= App_Category_CalculateNoCompOffMins)
                                {
                                    objAttendanceLogs.CompOff = 0;
                                    return;
                                }
                                if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration < App_Category_CalculateHalfCompOffMins)
                                {
                                    objAttendanceLogs.CompOff = 0.5;
                                    return;
                                }
                                if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration >= App_Category_CalculateHalfCompOffMins)
                                {
                                    objAttendanceLogs.CompOff = 1;
                                }
                            }
                        }





                    }




                }
            }
        }
    }
}
