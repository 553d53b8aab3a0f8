/*
 * Records and removes employee special entries, which are date ranges with a begin and an end
 * time, and mirrors them as in and out punches in DeviceLogs under DeviceId 2.
 * AssignEmployeeSpecialEntry takes the entry as a Hashtable using the same names as the columns in
 * its queries. It refreshes the attendance range and refuses locked periods. It then replaces any
 * entry with the same range and the same begin or end time, inserts the new one, and writes an in
 * and out punch per day when approved. DeleteEmployeeSpecialEntry clears those per-day punches and
 * then removes the entry row. Two read helpers load one entry, or just its remarks, by id.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class EmployeeSpecialEntryManagement : DatabaseGlobal
    {
        //EmployeeSpecialEntry
        public string AssignEmployeeSpecialEntry(System.Collections.Hashtable objHashtable, string FilterExpression)
        {
            // The attendance range is refreshed before the lock check, so the refresh still
            // happens when the method returns the lock message.
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();

            objAttendanceLogManagement.UpdateAttendanceEntryDateRange(objHashtable["EmployeeId"].ToString() 
                , objHashtable["SpecialEntryDate"].ToString(), objHashtable["ToDate"].ToString());

            AttMonthManagement objAttMonthManagement = new AttMonthManagement();
            bool attlocked = objAttMonthManagement.IsAttendanceLocked(objHashtable["SpecialEntryDate"].ToString()
               , objHashtable["ToDate"].ToString());

            // A non-empty return is the message to show; an empty string means the entry was
            // saved.
            if (attlocked)
                return "Attendance has been locked for the given date range.";
                        
            string strQry = "";
            // The two deletes clear an earlier entry for the same employee and exact date range
            // that shares either the begin time or the end time. Saving an edited entry therefore
            // replaces it instead of adding a second one.
            strQry = "Delete from EmployeeSpecialEntries where SpecialEntryDate=#" + objHashtable["SpecialEntryDate"].ToString() + "# and " +
                "ToDate=#" + objHashtable["ToDate"].ToString() + "# and " +
                "BeginTime='" + objHashtable["BeginTime"].ToString() + "' and EmployeeId=" + objHashtable["EmployeeId"].ToString();
            eTime_ExecuteNonQuery(strQry);
            strQry = "Delete from EmployeeSpecialEntries where SpecialEntryDate=#" + objHashtable["SpecialEntryDate"].ToString() + "# and " +
                "ToDate=#" + objHashtable["ToDate"].ToString() + "# and " +
                "EndTime='" + objHashtable["EndTime"].ToString() + "' and EmployeeId=" + objHashtable["EmployeeId"].ToString();
            eTime_ExecuteNonQuery(strQry);

            // The Hashtable is inserted as it stands. The OutDoorType default below is applied
            // afterwards, so it shapes only the punch branch, not the stored row, but it does
            // change the caller's Hashtable.
            strQry = generateInsertCommand("EmployeeSpecialEntries", objHashtable);
            eTime_ExecuteNonQuery(strQry);
            #region adding in devicelogs

            //Selecting the employeeCode in the device;
            string strSql = "SELECT EmployeeCodeInDevice from Employees where EmployeeId=" + objHashtable["EmployeeId"].ToString();
            
            // DeviceLogs rows are matched by a UserId holding the employee's EmployeeCodeInDevice,
            // so that code is looked up once before the loop.
            string userID = eTime_ExecuteScalar(strSql).ToString();
            if (objHashtable["OutDoorType"] == null || objHashtable["OutDoorType"].ToString().Trim() == "") objHashtable["OutDoorType"] = "Official";
            // Out of Station entries get no punches; every other type gets them, including a blank
            // type treated as Official.
            if (objHashtable["OutDoorType"].ToString() != "Out of Station")
            {
                // Walks each day from SpecialEntryDate to ToDate inclusive. For example, the 3rd
                // to the 5th gives three days, six deletes and, if approved, six inserts.
                for (DateTime attDate = Convert.ToDateTime(objHashtable["SpecialEntryDate"]), todate = Convert.ToDateTime(objHashtable["ToDate"]);
                    attDate <= todate; attDate = attDate.AddDays(1))
                {

                    // Each punch time is the day's date followed by the entry's time text, and the
                    // deletes below match it exactly.
                    string inDate = attDate.ToString("yyyy-MM-dd") + " " + objHashtable["BeginTime"].ToString();
                    string outDate = attDate.ToString("yyyy-MM-dd") + " " + objHashtable["EndTime"].ToString();

                    // Punches already at those exact times for this device code under DeviceId 2
                    // are removed first. An unapproved entry therefore leaves the day without
                    // these punches, and an approved one does not duplicate them.
                    strQry = "Delete from DeviceLogs where LogDate = #" + inDate + "#  and  UserId='" + userID + "' and DeviceId=2";
                    eTime_ExecuteNonQuery(strQry);

                    strQry = "Delete from DeviceLogs where LogDate = #" + outDate + "#  and  UserId='" + userID + "' and DeviceId=2";
                    eTime_ExecuteNonQuery(strQry);

                    // Punches are written only when IsApproved reads exactly 1 as text.
                    if (objHashtable["IsApproved"].ToString() == "1")
                    {
                        string commandString = string.Empty;
                        // The in punch gets today's date as DownloadDate plus the entry's Duration
                        // and Remarks, with quotes in Remarks doubled; the out punch below differs
                        // only in time and direction.
                        commandString = "insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,AttDirection,Direction,Duration,Remarks) values(#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,'2','" + userID + "',#" + inDate + "#,'in','in','" + objHashtable["Duration"].ToString() + "','" + objHashtable["Remarks"].ToString().Replace("'", "''") + "')";

                        eTime_ExecuteNonQuery(commandString);

                        commandString = "insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,AttDirection,Direction,Duration,Remarks) values(#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,'2','" + userID + "',#" + outDate + "#,'out','out','" + objHashtable["Duration"].ToString() + "','" + objHashtable["Remarks"].ToString().Replace("'", "''") + "')";

                        eTime_ExecuteNonQuery(commandString);
                    }
                }
            }
            #endregion adding in devicelogs
            return "";
        }
        //EmployeeSpecialEntry
        public string DeleteEmployeeSpecialEntry(long SpecialEntryId, string SpecialEntryDate, string ToDate, string BeginTime, string EndTime, string EmployeeCodeInDevice)
        {
            string strQry = "";
            // Both dates are parsed before any database call, so an unparseable date throws before
            // attendance or logs are touched.
            DateTime sedate = Convert.ToDateTime(SpecialEntryDate);
            DateTime todate = Convert.ToDateTime(ToDate);
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // Attendance is refreshed by device code, and the lock check can still stop the delete
            // afterwards.
            objAttendanceLogManagement.UpdateAttendanceEntryDateRangeByEmployeeCodeInDevice(EmployeeCodeInDevice
                , SpecialEntryDate, ToDate);

            AttMonthManagement objAttMonthManagement = new AttMonthManagement();
            bool attlocked = objAttMonthManagement.IsAttendanceLocked(SpecialEntryDate, ToDate);
            if (attlocked) return "Attendance has been locked for the given date range.";

            // Removes the same per-day in and out punches that AssignEmployeeSpecialEntry writes,
            // whatever the OutDoorType or approval state. The entry row is deleted only after the
            // punches.
            while (sedate <= todate)
            {
                string inDate = sedate.ToString("yyyy-MM-dd") + " " + BeginTime;
                string outDate = sedate.ToString("yyyy-MM-dd") + " " + EndTime;
                strQry = "Delete from DeviceLogs where LogDate = #" + inDate + "#  and  UserId='" + EmployeeCodeInDevice + "' and DeviceId=2";
                eTime_ExecuteNonQuery(strQry);

                strQry = "Delete from DeviceLogs where LogDate = #" + outDate + "#  and  UserId='" + EmployeeCodeInDevice + "' and DeviceId=2";
                eTime_ExecuteNonQuery(strQry);

                sedate = sedate.AddDays(1);
            }
            strQry = "Delete from EmployeeSpecialEntries where EmployeeSpecialEntryId=" + SpecialEntryId.ToString();
            eTime_ExecuteNonQuery(strQry);
            return "";
        }

        /// <summary>
        /// Loads one entry together with its employee's name and codes.
        /// </summary>
        public EmployeeSpecialEntry GetEmployeeSpecialEntryDetails(long EmployeeSpecialEntryId)
        {
            EmployeeSpecialEntry objEmployeeSpecialEntry = new EmployeeSpecialEntry();
            string strQry = "SELECT EmployeeSpecialEntryId,EmployeeSpecialEntries.EmployeeId, Duration, SpecialEntryDate,ToDate,ManagerRemarks, BeginTime, EndTime,OutDoorType,ApplicableSession, IsApproved, ApprovedBy, EmployeeSpecialEntries.LastModifiedBy,EmployeeSpecialEntries.Remarks, EmployeeName, EmployeeCode,EmployeeCodeInDevice " +
            "FROM EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId where EmployeeSpecialEntryId=" + EmployeeSpecialEntryId.ToString();
            System.Data.OleDb.OleDbDataReader dr = eTime_ExecuteReader(strQry);
            dr.Read();
            objEmployeeSpecialEntry.EmployeeId = Convert.ToInt32(dr["EmployeeId"].ToString());
            objEmployeeSpecialEntry.Duration = Convert.ToInt32(dr["Duration"].ToString());
            objEmployeeSpecialEntry.IsApproved = Convert.ToInt32(dr["IsApproved"]);
            objEmployeeSpecialEntry.SpecialEntryDate = dr["SpecialEntryDate"].ToString();
            objEmployeeSpecialEntry.ToDate = dr["ToDate"].ToString();
            objEmployeeSpecialEntry.BeginTime = dr["BeginTime"].ToString();
            objEmployeeSpecialEntry.EndTime = dr["EndTime"].ToString();
            objEmployeeSpecialEntry.ApprovedBy=dr["ApprovedBy"].ToString();
            objEmployeeSpecialEntry.Remarks=dr["Remarks"].ToString();
            objEmployeeSpecialEntry.LastModifiedBy=dr["LastModifiedBy"].ToString();
            objEmployeeSpecialEntry.EmployeeCode = dr["EmployeeCode"].ToString();
            objEmployeeSpecialEntry.EmployeeCodeInDevice = dr["EmployeeCodeInDevice"].ToString();
            objEmployeeSpecialEntry.EmployeeName = dr["EmployeeName"].ToString();
            // A null ApplicableSession reads as All. A null OutDoorType reads as Official, the
            // same default the assign method applies, and a null ManagerRemarks reads as empty.
            objEmployeeSpecialEntry.ApplicableSession = dr["ApplicableSession"] == DBNull.Value ? "All" : dr["ApplicableSession"].ToString();
            objEmployeeSpecialEntry.ApplicableSession = dr["ApplicableSession"] == DBNull.Value ? "All" : dr["ApplicableSession"].ToString();
            objEmployeeSpecialEntry.OutDoorType = dr["OutDoorType"] == DBNull.Value ? "Official" : dr["OutDoorType"].ToString();
            objEmployeeSpecialEntry.ManagerRemarks = dr["ManagerRemarks"] == DBNull.Value ? "" : dr["ManagerRemarks"].ToString();
            dr.Close();
            return objEmployeeSpecialEntry;
        }

        /// <summary>
        /// Any exception, such as one from a non-numeric id or from the lookup, is swallowed and
        /// the method returns an empty string.
        /// </summary>
        public string getEmployeeRemarksByEmployeeSpecialEntryId(string EmployeeSpecialEntryId)
        {
            string val = "";
            try
            {
                // Convert.ToInt64 forces the id to a number before it goes into the query text.
                string strQry = "SELECT Remarks FROM EmployeeSpecialEntries where EmployeeSpecialEntryId=" + Convert.ToInt64(EmployeeSpecialEntryId).ToString();
                val = eTime_ExecuteScalar(strQry).ToString();
            }
            catch (Exception)
            {
            }
            return val;
        }


    }

}
