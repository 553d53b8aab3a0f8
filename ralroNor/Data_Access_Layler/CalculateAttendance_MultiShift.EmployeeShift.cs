/*
 * Works out which shifts, up to nine, apply to one employee on one attendance date, and stores
 * each shift's times, duration, punch windows and grace settings in the class's App_ slot fields.
 * The source is picked in a fixed order: first an employee assignment whose date range covers the
 * day, then a department assignment for exactly that day, and otherwise shifts inferred from which
 * configured shift windows contain the employee's punches. All three paths read DataTables the
 * class already holds, along with the punch view objAttCalculationPunchDataView and
 * App_Employee_DepartmentId and App_Employee_ShiftGroupId, so these must be loaded before the
 * call. At the end the nine slot ids are copied onto the passed log object, and a next-day flag is
 * raised for each slot whose end, widened by its punch-end minutes, still falls before its begin.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using eTimeMate;
using ralroNor.ClassObj;
using System.Data;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Returns nothing: the results are the App_ slot fields and the MultiShiftId1 to
        /// MultiShiftId9 properties of the argument. AttendanceDate is used in two ways.
        /// Convert.ToDateTime turns it into a date for the assignment filters, and it is also
        /// joined as text with a space and a stored time, then parsed. Its text form must therefore
        /// parse both alone and with a time appended, or Convert.ToDateTime throws.
        /// </summary>
        public void GetEmployeeShiftId(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            
            // The range test is inclusive at both ends, so an assignment that starts or ends on
            // the attendance date still matches. The converted date is put into the filter as its
            // default text form, and DataTable.Select parses that text back to compare it with the
            // columns. Only the first matching row is read below, so when several ranges cover the
            // same day, the row order in the table decides which one wins.
            DataRow[] drEmployeeMultiShiftDetails = Local_EmployeeMultiShiftDetails.Select("ShiftDate<='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "'"); // Set employee expcefied shift within application scope
            // Unlike the employee lookup, this needs an exact ShiftDate match rather than a range,
            // and it is limited to App_Employee_DepartmentId. It runs even when the employee
            // lookup succeeds, but its result is only read when that lookup found nothing.
            DataRow[] drDepartmentMultiShiftDetails = Global_DepartmentMultiShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "'  and DepartmentId=" + App_Employee_DepartmentId); ; ;// Set department expicefied shift within application scope
                        
            // An employee assignment takes priority over a department one. Both kinds of row carry
            // up to nine shift ids in the columns MultiShiftId1 to MultiShiftId9 of a single row,
            // and only row [0] is consulted.
            if (drEmployeeMultiShiftDetails.Length > 0)
            {
                // Each id column is turned into a Select on Global_MultiShiftDetails to fetch that
                // shift's definition. An id that matches no definition yields an empty array, and
                // the matching slot block below is then skipped rather than failing.
                DataRow[] MultiShiftSlot1 = Global_MultiShiftDetails.Select("MultiShiftId=" + drEmployeeMultiShiftDetails[0]["MultiShiftId1"].ToString());
                DataRow[] MultiShiftSlot2 = Global_MultiShiftDetails.Select("MultiShiftId=" + drEmployeeMultiShiftDetails[0]["MultiShiftId2"].ToString());
                DataRow[] MultiShiftSlot3 = Global_MultiShiftDetails.Select("MultiShiftId=" + drEmployeeMultiShiftDetails[0]["MultiShiftId3"].ToString());


                // The lookups are independent of each other. A gap, such as slot 2 finding no
                // definition, does not stop slots 3 onward from being looked up and filled.
                DataRow[] MultiShiftSlot4 = Global_MultiShiftDetails.Select("MultiShiftId=" + drEmployeeMultiShiftDetails[0]["MultiShiftId4"].ToString());
                DataRow[] MultiShiftSlot5 = Global_MultiShiftDetails.Select("MultiShiftId=" + drEmployeeMultiShiftDetails[0]["MultiShiftId5"].ToString());
                DataRow[] MultiShiftSlot6 = Global_MultiShiftDetails.Select("MultiShiftId=" + drEmployeeMultiShiftDetails[0]["MultiShiftId6"].ToString());


                // Slots 7 to 9 complete the row. Nine is a hard limit here: there are no further
                // id columns or slot fields.
                DataRow[] MultiShiftSlot7 = Global_MultiShiftDetails.Select("MultiShiftId=" + drEmployeeMultiShiftDetails[0]["MultiShiftId7"].ToString());
                DataRow[] MultiShiftSlot8 = Global_MultiShiftDetails.Select("MultiShiftId=" + drEmployeeMultiShiftDetails[0]["MultiShiftId8"].ToString());
                DataRow[] MultiShiftSlot9 = Global_MultiShiftDetails.Select("MultiShiftId=" + drEmployeeMultiShiftDetails[0]["MultiShiftId9"].ToString());

                
                // A slot's fields are written only when its definition was found. A skipped slot
                // keeps whatever values its App_ fields held before this call. Those older values
                // still reach the log object and the next-day checks at the end of the method.
                if (MultiShiftSlot1.Length > 0)
                {
                    // The id is taken from the assignment row rather than the definition row. The
                    // two are equal, because the definition was selected by this very id.
                    App_Shift_MultiShiftId1 = Convert.ToInt32(drEmployeeMultiShiftDetails[0]["MultiShiftId1"]);
                    // Begin and end are placed on the attendance date by joining the date text, a
                    // space and the stored time text, then parsing the result. Both land on the
                    // same calendar day, so an overnight shift such as 22:00 to 06:00 ends up with
                    // its end earlier than its begin. The next-day checks at the end of the method
                    // rely on exactly this layout.
                    App_Shift_MultiShiftBeginTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot1[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot1[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration1 = Convert.ToInt32(MultiShiftSlot1[0]["MultiShiftDuration"]);
                    // PunchBeginDuration and PunchEndDuration are stored as whole numbers. This
                    // method treats them as minutes: the punch-based path and the next-day checks
                    // pass them to AddMinutes.
                    App_MultiShift_PunchBeginDuration1 = Convert.ToInt32(MultiShiftSlot1[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration1 = Convert.ToInt32(MultiShiftSlot1[0]["PunchEndDuration"]);
                    // The Is flags and GraceTime are copied as stored. This method only records
                    // them and applies none of them to the punches.
                    App_MultiShift_IsPunchBeginDuration1 = Convert.ToBoolean(MultiShiftSlot1[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration1 = Convert.ToBoolean(MultiShiftSlot1[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable1 = Convert.ToBoolean(MultiShiftSlot1[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime1 = Convert.ToInt32(MultiShiftSlot1[0]["GraceTime"]);

                }

                // Slot 2 repeats the slot 1 mapping field for field. All nine blocks keep the same
                // shape, which is what lets the checks at the end treat every slot alike.
                if (MultiShiftSlot2.Length > 0)
                {
                    App_Shift_MultiShiftId2 = Convert.ToInt32(drEmployeeMultiShiftDetails[0]["MultiShiftId2"]);
                    App_Shift_MultiShiftBeginTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot2[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot2[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration2 = Convert.ToInt32(MultiShiftSlot2[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration2 = Convert.ToInt32(MultiShiftSlot2[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration2 = Convert.ToInt32(MultiShiftSlot2[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration2 = Convert.ToBoolean(MultiShiftSlot2[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration2 = Convert.ToBoolean(MultiShiftSlot2[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable2 = Convert.ToBoolean(MultiShiftSlot2[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime2 = Convert.ToInt32(MultiShiftSlot2[0]["GraceTime"]);

                }

                // Slot 3 uses the MultiShiftSlot3 definition and the MultiShiftId3 column, in the
                // same way as slot 1.
                if (MultiShiftSlot3.Length > 0)
                {
                    App_Shift_MultiShiftId3 = Convert.ToInt32(drEmployeeMultiShiftDetails[0]["MultiShiftId3"]);
                    App_Shift_MultiShiftBeginTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot3[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot3[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration3 = Convert.ToInt32(MultiShiftSlot3[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration3 = Convert.ToInt32(MultiShiftSlot3[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration3 = Convert.ToInt32(MultiShiftSlot3[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration3 = Convert.ToBoolean(MultiShiftSlot3[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration3 = Convert.ToBoolean(MultiShiftSlot3[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable3 = Convert.ToBoolean(MultiShiftSlot3[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime3 = Convert.ToInt32(MultiShiftSlot3[0]["GraceTime"]);

                }

                // Slot 4 has the same mapping. Because each slot is keyed by its own column, an
                // assignment may fill slots 1 and 4 and leave 2 and 3 untouched.
                if (MultiShiftSlot4.Length > 0)
                {
                    App_Shift_MultiShiftId4 = Convert.ToInt32(drEmployeeMultiShiftDetails[0]["MultiShiftId4"]);
                    App_Shift_MultiShiftBeginTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot4[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot4[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration4 = Convert.ToInt32(MultiShiftSlot4[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration4 = Convert.ToInt32(MultiShiftSlot4[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration4 = Convert.ToInt32(MultiShiftSlot4[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration4 = Convert.ToBoolean(MultiShiftSlot4[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration4 = Convert.ToBoolean(MultiShiftSlot4[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable4 = Convert.ToBoolean(MultiShiftSlot4[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime4 = Convert.ToInt32(MultiShiftSlot4[0]["GraceTime"]);

                }

                // Slot 5 has the same mapping, reading the MultiShiftSlot5 definition.
                if (MultiShiftSlot5.Length > 0)
                {
                    App_Shift_MultiShiftId5 = Convert.ToInt32(drEmployeeMultiShiftDetails[0]["MultiShiftId5"]);
                    App_Shift_MultiShiftBeginTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot5[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot5[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration5 = Convert.ToInt32(MultiShiftSlot5[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration5 = Convert.ToInt32(MultiShiftSlot5[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration5 = Convert.ToInt32(MultiShiftSlot5[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration5 = Convert.ToBoolean(MultiShiftSlot5[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration5 = Convert.ToBoolean(MultiShiftSlot5[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable5 = Convert.ToBoolean(MultiShiftSlot5[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime5 = Convert.ToInt32(MultiShiftSlot5[0]["GraceTime"]);

                }

                // Slot 6 has the same mapping. A definition row missing any of the read columns,
                // or holding a value that does not convert, throws here just as in the other
                // slots.
                if (MultiShiftSlot6.Length > 0)
                {
                    App_Shift_MultiShiftId6 = Convert.ToInt32(drEmployeeMultiShiftDetails[0]["MultiShiftId6"]);
                    App_Shift_MultiShiftBeginTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot6[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot6[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration6 = Convert.ToInt32(MultiShiftSlot6[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration6 = Convert.ToInt32(MultiShiftSlot6[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration6 = Convert.ToInt32(MultiShiftSlot6[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration6 = Convert.ToBoolean(MultiShiftSlot6[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration6 = Convert.ToBoolean(MultiShiftSlot6[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable6 = Convert.ToBoolean(MultiShiftSlot6[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime6 = Convert.ToInt32(MultiShiftSlot6[0]["GraceTime"]);

                }

                // Slot 7 has the same mapping, reading the MultiShiftSlot7 definition.
                if (MultiShiftSlot7.Length > 0)
                {
                    App_Shift_MultiShiftId7 = Convert.ToInt32(drEmployeeMultiShiftDetails[0]["MultiShiftId7"]);
                    App_Shift_MultiShiftBeginTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot7[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot7[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration7 = Convert.ToInt32(MultiShiftSlot7[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration7 = Convert.ToInt32(MultiShiftSlot7[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration7 = Convert.ToInt32(MultiShiftSlot7[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration7 = Convert.ToBoolean(MultiShiftSlot7[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration7 = Convert.ToBoolean(MultiShiftSlot7[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable7 = Convert.ToBoolean(MultiShiftSlot7[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime7 = Convert.ToInt32(MultiShiftSlot7[0]["GraceTime"]);

                }

                // Slot 8 has the same mapping. Note that the id comes from the assignment row
                // while every other value comes from the definition row.
                if (MultiShiftSlot8.Length > 0)
                {
                    App_Shift_MultiShiftId8 = Convert.ToInt32(drEmployeeMultiShiftDetails[0]["MultiShiftId8"]);
                    App_Shift_MultiShiftBeginTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot8[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot8[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration8 = Convert.ToInt32(MultiShiftSlot8[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration8 = Convert.ToInt32(MultiShiftSlot8[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration8 = Convert.ToInt32(MultiShiftSlot8[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration8 = Convert.ToBoolean(MultiShiftSlot8[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration8 = Convert.ToBoolean(MultiShiftSlot8[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable8 = Convert.ToBoolean(MultiShiftSlot8[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime8 = Convert.ToInt32(MultiShiftSlot8[0]["GraceTime"]);

                }

                // Slot 9 is the last slot the employee path can fill. After it, control skips
                // straight to copying the ids onto the log object.
                if (MultiShiftSlot9.Length > 0)
                {
                    App_Shift_MultiShiftId9 = Convert.ToInt32(drEmployeeMultiShiftDetails[0]["MultiShiftId9"]);
                    App_Shift_MultiShiftBeginTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot9[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot9[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration9 = Convert.ToInt32(MultiShiftSlot9[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration9 = Convert.ToInt32(MultiShiftSlot9[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration9 = Convert.ToInt32(MultiShiftSlot9[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration9 = Convert.ToBoolean(MultiShiftSlot9[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration9 = Convert.ToBoolean(MultiShiftSlot9[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable9 = Convert.ToBoolean(MultiShiftSlot9[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime9 = Convert.ToInt32(MultiShiftSlot9[0]["GraceTime"]);

                }
               
            }
            else if (drDepartmentMultiShiftDetails.Length > 0)
            {
                // This is the department path. It makes the same nine lookups as the employee
                // path, but reads row [0] of the department result for the attendance date
                // instead.
                DataRow[] MultiShiftSlot1 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentMultiShiftDetails[0]["MultiShiftId1"].ToString());
                DataRow[] MultiShiftSlot2 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentMultiShiftDetails[0]["MultiShiftId2"].ToString());
                DataRow[] MultiShiftSlot3 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentMultiShiftDetails[0]["MultiShiftId3"].ToString());


                DataRow[] MultiShiftSlot4 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentMultiShiftDetails[0]["MultiShiftId4"].ToString());
                DataRow[] MultiShiftSlot5 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentMultiShiftDetails[0]["MultiShiftId5"].ToString());
                DataRow[] MultiShiftSlot6 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentMultiShiftDetails[0]["MultiShiftId6"].ToString());


                DataRow[] MultiShiftSlot7 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentMultiShiftDetails[0]["MultiShiftId7"].ToString());
                DataRow[] MultiShiftSlot8 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentMultiShiftDetails[0]["MultiShiftId8"].ToString());
                DataRow[] MultiShiftSlot9 = Global_MultiShiftDetails.Select("MultiShiftId=" + drDepartmentMultiShiftDetails[0]["MultiShiftId9"].ToString());

                
                // The mapping here matches the employee path exactly. A change to which fields are
                // copied has to be made in this branch, in the employee branch and in the
                // punch-based branch to keep the slots consistent.
                if (MultiShiftSlot1.Length > 0)
                {
                    // As in the employee path, the id comes from the assignment row, here the
                    // department row, and is the value the definition was selected by.
                    App_Shift_MultiShiftId1 = Convert.ToInt32(drDepartmentMultiShiftDetails[0]["MultiShiftId1"]);
                    // Times are again the attendance date text joined with the stored time text,
                    // so overnight shifts get an end before their begin on the same day.
                    App_Shift_MultiShiftBeginTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot1[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot1[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration1 = Convert.ToInt32(MultiShiftSlot1[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration1 = Convert.ToInt32(MultiShiftSlot1[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration1 = Convert.ToInt32(MultiShiftSlot1[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration1 = Convert.ToBoolean(MultiShiftSlot1[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration1 = Convert.ToBoolean(MultiShiftSlot1[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable1 = Convert.ToBoolean(MultiShiftSlot1[0]["IsGraceTimeApplicable"]);
                    // GraceTime is the last field copied for a slot. Nothing here checks it
                    // against the shift's duration.
                    App_MultiShift_GraceTime1 = Convert.ToInt32(MultiShiftSlot1[0]["GraceTime"]);

                }

                // Slot 2 of the department path uses the MultiShiftId2 column of the department
                // row.
                if (MultiShiftSlot2.Length > 0)
                {
                    App_Shift_MultiShiftId2 = Convert.ToInt32(drDepartmentMultiShiftDetails[0]["MultiShiftId2"]);
                    App_Shift_MultiShiftBeginTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot2[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot2[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration2 = Convert.ToInt32(MultiShiftSlot2[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration2 = Convert.ToInt32(MultiShiftSlot2[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration2 = Convert.ToInt32(MultiShiftSlot2[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration2 = Convert.ToBoolean(MultiShiftSlot2[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration2 = Convert.ToBoolean(MultiShiftSlot2[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable2 = Convert.ToBoolean(MultiShiftSlot2[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime2 = Convert.ToInt32(MultiShiftSlot2[0]["GraceTime"]);

                }

                // Slot 3 of the department path uses the same mapping as slot 1.
                if (MultiShiftSlot3.Length > 0)
                {
                    App_Shift_MultiShiftId3 = Convert.ToInt32(drDepartmentMultiShiftDetails[0]["MultiShiftId3"]);
                    App_Shift_MultiShiftBeginTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot3[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot3[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration3 = Convert.ToInt32(MultiShiftSlot3[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration3 = Convert.ToInt32(MultiShiftSlot3[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration3 = Convert.ToInt32(MultiShiftSlot3[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration3 = Convert.ToBoolean(MultiShiftSlot3[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration3 = Convert.ToBoolean(MultiShiftSlot3[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable3 = Convert.ToBoolean(MultiShiftSlot3[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime3 = Convert.ToInt32(MultiShiftSlot3[0]["GraceTime"]);

                }

                // Slot 4 of the department path uses the same mapping. An unmatched id leaves this
                // slot's earlier values in place.
                if (MultiShiftSlot4.Length > 0)
                {
                    App_Shift_MultiShiftId4 = Convert.ToInt32(drDepartmentMultiShiftDetails[0]["MultiShiftId4"]);
                    App_Shift_MultiShiftBeginTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot4[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot4[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration4 = Convert.ToInt32(MultiShiftSlot4[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration4 = Convert.ToInt32(MultiShiftSlot4[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration4 = Convert.ToInt32(MultiShiftSlot4[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration4 = Convert.ToBoolean(MultiShiftSlot4[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration4 = Convert.ToBoolean(MultiShiftSlot4[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable4 = Convert.ToBoolean(MultiShiftSlot4[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime4 = Convert.ToInt32(MultiShiftSlot4[0]["GraceTime"]);

                }

                if (MultiShiftSlot5.Length > 0)
                {
                    App_Shift_MultiShiftId5 = Convert.ToInt32(drDepartmentMultiShiftDetails[0]["MultiShiftId5"]);
                    App_Shift_MultiShiftBeginTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot5[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot5[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration5 = Convert.ToInt32(MultiShiftSlot5[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration5 = Convert.ToInt32(MultiShiftSlot5[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration5 = Convert.ToInt32(MultiShiftSlot5[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration5 = Convert.ToBoolean(MultiShiftSlot5[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration5 = Convert.ToBoolean(MultiShiftSlot5[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable5 = Convert.ToBoolean(MultiShiftSlot5[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime5 = Convert.ToInt32(MultiShiftSlot5[0]["GraceTime"]);

                }

                // Slot 6 of the department path uses the same mapping, reading the MultiShiftSlot6
                // definition.
                if (MultiShiftSlot6.Length > 0)
                {
                    App_Shift_MultiShiftId6 = Convert.ToInt32(drDepartmentMultiShiftDetails[0]["MultiShiftId6"]);
                    App_Shift_MultiShiftBeginTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot6[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot6[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration6 = Convert.ToInt32(MultiShiftSlot6[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration6 = Convert.ToInt32(MultiShiftSlot6[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration6 = Convert.ToInt32(MultiShiftSlot6[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration6 = Convert.ToBoolean(MultiShiftSlot6[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration6 = Convert.ToBoolean(MultiShiftSlot6[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable6 = Convert.ToBoolean(MultiShiftSlot6[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime6 = Convert.ToInt32(MultiShiftSlot6[0]["GraceTime"]);

                }

                // Slot 7 of the department path uses the same mapping.
                if (MultiShiftSlot7.Length > 0)
                {
                    App_Shift_MultiShiftId7 = Convert.ToInt32(drDepartmentMultiShiftDetails[0]["MultiShiftId7"]);
                    App_Shift_MultiShiftBeginTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot7[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot7[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration7 = Convert.ToInt32(MultiShiftSlot7[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration7 = Convert.ToInt32(MultiShiftSlot7[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration7 = Convert.ToInt32(MultiShiftSlot7[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration7 = Convert.ToBoolean(MultiShiftSlot7[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration7 = Convert.ToBoolean(MultiShiftSlot7[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable7 = Convert.ToBoolean(MultiShiftSlot7[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime7 = Convert.ToInt32(MultiShiftSlot7[0]["GraceTime"]);

                }

                if (MultiShiftSlot8.Length > 0)
                {
                    App_Shift_MultiShiftId8 = Convert.ToInt32(drDepartmentMultiShiftDetails[0]["MultiShiftId8"]);
                    App_Shift_MultiShiftBeginTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot8[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot8[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration8 = Convert.ToInt32(MultiShiftSlot8[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration8 = Convert.ToInt32(MultiShiftSlot8[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration8 = Convert.ToInt32(MultiShiftSlot8[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration8 = Convert.ToBoolean(MultiShiftSlot8[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration8 = Convert.ToBoolean(MultiShiftSlot8[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable8 = Convert.ToBoolean(MultiShiftSlot8[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime8 = Convert.ToInt32(MultiShiftSlot8[0]["GraceTime"]);

                }

                // Slot 9 is the last slot of the department path. After it, control moves to
                // copying the ids onto the log object.
                if (MultiShiftSlot9.Length > 0)
                {
                    App_Shift_MultiShiftId9 = Convert.ToInt32(drDepartmentMultiShiftDetails[0]["MultiShiftId9"]);
                    App_Shift_MultiShiftBeginTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot9[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + MultiShiftSlot9[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration9 = Convert.ToInt32(MultiShiftSlot9[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration9 = Convert.ToInt32(MultiShiftSlot9[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration9 = Convert.ToInt32(MultiShiftSlot9[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration9 = Convert.ToBoolean(MultiShiftSlot9[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration9 = Convert.ToBoolean(MultiShiftSlot9[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable9 = Convert.ToBoolean(MultiShiftSlot9[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime9 = Convert.ToInt32(MultiShiftSlot9[0]["GraceTime"]);

                }
            }
            else
            {
                
                // Get all punch of employee

                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

                // The statement above replaces objAttCalculationPunchDataView with a new view over
                // a copy of its rows. The new view drops rows with DeviceId 1 or 3 and sorts the
                // rest by LogDate ascending. Because the shared field itself is reassigned, any
                // later code reading it sees this filtered view. When no punches remain, nothing
                // is inferred and every slot keeps its earlier values.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // pos is the next free slot number. It advances only when a shift has punches
                    // in its window, so slots fill from 1 upward with no gaps, in the order the
                    // shifts are visited.
                    int pos = 1;
                    // The table starts empty. A group whose ids match no definitions therefore
                    // leaves the loop below with nothing to visit, instead of falling back to all
                    // shifts.
                    DataTable dtShift = new DataTable();
                    // A nonzero group restricts the candidates to that group's shifts. A zero
                    // group makes every defined shift a candidate.
                    if (App_Employee_ShiftGroupId != 0) // Multi shift group has a valid id
                    {
                        // A row for the group must exist in Global_ShiftGroupDetails, because
                        // indexing [0] on an empty Select result throws. ShiftIds is read as a
                        // single comma-separated string.
                        string shiftid = Global_ShiftGroupDetails.Select("MultiShiftGroupId=" + App_Employee_ShiftGroupId)[0]["ShiftIds"].ToString(); // Get shift Ids from shift group table by employee shiftgroup id

                        // The stored list is expected to begin and end with a comma. For example,
                        // ",4,7,9," becomes "4,7,9" after this step and the next, which is the
                        // form the IN filter below needs. If there is no comma at all, LastIndexOf
                        // returns -1 and the next Remove throws.
                        shiftid = shiftid.Remove(0, 1); // Remove first comma
                        shiftid = shiftid.Remove(shiftid.LastIndexOf(','), 1);// Remove last comma

                        dtShift = new DataTable();
                        // An empty definitions table leaves dtShift empty, so no slot is inferred
                        // for a grouped employee.
                        if (Global_MultiShiftDetails.Rows.Count > 0)
                        {
                            // The IN filter returns only the group's ids that have a definition.
                            // Ids in the string with no matching definition simply do not appear.
                            DataRow[] drShiftRows = Global_MultiShiftDetails.Select("MultiShiftId in (" + shiftid + ")");
                            if (drShiftRows.Length > 0)
                            {
                                // CopyToDataTable builds a new table from the selected rows, so
                                // the loop below reads copies. It throws on an empty sequence,
                                // which the Length check above rules out.
                                dtShift = drShiftRows.CopyToDataTable<DataRow>(); // Get all shift based on shiftids with in applicate to
                            }
                        }
                    }
                    else  // Normal shift, based upon punch time employee can work last or next day shift based upon his/hers punch time
                    {
                        // This assigns the shared table itself, not a copy. The loop below only
                        // reads from it.
                        dtShift = Global_MultiShiftDetails; // All shifts withi in application
                    }
                    
                    // Each candidate shift is tested against the punches. The first nine shifts
                    // with at least one punch inside their window are assigned to slots 1 to 9, in
                    // the order they are visited.
                    foreach (DataRow dr in dtShift.Rows)
                    {
                        // The window start is the shift begin on the attendance date, moved
                        // earlier by PunchBeginDuration minutes. A minus sign is prefixed to the
                        // stored text before conversion, so a stored 60 becomes -60, and a begin
                        // of 22:00 gives a start of 21:00.
                        DateTime punchbegintime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"]);
                        DateTime dtPunchStartTime = punchbegintime.AddMinutes(Convert.ToDouble("-" + dr["PunchBeginDuration"]));
                        // The window end is the shift end on the same date, moved later by
                        // PunchEndDuration minutes. An end of 06:00 with 120 gives 08:00 on the
                        // attendance date, which is before the start.
                        DateTime punchendtime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"]);
                        DateTime dtPunchEndTime = punchendtime.AddMinutes(Convert.ToDouble(dr["PunchEndDuration"]));

                        DataView dv;
                        // A start after the end means the window crosses midnight. In the example,
                        // the end moves one day on, giving a window from 21:00 to 08:00 the next
                        // morning. A day shift from 09:00 to 17:00 with 30 and 30 stays a
                        // single-day window from 08:30 to 17:30.
                        if (dtPunchStartTime > dtPunchEndTime)
                        {
                            // The bounds are written as yyyy-MM-dd HH:mm:ss text and compared by
                            // the DataView filter, inclusive at both ends. The one-day shift
                            // exists only in this filter and is not kept in the slot times.
                            dv = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtPunchStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + dtPunchEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss")
                                                                                       + "'", "LogDate asc", DataViewRowState.CurrentRows);
                        }
                        else
                        {
                            // The same-day case uses the window bounds unchanged. Each shift
                            // builds its view over a fresh copy of the filtered punches via
                            // ToTable.
                            dv = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + dtPunchStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + dtPunchEndTime.ToString("yyyy-MM-dd HH:mm:ss")
                                                                                       + "'", "LogDate asc", DataViewRowState.CurrentRows);
                        }

                        // A shift with no punch in its window is skipped without using a slot.
                        // Windows of different shifts can overlap, so one punch can qualify
                        // several shifts, and each of them takes its own slot.
                        if (dv.Count > 0)
                        {
                            // pos selects the slot block to fill. In this path the id stored is
                            // the shift row's own MultiShiftId, since there is no assignment row.
                            if (pos == 1)
                            {
                                
                                App_Shift_MultiShiftId1 = Convert.ToInt32(dr["MultiShiftId"]);
                                // Times are rebuilt from the date text exactly as in the other
                                // paths. An overnight shift therefore again gets an end before its
                                // begin on the attendance date, which is what the next-day checks
                                // expect.
                                App_Shift_MultiShiftBeginTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration1 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration1 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration1 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration1 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration1 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable1 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime1 = Convert.ToInt32(dr["GraceTime"]);
                                
                            }
                            else if (pos == 2)
                            {
                                // The second shift with punches, in visit order, fills slot 2 with
                                // the same field mapping as slot 1.
                                App_Shift_MultiShiftId2 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration2 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration2 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration2 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration2 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration2 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable2 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime2 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            else if (pos == 3)
                            {
                                // The third shift with punches fills slot 3. Slot numbers reflect
                                // visit order, not the clock times of the shifts.
                                App_Shift_MultiShiftId3 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration3 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration3 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration3 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration3 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration3 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable3 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime3 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            else if (pos == 4)
                            {
                                // The fourth shift with punches fills slot 4 with the same
                                // mapping.
                                App_Shift_MultiShiftId4 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration4 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration4 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration4 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration4 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration4 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable4 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime4 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            else if (pos == 5)
                            {
                                App_Shift_MultiShiftId5 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration5 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration5 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration5 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration5 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration5 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable5 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime5 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            else if (pos == 6)
                            {
                                // The sixth shift with punches fills slot 6 with the same mapping.
                                App_Shift_MultiShiftId6 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration6 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration6 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration6 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration6 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration6 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable6 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime6 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            else if(pos==7)
                            {
                                // The seventh shift with punches fills slot 7 with the same
                                // mapping.
                                App_Shift_MultiShiftId7 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration7 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration7 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration7 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration7 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration7 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable7 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime7 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            else if (pos == 8)
                            {
                                App_Shift_MultiShiftId8 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration8 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration8 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration8 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration8 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration8 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable8 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime8 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            else if (pos == 9)
                            {
                                // The ninth shift with punches fills slot 9. This is the last
                                // branch, so no shift past the ninth is stored.
                                App_Shift_MultiShiftId9 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration9 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration9 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration9 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration9 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration9 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable9 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime9 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            // pos is incremented only inside the count check, so shifts without
                            // punches leave no gaps. Once pos passes 9, no branch matches, and any
                            // further shifts with punches are passed over.
                            pos = pos + 1;
                        }
                    }  
                }
            }
            // Set punch IDs to process employee punch within applicable shift
            objMultiShiftAttendanceLogs.MultiShiftId1 = App_Shift_MultiShiftId1;
            // Slots that the chosen path did not fill keep the ids already held in the App_
            // fields, and the log object receives those values too.
            objMultiShiftAttendanceLogs.MultiShiftId2 = App_Shift_MultiShiftId2;
            objMultiShiftAttendanceLogs.MultiShiftId3 = App_Shift_MultiShiftId3;

            objMultiShiftAttendanceLogs.MultiShiftId4 = App_Shift_MultiShiftId4;
            objMultiShiftAttendanceLogs.MultiShiftId5 = App_Shift_MultiShiftId5;
            objMultiShiftAttendanceLogs.MultiShiftId6 = App_Shift_MultiShiftId6;

            objMultiShiftAttendanceLogs.MultiShiftId7 = App_Shift_MultiShiftId7;
            objMultiShiftAttendanceLogs.MultiShiftId8 = App_Shift_MultiShiftId8;
            objMultiShiftAttendanceLogs.MultiShiftId9 = App_Shift_MultiShiftId9;
            // Begin and end share the attendance date, so an end plus PunchEndDuration minutes
            // that still lies before the begin marks a shift that finishes after midnight. For
            // 22:00 to 06:00 with 120, 22:00 is after 08:00, so the flag is set. For 09:00 to
            // 17:00 with 30, 09:00 is not after 17:30, so the flag is left as it was.
            if (App_Shift_MultiShiftBeginTime1 > App_Shift_MultiShiftEndTime1.AddMinutes(App_MultiShift_PunchEndDuration1))
            {
                // The flag is only ever set to true here. A flag already true from earlier state
                // is not cleared when the test fails.
                APP_MultiShift_IsEndOnNextDay1 = true;
            }
            // Slot 2 gets the same test. Each slot is checked separately, including slots that no
            // path filled during this call.
            if (App_Shift_MultiShiftBeginTime2 > App_Shift_MultiShiftEndTime2.AddMinutes(App_MultiShift_PunchEndDuration2))
            {
                APP_MultiShift_IsEndOnNextDay2 = true;
            }
            // Slot 3 gets the same test. Punch-end minutes widen the end, so a short overnight
            // tail within that margin is still caught.
            if (App_Shift_MultiShiftBeginTime3 > App_Shift_MultiShiftEndTime3.AddMinutes(App_MultiShift_PunchEndDuration3))
            {
                APP_MultiShift_IsEndOnNextDay3 = true;
            }

            // Slot 4 gets the same test, using the slot's own PunchEndDuration.
            if (App_Shift_MultiShiftBeginTime4 > App_Shift_MultiShiftEndTime4.AddMinutes(App_MultiShift_PunchEndDuration4))
            {
                APP_MultiShift_IsEndOnNextDay4 = true;
            }
            if (App_Shift_MultiShiftBeginTime5 > App_Shift_MultiShiftEndTime5.AddMinutes(App_MultiShift_PunchEndDuration5))
            {
                APP_MultiShift_IsEndOnNextDay5 = true;
            }

            // Slot 6 gets the same test, using the slot's own PunchEndDuration.
            if (App_Shift_MultiShiftBeginTime6 > App_Shift_MultiShiftEndTime6.AddMinutes(App_MultiShift_PunchEndDuration6))
            {
                APP_MultiShift_IsEndOnNextDay6 = true;
            }

            // Slot 7 gets the same test, using the slot's own PunchEndDuration.
            if (App_Shift_MultiShiftBeginTime7 > App_Shift_MultiShiftEndTime7.AddMinutes(App_MultiShift_PunchEndDuration7))
            {
                APP_MultiShift_IsEndOnNextDay7 = true;
            }
            if (App_Shift_MultiShiftBeginTime8 > App_Shift_MultiShiftEndTime8.AddMinutes(App_MultiShift_PunchEndDuration8))
            {
                APP_MultiShift_IsEndOnNextDay8 = true;
            }
            // Slot 9 is the last check. After it the method returns, with the slot fields and
            // flags left as class state.
            if (App_Shift_MultiShiftBeginTime9 > App_Shift_MultiShiftEndTime9.AddMinutes(App_MultiShift_PunchEndDuration9))
            {
                APP_MultiShift_IsEndOnNextDay9 = true;
            }
            
        }

    }
}
