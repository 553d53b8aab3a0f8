/*
 * Stores, validates, soft-deletes and loads shift definitions in the Shifts table, and every
 * public method builds its SQL text and runs it through the inherited eTime_ execute helpers. A
 * save first passes a column-to-value Hashtable to validateShift, which may rewrite some flag
 * values. Only when that returns an empty string is the same table turned into an insert or an
 * update. Saves and deletes first call UpdateAttendanceEntryForMasterChanges, and a delete is
 * refused while employee, department or category records still point at the shift. Validation and
 * delete outcomes come back as message strings.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.OleDb;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
    public class ShiftManagement: DatabaseGlobal
    {
        /// <summary>
        /// Returns either a validation message or a success message. FilterExpression is used only
        /// on update, where it is passed unchanged to generateUpdateCommand.
        /// </summary>
        public string AddorEditShift(Hashtable objHashtable, string FilterExpression)
        {
            // The attendance refresh runs before validation, so it happens even when the save is
            // then rejected.
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            // Validation must run while ShiftId is still in the table, because validateShift reads
            // it to leave the shift itself out of the duplicate checks. It may also set the
            // flexible-schedule flags that are then saved.
            string ValidateMsg = validateShift(objHashtable);
            string strQuery = "";
            string strTablename = "Shifts";
            if (ValidateMsg == "")
            {
                // A positive ShiftId means an existing row, and 0 or a negative value means a new
                // one. A missing key converts to 0 and so leads to an insert.
                if (Convert.ToInt32(objHashtable["ShiftId"]) > 0)
                {
                    // ShiftId is removed so it is not written as a column value; the row to change
                    // is picked by FilterExpression instead.
                    objHashtable.Remove("ShiftId");
                    strQuery = generateUpdateCommand(strTablename, objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strQuery);
                    return "Shift Updated Successfully.";
                }
                else
                {
                    // Removed on insert as well, so no id value is written.
                    objHashtable.Remove("ShiftId");
                    strQuery = generateInsertCommand(strTablename, objHashtable);
                    eTime_ExecuteNonQuery(strQuery);
                    return "Shift Added Successfully.";
                }
            }
            else
            {
                return ValidateMsg;
            }
        }

        /// <summary>
        /// Looks up a shift's id by its code and returns it as text, or "0" when no row matches or
        /// the value is null. A null code is searched as an empty string, and single quotes are
        /// doubled so the code stays inside the SQL string literal.
        /// </summary>
        public string GetShiftIdByShiftCode(string ShiftCode)
        {
            ClassObj.Shift objShift = new ClassObj.Shift();
            string strQuery = "select ShiftId from Shifts where ShiftCode='" + (ShiftCode ?? "").Replace("'", "''") + "'";
            string returnValue="0";
            object obj = eTime_ExecuteScalar(strQuery);
            if (obj != DBNull.Value && obj != null)
            {
                returnValue = obj.ToString();
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the message of the first failing rule, or an empty string when all rules pass.
        /// Every key read here must be present, because a missing key gives null and the ToString
        /// call then throws.
        /// </summary>
        public string validateShift(Hashtable objHashtable)
        {
            // Blank checks trim first, so a value made only of spaces counts as empty.
            if (objHashtable["ShiftName"].ToString().Trim() == "")
            {
                return "Please enter the ShiftName.";
            }
            if (objHashtable["ShiftCode"].ToString().Trim() == "")
            {
                return "Please enter the ShiftCode.";
            }
            if (objHashtable["BeginTime"].ToString().Trim() == "")
            {
                return "Please enter the BeginTime.";
            }
            if (objHashtable["EndTime"].ToString().Trim() == "")
            {
                return "Please enter the EndTime.";
            }

            // Break1 is checked only when its flag is the string "1".
            if (objHashtable["Break1"].ToString() == "1")
            {
                DateTime BeginTime = Convert.ToDateTime(objHashtable["Break1BeginTime"].ToString());
                DateTime EndTime = Convert.ToDateTime(objHashtable["Break1EndTime"].ToString());

                DateTime ShiftBeginTime = Convert.ToDateTime(objHashtable["BeginTime"].ToString());
                DateTime ShiftEndTime = Convert.ToDateTime(objHashtable["EndTime"].ToString());

                // Range checks apply only when the shift begins before it ends, so a shift such as
                // 22:00 to 06:00 skips them. Example: a shift from 09:00 to 17:00 with a break
                // from 12:00 to 12:30 passes. A break starting at exactly 09:00 fails, because the
                // bounds are strict.
                if (ShiftBeginTime < ShiftEndTime)
                {
                    if (!(BeginTime > ShiftBeginTime && BeginTime < ShiftEndTime))
                    {
                        return "Break1 Begin Time should be between Shift Begin Time and Shift End Time";
                    }

                    if (!(EndTime > ShiftBeginTime && EndTime < ShiftEndTime))
                    {
                        return "Break1 End Time should be between Shift Begin Time and Shift End Time";
                    }

                    // Only a begin later than the end is rejected, so a break whose begin and end
                    // are equal passes.
                    if (BeginTime > EndTime)
                    {
                        return "Break1 End Time should be greater than Break1 Begin Time ";
                    }
                }
            }
            // Break2 goes through the same three checks as Break1, independently of it.
            if (objHashtable["Break2"].ToString() == "1")
            {
                DateTime BeginTime = Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString());
                DateTime EndTime = Convert.ToDateTime(objHashtable["Break2EndTime"].ToString());

                DateTime ShiftBeginTime = Convert.ToDateTime(objHashtable["BeginTime"].ToString());
                DateTime ShiftEndTime = Convert.ToDateTime(objHashtable["EndTime"].ToString());

                if (ShiftBeginTime < ShiftEndTime)
                {
                    if (!(BeginTime > ShiftBeginTime && BeginTime < ShiftEndTime))
                    {
                        return "Break2 Begin Time should be between Shift Begin Time and Shift End Time";
                    }
                    if (!(EndTime > ShiftBeginTime && EndTime < ShiftEndTime))
                    {
                        return "Break2 End Time should be between Shift Begin Time and Shift End Time";
                    }
                    if (BeginTime > EndTime)
                    {
                        return "Break2 End Time should be greater than Break2 Begin Time ";
                    }
                }
            }
            else if (objHashtable["Break1"].ToString() != "1")
            {
                // Reached only when neither break flag is "1". Each condition here also requires
                // Break2 to be "-1", so any other value rejects nothing. The Break2 times are
                // still parsed first, so they must be valid date-time text.
                if (!(Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) > Convert.ToDateTime(objHashtable["BeginTime"].ToString()))
                    && (Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) < Convert.ToDateTime(objHashtable["EndTime"].ToString())
                    && objHashtable["Break2"].ToString() == "-1"))
                {
                    return "Break2 Begin Time should be between Shift Begin Time and Shift End Time";
                }

                if (!(Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) > Convert.ToDateTime(objHashtable["Break2EndTime"].ToString())) && objHashtable["Break2"].ToString() == "-1")
                {
                    return "Break1 End Time should be greater than Break1 Begin Time ";
                }
            }

                // Duplicate checks leave out the row being edited by its id. For a new shift with
                // ShiftId 0, the filter leaves out only rows whose id is 0.
                int CurrentShiftId = Convert.ToInt32(objHashtable["ShiftId"]);
                // The name must match exactly in SQL, with single quotes doubled.
                string strQuery = "SELECT Count(*) from Shifts where ShiftName='" + objHashtable["ShiftName"].ToString().Replace("'", "''") + "' and ShiftId<>" + CurrentShiftId.ToString();
                int ItemCount = Convert.ToInt32(eTime_ExecuteScalar(strQuery));
                if (ItemCount > 0)
                {
                    return "Shift Name is already exists";
                }

                // Codes must be unique in the same way. They are checked after names, so a name
                // clash is reported first.
                strQuery = "SELECT Count(*) from Shifts where ShiftCode='" + objHashtable["ShiftCode"].ToString().Replace("'", "''") + "' and ShiftId<>" + CurrentShiftId.ToString();
                ItemCount = Convert.ToInt32(eTime_ExecuteScalar(strQuery));
                if (ItemCount > 0)
                {
                    return "Shift Code is already exists";
                }

            // For a Flexible schedule the fixed-time options are forced to "0" in the caller's
            // Hashtable, so AddorEditShift saves them switched off whatever was submitted.
            if (objHashtable["ShiftScheduleType"].ToString() == "Flexible")
            {
                objHashtable["IsPunchBeginDuration"]="0";
                objHashtable["IsPunchEndDuration"] = "0";
                objHashtable["IsGraceTimeApplicable"] = "0";
                objHashtable["IsPartialDayApplicable"] = "0";
                objHashtable["IsMarkHalfDayTime"] = "0";
                objHashtable["IsPartialDay2Applicable"] = "0";
            }
            return "";
        }

        /// <summary>
        /// Checks run in order: employee shifts, then department shifts, then category flexi
        /// shifts. The first one with any row stops the delete with its message.
        /// </summary>
        public string DeleteShift(int ShiftId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string strQuery = "SELECT Count(*) from EmployeeShift where ShiftId=" + ShiftId.ToString();
            string strQuery1 = "SELECT Count(*) from DepartmentShifts where ShiftId=" + ShiftId.ToString();
            // Deleting only sets RecordStatus to 0, so the Shifts row stays in the table.
            string sSql = "update Shifts set RecordStatus=0 where ShiftId=" + ShiftId.ToString();
            string strQuery2 = "SELECT Count(*) from Categories where FlexiShiftId=" + ShiftId.ToString();
            Int64 intShiftCount = 0;
            intShiftCount = Convert.ToInt64(eTime_ExecuteScalar(strQuery));
            if (intShiftCount > 0)
            {
                return "Employee Shift exists for this shift, You can not delete";
            }

            intShiftCount = Convert.ToInt64(eTime_ExecuteScalar(strQuery1));
            if (intShiftCount > 0)
            {
                return "Department Shift exists for this shift, You can not delete";
            }

            intShiftCount = Convert.ToInt64(eTime_ExecuteScalar(strQuery2));
            if (intShiftCount > 0)
            {
                return "Category Flexi Shift exists for this shift, You can not delete";
            }
            eTime_ExecuteNonQuery(sSql);
            return "Shift Deleted Successfully.";
        }

        /// <summary>
        /// Returns a Shift with default fields when no row has the id, since the fields are set
        /// only after a successful Read.
        /// </summary>
        public ClassObj.Shift GetShiftDetails(int ShiftId)
        {
            ClassObj.Shift objShift = new ClassObj.Shift();
            string strQuery = "select * from Shifts where ShiftId=" + ShiftId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strQuery);
            if (dr.Read())
            {
                // Columns converted without a DBNull check must hold values, since Convert.ToInt32
                // throws on DBNull. The columns from IsPunchBeginDuration onward fall back to
                // defaults instead.
                objShift.ShiftId = Convert.ToInt32(dr["ShiftId"]);
                objShift.BeginTime = dr["BeginTime"].ToString();
                objShift.Break1BeginTime = dr["Break1BeginTime"].ToString();
                objShift.Break1EndTime = dr["Break1EndTime"].ToString();
                objShift.Break2BeginTime = dr["Break2BeginTime"].ToString();
                objShift.Break2EndTime = dr["Break2EndTime"].ToString();
                objShift.EndTime = dr["EndTime"].ToString();
                objShift.GraceTime = dr["GraceTime"].ToString();
                objShift.PartialDay = dr["PartialDay"].ToString();
                objShift.PartialDayBeginTime = dr["PartialDayBeginTime"].ToString();
                objShift.PartialDayEndTime = dr["PartialDayEndTime"].ToString();
                objShift.ShiftCode = dr["ShiftCode"].ToString();
                objShift.ShiftName = dr["ShiftName"].ToString();
                objShift.ShiftType = dr["ShiftType"].ToString();
                objShift.Break1 = Convert.ToInt32(dr["Break1"]);
                objShift.Break1Duration = Convert.ToInt32(dr["Break1Duration"]);
                objShift.Break2 = Convert.ToInt32(dr["Break2"]);
                objShift.Break2Duration = Convert.ToInt32(dr["Break2Duration"]);
                objShift.IsGraceTimeApplicable = Convert.ToInt32(dr["IsGraceTimeApplicable"]);
                objShift.IsPartialDayApplicable = Convert.ToInt32(dr["IsPartialDayApplicable"]);
                objShift.PunchBeginDuration = Convert.ToInt32(dr["PunchBeginDuration"]);
                objShift.PunchEndDuration = Convert.ToInt32(dr["PunchEndDuration"]);
                objShift.ShiftDuration = Convert.ToInt32(dr["ShiftDuration"]);
                objShift.PunchEndDuration = Convert.ToInt32(dr["PunchEndDuration"]);
                objShift.IsPunchBeginDuration = (dr["IsPunchBeginDuration"]==DBNull.Value)?0:Convert.ToInt32( dr["IsPunchBeginDuration"]);
                objShift.IsPunchEndDuration =(dr["IsPunchEndDuration"]==DBNull.Value)?0: Convert.ToInt32(dr["IsPunchEndDuration"]);
                objShift.HalfDayDays = (dr["HalfDayDays"]==DBNull.Value)?"":Convert.ToString(dr["HalfDayDays"]);
                objShift.IsMarkHalfDayTime = (dr["IsMarkHalfDayTime"]==DBNull.Value)?0:Convert.ToInt32(dr["IsMarkHalfDayTime"]);
                // A null MarkHalfDayTime reads as "11:00" and a null HalfDayStartFrom as "00:00",
                // not as empty text.
                objShift.MarkHalfDayTime = (dr["MarkHalfDayTime"]==DBNull.Value)?"11:00":Convert.ToString(dr["MarkHalfDayTime"]);
                objShift.HalfDayStartFrom = (dr["HalfDayStartFrom"]==DBNull.Value)?"00:00":Convert.ToString(dr["HalfDayStartFrom"]);
                objShift.HalfDayGraceTime = (dr["HalfDayGraceTime"]==DBNull.Value)?0:Convert.ToInt32(dr["HalfDayGraceTime"]);
                objShift.ShiftScheduleType = (dr["ShiftScheduleType"]==DBNull.Value)?"":Convert.ToString(dr["ShiftScheduleType"]);
                objShift.FlexiShiftDuration = (dr["FlexiShiftDuration"]==DBNull.Value)?0:Convert.ToInt32(dr["FlexiShiftDuration"]);
                objShift.FlexiShiftBreakDuration = (dr["FlexiShiftBreakDuration"]==DBNull.Value)?0:Convert.ToInt32(dr["FlexiShiftBreakDuration"]);
                objShift.IsPartialDay2Applicable=(dr["IsPartialDay2Applicable"]==DBNull.Value)?0:Convert.ToInt32(dr["IsPartialDay2Applicable"]);
                objShift.PartialDay2= (dr["PartialDay2"]==DBNull.Value)?"":Convert.ToString(dr["PartialDay2"]);
                objShift.HalfDay2Days= (dr["HalfDay2Days"]==DBNull.Value)?"":Convert.ToString(dr["HalfDay2Days"]);
                objShift.FlexiShiftNextDayEndTime= (dr["FlexiShiftNextDayEndTime"]==DBNull.Value)?"00:00":Convert.ToString(dr["FlexiShiftNextDayEndTime"]);
                objShift.IsFlexiShiftEndNextDay=(dr["IsFlexiShiftEndNextDay"]==DBNull.Value)?0:Convert.ToInt32(dr["IsFlexiShiftEndNextDay"]);
                objShift.TimeGroupId = (dr["TimeGroupId"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["TimeGroupId"]);
            }
            dr.Close();
            return objShift;
        }

        /// <summary>
        /// Returns the shift's TimeGroupId as text; a null column gives an empty string, since
        /// DBNull's ToString is empty.
        /// </summary>
        public string GetTimeGroupIdByShiftId(int ShiftId)
        {
            ClassObj.Shift objShift = new ClassObj.Shift();
            string strQuery = "select TimeGroupId from Shifts where ShiftId=" + ShiftId.ToString();
            object obj = eTime_ExecuteScalar(strQuery);
            return obj.ToString();
        }
    }
}
