/*
 * Keeps each employee's shift assignments as date ranges in EmployeeShift, so that a newly
 * assigned range does not overlap the employee's other ranges. AssignEmployeeShift loops over the
 * selected employees. For each one it refreshes attendance entries for the range, lets
 * CheckEmployeeShift delete, trim, move or split the conflicting rows, and then inserts the new
 * row. The same EmployeeShift object is reused for every employee, with its EmployeeId overwritten
 * each time. CheckEmployeeShift reads the employee and the range from that object, so the id must
 * be set before the overlap check runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class EmployeeShiftManagement : DatabaseGlobal
    {
        //EmployeeShift
        public void AssignEmployeeShift(EmployeeShift objEmployeeShift, string FilterExpression)
        {
            AttendanceLogManagement objAttendanceLogManagement;
            string strQry = "";
            // Each id is a string. Convert.ToInt32 throws on a non-numeric entry, and by then that
            // employee's attendance range has already been refreshed.
            foreach (string EmployeeId in objEmployeeShift.EmployeeIds)
            {
                objAttendanceLogManagement = new AttendanceLogManagement();
                objAttendanceLogManagement.UpdateAttendanceEntryDateRange(EmployeeId, objEmployeeShift.Shiftdate, objEmployeeShift.ToDate);

                // The shared object carries the current employee into CheckEmployeeShift, whose
                // queries take EmployeeId from it rather than from the loop variable.
                objEmployeeShift.EmployeeId = Convert.ToInt32(EmployeeId);

                //Check if already assigned shifts are there,
                //if no modify back dated and forward dated
                CheckEmployeeShift(objEmployeeShift);
                // The insert runs only after the overlap pass, so this employee's other rows that
                // overlapped Shiftdate..ToDate have already been removed, trimmed, moved or split.
                strQry = "Insert into EmployeeShift(ShiftId," +
                "EmployeeId,Shiftdate,ToDate," +
                "ShiftType,LastModifiedBy) values(" + objEmployeeShift.ShiftId + ",'" + EmployeeId +
                "','" + EscapeSql(objEmployeeShift.Shiftdate) + "','" + EscapeSql(objEmployeeShift.ToDate) + "','" + EscapeSql(objEmployeeShift.ShiftType) + "','" +
                EscapeSql(objEmployeeShift.LastModifiedBy) + "')";

                eTime_ExecuteNonQuery(strQry);
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, and doubling each single quote keeps
        /// the value inside its quoted literal; for example, it's becomes it''s.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Makes four passes over the employee's rows against the new range S..E, skipping the row
        /// whose id equals EmployeeShiftId. Example with S = 10 and E = 20: a row 12–18 is deleted,
        /// 1–15 is trimmed to 1–9, 18–25 is moved to start at 21, and 1–30 is split into 1–9 plus a
        /// copy 21–30. The order matters: a row 1–20 is trimmed by the second pass, so the fourth
        /// pass no longer sees it as covering the range.
        /// </summary>
        public void CheckEmployeeShift(EmployeeShift objEmployeeShift)
        {
            // First pass: rows lying wholly inside S..E are deleted.
            string SelectedQry = "select EmployeeShiftId from EmployeeShift where " +
            "Shiftdate>=#" + objEmployeeShift.Shiftdate + "# and ToDate<=#" + objEmployeeShift.ToDate + "# and EmployeeId=" + 
            objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;

            OleDbDataReader dr = eTime_ExecuteReader(SelectedQry);
            while (dr.Read())
            {
                SelectedQry = "Delete From EmployeeShift Where EmployeeShiftId=" + dr["EmployeeShiftId"];
                eTime_ExecuteNonQuery(SelectedQry);
            }
            dr.Close();

            // Second pass: rows that start on or before S and end inside the range get ToDate set
            // to the day before S.
            SelectedQry = "select EmployeeShiftId from EmployeeShift where " +
            "ToDate>=#" + objEmployeeShift.Shiftdate + "# and Shiftdate<=#" + objEmployeeShift.Shiftdate + "# and " + 
             "ToDate<=#" + objEmployeeShift.ToDate + "# and EmployeeId=" + 
            objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            dr = eTime_ExecuteReader(SelectedQry);
            while (dr.Read())
            {
                SelectedQry = "Update EmployeeShift set ToDate='" +
                    Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' Where EmployeeShiftId=" + dr["EmployeeShiftId"]; 
                eTime_ExecuteNonQuery(SelectedQry);

            }
            dr.Close();
            // Third pass: rows starting inside the range all end after E once the first pass has
            // run, so they get Shiftdate moved to the day after E.
            SelectedQry = "select EmployeeShiftId from EmployeeShift where " +
            "Shiftdate>=#" + objEmployeeShift.Shiftdate + "# and Shiftdate<=#" + objEmployeeShift.ToDate + "# and " +
            "EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            dr = eTime_ExecuteReader(SelectedQry);
            while (dr.Read())
            {
                
                SelectedQry = "Update EmployeeShift set Shiftdate='" +
                    Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(+1).ToString("yyyy-MM-dd") + "' Where EmployeeShiftId=" + dr["EmployeeShiftId"];

                eTime_ExecuteNonQuery(SelectedQry);
            }
            dr.Close();

            // Fourth pass: rows spanning the whole range are split. A tail copy keeps the old
            // ShiftId and ShiftType from E+1 to the old ToDate, and the original row is cut to end
            // at S-1.
            SelectedQry = "select EmployeeShiftId,ToDate,ShiftId,ShiftType from EmployeeShift where " +
            "Shiftdate<=#" + objEmployeeShift.Shiftdate + "# and ToDate>=#" + objEmployeeShift.ToDate +
            "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            dr = eTime_ExecuteReader(SelectedQry);
            string ShiftDate="";
            while (dr.Read())
            {
                // The old end date, written as yyyy-MM-dd like the other dates this method writes,
                // becomes the ToDate of the tail copy.
                ShiftDate = Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd");

                SelectedQry = "Insert into EmployeeShift(ShiftId," +
                "EmployeeId,Shiftdate,ToDate," +
                "ShiftType,LastModifiedBy) values('" + dr["ShiftId"] + "','" + objEmployeeShift.EmployeeId +
                "','" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "','" + ShiftDate + "','" + 
                EscapeSql(dr["ShiftType"]) + "','" +
                EscapeSql(objEmployeeShift.LastModifiedBy) + "')";

                eTime_ExecuteNonQuery(SelectedQry);

                SelectedQry = "Update EmployeeShift set ToDate='" +
                    Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") +
                    "' where EmployeeShiftId=" + dr["EmployeeShiftId"]; 
                eTime_ExecuteNonQuery(SelectedQry);
            }
            dr.Close();
        }

        /// <summary>
        /// Attendance entries are refreshed before the row is removed, and the row is physically
        /// deleted rather than flagged.
        /// </summary>
        public void DeleteEmployeeShift(long EmployeeShiftId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strQry = "";
            strQry = "Delete from EmployeeShift where EmployeeShiftId=" + EmployeeShiftId.ToString();
            eTime_ExecuteNonQuery(strQry);
        }

        /// <summary>
        /// Reads one shift joined to its employee for code and name. Because of the inner join, a
        /// shift whose EmployeeId has no Employees row returns no row.
        /// </summary>
        public EmployeeShift GetEmployeeShiftDetails(long EmployeeShiftId)
        {
            EmployeeShift objEmployeeShift = new EmployeeShift();
            string strQry = "SELECT EmployeeShiftId, ShiftId, Shiftdate,ToDate, EmployeeShift.EmployeeId,EmployeeName, EmployeeCode " +
            "FROM EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId where EmployeeShiftId=" + EmployeeShiftId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strQry);
            dr.Read();
            objEmployeeShift.ShiftId = Convert.ToInt32(dr["ShiftId"].ToString());
            objEmployeeShift.EmployeeId =Convert.ToInt32(dr["EmployeeId"].ToString());
            objEmployeeShift.Shiftdate = dr["Shiftdate"].ToString();
            objEmployeeShift.ToDate=dr["ToDate"].ToString();
            objEmployeeShift.EmployeeCode = dr["EmployeeCode"].ToString();
            objEmployeeShift.EmployeeName = dr["EmployeeName"].ToString();

            dr.Close();

            return objEmployeeShift;
        }

        public EmployeeShift GetEmployeeShiftDetailsByEmployeeId(long EmployeeId)
        {
            EmployeeShift objEmployeeShift = new EmployeeShift();
            // Picks the employee's assignment with the latest ShiftDate. If there is none, the
            // returned object keeps its default field values.
            string strQry = "SELECT top 1 * FROM EmployeeShift where EmployeeId=" + EmployeeId+" order by ShiftDate desc";
            OleDbDataReader dr = eTime_ExecuteReader(strQry);
            if (dr.Read())
            {
                objEmployeeShift.ShiftId = Convert.ToInt32(dr["ShiftId"].ToString());
                objEmployeeShift.EmployeeId = Convert.ToInt32(dr["EmployeeId"].ToString());
                objEmployeeShift.Shiftdate = dr["Shiftdate"].ToString();
                objEmployeeShift.ToDate = dr["ToDate"].ToString();

                
            }
            dr.Close();

            return objEmployeeShift;
        }

    }




}
