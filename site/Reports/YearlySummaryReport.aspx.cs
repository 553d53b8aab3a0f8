/*
 * Builds a per-employee, per-month attendance summary for one chosen year and hands it to a report
 * viewer popup. On first load the filter lists are filled from the data layer, scoped to the
 * logged-in user's companies. Clicking Generate turns the filter controls into a condition through
 * GetEmployeesIdsDepartmentIds and fetches the year's attendance logs for the matched employees in
 * one call. It then tallies status codes per employee and month into a typed table. That table, a
 * header/footer row and a grouping parameter are stored on GlobalReportViewerClass after it is
 * cleared, and OpenWindow then opens ReportViewer.aspx.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using Microsoft.Reporting.WebForms;
using Telerik.Web.UI;
using Telerik.Web.UI.Upload;
using ralroNor;

public partial class Reports_YearlySummaryReport : System.Web.UI.Page
{
    /// <summary>
    /// Progress context of the current request; the Generate handler writes percentages and text to
    /// it for the RadProgressArea1 display.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are bound only on the first request; on postbacks the controls keep their items
        // through view state.
        if (!IsPostBack)
        {
            SetLableText();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            CommonFunction.LoadYear(ref drp_Year);
            // Disables the button in the browser to stop double clicks, then posts back
            // explicitly, since a disabled button would not submit itself.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    #region " Bind Controls "

    private void SetLableText()
    {
        // Captions come from appSettings; a missing key yields null, which string concatenation
        // treats as empty, so a caption such as "Filter " can appear with no name after it.
        lbl_EmployeeCode.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"];
        chk_FilterEmployee.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
    }

    private void LoadCompany()
    {
        ralroNor.Data_Access_Layler.ListManagement dalListMgmt = new ralroNor.Data_Access_Layler.ListManagement();
        // Requires Session["objSystemUser"] to hold a SystemUser; otherwise the as-cast gives null
        // and reading strCompanyIds throws. The same holds for every loader below.
        dalListMgmt.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ralroNor.Data_Access_Layler.ListManagement dalListMgmt = new ralroNor.Data_Access_Layler.ListManagement();
        dalListMgmt.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds);
    }

    private void LoadCategory()
    {
        ralroNor.Data_Access_Layler.ListManagement dalListMgmt = new ralroNor.Data_Access_Layler.ListManagement();
        // Combo boxes use "" and the flags shown; the Generate filter treats a selected value of
        // "0" as "no filter" for these lists.
        dalListMgmt.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmploymentType()
    {
        ralroNor.Data_Access_Layler.ListManagement dalListMgmt = new ralroNor.Data_Access_Layler.ListManagement();
        dalListMgmt.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }

    private void LoadDesignation()
    {
        ralroNor.Data_Access_Layler.ListManagement dalListMgmt = new ralroNor.Data_Access_Layler.ListManagement();
        dalListMgmt.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ralroNor.Data_Access_Layler.ListManagement dalListMgmt = new ralroNor.Data_Access_Layler.ListManagement();
        dalListMgmt.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }

    #endregion " Bind Controls "

    #region " Events "

    /// <summary>
    /// Generates the report: resolves employee ids, loads all logs for the year, builds 12 summary
    /// rows per employee, then publishes the data and opens the viewer.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, System.EventArgs e)
    {
        ralroNor.ClassObj.SystemUser objSystemUser = (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser);

        String[] arrEmpId = GetEmployeesIdsDepartmentIds();
        String strEmployeeIds = arrEmpId[0];
        // Drops a single trailing comma, so "3,8," becomes "3,8"; an empty result stops here with
        // a message and no report.
        if (strEmployeeIds.EndsWith(","))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(','));
        }
        if (strEmployeeIds == "")
        {
            MessageBox("No employee exists.");
            return;
        }

        ralroNor.Data_Access_Layler.DataGridManagement dalDataGridMgmt = new ralroNor.Data_Access_Layler.DataGridManagement();
        Attendance.EmployeeYearlySummaryDataTable dtTable = new Attendance.EmployeeYearlySummaryDataTable();

        string strFromDate, strToDate, strSQL = "";
        DateTime dtFromDate, dtToDate;

        // The year text must parse as a year; "Y-01-01" and "Y-12-31" bound the whole calendar
        // year Y.
        dtFromDate = Convert.ToDateTime(drp_Year.Text + @"-01-01");
        dtToDate = Convert.ToDateTime(drp_Year.Text + @"-12-31");

        // Filter text for all selected employees over the full year, ordered by employee and date;
        // it is passed to getDataGridRecords together with both bounds as yyyy-MM-dd text.
        strSQL = "AttendanceLogs.EmployeeId in(" + strEmployeeIds + @") and AttendanceDate between #" + dtFromDate.ToString("yyyy-MM-dd") + "# and #" + dtToDate.ToString("yyyy-MM-dd") + " # order by AttendanceLogs.EmployeeId,AttendanceDate";
        DataTable dtDateWiseAttendanceLogs = dalDataGridMgmt.getDataGridRecords("AttendanceLogs", strSQL, dtFromDate.ToString("yyyy-MM-dd"), dtToDate.ToString("yyyy-MM-dd"));
        if (dtDateWiseAttendanceLogs.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists");
            return;
        }

        // Clears values left by an earlier report so that only what this handler sets is present
        // when the viewer opens.
        NullifiedGlobalReportParameters();
        double pRowIndex = 0; ((RadProgressContext)progress).SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        // Empty items from doubled or trailing commas are skipped, so they never reach
        // Convert.ToInt32.
        foreach (String item in strEmployeeIds.Split(','))
        {
            if (item != "")
            {
                int mIndex = 1;
                for (mIndex = 1; mIndex <= 12; mIndex++)
                {
                    Attendance.EmployeeYearlySummaryRow objRow = dtTable.NewEmployeeYearlySummaryRow();

                    strFromDate = drp_Year.Text + "-" + mIndex.ToString().PadLeft(2, '0') + "-01";
                    // The month's last day comes from DaysInMonth. For example, month 2 of a leap
                    // year gives the range "Y-02-01" to "Y-02-29".
                    strToDate = drp_Year.Text + "-" + mIndex.ToString().PadLeft(2, '0') + "-" + DateTime.DaysInMonth(Convert.ToInt32(drp_Year.Text), mIndex);

                    // Filters the logs already in memory for one employee and month, so no query
                    // is run per month.
                    DataRow[] foundRows = dtDateWiseAttendanceLogs.Select("AttendanceDate >= '" + strFromDate + "' and AttendanceDate <='" + strToDate + "' and EmployeeId=" + item);

                    double presentCount = 0; int absentCount = 0, holidayCount = 0, holidayPresentCount = 0, weeklyoffCount = 0, weeklyoffPresentCount = 0;
                    int plLeaveCount = 0, clLeaveCount = 0, slLeaveCount = 0, otherLeaveCount = 0;
                    // Month name follows the current culture, e.g. month 3 gives "March" under an
                    // English culture.
                    objRow.MonthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(mIndex);

                    ralroNor.Data_Access_Layler.EmployeeManagement dalEmployeeMgmt = new ralroNor.Data_Access_Layler.EmployeeManagement();
                    // Employee details are looked up inside the month loop, so all 12 rows of an
                    // employee carry identical header fields.
                    ralroNor.ClassObj.EmployeeAllDetails objClsEmployeeDetails = dalEmployeeMgmt.GetEmployeeInnerJoinDetailsByEmployeeId(Convert.ToInt32(item));
                    objRow.EmployeeCode = objClsEmployeeDetails.EmployeeCode;
                    objRow.EmployeeName = objClsEmployeeDetails.EmployeeName;
                    objRow.Designation = objClsEmployeeDetails.Designation;
                    objRow.EmployementType = objClsEmployeeDetails.EmployementType;
                    objRow.Location = objClsEmployeeDetails.Location;
                    objRow.Grade = objClsEmployeeDetails.Grade;
                    objRow.Team = objClsEmployeeDetails.Team;
                    objRow.CategorySName = objClsEmployeeDetails.CategorySName;
                    objRow.CompanyFName = objClsEmployeeDetails.CompanyFName;
                    objRow.CompanySName = objClsEmployeeDetails.CompanySName;
                    objRow.DepartmentSName = objClsEmployeeDetails.DepartmentSName;
                    // Logo and photo paths join the application base directory, a fixed folder and
                    // the company short name or employee code with ".jpg".
                    objRow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + objClsEmployeeDetails.CompanySName + ".jpg";
                    objRow.EmployeePhoto = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos\\" + objClsEmployeeDetails.EmployeeCode + ".jpg";

                    foreach (DataRow row in foundRows)
                    {
                        /* If user tabbed to another page while processing report, abort the report process flow.
                         * to avoid the exception - > "Server cannot append header after http header..." */
                        if (!Response.IsClientConnected)
                        {
                            Response.End();
                            break;
                        }

                        #region " Attendance "
                        string strStatusCode = row["StatusCode"].ToString();
                        // Branches are exclusive and the first match wins. Half-day codes add 0.5,
                        // so 20 "P" days and 2 "½P" days give a present count of 21.
                        if (strStatusCode.Equals("P"))
                        {
                            presentCount += 1;
                        }
                        else if ((strStatusCode.Equals("A")) || (strStatusCode.Equals("WOA")) 
                            || (strStatusCode.Equals("HOA")) || (strStatusCode.Equals("ALD"))
                            || (strStatusCode.Equals("APLD")) || (strStatusCode.Equals("ACL")))
                        {
                            absentCount += 1;
                        }
                        else if (strStatusCode.Equals("½P") || strStatusCode.Equals("½PLD")
                            || strStatusCode.Equals("½PPLD") || strStatusCode.Equals("½PCL")
                            || strStatusCode.Equals("½PL") || strStatusCode.Equals("½PE"))
                        {
                            presentCount += 0.5;
                        }
                        #endregion " Attendance "

                        #region " Leave "
                        else if (Convert.ToBoolean(row["IsOnLeave"]) && strStatusCode.Equals("-PL"))
                        {
                            plLeaveCount += 1;
                        }
                        else if (Convert.ToBoolean(row["IsOnLeave"]) && strStatusCode.Equals("-CL"))
                        {
                            clLeaveCount += 1;
                        }
                        else if (Convert.ToBoolean(row["IsOnLeave"]) && strStatusCode.Equals("-SL"))
                        {
                            slLeaveCount += 1;
                        }
                        else if (Convert.ToBoolean(row["IsOnLeave"]) && (!strStatusCode.Equals("-PL") && !strStatusCode.Equals("-SL") && !strStatusCode.Equals("-CL")))
                        {
                            otherLeaveCount += 1;
                        }
                        #endregion " Leave "

                        #region " Holiday "
                        else if (strStatusCode.Equals("H"))
                        {
                            holidayCount += 1;
                        }
                        else if (strStatusCode.Equals("WO"))
                        {
                            weeklyoffCount += 1;
                        }
                        else if (strStatusCode.Equals("HP"))
                        {
                            holidayPresentCount += 1;
                        }
                        else if (strStatusCode.Equals("WOP"))
                        {
                            weeklyoffPresentCount += 1;
                        }
                        #endregion " Holiday"
                    }
                    // Counts are written as text; the present count may carry a fraction such as
                    // "21.5".
                    objRow.PresentCount = presentCount.ToString();
                    objRow.AbsentCount = absentCount.ToString();
                    objRow.HolidayCount = holidayCount.ToString();
                    objRow.HolidayPresentCount = holidayPresentCount.ToString();
                    objRow.WeeklyOffCount = weeklyoffCount.ToString();
                    objRow.WeeklyOffPresentCount = weeklyoffPresentCount.ToString(); 
                    objRow.PLLeaveCount = plLeaveCount.ToString();
                    objRow.CLLeaveCount = clLeaveCount.ToString();
                    objRow.SLLeaveCount = slLeaveCount.ToString();
                    objRow.OtherLeaveCount = otherLeaveCount.ToString();
                    // Total is the sum of the four leave counters, e.g. 2 PL + 1 CL + 0 SL + 1
                    // other gives "4".
                    objRow.TotalLeaveCount = (plLeaveCount + clLeaveCount + slLeaveCount + otherLeaveCount).ToString();
                    // A row is added for each month even when no logs were found, so each employee
                    // always gets exactly 12 rows, with zeros where there are no logs.
                    dtTable.AddEmployeeYearlySummaryRow(objRow);
                }

                // Progress is updated once per employee, after all 12 months for that employee are
                // built.
                pRowIndex++;
                int rPercentage = (int)((pRowIndex / dtDateWiseAttendanceLogs.Rows.Count) * 100);
                ((RadProgressContext)progress).SecondaryPercent = rPercentage;
                ((RadProgressContext)progress).CurrentOperationText = "Collecting Report Data.." + rPercentage.ToString() + " %";
                ((RadProgressContext)progress).TimeEstimated = (100 - rPercentage) * 100;

            }
            ((RadProgressContext)progress).CurrentOperationText = "Generating Report…Please Wait….";
            ((RadProgressContext)Telerik.Web.UI.RadProgressContext.Current).OperationComplete = true;
        }

        string strReportName = "Yearly Summary Report";

        Attendance.ReportHeaderFooterDataTable reportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow reportHeaderFooterRow = reportHeaderFooterDataTable.NewReportHeaderFooterRow();
        reportHeaderFooterRow.ReportName = strReportName;
        // Header shows the period as "Jan,Y" to "Dec,Y" for the chosen year Y.
        reportHeaderFooterRow.ReportFromDate = "Jan," + drp_Year.Text;
        reportHeaderFooterRow.ReportToDate = "Dec," + drp_Year.Text;
        reportHeaderFooterRow.LoginName = objSystemUser.LoginName;
        reportHeaderFooterDataTable.AddReportHeaderFooterRow(reportHeaderFooterRow);

        GlobalReportViewerClass.ReportName = strReportName;
        // The names given to each ReportDataSource are the dataset names the report definition
        // binds to; RpGroupType takes the group-by selection as text.
        GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("EmployeeYearlySummary", (DataTable)dtTable);
        GlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", (DataTable)reportHeaderFooterDataTable);
        GlobalReportViewerClass.objReportParameter = new ReportParameter("RpGroupType", drp_GroupBy.Text);

        // The log table is no longer needed once the summary rows are built.
        dtDateWiseAttendanceLogs.Dispose();
        OpenWindow();
    }

    /// <summary>
    /// Sets every parameter, header text and data source slot on GlobalReportViewerClass to null,
    /// including the ones this page does not fill, such as ReportDataSource3.
    /// </summary>
    private void NullifiedGlobalReportParameters()
    {
        GlobalReportViewerClass.objReportParameter = null;
        GlobalReportViewerClass.objReportParameterList = null;

        GlobalReportViewerClass.RpCategoryHeaderText = null;
        GlobalReportViewerClass.RpCompanyHeaderText = null;
        GlobalReportViewerClass.RpDepartmentHeaderText = null;
        GlobalReportViewerClass.RpDesignationHeaderText = null;
        GlobalReportViewerClass.RpEmpCodeHeaderText = null;
        GlobalReportViewerClass.RpEmployeeHeaderText = null;
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = null;
        GlobalReportViewerClass.RpEmpNameHeaderText = null;
        GlobalReportViewerClass.RpGradeHeaderText = null;
        GlobalReportViewerClass.RpTeamHeaderText = null;

        GlobalReportViewerClass.ReportDataSource1 = null;
        GlobalReportViewerClass.ReportDataSource2 = null;
        GlobalReportViewerClass.ReportDataSource3 = null;
    }

    /// <summary>
    /// Registers a startup script that opens ReportViewer.aspx in a window named popup_window;
    /// because the name is fixed, later generations reuse that window instead of opening a new one.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
    }

    /// <summary>
    /// Builds a condition from the checked filters and returns three lists from the data layer:
    /// employee ids, department ids and active employee ids, each with one trailing comma removed.
    /// This page uses only the first.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] retrunIds = new string[3];
        string condition = "";
        string strEmployeeIds = "", strDepartmentIds = "";
        if (chk_FilterEmployee.Checked)
        {
            // Employee fields are joined with "and" inside one group; "EmployeeId>0" closes it, so
            // the parentheses balance even when no field is filled. E.g. code "E1" with no exact
            // match and category 3 gives "( EmployeeCode like '%E1%' and  CategoryId=3 and
            // EmployeeId>0) and ".
            condition = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    condition += " EmployeeCode='" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    condition += " EmployeeCode like '%" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                condition += " EmployeeName like '%" + EscapeSqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            // Category is compared by numeric value, while designation, location and employment
            // type are matched on their displayed text.
            if (System.Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                condition += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            if (drp_Designation.SelectedValue != "0")
            {
                condition += " Designation='" + EscapeSqlText(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedValue != "0")
            {
                condition += " Location='" + EscapeSqlText(drp_Location.Text) + "' and ";
            }
            if (drp_EmploymentType.SelectedValue != "0")
            {
                condition += " EmployementType='" + EscapeSqlText(drp_EmploymentType.Text) + "' and ";
            }
            condition += " EmployeeId>0) and ";
        }

        if (chk_IsFilterDepartment.Checked)
        {
            // The trailing 0 absorbs the final comma and keeps the list non-empty, e.g. hidden
            // value "4,7," gives "DepartmentId in (4,7,0)" and an empty value gives "in (0)".
            condition += "DepartmentId in (";
            condition += ToIdList(hdn_Departments.Value);
            condition += "0) and ";
        }
        ralroNor.ClassObj.SystemUser LoginSystemUser = (System.Web.HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser);
        if (chk_IsFilterCompany.Checked)
        {
            condition += "CompanyId in (";
            condition += ToIdList(hdn_Companies.Value);
            condition += "0) and ";
        }
        else if ((Convert.ToBoolean(LoginSystemUser.IsAdmin) == false) && (LoginSystemUser.strCompanyIds != ""))
        {
            condition += " (CompanyId in (" + LoginSystemUser.strCompanyIds + ")) and ";
        }

        // Cuts the condition at the last "and", e.g. "... EmployeeId>0) and " becomes "...
        // EmployeeId>0) ". If no filter applies, the condition stays empty when it is passed on.
        if ((condition != "") && (condition.EndsWith("and ")))
        {
            condition = condition.Remove(condition.LastIndexOf("and"));
        }
        ralroNor.Data_Access_Layler.EmployeeManagement dalEmployeeMgmt = new ralroNor.Data_Access_Layler.EmployeeManagement();
        string strActiveEmployeeIds="";
        // Filled by reference with comma-separated id lists.
        dalEmployeeMgmt.GetEmployeeIdsDepartmentIds(condition, ref strEmployeeIds, ref strDepartmentIds, ref strActiveEmployeeIds);

        if ((strDepartmentIds != "") && (strDepartmentIds.EndsWith(",")))
        {
            strDepartmentIds = strDepartmentIds.Remove(strDepartmentIds.LastIndexOf(","));
        }

        if ((strEmployeeIds != "") && (strEmployeeIds.EndsWith(",")))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
        }

        if ((strActiveEmployeeIds != "") && (strActiveEmployeeIds.EndsWith(",")))
        {
            strActiveEmployeeIds = strActiveEmployeeIds.Remove(strActiveEmployeeIds.LastIndexOf(","));
        }

        retrunIds[0] = strEmployeeIds;
        retrunIds[1] = strDepartmentIds;
        retrunIds[2] = strActiveEmployeeIds;
        return retrunIds;
    }

    /// <summary>
    /// Returns "" for null; otherwise doubles each single quote, e.g. a'b becomes a''b.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas, e.g. "4, 7," becomes "4,7,"; null or empty input gives "".
    /// </summary>
    private static string ToIdList(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return "";
        }
        System.Text.StringBuilder sbIds = new System.Text.StringBuilder();
        foreach (char ch in value)
        {
            if ((ch >= '0' && ch <= '9') || ch == ',')
            {
                sbIds.Append(ch);
            }
        }
        return sbIds.ToString();
    }

    /// <summary>
    /// Shows the text in the page's lbl_Message label rather than in a dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    protected void btn_Close_OnClick(object sender, System.EventArgs e)
    {
        // Runs once after the client application loads: it closes LeaveOutDoorDialog and then
        // removes its own load handler. ScriptManager registration also works during partial
        // postbacks.
        string cstext = "function f(){$find(\"" + LeaveOutDoorDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", cstext, true);
    }

    #endregion " Events "

}
