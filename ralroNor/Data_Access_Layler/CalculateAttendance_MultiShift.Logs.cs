// The two members CalculateAttendanceByEmployeeId calls that no first-commit piece defines: per-shift in/out times, and the MultiShiftAttendanceLogs row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift
    {
        /// <summary>
        /// Fills the per-slot in/out, late, early and duration fields from the punch view. Slots
        /// with no matched punch are left as they were.
        /// </summary>
        private void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(MultiShiftAttendanceLogs objAttBel)
        {
            int[] shiftIds = { App_Shift_MultiShiftId1, App_Shift_MultiShiftId2, App_Shift_MultiShiftId3, App_Shift_MultiShiftId4, App_Shift_MultiShiftId5, App_Shift_MultiShiftId6, App_Shift_MultiShiftId7, App_Shift_MultiShiftId8, App_Shift_MultiShiftId9 };
            DateTime[] beginTimes = { App_Shift_MultiShiftBeginTime1, App_Shift_MultiShiftBeginTime2, App_Shift_MultiShiftBeginTime3, App_Shift_MultiShiftBeginTime4, App_Shift_MultiShiftBeginTime5, App_Shift_MultiShiftBeginTime6, App_Shift_MultiShiftBeginTime7, App_Shift_MultiShiftBeginTime8, App_Shift_MultiShiftBeginTime9 };
            DateTime[] endTimes = { App_Shift_MultiShiftEndTime1, App_Shift_MultiShiftEndTime2, App_Shift_MultiShiftEndTime3, App_Shift_MultiShiftEndTime4, App_Shift_MultiShiftEndTime5, App_Shift_MultiShiftEndTime6, App_Shift_MultiShiftEndTime7, App_Shift_MultiShiftEndTime8, App_Shift_MultiShiftEndTime9 };
            int[] punchBeginDurations = { App_MultiShift_PunchBeginDuration1, App_MultiShift_PunchBeginDuration2, App_MultiShift_PunchBeginDuration3, App_MultiShift_PunchBeginDuration4, App_MultiShift_PunchBeginDuration5, App_MultiShift_PunchBeginDuration6, App_MultiShift_PunchBeginDuration7, App_MultiShift_PunchBeginDuration8, App_MultiShift_PunchBeginDuration9 };
            int[] punchEndDurations = { App_MultiShift_PunchEndDuration1, App_MultiShift_PunchEndDuration2, App_MultiShift_PunchEndDuration3, App_MultiShift_PunchEndDuration4, App_MultiShift_PunchEndDuration5, App_MultiShift_PunchEndDuration6, App_MultiShift_PunchEndDuration7, App_MultiShift_PunchEndDuration8, App_MultiShift_PunchEndDuration9 };
            bool[] isGraceTimes = { App_MultiShift_IsGraceTimeApplicable1, App_MultiShift_IsGraceTimeApplicable2, App_MultiShift_IsGraceTimeApplicable3, App_MultiShift_IsGraceTimeApplicable4, App_MultiShift_IsGraceTimeApplicable5, App_MultiShift_IsGraceTimeApplicable6, App_MultiShift_IsGraceTimeApplicable7, App_MultiShift_IsGraceTimeApplicable8, App_MultiShift_IsGraceTimeApplicable9 };
            int[] graceTimes = { App_MultiShift_GraceTime1, App_MultiShift_GraceTime2, App_MultiShift_GraceTime3, App_MultiShift_GraceTime4, App_MultiShift_GraceTime5, App_MultiShift_GraceTime6, App_MultiShift_GraceTime7, App_MultiShift_GraceTime8, App_MultiShift_GraceTime9 };

            List<DataRowView>[] shiftPunches = new List<DataRowView>[9];
            for (int i = 0; i < 9; i++)
            {
                shiftPunches[i] = new List<DataRowView>();
                // An end at or before the begin time means the shift runs past midnight, so
                // 22:00–06:00 ends at 06:00 the next day. Equal times give a 24-hour shift. Only
                // this local array is changed.
                if (endTimes[i] <= beginTimes[i])
                {
                    endTimes[i] = endTimes[i].AddDays(1);
                }
            }

            foreach (DataRowView row in objAttCalculationPunchDataView)
            {
                DateTime logDate = Convert.ToDateTime(row["LogDate"]);
                int slot = -1;
                double nearest = double.MaxValue;
                for (int i = 0; i < 9; i++)
                {
                    // Slots whose id is 3 or below never receive punches. A punch qualifies only
                    // from begin minus PunchBeginDuration to end plus PunchEndDuration, with both
                    // ends included.
                    if (shiftIds[i] <= 3 || logDate < beginTimes[i].AddMinutes(-punchBeginDurations[i]) || logDate > endTimes[i].AddMinutes(punchEndDurations[i]))
                    {
                        continue;
                    }
                    // Distance is the minutes before begin, zero inside the shift, or the minutes
                    // after end. The strict < lets the lower slot win a tie. With slots
                    // 09:00–13:00 and 14:00–18:00, a 13:40 punch scores 40 and 20 and goes to the
                    // second slot.
                    double distance = logDate < beginTimes[i] ? (beginTimes[i] - logDate).TotalMinutes : Math.Max(0, (logDate - endTimes[i]).TotalMinutes);
                    if (distance < nearest)
                    {
                        nearest = distance;
                        slot = i;
                    }
                }
                if (slot >= 0)
                {
                    shiftPunches[slot].Add(row);
                }
            }

            for (int i = 0; i < 9; i++)
            {
                List<DataRowView> punches = shiftPunches[i];
                if (punches.Count == 0)
                {
                    continue;
                }
                // The field name is built from the 1-based slot number. GetField returns null for
                // a name that does not exist, so a renamed field throws a NullReferenceException
                // here.
                Action<string, object> set = (name, value) => typeof(MultiShiftAttendanceLogs).GetField(string.Format(name, i + 1)).SetValue(objAttBel, value);
                set("MultiShift{0}PunchRecords", string.Concat(punches.Select(r => Convert.ToDateTime(r["LogDate"]).ToString("HH:mm") + "(" + r["AttDirection"] + "),")));

                int first = punches.FindIndex(r => r["AttDirection"].ToString().Trim() != "out");
                // When IsConsiderFirstAndLastPunch is set, the final punch is the out punch
                // whatever its direction. Otherwise the out punch is the last one not marked "in".
                int last = punches.FindLastIndex(r => App_Category_IsConsiderFirstAndLastPunch || r["AttDirection"].ToString().Trim() != "in");
                if (first < 0)
                {
                    objAttBel.MissedInPunch = true;
                    continue;
                }
                DateTime inTime = Convert.ToDateTime(punches[first]["LogDate"]);
                // Lateness is truncated to whole minutes and is never negative. Inside the grace
                // time it becomes 0, but past it the full figure is kept. With grace 10 and begin
                // 09:00, an in punch at 09:12 gives 12 and one at 09:08 gives 0.
                int lateBy = Math.Max(0, (int)(inTime - beginTimes[i]).TotalMinutes);
                set("MultiShiftId{0}InTime", inTime.ToString("HH:mm"));
                set("MultiShiftId{0}InDeviceId", Convert.ToInt32(punches[first]["DeviceId"]));
                set("MultiShiftId{0}LateBy", lateBy <= (isGraceTimes[i] ? graceTimes[i] : App_Category_GraceTimeForLateComing) ? 0 : lateBy);

                DateTime outTime;
                // A synthesized out time keeps device 4 and the "(SE)" suffix. Only a real later
                // punch clears them.
                int outDeviceId = 4;
                string systemEntry = "(SE)";
                // A lone punch, or a last punch at or before the in punch, is handled by the
                // single-punch setting.
                if (last > first)
                {
                    outTime = Convert.ToDateTime(punches[last]["LogDate"]);
                    outDeviceId = Convert.ToInt32(punches[last]["DeviceId"]);
                    systemEntry = "";
                }
                else if (App_Category_ForSinglePunch == "In punch + 1 mins")
                {
                    outTime = inTime.AddMinutes(1);
                }
                else if (App_Category_ForSinglePunch == "Shift End Time")
                {
                    outTime = endTimes[i];
                }
                else
                {
                    // The missed flags are shared by all slots and are only set here, never
                    // cleared. The slot keeps its in fields but gets no out fields.
                    objAttBel.MissedOutPunch = true;
                    continue;
                }
                int earlyBy = Math.Max(0, (int)(endTimes[i] - outTime).TotalMinutes);
                set("MultiShiftId{0}OutTime", outTime.ToString("HH:mm") + systemEntry);
                set("MultiShiftId{0}OutDeviceId", outDeviceId);
                set("MultiShiftId{0}Duration", Math.Max(0, (int)(outTime - inTime).TotalMinutes));
                set("MultiShiftId{0}EarlyBy", earlyBy <= App_Category_GracetimeForEarlyGoing ? 0 : earlyBy);
            }
        }

        private void AddEditEmployeeMultiAttendanceLogs(MultiShiftAttendanceLogs objAttBel)
        {
            // Cached rows are matched on AttendanceDate alone, while the database commands also
            // filter on EmployeeId, so the cache should hold rows of one employee only.
            DataRow row = Local_AttendanceLogsDetails.Select("AttendanceDate='" + objAttBel.AttendanceDate + "'").FirstOrDefault();
            bool isNew = row == null;
            if (isNew)
            {
                row = Local_AttendanceLogsDetails.NewRow();
            }

            Hashtable objHashtable = new Hashtable();
            foreach (FieldInfo field in typeof(MultiShiftAttendanceLogs).GetFields())
            {
                // The id field is never written to the row or to the command.
                if (field.Name == "MultiShiftAttendanceLogsId")
                {
                    continue;
                }
                object value = field.GetValue(objAttBel) ?? "";
                if (value is bool)
                {
                    // Booleans are stored as 1/0 and nulls as empty strings, in both the row and
                    // the command.
                    value = (bool)value ? 1 : 0;
                }
                row[field.Name] = value;
                objHashtable.Add(field.Name, Convert.ToString(value));
            }

            string filterExpression = "EmployeeId=" + objAttBel.EmployeeId + " and AttendanceDate=#" + objAttBel.AttendanceDate + "#";
            if (isNew)
            {
                // Any stored row for this employee and date is deleted first, so the insert cannot
                // leave two.
                eTime_ExecuteNonQuery("Delete from MultiShiftAttendanceLogs where " + filterExpression);
                eTime_ExecuteNonQuery(generateInsertCommand("MultiShiftAttendanceLogs", objHashtable));
                // The cache row is added only after both commands return, so a command that throws
                // leaves the cache without it.
                Local_AttendanceLogsDetails.Rows.Add(row);
            }
            else
            {
                eTime_ExecuteNonQuery(generateUpdateCommand("MultiShiftAttendanceLogs", objHashtable, filterExpression));
            }
        }
    }
}
