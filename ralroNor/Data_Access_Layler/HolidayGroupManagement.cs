/*
 * Manages the HolidayGroups table. Both saving and deleting first call
 * AttendanceLogManagement.UpdateAttendanceEntryForMasterChanges and only then validate. A save
 * then writes through the inherited insert or update builders. A delete is refused while any
 * Holidays row refers to the group.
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
    public class HolidayGroupManagement : DatabaseGlobal
    {

        /// <summary>
        /// UpdateAttendanceEntryForMasterChanges runs before validation, so it is called even when
        /// the save is then rejected. An id above zero updates the rows matched by
        /// FilterExpression; otherwise a new row is inserted. In both cases the id entry is removed
        /// first so it is not written as a column.
        /// </summary>
        public string AddorEditHolidayGroup(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string txt = validateHolidayGroup(objHashtable);
            string SQL = "";
            if (txt == "")
            {
                if (Convert.ToInt32(objHashtable["HolidayGroupId"]) > 0)
                {
                    objHashtable.Remove("HolidayGroupId");
                    SQL = generateUpdateCommand("HolidayGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(SQL);
                    return "HolidayGroup Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("HolidayGroupId");
                    SQL = generateInsertCommand("HolidayGroups", objHashtable);
                    eTime_ExecuteNonQuery(SQL);
                    return "HolidayGroup Added Successfully.";
                }
            }
            else
            {
                return txt;
            }
        }
        /// <summary>
        /// Returns the first failing rule's message, or an empty string when all pass. Uniqueness
        /// is tested on HolidayGroupCode against rows with another id, so a new group (id 0)
        /// clashes with any group that has the same code. The code, name and id keys must all be
        /// present.
        /// </summary>
        public string validateHolidayGroup(Hashtable objHashtable)
        {
            if (objHashtable["HolidayGroupCode"].ToString().Trim() == "")
            {
                return "Please enter the Holiday Group Code.";
            }
            else if (objHashtable["HolidayGroupName"].ToString().Trim() == "")
            {
                return "Please enter the Holiday Group Name.";
            }
            else if (objHashtable["HolidayGroupName"].ToString().Trim().Length > 50)
            {
                return "Please enter the HolidayGroup Name with less than 50 character.";
            }
            else
            {
                string SQL = "SELECT Count(*) from HolidayGroups where HolidayGroupCode='" + EscapeSql(objHashtable["HolidayGroupCode"]) + "' and HolidayGroupId<>" + objHashtable["HolidayGroupId"].ToString();
                int i = Convert.ToInt32(eTime_ExecuteScalar(SQL));
                if (i > 0)
                {
                    return "HolidayGroup Name is already exists";
                }
                return "";
            }
        }
        /// <summary>
        /// Counts holidays in the group and deletes the group row only when the count is 0.
        /// Otherwise it returns the refusal text and leaves the table as it was.
        /// </summary>
        public string DeleteHolidayGroup(int HolidayGroupId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string SQL = "SELECT Count(*) from Holidays where HolidayGroupId=" + HolidayGroupId.ToString();
            string SQL1 = "Delete from HolidayGroups where HolidayGroupId=" + HolidayGroupId.ToString();
            int i = 0;

            i = Convert.ToInt32(eTime_ExecuteScalar(SQL));
            if (i > 0)
            {
                return "Holidays exists in this HolidayGroup, You can not delete";
            }
            eTime_ExecuteNonQuery(SQL1);
            return "HolidayGroup Deleted Successfully.";
        }
        /// <summary>
        /// The id must match a row, because the result of Read is not tested before the columns are
        /// read.
        /// </summary>
        public HolidayGroup GetHolidayGroupDetails(int HolidayGroupId)
        {
            HolidayGroup objHolidayGroup = new HolidayGroup();
            string SQL = "select * from HolidayGroups where HolidayGroupId=" + HolidayGroupId.ToString();
            OleDbDataReader objDR = eTime_ExecuteReader(SQL);
            objDR.Read();
            objHolidayGroup.HolidayGroupCode = objDR["HolidayGroupCode"].ToString();
            objHolidayGroup.HolidayGroupName = objDR["HolidayGroupName"].ToString();
            objHolidayGroup.Description = objDR["Description"].ToString();
            objDR.Close();
            return objHolidayGroup;
        }

        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
