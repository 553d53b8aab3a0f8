/*
 * Saves, validates, deletes and loads shift rosters, each made of a ShiftRoster row and its dated
 * entries in ShiftRosterShifts. Saving validates the Hashtable and writes the roster row. It then
 * finds the row's id again by name and replaces all of its dated entries from two parallel lists.
 * Deleting refuses while employees reference the roster, and it removes the entries before the
 * roster row. One method here deletes settlement detail rows and touches no roster table.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Collections;
using System.Globalization;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public class ShiftRosterManagement:DatabaseGlobal
    {
        /// <summary>
        /// objShiftDateArrayList and objShiftIdsArrayList are paired by index: entry i gets date i
        /// and shift id i. The id list must therefore be at least as long as the date list.
        /// </summary>
        public string AddorEditShiftRotationMaster(Hashtable objHashtable, string FilterExpression, ArrayList objShiftDateArrayList, ArrayList objShiftIdsArrayList)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // The attendance refresh runs before validation, so a rejected save still triggers it.
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            // Validation reads ShiftRotationMasterId, so it must run before that key is removed
            // below.
            string ValidateMsg = validateShiftRotationMaster(objHashtable);
            string strQuery = "";
            string strTablename = "ShiftRoster";
            if (ValidateMsg == "")
            {

                if (Convert.ToInt32(objHashtable["ShiftRotationMasterId"]) > 0)
                {
                    objHashtable.Remove("ShiftRotationMasterId");
                    strQuery = generateUpdateCommand(strTablename, objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strQuery);
                }
                else
                {
                    objHashtable.Remove("ShiftRotationMasterId");
                    strQuery = generateInsertCommand(strTablename, objHashtable);
                    eTime_ExecuteNonQuery(strQuery);
                }
                // The id is found by name, which validation keeps unique. On an update that
                // renames the roster, the lookup uses the new name and finds the row just updated.
                strQuery = "select ShiftRotationMasterId from ShiftRoster where ShiftRotationMasterName='" + objHashtable["ShiftRotationMasterName"].ToString().Replace("'", "''") + "'";
                string MasterId = eTime_ExecuteScalar(strQuery).ToString();
                // All existing entries are deleted and rewritten, so the lists must hold the whole
                // roster. An empty date list leaves the roster with no entries.
                strQuery = "Delete From ShiftRosterShifts where ShiftRotationMasterId=" + MasterId;
                eTime_ExecuteNonQuery(strQuery);
                for (int i = 0; i < objShiftDateArrayList.Count; i++)
                {
                    // Dates are parsed with the current culture here and rewritten as yyyy-MM-dd,
                    // which AddShiftRosterShift then parses with the invariant culture.
                    AddShiftRosterShift(MasterId, Convert.ToDateTime(objShiftDateArrayList[i]).ToString("yyyy-MM-dd"), objShiftIdsArrayList[i].ToString());
                }
                return "Shift Roster Saved Successfully.";
            }
            else
            {
                return ValidateMsg;
            }
        }
        public string validateShiftRotationMaster(Hashtable objHashtable)
        {
            if (objHashtable["ShiftRotationMasterName"].ToString().Trim() == "")
            {
                return "Please enter the ShiftRoster Name.";
            }
            // The length limit uses the untrimmed name, so exactly 50 characters pass and 51 fail.
            if (objHashtable["ShiftRotationMasterName"].ToString().Length > 50)
            {
                return "Please enter the ShiftRoster Name with less than 50 characters.";
            }
            
            // Leaves out the roster being edited by its id. A new roster with id 0 is checked
            // against all rows whose id is not 0.
            string strQuery = "SELECT Count(*) from ShiftRoster where ShiftRotationMasterName='" + objHashtable["ShiftRotationMasterName"].ToString().Replace("'", "''") + "' and ShiftRotationMasterId<>" + Convert.ToInt32(objHashtable["ShiftRotationMasterId"]).ToString();
            int ItemCount = Convert.ToInt32(eTime_ExecuteScalar(strQuery));
            if (ItemCount > 0)
            {
                return "Shift Roster is already exists";
            }            
            return "";
        }
        /// <summary>
        /// Removes one row by id with no reference check, and reports success even when no row
        /// matched.
        /// </summary>
        public string DeleteEmployeeFinalSettlementDetails(int EmployeeFinalSettlementDetailsId)
        {
            string sSql = "Delete from PRoll_EmployeeFinalSettlementDetails where EmployeeFinalSettlementDetailsId=" + EmployeeFinalSettlementDetailsId.ToString();
            eTime_ExecuteNonQuery(sSql);
            return "EmployeeFinalSettlementDetails Deleted Successfully.";
        }
        public string DeleteShiftRoster(int ShiftRotationMasterId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            // Any employee row pointing at the roster blocks the delete.
            string strQuery = "SELECT Count(*) from Employees where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();
            int RecordCount =0;
            RecordCount = Convert.ToInt32(eTime_ExecuteScalar(strQuery));
            if (RecordCount > 0)
            {
                return "This Shift Roster is assigned to employees, you cannot delete.";
            }
             // Entries are removed first and the roster row second, so no entry rows remain for a
             // roster row that is gone.
             string sSql ="Delete From ShiftRosterShifts where ShiftRotationMasterId="+ ShiftRotationMasterId;
            eTime_ExecuteNonQuery(sSql);
            sSql = "Delete From ShiftRoster where ShiftRotationMasterId=" + ShiftRotationMasterId;
            eTime_ExecuteNonQuery(sSql);
            return "Shift Roster Deleted Successfully.";
        }

        /// <summary>
        /// Both ids pass through Convert.ToInt32, so non-integer text throws FormatException before
        /// any SQL runs.
        /// </summary>
        public void AddShiftRosterShift(string ShiftRotationMasterId, string ShiftDate, string ShiftId)
        {
            // The date must parse with the invariant culture. It is normalised to yyyy-MM-dd and
            // wrapped in # marks, the Access SQL date-literal form.
            string strShiftDate = DateTime.Parse(ShiftDate, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string sSql = "insert into ShiftRosterShifts(ShiftRotationMasterId,ShiftDate,ShiftId)values(" + Convert.ToInt32(ShiftRotationMasterId).ToString() + ",#" + strShiftDate + "#," + Convert.ToInt32(ShiftId).ToString() + ")";
            eTime_ExecuteNonQuery(sSql);
        }

        /// <summary>
        /// The id must match an existing row. The result of Read is not checked, so with no row the
        /// first field access throws.
        /// </summary>
        public ClassObj.ShiftRoster GetShiftRosterDetails(int ShiftRotationMasterId)
        {
            ClassObj.ShiftRoster objShiftRoster = new ClassObj.ShiftRoster();
            string sSql = "select * from ShiftRoster where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(sSql);
            dr.Read();
            objShiftRoster.ShiftRotationMasterName = dr["ShiftRotationMasterName"].ToString();
            objShiftRoster.BeginDay = dr["BeginDay"].ToString();
            objShiftRoster.EndDay = dr["EndDay"].ToString();
            objShiftRoster.SHIFTROTATIONTYPE = dr["SHIFTROTATIONTYPE"].ToString();
            objShiftRoster.MondayShiftId = Convert.ToInt32(dr["MondayShiftId"]);
            objShiftRoster.TuesdayShiftId = Convert.ToInt32(dr["TuesdayShiftId"]);
            objShiftRoster.WednesdayShiftId = Convert.ToInt32(dr["WednesdayShiftId"]);
            objShiftRoster.ThursdayShiftId = Convert.ToInt32(dr["ThursdayShiftId"]);
            objShiftRoster.FridayShiftId = Convert.ToInt32(dr["FridayShiftId"]);
            objShiftRoster.SaturdayShiftId = Convert.ToInt32(dr["SaturdayShiftId"]);
            objShiftRoster.SundayShiftId = Convert.ToInt32(dr["SundayShiftId"]);
            objShiftRoster.ShiftId1 = Convert.ToInt32(dr["ShiftId1"]);
            objShiftRoster.ShiftId2 = Convert.ToInt32(dr["ShiftId2"]);
            objShiftRoster.ShiftId3 = Convert.ToInt32(dr["ShiftId3"]);
            objShiftRoster.ShiftId4 = Convert.ToInt32(dr["ShiftId4"]);
            objShiftRoster.ShiftId5 = Convert.ToInt32(dr["ShiftId5"]);
            objShiftRoster.ShiftId6 = Convert.ToInt32(dr["ShiftId6"]);
            objShiftRoster.ShiftId7 = Convert.ToInt32(dr["ShiftId7"]);
            objShiftRoster.ShiftId8 = Convert.ToInt32(dr["ShiftId8"]);
            objShiftRoster.ShiftId9 = Convert.ToInt32(dr["ShiftId9"]);
            objShiftRoster.ShiftId10 = Convert.ToInt32(dr["ShiftId10"]);
            objShiftRoster.ShiftId11 = Convert.ToInt32(dr["ShiftId11"]);
            objShiftRoster.ShiftId12 = Convert.ToInt32(dr["ShiftId12"]);
            objShiftRoster.ShiftId13 = Convert.ToInt32(dr["ShiftId13"]);
            objShiftRoster.ShiftId14 = Convert.ToInt32(dr["ShiftId14"]);
            objShiftRoster.ShiftId15 = Convert.ToInt32(dr["ShiftId15"]);
            objShiftRoster.ShiftId16 = Convert.ToInt32(dr["ShiftId16"]);
            objShiftRoster.ShiftId17 = Convert.ToInt32(dr["ShiftId17"]);
            objShiftRoster.ShiftId18 = Convert.ToInt32(dr["ShiftId18"]);
            objShiftRoster.ShiftId19 = Convert.ToInt32(dr["ShiftId19"]);
            objShiftRoster.ShiftId20 = Convert.ToInt32(dr["ShiftId20"]);
            objShiftRoster.ShiftId21 = Convert.ToInt32(dr["ShiftId21"]);
            objShiftRoster.ShiftId22 = Convert.ToInt32(dr["ShiftId22"]);
            objShiftRoster.ShiftId23 = Convert.ToInt32(dr["ShiftId23"]);
            objShiftRoster.ShiftId24 = Convert.ToInt32(dr["ShiftId24"]);
            objShiftRoster.ShiftId25 = Convert.ToInt32(dr["ShiftId25"]);
            objShiftRoster.ShiftId26 = Convert.ToInt32(dr["ShiftId26"]);
            objShiftRoster.ShiftId27 = Convert.ToInt32(dr["ShiftId27"]);
            // ShiftId28 to ShiftId31 may be null and then read as 0. ShiftId1 to ShiftId27 and the
            // weekday columns must hold values, or Convert.ToInt32 throws.
            objShiftRoster.ShiftId28 = (dr["ShiftId28"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["ShiftId28"]);
            objShiftRoster.ShiftId29 = (dr["ShiftId29"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["ShiftId29"]);
            objShiftRoster.ShiftId30 = (dr["ShiftId30"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["ShiftId30"]);
            objShiftRoster.ShiftId31 = (dr["ShiftId31"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["ShiftId31"]);
            
            // WeeklyOff1 and WeeklyOff2 must be non-null, since they are converted to integers;
            // their day and occurrence columns are read as text.
            objShiftRoster.WeeklyOff1 = Convert.ToInt32(dr["WeeklyOff1"]);
            objShiftRoster.WeeklyOff2 = Convert.ToInt32(dr["WeeklyOff2"]);
            objShiftRoster.WeeklyOff1Day = dr["WeeklyOff1Day"].ToString();
            objShiftRoster.WeeklyOff2Day = dr["WeeklyOff2Day"].ToString();
            objShiftRoster.WeeklyOff2Occurrence = dr["WeeklyOff2Occurrence"].ToString();           
            dr.Close();
            return objShiftRoster;
        }
    }
}
