/*
 * Keeps the holiday calendar in Holidays and links each holiday to a holiday group. When a group
 * code has no group yet, the group is created from the code. AddorEditHoliday validates, then
 * inserts or updates from a Hashtable of values. ImportHoliday skips validation and replaces any
 * holiday with the same date, company and group. Holidays are deleted softly by renaming them and
 * setting RecordStatus to 0, and validation only compares against rows whose RecordStatus is 1.
 * Each of the three write methods first calls the attendance refresh for master changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class HolidayManagement : DatabaseGlobal
    {
        //Holidays
        public string AddorEditHoliday(System.Collections.Hashtable objHashtable, string FilterExpression)
        {
            // The refresh happens before validation, so it runs even when the holiday is then
            // rejected.
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strQry = "";
            // Validation runs while HolidayId and HolidayGroupCode are still in the table, but its
            // message is only acted on after the group lookup below.
            strQry = validateHoliday(objHashtable);
            string val = "";
            object HolidayGroupId = 0;
            // Resolves the group code to an id. An unknown code inserts a group named after the
            // code and reads its new id back. This happens before the validation result is
            // checked, so a rejected holiday can still create a group.
            if (objHashtable["HolidayGroupCode"] != null && objHashtable["HolidayGroupCode"].ToString() != "")
            {
                string strsql = "Select HolidayGroupId from HolidayGroups where HolidayGroupCode='" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "'";
                HolidayGroupId = eTime_ExecuteScalar(strsql);
                if (  HolidayGroupId == null)
                    HolidayGroupId = 0;

                if (Convert.ToInt16(HolidayGroupId) == 0)
                {
                    string inssql = "Insert into HolidayGroups(HolidayGroupCode,Description,HolidayGroupName) Values('" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "','','" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "')";
                    eTime_ExecuteNonQuery(inssql);
                    HolidayGroupId = Convert.ToInt16(eTime_ExecuteScalar(strsql));
                }

                // The code is swapped for its id before the Hashtable goes to the command
                // builders.
                objHashtable.Remove("HolidayGroupCode");
                objHashtable.Add("HolidayGroupId", HolidayGroupId);
            }

            if (strQry == "")
            {


                //Updation i.e HolidayId>0
                if (Convert.ToInt16(objHashtable["HolidayId"]) > 0)
                {
                    objHashtable.Remove("HolidayId");
                    val = generateUpdateCommand("Holidays", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(val);
                    return "Holiday Updated Successfully.";
                }



                    // Zero or a negative id means a new holiday, inserted without the HolidayId
                    // key.
                    objHashtable.Remove("HolidayId");
                    val = generateInsertCommand("Holidays", objHashtable);
                    eTime_ExecuteNonQuery(val);
               

                return "Holiday Added Successfully.";
            }
            else
                return strQry;

        }
 
        /// <summary>
        /// The import path does no validation, and HolidayGroupCode must be present; an empty code
        /// leaves the group id at 0.
        /// </summary>
        public string ImportHoliday(System.Collections.Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strQry = "";
            object HolidayGroupId = 0;
            if (objHashtable["HolidayGroupCode"].ToString() != "")
            {
                string strsql = "Select HolidayGroupId from HolidayGroups where HolidayGroupCode='" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "'";
                HolidayGroupId = eTime_ExecuteScalar(strsql);
                if (HolidayGroupId == null)
                    HolidayGroupId = 0;
                
                if (Convert.ToInt16(HolidayGroupId) == 0)
                {
                    string inssql = "Insert into HolidayGroups(HolidayGroupCode,Description,HolidayGroupName) Values('" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "','','" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "')";
                    eTime_ExecuteNonQuery(inssql);
                    HolidayGroupId = Convert.ToInt16(eTime_ExecuteScalar(strsql)); 
                }
                


            }
            // The key swap also happens for an empty code, so the row is written with
            // HolidayGroupId 0. A Hashtable that already holds HolidayGroupId makes Add throw.
            objHashtable.Remove("HolidayGroupCode");
            objHashtable.Add("HolidayGroupId", HolidayGroupId);
            // Any holiday on the same date, company and group is physically deleted first, so
            // importing the same row twice leaves one copy.
            strQry = "Delete from Holidays where HolidayDate=#" + objHashtable["HolidayDate"].ToString() + "# and CompanyId=" + objHashtable["CompanyId"].ToString() + " and HolidayGroupId=" + HolidayGroupId;

            eTime_ExecuteNonQuery(strQry);
            strQry = generateInsertCommand("Holidays", objHashtable);
            eTime_ExecuteNonQuery(strQry);
            return "Holiday Added Successfully.";

        
        }
 
        
       /// <summary>
       /// Returns an empty string when the holiday may be saved, otherwise the message to show.
       /// HolidayName, CompanyId, HolidayId and HolidayDate must all be present, because a missing
       /// one throws on ToString.
       /// </summary>
       public string validateHoliday(System.Collections.Hashtable objHashtable)
        {
            if (objHashtable["HolidayName"].ToString().Trim() == "")
                return "Please enter the HolidayName.";

            // Checks for an active holiday with the same name, company and date, excluding the row
            // with this HolidayId so that re-saving an edit does not match itself.
            string strQry = "SELECT Count(*) from Holidays where HolidayName='" + objHashtable["HolidayName"].ToString().Replace("'", "''") + "' and CompanyId=" + 
                objHashtable["CompanyId"].ToString() + " and HolidayId<>" + objHashtable["HolidayId"].ToString() +
                " and HolidayDate=#" + objHashtable["HolidayDate"].ToString() + "# and RecordStatus=1";
            
            int cnt=Convert.ToInt16(eTime_ExecuteScalar(strQry));
            

            if (cnt > 0)
                return "Holiday Name is already exists for this company.";
            
            // Any other active holiday on that date, for this company or with CompanyId 0, blocks
            // the save. For example, a CompanyId 0 holiday on a date rejects a company 3 holiday
            // on the same date.
            strQry = "SELECT Count(*) from Holidays where HolidayDate=#" + objHashtable["HolidayDate"].ToString() + 
                "# and (CompanyId=" + objHashtable["CompanyId"].ToString() + " or CompanyId=0) and HolidayId<>" + objHashtable["HolidayId"].ToString() + " and RecordStatus=1";
            strQry = FilterCommand(strQry);
            cnt = Convert.ToInt16(eTime_ExecuteScalar(strQry));
            if (cnt > 0)
                return "Holiday is already exists on this date for this company.";
            return "";
        }


        
        /// <summary>
        /// A Restricted holiday cannot be removed while any leave entry with LeaveTypeId 1 exists
        /// on its date, counted across all employees. The attendance refresh runs before this
        /// check, even when the delete is refused.
        /// </summary>
        public string DeleteHoliday(int HolidayId,string HolidayType,string HolidayDate)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strQry="";
            if (HolidayType == "Restricted")
            {
                strQry = "SELECT Count(*) from EmployeeLeaveEntries where LeaveTypeId=1 and LeaveDate=#" + HolidayDate + "#";
                int cnt = 0;
                cnt = Convert.ToInt16(eTime_ExecuteScalar(strQry));
                if(cnt>0)
                    return "Employee Restricted Holiday is exists for this Restricted Holiday, You cannot delete";
                
            }
            // RecordStatus 0 takes the row out of both validation counts, and the Del_ prefix
            // changes the stored name.
            strQry = "Update Holidays set HolidayName='Del_'+HolidayName ,RecordStatus=0  where HolidayId=" + HolidayId.ToString();
            eTime_ExecuteNonQuery(strQry);
            return "Holiday Deleted Successfully.";
        }


        /// <summary>
        /// Reads by id regardless of RecordStatus, so a deleted holiday comes back with its Del_
        /// name. If no row matches, the object keeps its defaults.
        /// </summary>
        public Holiday GetHolidayDetails(int HolidayId)
        {
            Holiday objHoliday = new Holiday();
            string strQry = "select * from Holidays where HolidayId=" + HolidayId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strQry);
            if (dr.Read())
            {
                objHoliday.Description = dr["Description"].ToString();
                objHoliday.HolidayDate = dr["HolidayDate"].ToString();
                objHoliday.HolidayType = dr["HolidayType"].ToString();
                objHoliday.HolidayId = Convert.ToInt16(dr["HolidayId"].ToString());
                objHoliday.HolidayName = dr["HolidayName"].ToString();
                objHoliday.CompanyId = Convert.ToInt16(dr["CompanyId"]);
                objHoliday.HolidayGroupId=Convert.ToInt16(dr["HolidayGroupId"].ToString());
                
            }
            dr.Close();
            return objHoliday;
        }

        

        /// <summary>
        /// Matches on date alone, across companies and record status, and uses only the first row
        /// the reader returns. There is no ORDER BY, so which row that is stays unspecified, and
        /// HolidayGroupId is left unset.
        /// </summary>
        public Holiday GetHolidayDetailsByHolidayDate(string HolidayDate)
        {
            Holiday objHoliday = new Holiday();
            string strQry = "select * from Holidays where HolidayDate=#" + HolidayDate + "#";
            OleDbDataReader dr = eTime_ExecuteReader(strQry);
            if (dr.Read())
            {
                objHoliday.Description = dr["Description"].ToString();
                objHoliday.HolidayDate = dr["HolidayDate"].ToString();
                objHoliday.HolidayType = dr["HolidayType"].ToString();
                objHoliday.HolidayId = Convert.ToInt16(dr["HolidayId"].ToString());
                objHoliday.HolidayName = dr["HolidayName"].ToString();
                objHoliday.CompanyId = Convert.ToInt16(dr["CompanyId"]);

            }
            dr.Close();
            return objHoliday;
        }
        

    }




}
