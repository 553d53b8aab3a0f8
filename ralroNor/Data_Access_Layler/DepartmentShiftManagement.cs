/*
 * Assigns, deletes and reads shifts given to a department on a date. Assigning first calls
 * AttendanceLogManagement.UpdateAttendanceEntryDateRange with Shiftdate as both the start and the
 * end of the range. It then deletes any existing row for the same department and date before
 * inserting the Hashtable's entries as a new row. As a result, this path leaves at most one row
 * per department per date.
 */
using System;
using System.Collections;
using eTimeMate;
using ralroNor.ClassObj;
using System.Data.OleDb;

namespace ralroNor.Data_Access_Layler
{
    public class DepartmentShiftManagement : DatabaseGlobal
    {
        public void AssignDepartmentShift(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objDAL = new AttendanceLogManagement();
            objDAL.UpdateAttendanceEntryDateRange("", objHashtable["Shiftdate"].ToString(),
               objHashtable["Shiftdate"].ToString());
            string strSql = "";
            // In Access/Jet SQL, # delimits a date literal. Any # in the input is stripped so the
            // value cannot end the literal early.
            strSql = "Delete from DepartmentShifts " +
               "where Shiftdate=#" + objHashtable["Shiftdate"].ToString().Replace("#", "") + "# and DepartmentId=" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();
            eTime_ExecuteNonQuery(strSql);
            // The whole Hashtable, including DepartmentId and Shiftdate, becomes the inserted row.
            strSql = generateInsertCommand("DepartmentShifts", objHashtable);
            eTime_ExecuteNonQuery(strSql);
        }
        public void DeleteDepartmentShift(Int32 DepartmentShiftId)
        {
            string strSql = "";
            // Deletes by row id only, without touching attendance entries.
            strSql = "Delete from DepartmentShifts where DepartmentShiftId=" + DepartmentShiftId.ToString();
            eTime_ExecuteNonQuery(strSql);
        }
        public DepartmentShift GetDepartmentShiftDetails(Int32 DepartmentShiftId)
        {
            DepartmentShift objClass = new DepartmentShift();
            string strSql = "select * from DepartmentShifts where DepartmentShiftId=" + DepartmentShiftId.ToString();
            OleDbDataReader rd = eTime_ExecuteReader(strSql);
            rd.Read();
            // Values are converted through their text form, so a null column reaching
            // Convert.ToInt32 becomes an empty string and fails to parse. ShiftDate and
            // LastModifiedDate are kept as text.
            objClass.ShiftId = Convert.ToInt32(rd["ShiftId"].ToString());
            objClass.DepartmentId = Convert.ToInt32(rd["DepartmentId"].ToString());
            objClass.ShiftDate = rd["Shiftdate"].ToString();  
            objClass.ShiftType = rd["ShiftType"].ToString(); 
            objClass.LastModifiedDate = rd["LastModifiedDate"].ToString();  
            rd.Close();
            return objClass;
        }
    }
}
