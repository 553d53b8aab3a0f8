/*
 * Manages the ShiftGroups table in the same pattern as HolidayGroupManagement. Saves and deletes
 * first call AttendanceLogManagement.UpdateAttendanceEntryForMasterChanges. Saves then validate
 * and write through the inherited insert or update builders. Deletes are refused while employees
 * refer to the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Collections;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class ShiftGroupManagement : DatabaseGlobal
    {

        /// <summary>
        /// The attendance update is made before validation, so it also happens when the save is
        /// rejected. An id above zero updates the rows matched by FilterExpression; otherwise the
        /// row is inserted. The id entry is removed only after validation, because validation reads
        /// it.
        /// </summary>
        public string AddorEditShiftGroup(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string txt = validateShiftGroup(objHashtable);
            string SQL = "";
            if (txt == "")
            {
                if (Convert.ToInt32(objHashtable["ShiftGroupId"]) > 0)
                {
                    objHashtable.Remove("ShiftGroupId");
                    SQL = generateUpdateCommand("ShiftGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(SQL);
                    return "ShiftGroup Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("ShiftGroupId");
                    SQL = generateInsertCommand("ShiftGroups", objHashtable);
                    eTime_ExecuteNonQuery(SQL);
                    return "ShiftGroup Added Successfully.";
                }
            }
            else
            {
                return txt;
            }
        }
        /// <summary>
        /// Returns the first failing rule's message, or an empty string when all pass. The group
        /// code must not be used by a row with another id, and the name must be non-blank and at
        /// most 50 characters after trimming.
        /// </summary>
        public string validateShiftGroup(Hashtable objHashtable)
        {
            if (objHashtable["ShiftGroupCode"].ToString().Trim() == "")
            {
                return "Please enter the Shift Group Code.";
            }
            else if (objHashtable["ShiftGroupName"].ToString().Trim() == "")
            {
                return "Please enter the Shift Group Name.";
            }
            else if (objHashtable["ShiftGroupName"].ToString().Trim().Length > 50)
            {
                return "Please enter the ShiftGroup Name with less than 50 character.";
            }
            else
            {
                string SQL = "SELECT Count(*) from ShiftGroups where ShiftGroupCode='" + EscapeSql(objHashtable["ShiftGroupCode"]) + "' and ShiftGroupId<>" + objHashtable["ShiftGroupId"].ToString();
                int i = Convert.ToInt32(eTime_ExecuteScalar(SQL));
                if (i > 0)
                {
                    return "ShiftGroup Name is already exists";
                }
                return "";
            }
        }
        /// <summary>
        /// Counts all Employees rows in this group, with no RecordStatus filter, and deletes the
        /// group only when there are none.
        /// </summary>
        public string DeleteShiftGroup(int ShiftGroupId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string SQL = "SELECT Count(*) from Employees where ShiftGroupId=" + ShiftGroupId.ToString();
            string SQL1 = "Delete from ShiftGroups where ShiftGroupId=" + ShiftGroupId.ToString();
            int i = 0;

            i = Convert.ToInt32(eTime_ExecuteScalar(SQL));
            if (i > 0)
            {
                return "Employees exists in this ShiftGroup, You can not delete";
            }
            eTime_ExecuteNonQuery(SQL1);
            return "ShiftGroup Deleted Successfully.";
        }
        /// <summary>
        /// The id must match a row, since the result of Read is not tested. ShiftIds is returned as
        /// the stored text, with no parsing.
        /// </summary>
        public ShiftGroup GetShiftGroupDetails(int ShiftGroupId)
        {
            ShiftGroup objShiftGroup = new ShiftGroup();
            string SQL = "select * from ShiftGroups where ShiftGroupId=" + ShiftGroupId.ToString();
            OleDbDataReader objDR = eTime_ExecuteReader(SQL);
            objDR.Read();
            objShiftGroup.ShiftGroupCode = objDR["ShiftGroupCode"].ToString();
            objShiftGroup.ShiftGroupName = objDR["ShiftGroupName"].ToString();
            objShiftGroup.Description = objDR["Description"].ToString();
            objShiftGroup.ShiftIds = objDR["ShiftIds"].ToString();
          
            objDR.Close();
            return objShiftGroup;
        }

        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
