/*
 * Builds a multi-shift attendance report page: filter controls produce an employee id list, the
 * shift groups and logs for those employees and dates are gathered into a typed report table, and
 * that table plus header data and label parameters are handed to GlobalReportViewerClass before a
 * popup opens ReportViewer.aspx. GetEmployeesIdsDepartmentIdsforMultishift is the shared entry
 * point for Generate, Send and the optional CalculateAttendance step, so all three work on the
 * same filtered employees. LoadShiftRosterWiseDailyAttendanceDatatable also collects employees at
 * or below a presence threshold into ViewState, which btn_Send_OnClick reads to send templated SMS
 * messages through a configured HTTP gateway and log each result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Configuration;
using ralroNor;
using static Attendance;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using Microsoft.Reporting.WebForms;
using System.Net;

using Telerik.Web.UI;


public partial class Reports_ShiftRosterWiseMultiShiftReport : System.Web.UI.Page
{
    /// <summary>
    /// Progress context for the current request; the report and recalculation loops write
    /// percentages and status text to it while they run.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;


    #region Default
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists, labels and default dates are filled only on the first request, so the user's
        // selections survive postbacks.
        if (!IsPostBack)
        {
            SetLableText();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();

            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // Disables the button in the browser to block a second click, then posts back
            // explicitly, because a disabled button would not submit itself and the click handler
            // would not fire.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }
    /// <summary>
    /// Label and checkbox captions come from appSettings keys, so the terms for employee, category,
    /// company and the rest can be renamed per deployment without code changes.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"];

        lbl_EmployeeCategory.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"];

        chk_IsFilterCompany.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"];

    }
    #endregion

    /// <summary>
    /// Validates the filters and dates, optionally recalculates attendance, builds the report table
    /// and header row, stores them with the label parameters in GlobalReportViewerClass, and then
    /// registers the popup script.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridManagement objDataGridManagement = new DataGridManagement();
        ShiftGroupWise_DailyAttendanceReportDataTable objShiftGroupWise_DailyAttendanceReportDataTable = new ShiftGroupWise_DailyAttendanceReportDataTable();

        // The session user supplies LoginName for the report footer row.
        ralroNor.ClassObj.SystemUser objSystemUser = (Session["objSystemUser"] as SystemUser);
        // Only the employee id list is used here; the department list in slot 1 is read by
        // CalculateAttendance.
        string[] values = GetEmployeesIdsDepartmentIdsforMultishift();
        string strEmployeeIds = values[0];

        if (strEmployeeIds.EndsWith(","))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(','));
        }
        if (strEmployeeIds == "" || strEmployeeIds == null)
        {
            MessageBox("No Employee exists");
            return;
        }

        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.");
            return;
        }
        if (strEmployeeIds == "" || strEmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Checks run in order and each one ends the handler with a message in lbl_Message, so
        // later checks can assume both dates are set and ordered.
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        // A span over 31 days is refused, which limits the logs loaded and the per-employee
        // recalculation to roughly one month.
        if (ralroNor.CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }


        // Recalculation runs before the report data is read, so the report reflects the refreshed
        // attendance rather than the stored values.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance();
        }


        // Filter for the log table uses # date literals in yyyy-MM-dd form; for 1 to 5 March the
        // range is between #…-03-01# and #…-03-05#, ordered by employee and date.
        string MultiShiftFilterExpression = "MultiShiftAttendanceLogs.EmployeeId in(" + strEmployeeIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by MultiShiftAttendanceLogs.EmployeeId,AttendanceDate";
        string strEmployeeFilterExpression = "EmployeeId in(" + strEmployeeIds + ")";
        objShiftGroupWise_DailyAttendanceReportDataTable = LoadShiftRosterWiseDailyAttendanceDatatable(MultiShiftFilterExpression, strEmployeeFilterExpression);

        // An empty table means none of the filtered employees belongs to a multi-shift group with
        // shifts, since rows are only created while walking the groups.
        if (objShiftGroupWise_DailyAttendanceReportDataTable.Rows.Count == 0)
        {
            MessageBox("This Report is only for the Employees whose MultiShift Group is assigned.");
            return;
        }

        GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("ShiftGroupWise_DailyAttendanceReport", objShiftGroupWise_DailyAttendanceReportDataTable);
        string strReportName = "";
        strReportName = "Shift Group Wise Report";

        // A single header/footer row carries the report name, the date range in dd-MMM-yyyy form
        // and the login name for the report layout.
        ReportHeaderFooterDataTable objReportHeaderFooterDataTable = new ReportHeaderFooterDataTable();
        ReportHeaderFooterRow drReportHeaderFooterRow = objReportHeaderFooterDataTable.NewReportHeaderFooterRow();
        drReportHeaderFooterRow.ReportName = strReportName;
        drReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        drReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        drReportHeaderFooterRow.LoginName = objSystemUser.LoginName;
        objReportHeaderFooterDataTable.AddReportHeaderFooterRow(drReportHeaderFooterRow);
        GlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objReportHeaderFooterDataTable);
        GlobalReportViewerClass.ReportName = strReportName;
        // Each ReportParameter passes one appSettings caption so the report's column headers match
        // the renamed labels on this page.
        ReportParameter RpEmployeeHeaderText = new ReportParameter("RpEmployeeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
        GlobalReportViewerClass.RpEmployeeHeaderText = RpEmployeeHeaderText;

        ReportParameter RpEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        GlobalReportViewerClass.RpEmpCodeHeaderText = RpEmpCodeHeaderText;
        ReportParameter RpEmpNameHeaderText = new ReportParameter("RpEmpNameHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        GlobalReportViewerClass.RpEmpNameHeaderText = RpEmpNameHeaderText;
        ReportParameter RpCompanyHeaderText = new ReportParameter("RpCompanyHeaderText", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
        GlobalReportViewerClass.RpCompanyHeaderText = RpCompanyHeaderText;
        ReportParameter RpDepartmentHeaderText = new ReportParameter("RpDepartmentHeaderText", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
        GlobalReportViewerClass.RpDepartmentHeaderText = RpDepartmentHeaderText;
        ReportParameter RpCategoryHeaderText = new ReportParameter("RpCategoryHeaderText", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
        GlobalReportViewerClass.RpCategoryHeaderText = RpCategoryHeaderText;
        ReportParameter RpGradeHeaderText = new ReportParameter("RpGradeHeaderText", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
        GlobalReportViewerClass.RpGradeHeaderText = RpGradeHeaderText;
        ReportParameter RpTeamHeaderText = new ReportParameter("RpTeamHeaderText", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        GlobalReportViewerClass.RpTeamHeaderText = RpTeamHeaderText;

        ReportParameter RpEmploymentTypeHeaderText = new ReportParameter("RpEmploymentTypeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = RpEmploymentTypeHeaderText;

        ReportParameter RpDesignationHeaderText = new ReportParameter("RpDesignationHeaderText", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
        GlobalReportViewerClass.RpDesignationHeaderText = RpDesignationHeaderText;


        int iPercent = 0;
        // Threshold defaults to 0 unless the checkbox is ticked and the box is not empty; a
        // non-numeric entry makes Convert.ToInt32 throw a FormatException.
        if (chk_PresentPercetage.Checked == true && txt_PresentPercent.Text != "")
        {
            iPercent = Convert.ToInt32(txt_PresentPercent.Text);
        }
        ReportParameter RpPercentageText = new ReportParameter("RpPercentageText", iPercent.ToString());
        GlobalReportViewerClass.RpPercentageText = RpPercentageText;

        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        // Clears any parameter list left in the shared class by an earlier report.
        GlobalReportViewerClass.objReportParameterList = null;

        progress.OperationComplete = true;

        // The popup is registered only after every GlobalReportViewerClass value above has been
        // set.
        OpenWindow();
    }

    /// <summary>
    /// This Function returns Attendance Datatable for Report Generation.
    /// </summary>
    /// <returns></returns>
    public ShiftGroupWise_DailyAttendanceReportDataTable LoadShiftRosterWiseDailyAttendanceDatatable(string MultiShiftAttendanceLogs_AttClaculationFilterExpression, string Employee_filterExpression)
    {
        // Walks every shift group, and for each employee of that group counts the days they were
        // present in each of the group's shifts, producing one report row per employee with up to
        // nine shift columns and percentages; employees at or below the threshold are also
        // collected for SMS.
        ShiftGroupWise_DailyAttendanceReportDataTable objShiftGroupWise_DailyAttendanceReportDataTable = new ShiftGroupWise_DailyAttendanceReportDataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        // The two filter strings come from the caller, while groups and shift definitions are
        // loaded unfiltered so every group and shift code can be looked up.
        DataTable dt_MultiShiftAttendanceLogs_AttClaculation = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs_AttClaculation", MultiShiftAttendanceLogs_AttClaculationFilterExpression, "", "");
        DataTable dt_MultiShiftEmployees = objDataGridManagement.getDataGridRecords("MultiShiftEmployees", Employee_filterExpression, "", "");
        DataTable dt_MultiShiftGroup = objDataGridManagement.getDataGridRecords("MultiShiftGroup", "", "", "");
        DataTable dt_MultiShift = objDataGridManagement.getDataGridRecords("MultiShift", "", "", "");

        // Collects one row per employee whose percentage is at or below the threshold, with the
        // shift codes joined by commas; btn_Send_OnClick reads it from ViewState.
        DataTable objSendSMSDatatable = new DataTable();
        objSendSMSDatatable.Columns.Add("EmployeeCode");
        objSendSMSDatatable.Columns.Add("EmployeeName");
        objSendSMSDatatable.Columns.Add("ContactNo");
        objSendSMSDatatable.Columns.Add("LessPercentageSubjects");



        double dblProgressCount = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        foreach (DataRow drShiftGroups in dt_MultiShiftGroup.Rows)
        {
            // ShiftIds is stored with a leading and trailing comma, so ",3,7,12," loses its first
            // and last character to become "3,7,12", which splits into three shift ids.
            string Shifts = drShiftGroups["ShiftIds"].ToString();

            if (Shifts != "")
            {
                Shifts = Shifts.Remove(0, 1);
                Shifts = Shifts.Remove(Shifts.LastIndexOf(','));


                string[] arrShifts = Shifts.Split(',');


                string LessPercentageCode = "";
                // Employees are matched to the current group by MultiShiftGroupId, so an employee
                // appears only under their own group.
                DataRow[] drcEmployees = dt_MultiShiftEmployees.Select("MultiShiftGroupId=" + drShiftGroups["MultiShiftGroupId"].ToString());
                foreach (DataRow drEmployees in drcEmployees)
                {
                    // Reset for each employee so shift codes from a previous employee do not carry
                    // over.
                    LessPercentageCode = "";
                    DataRow[] drLogs = dt_MultiShiftAttendanceLogs_AttClaculation.Select("EmployeeId=" + drEmployees["EmployeeId"].ToString());
                    ShiftGroupWise_DailyAttendanceReportRow drShiftGroupWise_DailyAttendanceReport = objShiftGroupWise_DailyAttendanceReportDataTable.NewShiftGroupWise_DailyAttendanceReportRow();

                    drShiftGroupWise_DailyAttendanceReport.EmployeeCode = drEmployees["EmployeeCode"].ToString();
                    drShiftGroupWise_DailyAttendanceReport.EmployeeName = drEmployees["EmployeeName"].ToString();
                    drShiftGroupWise_DailyAttendanceReport.Designation = drEmployees["Designation"].ToString();
                    drShiftGroupWise_DailyAttendanceReport.EmployementType = drEmployees["EmployementType"].ToString();
                    drShiftGroupWise_DailyAttendanceReport.Location = drEmployees["Location"].ToString();
                    drShiftGroupWise_DailyAttendanceReport.Grade = drEmployees["Grade"].ToString();
                    drShiftGroupWise_DailyAttendanceReport.Team = drEmployees["Team"].ToString();
                    drShiftGroupWise_DailyAttendanceReport.CompanyFName = drEmployees["CompanyFName"].ToString();
                    drShiftGroupWise_DailyAttendanceReport.DepartmentSName = drEmployees["DepartmentSName"].ToString();

                    // All nine shift slots start empty so a group with fewer shifts leaves the
                    // unused columns blank.
                    drShiftGroupWise_DailyAttendanceReport.MultiShift1 = "";
                    drShiftGroupWise_DailyAttendanceReport.MultiShift2 = "";
                    drShiftGroupWise_DailyAttendanceReport.MultiShift3 = "";
                    drShiftGroupWise_DailyAttendanceReport.MultiShift4 = "";
                    drShiftGroupWise_DailyAttendanceReport.MultiShift5 = "";
                    drShiftGroupWise_DailyAttendanceReport.MultiShift6 = "";
                    drShiftGroupWise_DailyAttendanceReport.MultiShift7 = "";
                    drShiftGroupWise_DailyAttendanceReport.MultiShift8 = "";
                    drShiftGroupWise_DailyAttendanceReport.MultiShift9 = "";

                    // Counts the employee's log rows that are neither weekly off nor holiday; this
                    // is the denominator for every shift percentage in the row.
                    int TotalPresent = dt_MultiShiftAttendanceLogs_AttClaculation.Select("EmployeeId=" + drEmployees["EmployeeId"].ToString() + " and WeeklyOff=0 and Holiday=0").Count();

                    // The shift's position in the group decides its column, so the first id in
                    // ShiftIds fills MultiShift1, the second MultiShift2, and so on.
                    for (int inc = 0; inc <= arrShifts.Length - 1; inc++)
                    {
                        int CountPresent = 0;
                        foreach (DataRow drLog in drLogs)
                        {
                            // A log day counts for this shift when any of the nine slot pairs
                            // holds this shift id together with status "P"; a day counts at most
                            // once per shift.
                            if ((((drLog["MultiShiftId1"].ToString() == arrShifts[inc].ToString()) && (drLog["MultiShift1StatusCode"].ToString() == "P")) || ((drLog["MultiShiftId2"].ToString() == arrShifts[inc].ToString()) && (drLog["MultiShift2StatusCode"].ToString() == "P")) || ((drLog["MultiShiftId3"].ToString() == arrShifts[inc].ToString()) && (drLog["MultiShift3StatusCode"].ToString() == "P")) || ((drLog["MultiShiftId4"].ToString() == arrShifts[inc].ToString()) && (drLog["MultiShift4StatusCode"].ToString() == "P")) || ((drLog["MultiShiftId5"].ToString() == arrShifts[inc].ToString()) && (drLog["MultiShift5StatusCode"].ToString() == "P")) || ((drLog["MultiShiftId6"].ToString() == arrShifts[inc].ToString()) && (drLog["MultiShift6StatusCode"].ToString() == "P")) || ((drLog["MultiShiftId7"].ToString() == arrShifts[inc].ToString()) && (drLog["MultiShift7StatusCode"].ToString() == "P")) || ((drLog["MultiShiftId8"].ToString() == arrShifts[inc].ToString()) && (drLog["MultiShift8StatusCode"].ToString() == "P")) || ((drLog["MultiShiftId9"].ToString() == arrShifts[inc].ToString()) && (drLog["MultiShift9StatusCode"].ToString() == "P"))))
                            {
                                CountPresent++;

                            }
                        }

                        drShiftGroupWise_DailyAttendanceReport["Multishift" + (inc + 1) + "Attended"] = CountPresent.ToString();
                        // Looks up the shift's code in the full MultiShift table by id and shows
                        // it as the column heading value.
                        drShiftGroupWise_DailyAttendanceReport["MultiShift" + (inc + 1)] = dt_MultiShift.Select("MultiShiftId=" + arrShifts[inc].ToString())[0]["MultiShiftCode"].ToString();
                        // With no working days the percentage column is left unset and the
                        // employee cannot be flagged for SMS.
                        if (TotalPresent > 0)
                        {
                            // Example: present in the shift on 7 of 10 working days gives 70.0,
                            // stored as "70%"; Convert.ToInt32 rounds a value like 62.5 to the
                            // nearest even integer, 62.
                            double PresentPercent = (Convert.ToDouble(CountPresent) / Convert.ToDouble(TotalPresent)) * 100;
                            drShiftGroupWise_DailyAttendanceReport["MultiShiftPresentPercent" + (inc + 1)] = Convert.ToInt32(PresentPercent).ToString() + "%";

                            if (chk_PresentPercetage.Checked && txt_PresentPercent.Text != "")
                            {
                                // The comparison includes equality, so with a threshold of 70 an
                                // employee at exactly 70% is flagged.
                                if (PresentPercent <= Convert.ToInt32(txt_PresentPercent.Text))
                                {
                                    LessPercentageCode = LessPercentageCode + drShiftGroupWise_DailyAttendanceReport["MultiShift" + (inc + 1)].ToString() + ",";
                                }
                            }
                        }
                    }

                    if (LessPercentageCode != "")
                    {
                        // Drops the trailing comma, so "A,B," becomes "A,B" before the row is
                        // added.
                        LessPercentageCode = LessPercentageCode.Remove(LessPercentageCode.LastIndexOf(","));
                        objSendSMSDatatable.Rows.Add(drEmployees["EmployeeCode"].ToString(), drEmployees["EmployeeName"].ToString(), drEmployees["ContactNo"].ToString(), LessPercentageCode);
                    }

                    // The working-day count is stored once, in Multishift1Total, as the total for
                    // the row.
                    drShiftGroupWise_DailyAttendanceReport["Multishift1Total"] = TotalPresent.ToString();
                    drShiftGroupWise_DailyAttendanceReport.ShiftGroupName = drShiftGroups["MultiShiftGroupSName"].ToString();
                    objShiftGroupWise_DailyAttendanceReportDataTable.AddShiftGroupWise_DailyAttendanceReportRow(drShiftGroupWise_DailyAttendanceReport);

                }
            }

            // Written after each group, each time with the same table object, so once the loop
            // finishes ViewState holds every flagged employee; if there are no groups it is not
            // written at all.
            ViewState["objSendSMSDatatable"] = objSendSMSDatatable;

            dblProgressCount += 1;
            // Progress is per group; with 4 groups, after the second it reads 50% and
            // TimeEstimated becomes (100 - 50) * 100 = 5000.
            Int32 ProgressPercent = (int)((dblProgressCount / dt_MultiShiftGroup.Rows.Count) * 100);
            progress.SecondaryPercent = ProgressPercent;
            progress.CurrentOperationText = "Collecting Report Data.." + ProgressPercent.ToString() + " %";
            progress.TimeEstimated = (100 - ProgressPercent) * 100;

        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";

        progress.OperationComplete = true;

        return objShiftGroupWise_DailyAttendanceReportDataTable;
    }

    #region Reporting
    /// <summary>
    /// Registers a startup script that opens ReportViewer.aspx in a window named popup_window when
    /// the page reloads in the browser.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(GetType(), "script", s, true);
    }


    /// <summary>
    /// Builds a filter from the employee, department and company controls and passes it to
    /// EmployeeManagement, which returns comma-joined employee and department ids; trailing commas
    /// are removed before they are returned in slots 0 and 1.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIdsforMultishift()
    {
        string[] values = new string[3];

        string filterExpression = "";
        string strEmployeeIds = "";
        string strDepartmentIds = "";
        if (chk_FilterEmployee.Checked == true)
        {
            // The employee conditions are wrapped in brackets and closed with "EmployeeId>0", so
            // the group always has a final term; with only an exact code E1 it reads "(
            // EmployeeCode='E1' and  EmployeeId>0) and ".
            filterExpression = "(";

            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    filterExpression += " EmployeeCode='" + EscapeQuotes(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    filterExpression += " EmployeeCode like '%" + EscapeQuotes(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                filterExpression += " EmployeeName like '%" + EscapeQuotes(txt_EmployeeName.Text.Trim()) + "%' and ";
            }

            // A category value of 0 is the all-categories choice and adds no condition.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                filterExpression += " CategoryId=" + Convert.ToInt32(drp_Category.SelectedValue).ToString() + " and ";
            }

            if (drp_Designation.SelectedItem.Text != "All")
            {
                filterExpression += " Designation='" + EscapeQuotes(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                filterExpression += " Location='" + EscapeQuotes(drp_Location.Text) + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                filterExpression += " EmployementType='" + EscapeQuotes(drp_EmploymentType.Text) + "' and ";
            }
            filterExpression += " EmployeeId>0) and ";
        }


        // Only digits and commas from the hidden field are kept, and a closing 0 is appended so
        // the list is never empty; "3,7," gives "DepartmentId in (3,7,0)".
        if (chk_IsFilterDepartment.Checked)
        {
            filterExpression += "DepartmentId in (";
            filterExpression += ToIdList(hdn_Departments.Value);
            filterExpression += "0) and ";
        }

        ralroNor.ClassObj.SystemUser objSystemUser = (HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // An explicit company selection takes precedence; without it, a non-admin user is limited
        // to their own company ids, while an admin with no selection gets no company condition.
        if (chk_IsFilterCompany.Checked == true)
        {
            filterExpression += "CompanyId in (";
            filterExpression += ToIdList(hdn_Companies.Value);
            filterExpression += "0) and ";
        }
        else if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            if (objSystemUser.strCompanyIds != "")
            {
                filterExpression = filterExpression + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
            }
        }

        // Removes the final "and" and everything after it, so "(… EmployeeId>0) and CompanyId in
        // (2,0) and " ends just after "(2,0) ".
        if (filterExpression != "" && filterExpression.LastIndexOf("and") > 0)
        {
            filterExpression = filterExpression.Remove(filterExpression.LastIndexOf("and"));
        }

        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        // Both id lists are returned through ref parameters and come back comma-joined.
        objEmployeeManagement.GetEmployeeIdsDepartmentIds_MultiShift(filterExpression, ref strEmployeeIds, ref strDepartmentIds);

        if (strDepartmentIds != "" && strDepartmentIds.EndsWith(","))
        {
            strDepartmentIds = strDepartmentIds.Remove(strDepartmentIds.LastIndexOf(","));
        }

        if (strEmployeeIds != "" && strEmployeeIds.EndsWith(","))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
        }

        values[0] = strEmployeeIds;
        values[1] = strDepartmentIds;

        return values;
    }

    /// <summary>
    /// Doubles single quotes so a value like O'Neil becomes O''Neil inside the quoted filter
    /// literal; a null value becomes an empty string.
    /// </summary>
    private static string EscapeQuotes(string value)
    {
        return (value ?? "").Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas, so "1, 2;x3" becomes "1,23" and only those characters reach
    /// the in-list.
    /// </summary>
    private static string ToIdList(string value)
    {
        return new string((value ?? "").Where(ch => (ch >= '0' && ch <= '9') || ch == ',').ToArray());
    }

    #endregion

    #region Calculation Functions
    /// <summary>
    /// Re-resolves the filtered employees and recalculates multi-shift attendance for each of them
    /// over the whole selected range, from 00:00 on the first day to 23:59 on the last.
    /// </summary>
    public void CalculateAttendance()
    {

        string[] values = GetEmployeesIdsDepartmentIdsforMultishift();
        string strEmployeeIds = values[0];
        string strDepartmentIds = values[1];

        string fromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string toDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";



        CalculateAttendance_MultiShift objCalculateAttendance = new CalculateAttendance_MultiShift(fromDate, toDate, strDepartmentIds, strEmployeeIds);
        // The primary bar is set to complete at once; per-employee progress is shown on the
        // secondary bar.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        double dblProgressCount = 0;
        // Ids "5,9,12" produce three calculation calls; empty entries are skipped but still
        // counted toward the progress percentage.
        foreach (string EmployeeCode in strEmployeeIds.Split(','))
        {
            DateTime loopDate = Convert.ToDateTime(fromDate);

            DateTime EndDate = Convert.ToDateTime(toDate);

            if (EmployeeCode != "")
            {
                // When the browser has gone away, the response is ended instead of recalculating
                // the remaining employees.
                if (!Response.IsClientConnected)
                {
                    Response.End();
                    break;
                }
                objCalculateAttendance.CalculateEmployeeAttendance(fromDate, toDate, EmployeeCode);
            }

            loopDate = loopDate.AddDays(1);


            dblProgressCount += 1;
            Int32 ProgressPercent = (int)((dblProgressCount / strEmployeeIds.Split(',').Length) * 100);
            progress.SecondaryPercent = ProgressPercent;
            progress.CurrentOperationText = "Calculating Attendance.." + ProgressPercent.ToString() + " %";
            progress.TimeEstimated = (100 - ProgressPercent) * 100;

        }
        progress.OperationComplete = true;
        // Unticks the option so a later Generate does not repeat the recalculation unless the user
        // asks again.
        chk_IsRecalculateAttendance.Checked = false;
    }
    #endregion

    #region Static Function
    /// <summary>
    /// Each list or combo is filled through ListManagement using the session user's company id
    /// string; the page needs objSystemUser in session, since these lines read it without a null
    /// check.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadDepartment()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadCategory()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmploymentType()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }
   
    #endregion

    /// <summary>
    /// Rebuilds the flagged list from the current filters and dates when a list is already in
    /// ViewState, then sends one SMS per flagged employee using the gateway settings.
    /// </summary>
    protected void btn_Send_OnClick(object sender, EventArgs e)
    {
        DataTable objSendSMSDatatable = new DataTable();
        
        if (ViewState["objSendSMSDatatable"] != null)
        {
            objSendSMSDatatable = ViewState["objSendSMSDatatable"] as DataTable;
        }

        // The rebuild overwrites the ViewState entry, so the list read again below reflects the
        // current filters rather than the earlier Generate click.
        if (objSendSMSDatatable.Rows.Count > 0)
        {
            string[] values = GetEmployeesIdsDepartmentIdsforMultishift();
            string strEmployeeIds = values[0];
           
            string MultiShiftFilterExpression = "MultiShiftAttendanceLogs.EmployeeId in(" + strEmployeeIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by MultiShiftAttendanceLogs.EmployeeId,AttendanceDate";
            string strEmployeeFilterExpression = "EmployeeId in(" + strEmployeeIds + ")";
            LoadShiftRosterWiseDailyAttendanceDatatable(MultiShiftFilterExpression, strEmployeeFilterExpression);
        }

        if (objSendSMSDatatable.Rows.Count == 0)
        {
            MessageBox("No Record Found.");
            return;
        }

        objSendSMSDatatable = ViewState["objSendSMSDatatable"] as DataTable;



        SettingsManagement objSettingsManagement = new SettingsManagement();
        ralroNor.ClassObj.SMSSettings objSMSSettings = objSettingsManagement.GetSMSSettingsDetails();

        // Each row's ContactNo, code, name and shift codes fill the message template in SendSMS.
        foreach (DataRow drLessSubject in objSendSMSDatatable.Rows)
        {
            SendSMS(objSMSSettings, drLessSubject["ContactNo"].ToString(), drLessSubject["EmployeeCode"].ToString(), drLessSubject["EmployeeName"].ToString(), drLessSubject["LessPercentageSubjects"].ToString());
        }
    }

    /// <summary>
    /// Fills the message template, builds a gateway URL for each number and logs every attempt
    /// through MessageLogManagement; nothing is sent or logged when the number or the message text
    /// is empty.
    /// </summary>
    public void SendSMS(ralroNor.ClassObj.SMSSettings objSMSSettings, string MobileNumber, string EmployeeCode, string EmployeeName, string Subjects)
    {
        MessageLogManagement objMessageLogManagement = new MessageLogManagement();
        string strResponse = "";

        if (MobileNumber != "" && txt_SMSText.Text.Trim() != "")
        {
            // Template placeholders $$EmployeeCode$$, $$EmployeeName$$ and $$Subjects$$ are
            // replaced; Subjects carries the comma-joined shift codes.
            string strSMSText = txt_SMSText.Text.Trim().Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$Subjects$$", Subjects);

            string strPassword = CommonFunction.Decrypt(objSMSSettings.SMSPassword);

            // A ContactNo holding several comma-separated numbers gets one request and one log
            // entry per number.
            foreach (string PhoneNo in MobileNumber.Split(','))
            {
                string Url = "";
                // Each placeholder value is URL-encoded before it is inserted, and "##" in the
                // stored URL template becomes "&" so query separators can be kept in settings.
                Url = objSMSSettings.SMSURL.Replace("$$UserName$$", HttpUtility.UrlEncode(objSMSSettings.UserName)).Replace("$$Password$$", HttpUtility.UrlEncode(strPassword)).Replace("$$SenderId$$", HttpUtility.UrlEncode(objSMSSettings.SenderId)).Replace("$$MobileNumber$$", HttpUtility.UrlEncode(PhoneNo)).Replace("$$MessageText$$", HttpUtility.UrlEncode(strSMSText)).Replace("##", "&");

                WebClient client = new WebClient();
                try
                {
                    strResponse = client.DownloadString(Url);
                    // Status starts at 1 and only a response containing "invalid" in any case sets
                    // it to 0; each other branch keeps it at 1.
                    int Status = 1;

                    if (strResponse.ToLower().Contains("invalid"))
                    {
                        Status = 0;
                    }
                    else if (strResponse.Contains(objSMSSettings.SuccessStatusValue))
                    {
                        Status = 1;
                    }
                    else if (strResponse.Contains("Status=0,"))
                    {
                        Status = 1;
                    }
                    else if (strResponse.ToLower().Contains("success"))
                    {
                        Status = 1;
                    }
                    objMessageLogManagement.AddMessageLog(EmployeeCode, "", strSMSText, strResponse, Status, PhoneNo);
                }
                catch (WebException ex)
                {
                    // Network or HTTP failures are logged with status 0 and the exception message,
                    // and sending moves on to the next number; other exception types are not
                    // caught here.
                    objMessageLogManagement.AddMessageLog(EmployeeCode, "", strSMSText, ex.Message, 0, PhoneNo);
                }
                finally
                {
                    if (client != null)
                        ((IDisposable)client).Dispose();

                }
            }
        }
    }

    /// <summary>
    /// Messages are shown in lbl_Message on the page rather than as a browser dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }


    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script closes the MonthlyDialog window on the client once the AJAX framework has
        // loaded, then removes its own load handler so it runs only once.
        string strScript = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", strScript, true);
    }

}
