/*
 * Keeps the Categories table and each category's daily LOP settings in step with what the screens
 * send, and loads one category back as a Category object. Category saves go through
 * validateCategory, and deletes go through an active-employee check. Both AddorEditCategory and
 * DeleteCategory call AttendanceLogManagement.UpdateAttendanceEntryForMasterChanges before
 * touching the table. Input arrives as a Hashtable keyed by column name: the CategoryId entry
 * picks insert or update and is removed before the statement is built, so the call changes the
 * caller's table. Deletion renames the row and clears RecordStatus, and the duplicate-name check
 * looks only at rows with RecordStatus=1.
 */
#region References
using System;
using System.Collections.Generic;
using ralroNor.ClassObj;
using System.Collections;
using System.Data.OleDb;
#endregion

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Query execution and the generateInsertCommand/generateUpdateCommand builders come from
    /// eTimeMate.DatabaseGlobal. The class keeps no fields of its own, so each method call stands
    /// on its own.
    /// </summary>
    public class CategoryManagement : eTimeMate.DatabaseGlobal
    {
        #region Constructors
        #endregion
        #region Public Method
        /// <summary>
        /// Returns a user-facing message instead of throwing: either the first validation failure
        /// or a success text. FilterExpression goes unchanged to the update builder and is not used
        /// on insert, so for an edit the caller must supply the WHERE condition that targets the
        /// row being changed.
        /// </summary>
        public string AddorEditCategory(Hashtable objHashtable, string FilterExpression)
        {
            // Validation reads CategoryId before it is removed further down, which lets the
            // duplicate-name check exclude the category's own row.
            string ValidationMessage = validateCategory(objHashtable);
            string strQuery = "";
            //Update attendance entries for master changes
            AttendanceLogManagement objAttendance = new AttendanceLogManagement();
           
            // This runs before the validation result is tested, so attendance entries are updated
            // even when the method goes on to return a validation message.
            objAttendance.UpdateAttendanceEntryForMasterChanges();
            if (ValidationMessage == "")
            {
                // Convert.ToInt32 turns a missing (null) id into 0. An id of 7 takes the update
                // branch, while an id of 0, a negative id or a missing key takes the insert
                // branch.
                if (Convert.ToInt32(objHashtable["CategoryId"]) > 0)
                {
                    // Removing CategoryId from the caller's Hashtable keeps it out of the entries
                    // handed to the update builder. The caller sees the key gone after the call
                    // returns.
                    objHashtable.Remove("CategoryId");
                    strQuery = generateUpdateCommand("Categories", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strQuery);
                    return "Category Updated Successfully.";
                }
                else
                {
                    // The key is removed on insert too, so the new row's id is not among the
                    // entries passed to the insert builder.
                    objHashtable.Remove("CategoryId");
                    strQuery = generateInsertCommand("Categories", objHashtable);
                    eTime_ExecuteNonQuery(strQuery);
                    return "Category Added Successfully.";
                }
            }
            else
            {
                return ValidationMessage;
            }
        }

        /// <summary>
        /// Add Edit Category Daily LOP Settings
        /// </summary>
        public string AddCategoryDailyLOPSettings(Hashtable objHashtable, string FilterExpression)
        {
            string strQuery = "";
            // CategoryId goes through Convert.ToInt32, so the delete's WHERE clause receives a
            // plain number. Unlike AddorEditCategory, the key stays in the Hashtable and is
            // written by the insert below.
            string catId = Convert.ToInt32(objHashtable["CategoryId"]).ToString();

            //Delete setting if its already exists
            strQuery = "Delete from PRoll_DailyLOPSettings where CategoryId=" + catId;

            // Deleting before inserting replaces any earlier PRoll_DailyLOPSettings rows for this
            // category with the one row built from the Hashtable. Repeated saves for the same
            // CategoryId therefore do not add up to extra rows.
            eTime_ExecuteNonQuery(strQuery);
            strQuery = generateInsertCommand("PRoll_DailyLOPSettings", objHashtable);
            eTime_ExecuteNonQuery(strQuery);
            // No validation runs for these settings. The success message is returned once both
            // statements have been executed.
            return "Settings Saved Successfully.";
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure's text is returned; an empty string
        /// means the input passed. CategorySName must be present in the Hashtable, because a
        /// missing key gives null and ToString then throws.
        /// </summary>
        public string validateCategory(Hashtable objHashtable)
        {
            //Blank Category Name
            if (objHashtable["CategorySName"].ToString().Trim() == "")
            {
                return "Please enter the Category name.";
            }
            //More than 50 as Category Name
            if (objHashtable["CategorySName"].ToString().Trim().Length > 50)
            {
                // Length is measured after trimming, so a 50-character name passes and a
                // 51-character name is rejected.
                return "Please enter the Category name with less than 50 character.";
            }            
            //If Category Name Already Exists           
            string strQuery = "SELECT Count(*) from Categories where CategorySName='" + objHashtable["CategorySName"].ToString().Replace("'", "''") + "' and CategoryId<>" + Convert.ToInt32(objHashtable["CategoryId"]).ToString() + " and RecordStatus=1";
            // The name is embedded with single quotes doubled (Men's becomes Men''s), and the
            // row's own id is excluded. When editing id 5, row 5 is ignored; a new category (id 0)
            // is compared with every active row. Rows set to RecordStatus 0 by DeleteCategory are
            // not counted.
            int intExists = Convert.ToInt32(eTime_ExecuteScalar(strQuery));
            if (intExists > 0)
            {
                return "Category Name is already exists";
            }

            // AddorEditCategory treats an empty string as the signal to go ahead and write.
            return "";
        }

        /// <summary>
        /// Refuses deletion while any employee with RecordStatus 1 belongs to the category.
        /// Otherwise it keeps the row but renames it and marks it inactive.
        /// </summary>
        public string DeleteCategory(int CategoryId)
        {
            //Update attendance entries for master changes
            AttendanceLogManagement objAttendance = new AttendanceLogManagement();

            // This runs before the employee check, so it takes effect even when the delete is then
            // refused.
            objAttendance.UpdateAttendanceEntryForMasterChanges();

            string strEmpQuery = "SELECT Count(*) from Employees where CategoryId=" + CategoryId.ToString() + " and RecordStatus=1";
            // The row is kept: its name gets a Del_ prefix (Staff becomes Del_Staff) and
            // RecordStatus drops to 0, which takes it out of validateCategory's duplicate check.
            // Deleting the same id a second time stacks the prefix (Del_Del_Staff).
            string strMainQuery = "Update  Categories set CategorySName='Del_'+CategorySName,RecordStatus=0 where CategoryId=" + CategoryId.ToString();
            int intRes = 0;

            // Only employees with RecordStatus 1 block the delete; inactive employee rows pointing
            // at this category do not.
            intRes = Convert.ToInt32(eTime_ExecuteScalar(strEmpQuery));
            if (intRes > 0)
            {
                return "Employee exists in this category, You can not delete";
            }

            eTime_ExecuteNonQuery(strMainQuery);
            return "Category Deleted Successfully.";
        }

        /// <summary>
        /// Builds a Category from the row with the given id. NULL columns get the defaults written
        /// inline on each line. These are mostly 0 for switches and "0" for minute values, with the
        /// exceptions noted below.
        /// </summary>
        public Category GetCategoryDetails(int CategoryId)
        {
            Category objCategory = new Category();
            string strQuery = "select * from Categories where CategoryId=" + CategoryId.ToString();
            OleDbDataReader objData = eTime_ExecuteReader(strQuery);            
            // The result of Read is not tested. When no row matches, the first field access inside
            // the try throws, the catch absorbs it, and a Category with its constructor defaults
            // is returned.
            objData.Read();
            try
            {
                // An exception on any column ends the try block at that point. Properties assigned
                // after the failing column keep their constructor defaults instead of the stored
                // values.
                objCategory.CategoryId = Convert.ToInt32(objData["CategoryId"].ToString());
                objCategory.CategoryName = objData["CategoryName"].ToString();
                objCategory.CategorySName = objData["CategorySName"].ToString();
                
                // NULL formula columns fall back to descriptive text rather than an empty string.
                // A missing OT formula reads as OT Not Applicable, total duration as
                // WorkDuration+OT, and work duration as Within Shift Worked Duration.
                objCategory.OTFormula = objData["OTFormula"] == DBNull.Value ? "OT Not Applicable" : objData["OTFormula"].ToString();
                objCategory.TotalDurationFormula = objData["TotalDurationFormula"] == DBNull.Value ? "WorkDuration+OT" : objData["TotalDurationFormula"].ToString();
                objCategory.WorkDurationFormula = objData["WorkDurationFormula"] == DBNull.Value ? "Within Shift Worked Duration" : objData["WorkDurationFormula"].ToString();
                // Minute thresholds such as MinOT and MaxOT are carried as strings, "0" when NULL.
                // The Is... switches are converted to int, 0 when NULL.
                objCategory.MinOT = objData["MinOT"] == DBNull.Value ? "0" : objData["MinOT"].ToString();

                // IsMaxOT is the on/off switch read alongside the MaxOT value on the next line;
                // when both columns are NULL the result is 0 and "0".
                objCategory.IsMaxOT = objData["IsMaxOT"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsMaxOT"]);
                objCategory.MaxOT = objData["MaxOT"] == DBNull.Value ? "0" : objData["MaxOT"].ToString();

                objCategory.IsConsiderFirstAndLastPunch = objData["IsConsiderFirstAndLastPunch"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsConsiderFirstAndLastPunch"]);

                //Late Early Calculations
                objCategory.GraceTimeForLateComing = objData["GraceTimeForLateComing"] == DBNull.Value ? "0" : objData["GraceTimeForLateComing"].ToString();
                objCategory.GracetimeForEarlyGoing = objData["GracetimeForEarlyGoing"] == DBNull.Value ? "0" : objData["GracetimeForEarlyGoing"].ToString();
                objCategory.IsNeglectLastInPunch = objData["IsNeglectLastInPunch"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsNeglectLastInPunch"]);

                //Weekly Offs
                objCategory.IsWeeklyOff1 = objData["IsWeeklyOff1"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsWeeklyOff1"]);
                // Weekly-off days are kept as text and default to an empty string, so an unset day
                // stays blank rather than becoming a number.
                objCategory.WeeklyOff1Day = objData["WeeklyOff1Day"] == DBNull.Value ? "" : objData["WeeklyOff1Day"].ToString();
                //WeeklyOff2
                objCategory.IsWeeklyOff2 = objData["IsWeeklyOff2"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsWeeklyOff2"]);
                objCategory.WeeklyOff2Day = objData["WeeklyOff2Day"] == DBNull.Value ? "" : objData["WeeklyOff2Day"].ToString(); 
                // WeeklyOff2days is a separate column from WeeklyOff2Day and also defaults to
                // empty text.
                objCategory.WeeklyOff2days = objData["WeeklyOff2days"] == DBNull.Value ? "" : objData["WeeklyOff2days"].ToString(); 
                objCategory.IsDeductBreakHourFromD = objData["IsDeductBreakHourFromD"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeductBreakHourFromD"]);

                //Worked Duration less then “” half day.
                objCategory.IsCHalfForLessD = objData["IsCHalfForLessD"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsCHalfForLessD"]);
                // A NULL minute limit for the half-day rule comes back as "0", next to its
                // IsCHalfForLessD switch defaulting to 0.
                objCategory.CHalfForLessDMins = objData["CHalfForLessDMins"] == DBNull.Value ? "0" : 
                    objData["CHalfForLessDMins"].ToString();
                
                //Worked Duration less then "" absent.
                objCategory.IsCAbsentDisLessThan = objData["IsCAbsentDisLessThan"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsCAbsentDisLessThan"]);
                objCategory.CAbsentDisLessThanMins = objData["CAbsentDisLessThanMins"] == DBNull.Value ? "0" : 
                    objData["CAbsentDisLessThanMins"].ToString();

                objCategory.IsDeductBreakHourFromD = objData["IsDeductBreakHourFromD"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeductBreakHourFromD"]);

                // The _P columns are a second set of half-day and absent thresholds, read the same
                // way as the unsuffixed ones: int switch 0 and minute string "0" when NULL.
                objCategory.ISCHALFFORLESSD_P = objData["ISCHALFFORLESSD_P"] == DBNull.Value ? 0 : Convert.ToInt32(objData["ISCHALFFORLESSD_P"]);
                //Worked Duration less then “” half day.
                objCategory.CHalfForLessDMins_P = objData["CHalfForLessDMins_P"] == DBNull.Value ? "0" :
                    objData["CHalfForLessDMins_P"].ToString();

                objCategory.IsCAbsentDisLessThan_P = objData["IsCAbsentDisLessThan_P"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsCAbsentDisLessThan_P"]);
                //Worked Duration less then "" absent.
                
                objCategory.CAbsentDisLessThanMins_P = objData["CAbsentDisLessThanMins_P"] == DBNull.Value ? "0" :
                    objData["CAbsentDisLessThanMins_P"].ToString();

                //Mark Weekly Off and Holiday as Absent
                objCategory.IsPrefixMarkWOAndHAbsent = objData["IsPrefixMarkWOAndHAbsent"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsPrefixMarkWOAndHAbsent"]);
                // The prefix, suffix and both switches are read independently of one another.
                // Nothing in this method stops more than one of them from being set at once.
                objCategory.IsSuffixMarkWOAndHAbsent = objData["IsSuffixMarkWOAndHAbsent"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsSuffixMarkWOAndHAbsent"]);
                objCategory.IsBothMarkWOAndHAbsent = objData["IsBothMarkWOAndHAbsent"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsBothMarkWOAndHAbsent"]);

                //Mark Leave
                objCategory.IsMark = objData["IsMark"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsMark"]);
                // AbsentType defaults to the string "0", unlike the leave-day fields further down,
                // which default to Half Day.
                objCategory.AbsentType = objData["AbsentType"] == DBNull.Value ? "0" : objData["AbsentType"].ToString();
                // LateDay is kept as a string and comes back as "0" when the column is NULL.
                objCategory.LateDay = objData["LateDay"] == DBNull.Value ? "0" : objData["LateDay"].ToString();

                //Mark Half Day on Late by min
                objCategory.IsMarkHalfDay_LateBy = objData["IsMarkHalfDay_LateBy"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsMarkHalfDay_LateBy"]);
                // The late-by and early-going half-day limits are strings defaulting to "0", each
                // paired with an int switch defaulting to 0.
                objCategory.MarkHalfDay_LateByMins = objData["MarkHalfDay_LateByMins"] == DBNull.Value ? "0" : objData["MarkHalfDay_LateByMins"].ToString();
                objCategory.IsMarkHalfDay_EarlyGoing = objData["IsMarkHalfDay_EarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsMarkHalfDay_EarlyGoing"]);
                objCategory.MarkHalfDay_EarlyGoing = objData["MarkHalfDay_EarlyGoing"] == DBNull.Value ? "0" : objData["MarkHalfDay_EarlyGoing"].ToString();


                // When ForSinglePunch is NULL, a day with one punch falls back to the rule text In
                // punch + 1 mins.
                objCategory.ForSinglePunch = objData["ForSinglePunch"] == DBNull.Value ? "In punch + 1 mins" : objData["ForSinglePunch"].ToString();
                objCategory.IsConsiderEarlyComingPunch = objData["IsConsiderEarlyComingPunch"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsConsiderEarlyComingPunch"]);
                objCategory.IsConsiderLateGoingPunch = objData["IsConsiderLateGoingPunch"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsConsiderLateGoingPunch"]);
                objCategory.ConsiderWP_HPInOT = objData["ConsiderWP_HPInOT"] == DBNull.Value ? 0 : Convert.ToInt32(objData["ConsiderWP_HPInOT"]);
                objCategory.IsRoundOTtoNearestHour = objData["IsRoundOTtoNearestHour"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsRoundOTtoNearestHour"]);
                
                objCategory.IsCalculateHalfCompOff = objData["IsCalculateHalfCompOff"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsCalculateHalfCompOff"]);
                objCategory.CalculateHalfCompOffMins = objData["CalculateHalfCompOffMins"] == DBNull.Value ? "0" : objData["CalculateHalfCompOffMins"].ToString();
                
                objCategory.IsCalculateNoCompOff = objData["IsCalculateNoCompOff"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsCalculateNoCompOff"]);
                objCategory.CalculateNoCompOffMins = objData["CalculateNoCompOffMins"] == DBNull.Value ? "0" : objData["CalculateNoCompOffMins"].ToString();
                
                //Missed Punch
                objCategory.IsConMissPunchInPrAb = objData["IsConMissPunchInPrAb"] == DBNull.Value ? 1 : Convert.ToInt32(objData["IsConMissPunchInPrAb"]);
                // These two missed-punch switches default to 1 (on) when NULL, unlike most
                // switches in this method, which default to 0.
                objCategory.IsCheckMissPunchForAll = objData["IsCheckMissPunchForAll"] == DBNull.Value ? 1 : Convert.ToInt32(objData["IsCheckMissPunchForAll"]);

                //Missed punch Status
                objCategory.IsSetMissedPunchStatus = objData["IsSetMissedPunchStatus"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsSetMissedPunchStatus"]);

                objCategory.IsSetMEStatus = objData["IsSetMEStatus"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsSetMEStatus"]);

                objCategory.IsDeductCon_Le_Ab_LateByDays = objData["IsDeductCon_Le_Ab_LateByDays"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeductCon_Le_Ab_LateByDays"]);
                //Deduct Continuous Late Leave/Hd For More Than
                objCategory.IsDeductContiLateLeave = objData["IsDeductContiLateLeave"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeductContiLateLeave"]);
                // Type1 to Type3 and LateFor are ints defaulting to 0, while the day text on
                // DeductContiLateLeaveDay defaults to Half Day.
                objCategory.DeductContiLateLeaveType1 = objData["DeductContiLateLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductContiLateLeaveType1"]);
                objCategory.DeductContiLateLeaveType2 = objData["DeductContiLateLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductContiLateLeaveType2"]);
                objCategory.DeductContiLateLeaveType3 = objData["DeductContiLateLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductContiLateLeaveType3"]);
                objCategory.DeductContiLateLeaveLateFor = objData["DeductContiLateLeaveLateFor"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductContiLateLeaveLateFor"]);
                objCategory.DeductContiLateLeaveDay = objData["DeductContiLateLeaveDay"] == DBNull.Value ? "Half Day" : objData["DeductContiLateLeaveDay"].ToString();
                //Deduct Continuous Early Leave/Hd For More Than
                objCategory.IsDeductCon_Le_Ab_EarlyByDays = objData["IsDeductCon_Le_Ab_EarlyByDays"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeductCon_Le_Ab_EarlyByDays"]);
                objCategory.IsMarkConEarly = objData["IsMarkConEarly"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsMarkConEarly"]);
                objCategory.AbsentTypeConEarly = objData["AbsentTypeConEarly"] == DBNull.Value ? "Half Day" : objData["AbsentTypeConEarly"].ToString();
                // ConEarlyDay defaults to 1 rather than 0 when NULL, and AbsentTypeConEarly above
                // defaults to Half Day.
                objCategory.ConEarlyDay = objData["ConEarlyDay"] == DBNull.Value ? 1 : Convert.ToInt32(objData["ConEarlyDay"]);
                objCategory.IsPerformSameConsecutiveEarly = objData["IsPerformSameConsecutiveEarly"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsPerformSameConsecutiveEarly"]);
                objCategory.IsDeductContiEarlyLeave = objData["IsDeductContiEarlyLeave"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeductContiEarlyLeave"]);
                objCategory.DeductContiEarlyLeaveType1 = objData["DeductContiEarlyLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductContiEarlyLeaveType1"]);
                objCategory.DeductContiEarlyLeaveType2 = objData["DeductContiEarlyLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductContiEarlyLeaveType2"]);
                objCategory.DeductContiEarlyLeaveType3 = objData["DeductContiEarlyLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductContiEarlyLeaveType3"]);
                objCategory.DeductContiEarlyLeaveEarlyFor = objData["DeductContiEarlyLeaveEarlyFor"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductContiEarlyLeaveEarlyFor"]);
                objCategory.DeductContiEarlyLeaveDay = objData["DeductContiEarlyLeaveDay"] == DBNull.Value ? "Half Day" : objData["DeductContiEarlyLeaveDay"].ToString();
                //Performs same algorithm for Early as it was performed in Consecutive Lates. (For Consecutive Late) (Only for System generated Statuses)
                objCategory.IsPerformSameConsecutiveLate = objData["IsPerformSameConsecutiveLate"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsPerformSameConsecutiveLate"]);
                //Late and Early are measured on monthly basis/Cumulatively
                objCategory.LateEarlyRecurringType = objData["LateEarlyRecurringType"] == DBNull.Value ? "Monthly Basis" : objData["LateEarlyRecurringType"].ToString();

                objCategory.IsDeduct_Le_Ab_LateByMins = objData["IsDeduct_Le_Ab_LateByMins"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeduct_Le_Ab_LateByMins"]);
                //Same as Deduct Late As Leave/Half Day for more than Mins Setting 
                objCategory.IsDeductLateByLeave = objData["IsDeductLateByLeave"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeductLateByLeave"]);
                // Convert.ToString yields the same text as ToString for a non-NULL value, so this
                // reads like the neighbouring string fields.
                objCategory.DeductLateByLeaveDay = objData["DeductLateByLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(objData["DeductLateByLeaveDay"]);
                objCategory.DeductLateByLeaveType1 = objData["DeductLateByLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductLateByLeaveType1"]);
                objCategory.DeductLateByLeaveType2 = objData["DeductLateByLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductLateByLeaveType2"]);
                objCategory.DeductLateByLeaveType3 = objData["DeductLateByLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductLateByLeaveType3"]);
                objCategory.DeductLateByLeaveLateFor = objData["DeductLateByLeaveLateFor"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductLateByLeaveLateFor"]);

                objCategory.IsDeduct_Le_Ab_EarlByMins = objData["IsDeduct_Le_Ab_EarlByMins"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeduct_Le_Ab_EarlByMins"]);                
                //----Same Setting for Early Going
                objCategory.IsDeductEarlyByLeave = objData["IsDeductEarlyByLeave"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeductEarlyByLeave"]);
                objCategory.DeductEarlyByLeaveDay = objData["DeductEarlyByLeaveDay"] == DBNull.Value ? "Half Day" : objData["DeductEarlyByLeaveDay"].ToString();
                objCategory.DeductEarlyByLeaveType1 = objData["DeductEarlyByLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductEarlyByLeaveType1"]);
                objCategory.DeductEarlyByLeaveType2 = objData["DeductEarlyByLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductEarlyByLeaveType2"]);
                objCategory.DeductEarlyByLeaveType3 = objData["DeductEarlyByLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductEarlyByLeaveType3"]);
                objCategory.DeductEarlyByLeaveEarlyFor = objData["DeductEarlyByLeaveEarlyFor"] == DBNull.Value ? 0 : Convert.ToInt32(objData["DeductEarlyByLeaveEarlyFor"]);
                //---Adjust Late Coming With Early Going

                objCategory.IsAdjustLateComWithEarly = objData["IsAdjustLateComWithEarly"] == DBNull.Value ? 0 :Convert.ToInt32(objData["IsAdjustLateComWithEarly"]);
                objCategory.AdjustLateComWithEarlyDays = objData["AdjustLateComWithEarlyDays"] == DBNull.Value ? 0 : Convert.ToInt32(objData["AdjustLateComWithEarlyDays"]);
                objCategory.FlexiShiftId = objData["FlexiShiftId"] == DBNull.Value ? 0 : Convert.ToInt32(objData["FlexiShiftId"]);

                objCategory.IsContiLateByWithEarlyBy = objData["IsContiLateByWithEarlyBy"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsContiLateByWithEarlyBy"]);
                objCategory.IsDeductBreakDuInOTWOHP = objData["IsDeductBreakDuInOTWOHP"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsDeductBreakDuInOTWOHP"]);
                objCategory.IsCalLateEarlyForAbsent = objData["IsCalLateEarlyForAbsent"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsCalLateEarlyForAbsent"]);

                //Mark WO and PH as OT
                objCategory.IsMarkWOPHOP = objData["IsMarkWOPHOP"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsMarkWOPHOP"]);
                //Mark EntireDurationAsOT / Consider WHAbsent As OT
                objCategory.IsMarkWOAHOAforLDur = objData["IsMarkWOAHOAforLDur"] == DBNull.Value ? 1 : Convert.ToInt32(objData["IsMarkWOAHOAforLDur"]);

                // IsUseHHmmss and IsMarkWOAHOAforLDur default to 1 when NULL. A row with these
                // columns empty therefore behaves as if both were switched on.
                objCategory.IsUseHHmmss = objData["IsUseHHmmss"] == DBNull.Value ? 1 : Convert.ToInt32(objData["IsUseHHmmss"]);

                objCategory.IsLateEarlyInStatus = objData["IsLateEarlyInStatus"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsLateEarlyInStatus"]);
            }
            catch (Exception)
            { }
            finally
            {
                // Closing in finally releases the reader both after a full read and after an
                // exception absorbed by the catch, before the object is returned.
                objData.Close();
            }
            return objCategory;
        }

        #endregion
    }
}
