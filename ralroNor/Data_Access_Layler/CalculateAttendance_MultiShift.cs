/*
 * Loads every input table for an attendance calculation over one date range, optionally narrowed
 * to listed employees and departments, and keeps them in public DataTable fields. The constructor
 * does all the work in one fixed order: it normalises the id lists with ToIdList and builds
 * DataTable-style filter strings, some through the date-overlap helper. It then fetches each table
 * and merges punches from per-month device-log tables into one deduplicated, keyed table. Last, it
 * copies the first master-settings row into the App_MasterSettings fields. The numbered
 * shift-slot, category and employee fields are declared here with their starting values.
 */
using System;
using System.Data;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// The constructor fills each Global_ table except Global_ShiftRotationMasterShiftDetails.
        /// A load wrapped in an empty catch that fails leaves its field null, or leaves the table
        /// without a primary key.
        /// </summary>
        public System.Data.DataTable Global_EmployeeDetails;
        public System.Data.DataTable Global_CompanyDetails;
        public System.Data.DataTable Global_CompanyDepartmentDetails;
        public System.Data.DataTable Global_CategoryDetails;
        public System.Data.DataTable Global_DepartmentMultiShiftDetails;
        public System.Data.DataTable Global_DeviceLogsDetails;
        public System.Data.DataTable Global_DeviceDetails;
        public System.Data.DataTable Global_HolidayDetails;
        public System.Data.DataTable Global_LeaveTypeDetails;
        public System.Data.DataTable Global_MasterSettingsDetails;
        public System.Data.DataTable Global_MultiShiftDetails;
        public System.Data.DataTable Global_ShiftGroupDetails;
        public System.Data.DataTable Global_EmployeeMultiShiftDetails;
        public System.Data.DataTable Global_ShiftRotationMasterShiftDetails;
        public System.Data.DataTable Global_EmployeeLeaveDetails;
        public System.Data.DataTable Global_AttendanceLogsDetails;
        public System.Data.DataTable Global_EmployeeSpecialDetails;

        public System.Data.DataTable Employee_DeviceLogsDetails;

        public System.Data.DataTable Local_DeviceLogsDetails;    
        public System.Data.DataTable Local_AttendanceLogsDetails;    
        public System.Data.DataTable Local_EmployeeMultiShiftDetails;
        public System.Data.DataTable Local_EmployeeLeaveDetails;  


        System.Data.DataView objAttCalculationPunchDataView;

        /// <summary>
        /// Seventeen status codes, kept in a public, writable array. Code that reads it by index
        /// depends on this exact order.
        /// </summary>
        public string[] AttendanceCalculationStatus = { "P", "A", "½P", "HP", "WOP", "WOA", "HOA", "H", "WO", "½PLD", "½PPLD", "ALD", "APLD", "½PCL", "½PL", "½PE", "ACL" };

        /// <summary>
        /// Nine numbered slots, 1 to 9, share one identical field layout. Each slot's id starts at
        /// 3, and its times, durations, flags and grace values start at their type defaults.
        /// </summary>
        int App_Shift_MultiShiftId1 = 3;
        System.DateTime App_Shift_MultiShiftBeginTime1;
        System.DateTime App_Shift_MultiShiftEndTime1;

        int App_MultiShift_Duration1;
        int App_MultiShift_PunchBeginDuration1;
        int App_MultiShift_PunchEndDuration1;
        bool App_MultiShift_IsPunchBeginDuration1;
        bool App_MultiShift_IsPunchEndDuration1;
        bool App_MultiShift_IsGraceTimeApplicable1;
        int App_MultiShift_GraceTime1;
        bool APP_MultiShift_IsEndOnNextDay1;

        int App_Shift_MultiShiftId2 = 3;
        System.DateTime App_Shift_MultiShiftBeginTime2;
        System.DateTime App_Shift_MultiShiftEndTime2;

        int App_MultiShift_Duration2;
        int App_MultiShift_PunchBeginDuration2;
        int App_MultiShift_PunchEndDuration2;
        bool App_MultiShift_IsPunchBeginDuration2;
        bool App_MultiShift_IsPunchEndDuration2;
        bool App_MultiShift_IsGraceTimeApplicable2;
        int App_MultiShift_GraceTime2;
        bool APP_MultiShift_IsEndOnNextDay2;

        int App_Shift_MultiShiftId3 = 3;
        System.DateTime App_Shift_MultiShiftBeginTime3;
        System.DateTime App_Shift_MultiShiftEndTime3;

        int App_MultiShift_Duration3;
        int App_MultiShift_PunchBeginDuration3;
        int App_MultiShift_PunchEndDuration3;
        bool App_MultiShift_IsPunchBeginDuration3;
        bool App_MultiShift_IsPunchEndDuration3;
        bool App_MultiShift_IsGraceTimeApplicable3;
        int App_MultiShift_GraceTime3;
        bool APP_MultiShift_IsEndOnNextDay3;

        int App_Shift_MultiShiftId4 = 3;
        System.DateTime App_Shift_MultiShiftBeginTime4;
        System.DateTime App_Shift_MultiShiftEndTime4;

        int App_MultiShift_Duration4;
        int App_MultiShift_PunchBeginDuration4;
        int App_MultiShift_PunchEndDuration4;
        bool App_MultiShift_IsPunchBeginDuration4;
        bool App_MultiShift_IsPunchEndDuration4;
        bool App_MultiShift_IsGraceTimeApplicable4;
        int App_MultiShift_GraceTime4;
        bool APP_MultiShift_IsEndOnNextDay4;

        int App_Shift_MultiShiftId5 = 3;
        System.DateTime App_Shift_MultiShiftBeginTime5;
        System.DateTime App_Shift_MultiShiftEndTime5;

        int App_MultiShift_Duration5;
        int App_MultiShift_PunchBeginDuration5;
        int App_MultiShift_PunchEndDuration5;
        bool App_MultiShift_IsPunchBeginDuration5;
        bool App_MultiShift_IsPunchEndDuration5;
        bool App_MultiShift_IsGraceTimeApplicable5;
        int App_MultiShift_GraceTime5;
        bool APP_MultiShift_IsEndOnNextDay5;

        int App_Shift_MultiShiftId6 = 3;
        System.DateTime App_Shift_MultiShiftBeginTime6;
        System.DateTime App_Shift_MultiShiftEndTime6;

        int App_MultiShift_Duration6;
        int App_MultiShift_PunchBeginDuration6;
        int App_MultiShift_PunchEndDuration6;
        bool App_MultiShift_IsPunchBeginDuration6;
        bool App_MultiShift_IsPunchEndDuration6;
        bool App_MultiShift_IsGraceTimeApplicable6;
        int App_MultiShift_GraceTime6;
        bool APP_MultiShift_IsEndOnNextDay6;

        int App_Shift_MultiShiftId7 = 3;
        System.DateTime App_Shift_MultiShiftBeginTime7;
        System.DateTime App_Shift_MultiShiftEndTime7;

        int App_MultiShift_Duration7;
        int App_MultiShift_PunchBeginDuration7;
        int App_MultiShift_PunchEndDuration7;
        bool App_MultiShift_IsPunchBeginDuration7;
        bool App_MultiShift_IsPunchEndDuration7;
        bool App_MultiShift_IsGraceTimeApplicable7;
        int App_MultiShift_GraceTime7;
        bool APP_MultiShift_IsEndOnNextDay7;

        int App_Shift_MultiShiftId8 = 3;
        System.DateTime App_Shift_MultiShiftBeginTime8;
        System.DateTime App_Shift_MultiShiftEndTime8;

        int App_MultiShift_Duration8;
        int App_MultiShift_PunchBeginDuration8;
        int App_MultiShift_PunchEndDuration8;
        bool App_MultiShift_IsPunchBeginDuration8;
        bool App_MultiShift_IsPunchEndDuration8;
        bool App_MultiShift_IsGraceTimeApplicable8;
        int App_MultiShift_GraceTime8;
        bool APP_MultiShift_IsEndOnNextDay8;

        int App_Shift_MultiShiftId9 = 3;
        System.DateTime App_Shift_MultiShiftBeginTime9;
        System.DateTime App_Shift_MultiShiftEndTime9;

        int App_MultiShift_Duration9;
        int App_MultiShift_PunchBeginDuration9;
        int App_MultiShift_PunchEndDuration9;
        bool App_MultiShift_IsPunchBeginDuration9;
        bool App_MultiShift_IsPunchEndDuration9;
        bool App_MultiShift_IsGraceTimeApplicable9;
        int App_MultiShift_GraceTime9;
        bool APP_MultiShift_IsEndOnNextDay9;

        /// <summary>
        /// Per-category settings. MinOT is nullable but starts at 0, and the string fields start as
        /// "" rather than null, so string comparisons on them do not meet a null.
        /// </summary>
        int App_Category_MaxOT;
        System.Nullable<System.Int32> App_Category_MinOT = 0;
        int App_Category_GraceTimeForLateComing;
        int App_Category_GracetimeForEarlyGoing;
        int App_Category_CalculateHalfForLessWorkDurationMins;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins;
        int App_Category_CalculateHalfForLessWorkDurationMins_PartialDay;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay;
        int App_Category_LateDay;
        int App_Category_MarkHalfDay_LateByMins;
        int App_Category_MarkHalfDay_EarlyGoing;
        string App_Category_OTFormula = "";
        bool App_Category_IsMaxOT;
        bool App_Category_IsConsiderFirstAndLastPunch;
        bool App_Category_IsNeglectLastInPunch;
        bool App_Category_IsWeeklyOff1;
        bool App_Category_IsWeeklyOff2;
        bool App_Category_IsConsiderEarlyComingPunch;
        bool App_Category_IsConsiderLateGoingPunch;
        string App_Category_WeeklyOff1Day = "";
        string App_Category_WeeklyOff2Day = "";
        string App_Category_WeeklyOff2days = "";
        bool App_Category_IsDeductBreakHourFromWorkDuration;
        string App_Category_AbsentType = "";
        bool App_Category_IsCalculateHalfForLessWorkDuration;
        bool App_Category_IsCalculateAbsentWorkdurationisLessThan;
        bool App_Category_IsCalculateHalfForLessWorkDuration_PartialDay;
        bool App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay;
        bool App_Category_IsPrefixMarkWOAndHAbsent;
        bool App_Category_IsSuffixMarkWOAndHAbsent;
        bool App_Category_IsBothMarkWOAndHAbsent;
        bool App_Category_IsMark;
        bool App_Category_IsMarkHalfDay_LateBy;
        bool App_Category_IsMarkHalfDay_EarlyGoing;
        bool App_Category_IsDeduct_Le_Ab_LateByMins;
        bool App_Category_IsDeduct_Le_Ab_EarlByMins;
        /// <summary>
        /// These defaults of 1 and "" hold only until the end of the constructor. It overwrites
        /// every master-settings field except ShiftBeginTime and ShiftEndTime's neighbours listed
        /// here from row 0 of the master-settings table, including those two times.
        /// </summary>
        int App_MasterSettings_PunchBeginDuration = 1;
        int App_MasterSettings_MinDiffBetweenTwoPunch = 1;
        string App_MasterSettings_ShiftBeginTime = "";
        string App_MasterSettings_ShiftEndTime = "";
        string App_MasterSettings_AttendanceYearStartMonth = "";
        string App_MasterSettings_AttendanceYearStartDate = "";
        bool App_MasterSettings_IsFixedShift;
        bool App_MasterSettings_IsDeviceCodeSame;
        bool App_MasterSettings_IsAutoShift;
        string App_Category_ForSinglePunch = "";
        /// <summary>
        /// The employee category, company and department ids start at 1, while the rotation and
        /// group ids start at 0.
        /// </summary>
        int App_Employee_CategoryId = 1;
        int App_Employee_CompanyId = 1;
        int App_Employee_DepartmentId = 1;
        int App_Employee_ShiftRotationMasterId;
        int App_Employee_ShiftGroupId;

        /// <summary>
        /// FromDate and ToDate are date strings, and the id arguments are comma-separated numeric
        /// lists. An empty list means no filter, and the loads then cover every employee or
        /// department. Date and id parse errors are not caught, so they escape from the
        /// constructor.
        /// </summary>
        public CalculateAttendance_MultiShift(string FromDate, string ToDate, string DepartmentsIds, string EmployeesIds)
        {
            DataGridManagement objDataGridManage = new DataGridManagement();

            #region  Filter Expression

            string FilterExpression_Employees = string.Empty;
            string FilterExpression_DepartmentMultiShift = string.Empty;
            string FilterExpression_DeviceLogs = string.Empty;
            string FilterExpression_Devices = string.Empty;
            string FilterExpression_AttCalculation_Holidays = string.Empty;
            string FilterExpression_LeaveTypes = string.Empty;
            string FilterExpression_Categories = string.Empty;
            string FilterExpression_MultiShift = string.Empty;
            string FilterExpression_EmployeeShift = string.Empty;
            string FilterExpression_EmployeeApprovedLeaves = string.Empty;
            string FilterExpression_EmployeeAttendanceLogs = string.Empty;
            string FilterExpression_EmployeeSpecialEntry = string.Empty;

            // Only one trailing comma is dropped here. ToIdList later also discards empty entries
            // left by repeated commas.
            if (EmployeesIds.EndsWith(","))
            {
                EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(','));
            }
            if (DepartmentsIds.EndsWith(","))
            {
                DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(','));
            }
            // These copies drive the month loops below and are advanced there. The original
            // FromDate and ToDate strings are what go into the filters.
            System.DateTime objFromDate = Convert.ToDateTime(FromDate);
            System.DateTime objToDate = Convert.ToDateTime(ToDate);
            // ToIdList throws FormatException or OverflowException for an entry that is not a
            // whole number within long range. For example, " 12, 7,,003" becomes "12,7,3".
            if (EmployeesIds != "")
            {
                EmployeesIds = ToIdList(EmployeesIds);
            }
            if (DepartmentsIds != "")
            {
                DepartmentsIds = ToIdList(DepartmentsIds);
            }
            // This test is repeated after normalisation because a list made only of blanks and
            // commas becomes "". Skipping it would produce the invalid filter "EmployeeId in ()".
            if (EmployeesIds != "")
            {
                FilterExpression_Employees = " EmployeeId in (" + EmployeesIds + ")";
            }
            // The leave filter has three parts: a date range, an optional employee list, and then
            // only approved rows with a positive entry id.
            FilterExpression_EmployeeApprovedLeaves = " LeaveDate between #" + FromDate + "# and #" + ToDate + "# ";
            if (EmployeesIds != "")
            {
                FilterExpression_EmployeeApprovedLeaves = FilterExpression_EmployeeApprovedLeaves + " and EmployeeId in (" + EmployeesIds + ")";
            }
            FilterExpression_EmployeeApprovedLeaves = FilterExpression_EmployeeApprovedLeaves + " and IsApproved=true and EmployeeLeaveEntryId>0";
            // Special entries are matched by overlap. The helper keeps any entry whose span, from
            // SpecialEntryDate to its ToDate column, touches the requested range, not only entries
            // starting inside it.
            FilterExpression_EmployeeSpecialEntry = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                FilterExpression_EmployeeSpecialEntry = FilterExpression_EmployeeSpecialEntry + " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }
            FilterExpression_EmployeeSpecialEntry = FilterExpression_EmployeeSpecialEntry + " and IsApproved=true and EmployeeSpecialEntryId>0";
            // Each optional clause ends in " and ". The closing MultiShiftDepartmentShiftId>0 term
            // completes the expression, and removing it would leave a dangling "and".
            FilterExpression_DepartmentMultiShift = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ";
            if (DepartmentsIds != "")
            {
                FilterExpression_DepartmentMultiShift = FilterExpression_DepartmentMultiShift + " MultiShiftDepartmentShift.DepartmentId in (" + DepartmentsIds + ") and ";
            }
            FilterExpression_DepartmentMultiShift = FilterExpression_DepartmentMultiShift + " MultiShiftDepartmentShiftId>0";
            // The punch window runs to 23:59 on the day after ToDate, so punches made after
            // midnight following the last day are loaded too.
            FilterExpression_DeviceLogs = " LogDate between #" + FromDate + "# and #" + Convert.ToDateTime(ToDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59# and ";
            if (EmployeesIds != "")
            {
                FilterExpression_DeviceLogs = FilterExpression_DeviceLogs + " EmployeeId in (" + EmployeesIds + ") and ";
            }
            FilterExpression_DeviceLogs = FilterExpression_DeviceLogs + " DeviceLogId>0";

            // Employee shift rows are also chosen by overlap of Shiftdate to ToDate against the
            // range. The positive-id term closes the " and " chain, as it does for the department
            // filter.
            FilterExpression_EmployeeShift = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate) + " and ";
            if (EmployeesIds != "")
            {
                FilterExpression_EmployeeShift = FilterExpression_EmployeeShift + " MultiShiftEmployeeShift.EmployeeId in (" + EmployeesIds + ") and ";
            }
            FilterExpression_EmployeeShift = FilterExpression_EmployeeShift + " MultiShiftEmployeeShiftId>0";

            // Attendance logs use a plain date range and have no id term to close, so their
            // employee clause starts with " and " instead.
            FilterExpression_EmployeeAttendanceLogs = " AttendanceDate between #" + FromDate + "# and #" + ToDate + "# ";
            if (EmployeesIds != "")
            {
                FilterExpression_EmployeeAttendanceLogs = FilterExpression_EmployeeAttendanceLogs + " and EmployeeId in (" + EmployeesIds + ")";
            }
            #endregion

            // Each guarded load sets a primary key so later code can look rows up by key. If
            // fetched rows repeat a key, setting PrimaryKey throws. The empty catch then leaves
            // the table loaded but without a key.
            try
            {
                Global_EmployeeDetails = objDataGridManage.getDataGridRecords("AttCalculation_EmployeeDetails", FilterExpression_Employees, "", "");
                Global_EmployeeDetails.PrimaryKey = new DataColumn[] { Global_EmployeeDetails.Columns["EmployeeId"] };
            }
            catch (Exception) { }
            try
            {
                Global_DepartmentMultiShiftDetails = objDataGridManage.getDataGridRecords("DepartmentMultiShift", FilterExpression_DepartmentMultiShift, "", "");
                Global_DepartmentMultiShiftDetails.PrimaryKey = new DataColumn[] { Global_DepartmentMultiShiftDetails.Columns["DepartmentId"], Global_DepartmentMultiShiftDetails.Columns["ShiftDate"] };
            }
            catch (Exception) { }

            // This first load is not guarded, so a failure here stops the constructor. The monthly
            // tables below add their rows to this same table.
            Global_DeviceLogsDetails = objDataGridManage.getDataGridRecords("AttCalculation_DeviceLogsDetails", FilterExpression_DeviceLogs, "", "");
            // When both dates are in the same year, one pass runs for each month from FromDate's
            // month to ToDate's month. It advances with AddMonths, which can clamp the day, for
            // example day 31 to 28, but only Month and Year are compared. If FromDate is after
            // ToDate, no pass runs. If ToDate is in an earlier year, neither branch runs.
            if (objFromDate.Year == objToDate.Year)
            {
                for (; objFromDate.Month <= objToDate.Month && objFromDate.Year == objToDate.Year; objFromDate = objFromDate.AddMonths(1))
                {
                    try
                    {
                        string strTemp = vw_AttCalculation_DeviceLogsDetails;
                        DataTable objDataTable = new DataTable();
                        // The table name uses unpadded numbers. Month 3 gives "DeviceLogs_3_"
                        // followed by the year, and that name replaces each "DeviceLogs" in the
                        // query text. A month whose table is missing or fails is skipped silently
                        // by the catch.
                        string strTableName = "DeviceLogs_" + ((Convert.ToDateTime(objFromDate).Month).ToString()) + "_" + (Convert.ToDateTime(objFromDate).Year).ToString();
                        strTemp = strTemp.Replace("DeviceLogs", strTableName);
                        eTime_FillDataTable(strTemp, FilterExpression_DeviceLogs, objDataTable);
                        foreach (DataRow row in objDataTable.Rows)
                        {
                            Global_DeviceLogsDetails.ImportRow(row);
                        }
                    }
                    catch (Exception) { }
                }

            }
            else if (objToDate.Year > objFromDate.Year)
            {
                // Across years, the loop keeps going while FromDate is in an earlier year, or in
                // ToDate's year with a month not past ToDate's.
                for (; objFromDate.Year < objToDate.Year || (objFromDate.Year == objToDate.Year && objFromDate.Month <= objToDate.Month); objFromDate = objFromDate.AddMonths(1))
                {
                    try
                    {
                        string strTemp = vw_AttCalculation_DeviceLogsDetails;
                        DataTable objDataTable = new DataTable();
                        string strTableName = "DeviceLogs_" + ((Convert.ToDateTime(objFromDate).Month).ToString()) + "_" + ((Convert.ToDateTime(objFromDate).Year)).ToString();
                        strTemp = strTemp.Replace("DeviceLogs", strTableName);
                        // Every monthly query reuses the full date filter, so each month table is
                        // filtered by the whole requested range, not just its own month.
                        eTime_FillDataTable(strTemp, FilterExpression_DeviceLogs, objDataTable);
                        foreach (DataRow row in objDataTable.Rows)
                        {
                            Global_DeviceLogsDetails.ImportRow(row);
                        }
                    }
                    catch (Exception) { }
                }
            }
            // Merging can bring in the same punch more than once. Grouping on EmployeeId plus
            // LogDate keeps the first row of each group. The row-count test is needed because
            // CopyToDataTable throws on an empty sequence.
            if (Global_DeviceLogsDetails.Rows.Count > 0)
            {
                // Oracle returns EmployeeId as decimal, and other databases return it as int.
                // Field<T> throws InvalidCastException if T does not match the column type, so the
                // type must follow DatabaseType.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                {
                    Global_DeviceLogsDetails = Global_DeviceLogsDetails.AsEnumerable()
                        .GroupBy(row => new
                        {
                            Col1 = row.Field<decimal>("EmployeeId"),
                            Col2 = row.Field<DateTime>("LogDate")
                        })
                        .Select(g => g.First()).CopyToDataTable();
                }
                else
                {
                    Global_DeviceLogsDetails = Global_DeviceLogsDetails.AsEnumerable()
                        .GroupBy(row => new
                        {
                            Col1 = row.Field<int>("EmployeeId"),
                            Col2 = row.Field<DateTime>("LogDate")
                        })
                        .Select(g => g.First()).CopyToDataTable();
                }
            }
            // CopyToDataTable builds a new table without a key, so the key is set afterwards. The
            // key is EmployeeId, DeviceId and LogDate.
            try
            {
                Global_DeviceLogsDetails.PrimaryKey = new DataColumn[] { Global_DeviceLogsDetails.Columns["EmployeeId"], Global_DeviceLogsDetails.Columns["DeviceId"], Global_DeviceLogsDetails.Columns["LogDate"] };
            }
            catch (Exception) { }
            try
            {
                // The filter strings for devices, holidays and leave types are never assigned, so
                // those tables load without filtering.
                Global_DeviceDetails = objDataGridManage.getDataGridRecords("AttCalculation_DeviceDetails", FilterExpression_Devices, "", "");
                Global_DeviceDetails.PrimaryKey = new DataColumn[] { Global_DeviceDetails.Columns["DeviceId"] };
            }
            catch (Exception) { }
            try
            {
                Global_HolidayDetails = objDataGridManage.getDataGridRecords("AttCalculation_HolidayDetails", FilterExpression_AttCalculation_Holidays, "", "");
                // Holidays are keyed by HolidayDate alone. Two holiday rows on one date make the
                // key throw, and the table is then left keyless.
                Global_HolidayDetails.PrimaryKey = new DataColumn[] { Global_HolidayDetails.Columns["HolidayDate"] };
            }
            catch (Exception) { }
            try
            {
                Global_LeaveTypeDetails = objDataGridManage.getDataGridRecords("AttCalculation_LeaveTypeDetails", FilterExpression_LeaveTypes, "", "");
                Global_LeaveTypeDetails.PrimaryKey = new DataColumn[] { Global_LeaveTypeDetails.Columns["LeaveTypeId"] };
            }
            catch (Exception) { }
            // Master settings and the three company, department and category tables below are
            // loaded without a guard, so a failure in any of them ends the constructor.
            Global_MasterSettingsDetails = objDataGridManage.getDataGridRecords("AttCalculation_MasterSettingsDetails", "", "", "");
            try
            {
                Global_MultiShiftDetails = objDataGridManage.getDataGridRecords("MultiShift_AttCalculation", FilterExpression_MultiShift, "", "");
                Global_MultiShiftDetails.PrimaryKey = new DataColumn[] { Global_MultiShiftDetails.Columns["MultiShiftId"] };
            }
            catch (Exception) { }
            try
            {
                Global_ShiftGroupDetails = objDataGridManage.getDataGridRecords("MultiShiftGroup", "", "", "");
                Global_ShiftGroupDetails.PrimaryKey = new DataColumn[] { Global_ShiftGroupDetails.Columns["MultiShiftGroupId"] };
            }
            catch (Exception) { }
            Global_CompanyDetails = objDataGridManage.getDataGridRecords("AttCalculation_Companies", "", "", "");
            Global_CompanyDepartmentDetails = objDataGridManage.getDataGridRecords("AttCalculation_Departments", "", "", "");
            Global_CategoryDetails = objDataGridManage.getDataGridRecords("AttCalculation_Categories", "", "", "");
            try
            {
                Global_EmployeeMultiShiftDetails = objDataGridManage.getDataGridRecords("MultiShiftEmployeeShift", FilterExpression_EmployeeShift, "", "");
                // The employee shift key is EmployeeId plus Shiftdate, which allows one assigned
                // shift row per employee per day.
                Global_EmployeeMultiShiftDetails.PrimaryKey = new DataColumn[] { Global_EmployeeMultiShiftDetails.Columns["EmployeeId"], Global_EmployeeMultiShiftDetails.Columns["Shiftdate"] };
            }
            catch (Exception) { }
            try
            {
                Global_EmployeeLeaveDetails = objDataGridManage.getDataGridRecords("AttCalculation_EmployeeLeaveEntry", FilterExpression_EmployeeApprovedLeaves, "", "");
                // Approved leave is keyed by LeaveDate plus EmployeeId, which allows one leave row
                // per employee per day.
                Global_EmployeeLeaveDetails.PrimaryKey = new DataColumn[] { Global_EmployeeLeaveDetails.Columns["LeaveDate"], Global_EmployeeLeaveDetails.Columns["EmployeeId"] };
            }
            catch (Exception) { }
            // Special entries are loaded unguarded and get no primary key, so they can only be
            // searched, not looked up by key.
            Global_EmployeeSpecialDetails = objDataGridManage.getDataGridRecords("EmployeeSpecialEntry", FilterExpression_EmployeeSpecialEntry, "", "");
            try
            {
                Global_AttendanceLogsDetails = objDataGridManage.getDataGridRecords("MultiShiftAttendanceLogs_AttClaculation", FilterExpression_EmployeeAttendanceLogs, "", "");
                // The attendance log key is AttendanceDate plus EmployeeId, which allows one
                // attendance row per employee per day.
                Global_AttendanceLogsDetails.PrimaryKey = new DataColumn[] { Global_AttendanceLogsDetails.Columns["AttendanceDate"], Global_AttendanceLogsDetails.Columns["EmployeeId"] };
            }
            catch (Exception) { }
            {
                // The first settings row is always used. An empty settings table throws here, and
                // so does a null or non-numeric value in the integer columns.
                DataRow objGlobal_AdminRow = Global_MasterSettingsDetails.Rows[0];
                App_MasterSettings_PunchBeginDuration = Convert.ToInt32(objGlobal_AdminRow["PunchBeginDuration"]);
                App_MasterSettings_MinDiffBetweenTwoPunch = Convert.ToInt32(objGlobal_AdminRow["MinDiffBetweenTwoPunch"]);
                App_MasterSettings_ShiftBeginTime = Convert.ToString(objGlobal_AdminRow["ShiftBeginTime"]);
                App_MasterSettings_ShiftEndTime = Convert.ToString(objGlobal_AdminRow["ShiftEndTime"]);
                // AttendanceYearStartOn is split on '-'. The part before the first '-' becomes the
                // start date, and the part after it becomes the start month. A value with no '-'
                // makes index [1] throw.
                App_MasterSettings_AttendanceYearStartDate = (Convert.ToString(objGlobal_AdminRow["AttendanceYearStartOn"]).Split('-'))[0];
                App_MasterSettings_AttendanceYearStartMonth = (Convert.ToString(objGlobal_AdminRow["AttendanceYearStartOn"]).Split('-'))[1];
                App_MasterSettings_IsFixedShift = Convert.ToBoolean(objGlobal_AdminRow["IsFixedShift"]);
                App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(objGlobal_AdminRow["IsDeviceCodeSame"]);
                App_MasterSettings_IsAutoShift = Convert.ToBoolean(objGlobal_AdminRow["IsAutoShift"]);
            }
        }

        /// <summary>
        /// Each entry is trimmed, empty entries are dropped, and the rest are parsed as long with
        /// invariant culture and written back. This turns the list into plain digits, such as "003"
        /// becoming "3", before it is pasted into an "in (...)" filter.
        /// </summary>
        private static string ToIdList(string ids)
        {
            return string.Join(",", ids.Split(',')
                .Select(s => s.Trim())
                .Where(s => s != "")
                .Select(s => long.Parse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture))
                .ToArray());
        }

        /// <summary>
        /// The result keeps rows whose span, from the column named FromDateName to the fixed column
        /// ToDate, overlaps FromDate to ToDate. There are three cases: the start lies inside the
        /// range, the end lies inside it, or the span covers the whole range. Together they cover
        /// every overlap when the start is not after the end.
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string FilterExpression, string FromDateName, string FromDate, string ToDate)
        {
            // These results are discarded. The calls only make an unparseable date string throw
            // FormatException before it reaches a filter.
            Convert.ToDateTime(FromDate);
            Convert.ToDateTime(ToDate);
            // An existing expression is joined with " and ". The whole OR group is wrapped in
            // outer parentheses so the three cases stay together under that "and".
            if (FilterExpression != "")
            {
                FilterExpression = FilterExpression + " and ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            else
            {
                FilterExpression = "  ((" + FromDateName + " >= #" + FromDate + "# and ";
            }

            // With FromDateName "Shiftdate" and dates F and T, the full result is "((Shiftdate >=
            // #F# and Shiftdate <= #T#) or (ToDate >= #F# and ToDate <= #T# ) or (Shiftdate <= #F#
            // and ToDate >= #T# ))".
            FilterExpression = FilterExpression + FromDateName + " <= #" + ToDate + "#) or ";
            FilterExpression = FilterExpression + " (ToDate >= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate <= #" + ToDate + "# ) or ";
            FilterExpression = FilterExpression + " (" + FromDateName + " <= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate >= #" + ToDate + "# ))";
            return FilterExpression;
        }


    }
}
