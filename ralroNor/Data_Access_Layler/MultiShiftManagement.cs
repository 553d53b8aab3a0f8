/*
 * Maintains shift definitions in the MultiShifts table and counts how many shifts apply overall or
 * to one employee. Saves pass validateMultiShift first; the MultiShiftId entry chooses insert or
 * update and is removed before the command is generated. Deleting does not remove the row: it sets
 * RecordStatus to 0, and only when no employee or department shift assignment names the shift in
 * any of its numbered slots. Duplicate checks consider only rows with RecordStatus 1, so a
 * soft-deleted shift's name and code can be used again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;
using System.Web.UI.WebControls;
using ralroNor.ClassObj;
namespace ralroNor.Data_Access_Layler
{
    public class MultiShiftManagement : eTimeMate.DatabaseGlobal
    {
        public string DeleteMultiShift(int MultiShiftId)
        {
            // Looks for the id in the slot columns of employee shift assignments. Any match blocks
            // the delete.
            string str = "SELECT Count(*) from MultiShiftEmployeeShift where (MultiShiftId1=" + MultiShiftId.ToString() + " or MultiShiftId1=" + MultiShiftId.ToString() + " or MultiShiftId2=" + MultiShiftId.ToString() + " or MultiShiftId3=" + MultiShiftId.ToString() + " or MultiShiftId4=" + MultiShiftId.ToString() + " or MultiShiftId5=" + MultiShiftId.ToString() + " or MultiShiftId6=" + MultiShiftId.ToString() + " or MultiShiftId7=" + MultiShiftId.ToString() + " or MultiShiftId8=" + MultiShiftId.ToString() + " or MultiShiftId9=" + MultiShiftId.ToString() + ")";
            string str1 = "SELECT Count(*) from MultiShiftDepartmentShift where (MultiShiftId1=" + MultiShiftId.ToString() + " or MultiShiftId1=" + MultiShiftId.ToString() + " or MultiShiftId2=" + MultiShiftId.ToString() + " or MultiShiftId3=" + MultiShiftId.ToString() + " or MultiShiftId4=" + MultiShiftId.ToString() + " or MultiShiftId5=" + MultiShiftId.ToString() + " or MultiShiftId6=" + MultiShiftId.ToString() + " or MultiShiftId7=" + MultiShiftId.ToString() + " or MultiShiftId8=" + MultiShiftId.ToString() + " or MultiShiftId9=" + MultiShiftId.ToString() + ")";
            string str2 = "update MultiShifts set RecordStatus=0 where MultiShiftId=" + MultiShiftId.ToString();
            int i = 0;
            i = Convert.ToInt32(eTime_ExecuteScalar(str));
            if (i > 0)
            {
                return "Employee Shift exists for this shift, You can not delete";
            }
            // The department assignments are checked only after the employee check has passed, so
            // the employee message takes priority when both exist.
            i = Convert.ToInt32(eTime_ExecuteScalar(str1));
            if (i > 0)
            {
                return "Department Shift exists for this shift, You can not delete";
            }
            // This is a soft delete: the row stays in MultiShifts with RecordStatus 0, which the
            // duplicate checks in validateMultiShift then ignore.
            eTime_ExecuteNonQuery(str2);
            return "Shift Deleted Successfully.";
        }

        public string AddorEditMultiShift(Hashtable objHashtable, string FilterExpression)
        {
            //Check if shiftname or shiftcode not exists already
            string retStr="";
            string str="";

            retStr = validateMultiShift(objHashtable);
                
            if (retStr == "")
            {
                // A missing or null MultiShiftId converts to 0 and inserts. A positive id updates.
                if (Convert.ToInt32(objHashtable["MultiShiftId"]) > 0)
                {
                    //Keep shiftId as FilterExpression
                    objHashtable.Remove("MultiShiftId");
                    str = generateUpdateCommand("MultiShifts", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(str);
                    return "MultiShift Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("MultiShiftId");
                    str = generateInsertCommand("MultiShifts", objHashtable);
                    eTime_ExecuteNonQuery(str);
                    return "MultiShift Added Successfully.";
                }

            }
            else
            {
                return retStr;
            }

             
        }
        public string validateMultiShift(Hashtable objHashtable)
        {
             //Validations
            if (objHashtable["MultiShiftName"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftName.";
            }
            if (objHashtable["MultiShiftCode"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftCode.";
            }
            if (objHashtable["MultiShiftBeginTime"].ToString().Trim() == "")
            {
                return "Please enter the MultiBeginTime.";
            }
            if (objHashtable["MultiShiftEndTime"].ToString().Trim() == "")
            {
                return "Please enter the MultiEndTime.";
            }
            // Name and code must each be unique among active rows (RecordStatus=1), ignoring the
            // row being edited. The name is checked first, so a clash on both reports the name.
            string str = "SELECT Count(*) from MultiShifts where MultiShiftName='" + objHashtable["MultiShiftName"].ToString().Replace("'", "''") + "' and MultiShiftId<>" + Convert.ToInt32(objHashtable["MultiShiftId"]).ToString() +" and RecordStatus=1";
            int i= Convert.ToInt32(eTime_ExecuteScalar(str));
            if (i > 0)
            {
                return "MultiShiftName is already exists";
            }
            str = "SELECT Count(*) from MultiShifts where MultiShiftCode='" + objHashtable["MultiShiftCode"].ToString().Replace("'", "''") + "' and MultiShiftId<>" + Convert.ToInt32(objHashtable["MultiShiftId"]).ToString() + " and RecordStatus=1";
            i = Convert.ToInt32(eTime_ExecuteScalar(str));
            if (i > 0)
            {
                return "MultiShiftCode is already exists";
            }


            


            return "";


        }

        

        public MultiShifts GetMultiShiftDetails(int MultiShiftId)
        {
            MultiShifts objMultiShift = new MultiShifts();

            string strSql = "select * from MultiShifts where MultiShiftId=" + MultiShiftId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strSql);
            // The caller must pass the id of an existing row, because every column is read right
            // after Read. The integer columns other than the two IsPunch flags must be non-null,
            // since Convert.ToInt32 throws on DBNull; the two flags map DBNull to 0.
            dr.Read();
            objMultiShift.MultiShiftId = Convert.ToInt32(dr["MultiShiftId"]);
            objMultiShift.MultiShiftBeginTime = dr["MultiShiftBeginTime"].ToString();
            objMultiShift.MultiShiftEndTime = dr["MultiShiftEndTime"].ToString();
            objMultiShift.GraceTime = dr["GraceTime"].ToString();
            objMultiShift.MultiShiftCode = dr["MultiShiftCode"].ToString();
            objMultiShift.MultiShiftName = dr["MultiShiftName"].ToString();
            objMultiShift.IsGraceTimeApplicable = Convert.ToInt32(dr["IsGraceTimeApplicable"]);
            objMultiShift.PunchBeginDuration = Convert.ToInt32(dr["PunchBeginDuration"]);
            objMultiShift.PunchEndDuration = Convert.ToInt32(dr["PunchEndDuration"]);
            objMultiShift.MultiShiftDuration = Convert.ToInt32(dr["MultiShiftDuration"]);
            objMultiShift.IsPunchBeginDuration = dr["IsPunchBeginDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsPunchBeginDuration"]);
            objMultiShift.IsPunchEndDuration = dr["IsPunchEndDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsPunchEndDuration"]);
            dr.Close();
            return objMultiShift;
        }

        public int GetMultiShiftCount()
        {
            int recordCount = 0;
            // Counts every row whose id is above 3, whatever its RecordStatus. Ids 1 to 3 are
            // never counted.
            string strSql = "select count(*) from MultiShifts where MultiShiftId>3";
            recordCount = Convert.ToInt32(eTime_ExecuteScalar(strSql));
            return recordCount;
          
        }

        /// <summary>
        /// If the active employee has a shift group, the result is the number of non-blank ids in
        /// that group's comma-separated ShiftIds list. Otherwise the result is the same count as
        /// GetMultiShiftCount.
        /// </summary>
        public int GetMultiShiftCountByEmployeeId(int EmployeeId)
        {
            int recordCount = 0;
            int ShiftCount = 0;
            string strSql = "select count(*) from MultiShifts where MultiShiftId>3";
            string strSql2 = "select MultiShiftGroupId from Employees where RecordStatus=1 and EmployeeId="+EmployeeId;
            object objValue = eTime_ExecuteScalar(strSql2);
            // recordCount holds the employee's MultiShiftGroupId here. A missing employee, a
            // DBNull value or a 0 all leave it at 0 and lead to the fallback.
            if (objValue != DBNull.Value && objValue!=null)
            {
                recordCount = Convert.ToInt32(objValue);
            }
            if (recordCount == 0)
            {
                ShiftCount = Convert.ToInt32(eTime_ExecuteScalar(strSql));
                return ShiftCount;
            }

            strSql = "Select ShiftIds from MultiShiftGroups where MultiShiftGroupId=" + recordCount;
            // Convert.ToString turns a missing group or a DBNull list into "", which then counts
            // as 0 shifts.
            string ShiftIds = Convert.ToString(eTime_ExecuteScalar(strSql));
            // For example, "4, 5,,7," splits into "4", " 5", "", "7" and "", and counts 3.
            // Repeated ids are not merged, so "4,4" counts 2.
            foreach (string str in ShiftIds.Split(new char[] {','}))
            {
                if (str.Trim() != "")
                {
                    ShiftCount++;
                }
            }
            return ShiftCount;
        }
    }
}
