/*
 * Builds the daily detailed attendance status report for a set of employees chosen by on-page
 * filters or by an id list in the query string. Page_Load fills the filter lists and default dates
 * on the first request only. The Generate click resolves employee ids through
 * GetEmployeesIdsDepartmentIds, checks the date range, can recalculate attendance per employee,
 * and copies the attendance rows into a typed table. The report data and parameters are then
 * placed in the GlobalReportViewerClass fields, which this page resets before each run, and a
 * startup script opens ReportViewer.aspx. The session's SystemUser scopes both the lists and the
 * employee query to that user's companies.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using System.IO;
using ralroNor;
using System.Text.RegularExpressions;


public partial class Reports_DailyDetailedStatusReport : System.Web.UI.Page
{
    /// <summary>
    /// Progress context taken when the page object is built; CalculateAttendance and the Generate
    /// click write to it to drive RadProgressArea1.
    /// </summary>
    Telerik.Web.UI.RadProgressContext progress = Telerik.Web.UI.RadProgressContext.Current;
  
    #region [ Properties ]

    // Summary:
    //     Provides quick access to ASP.NET Profile API settings and the user's saved
    //     profile for an individual ASP.NET Web page.
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
          // A direct cast, so a profile object of any other type throws InvalidCastException
          // instead of returning null.
          return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            // Same direct-cast pattern as Profile, exposing the application object as the site's
            // global_asax type.
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion [ Properties ]

    #region [ Events ]
    protected void Page_Load(object sender, EventArgs e)
    {
        // List loading and default dates run only on the first request; on postbacks the controls
        // keep the user's choices through view state.
        if (!IsPostBack) 
        {            
            LoadCompany();
            LoadDepartment();

            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Builds a year-month-01 string for the current month, with the month not zero-padded,
            // and parses it with the current culture, so the range starts on the first of the
            // month.
            dtp_FromDate.SelectedDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01");
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            SetLableText();
            // The button disables itself and then posts back explicitly, because a disabled button
            // no longer submits the form; this blocks double clicks while a long report runs.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }
    #endregion [ Events ]

    private void SetLableText()
    {
        /// Custom Text     -  SET LABLE TEXT  - 
        ///  
        /// SET EMPLOYEE       DETAILS LABLE TEXT      
        ///     
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        // A missing appSettings key gives null, which string concatenation treats as empty, so a
        // label can end up as just the fixed text such as "Filter ".
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];

        // SET COMPANY AND DEPARTMENT LABLE TEXT 
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
        // END OF Custom Text
    }

    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        // The grid manager and the work-duration table are created here; only
        // LoadDailyAttendanceDatatable does the actual log query.
        DataGridManagement obj = new DataGridManagement();
        Attendance.WorkDurationDataTable WorkDurationDataTable = new Attendance.WorkDurationDataTable();
        // The session user must be present: its login name goes in the report header, and its
        // admin flag and company ids scope the employee query.
        SystemUser objCurrentSystemUser = Session["objSystemUser"] as SystemUser;

        // Employee resolution runs before any date check; index 0 holds the comma-joined ids with
        // the trailing comma removed.
        string _EmployeeIds = GetEmployeesIdsDepartmentIds()[0];
        string Attendancelogs_filterExpression;

        string ReportName;
        Attendance.DailyAttendanceDataTable DailyAttendanceDataTable;
        Attendance.ReportHeaderFooterDataTable ReportHeaderFooterDataTable;
        Attendance.ReportHeaderFooterRow ReportHeaderFooterRow;

        //Parameters to Report....................
        Microsoft.Reporting.WebForms.ReportParameter rpGroupType;
        //End Parameters to Report....................

        if (dtp_FromDate.SelectedDate == null)
        {
            // Each failed check writes to lbl_Message and returns, so nothing is recalculated and
            // no window opens.
            MessageBox("Please Select FromDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.");
            return;
        }
        // An empty result means the filters matched no employee the user may see.
        if (_EmployeeIds == "" || _EmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }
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
        // The limit is inclusive: a CommonFunction.DateDiff result of 31 days passes and 32 is
        // rejected.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        //Calculate Attendance..........................
        if (chk_IsRecalculateAttendance.Checked)
        {
            // Recalculation runs before the logs are read, so the report shows the freshly
            // computed rows. It resolves the employee ids a second time.
            CalculateAttendance();
        }
        // Clears every report field, including ReportDataSource3, which this report never sets, so
        // a third source left by an earlier report is dropped.
        NullifiedGlobalReportParameters();//Clear Previous Session//Nullify ReportParameter Variable


        // Ids go straight into the IN list and the dates go in #yyyy-MM-dd# literals. With ids
        // "4,7" the expression reads "AttendanceLogs.EmployeeId in(4,7) and AttendanceDate between
        // #from# and #to# order by AttendanceLogs.EmployeeId,AttendanceDate", and the order clause
        // is part of the string.
        Attendancelogs_filterExpression = "AttendanceLogs.EmployeeId in(" + _EmployeeIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "#  order by AttendanceLogs.EmployeeId,AttendanceDate";

        ReportName = "Daily Detailed Status Report";
        DailyAttendanceDataTable = LoadDailyAttendanceDatatable(Attendancelogs_filterExpression);

        // The user is told when the filters and range produce no rows, and no report opens.
        if (DailyAttendanceDataTable.Rows.Count == 0)
        {
            MessageBox("No Attendance Logs exists.");
            //No Record in DataTable 
            return;
        }

        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        // Marks the progress operation complete before the report data is assembled, so the
        // progress area can finish.
        Telerik.Web.UI.RadProgressContext.Current.OperationComplete = true;
        //End Progress bar 


        //Report Datatable 
        ReportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();
        // The header table holds exactly one row, which carries the title, the display-formatted
        // range and the login name.
        ReportHeaderFooterRow = ReportHeaderFooterDataTable.NewReportHeaderFooterRow();
        ReportHeaderFooterRow.ReportName = ReportName;
        ReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        ReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        ReportHeaderFooterRow.LoginName = objCurrentSystemUser.LoginName;
        ReportHeaderFooterDataTable.AddReportHeaderFooterRow(ReportHeaderFooterRow);

        //End Report Datatable 

        //BASE CLASS FOR REPORT VIEWER
        GlobalReportViewerClass.ReportName = ReportName;
        // The names "DailyAttendance" and "ReportHeaderFooter" must match the dataset names in the
        // report definition, or the viewer cannot bind them.
        GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAttendance", DailyAttendanceDataTable);
        GlobalReportViewerClass.ReportDataSource2 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportHeaderFooter", ReportHeaderFooterDataTable);

        // The header-text fields are nulled again even though NullifiedGlobalReportParameters just
        // cleared them; objReportParameterList stays null, so only the single parameter below is
        // passed.
        GlobalReportViewerClass.objReportParameter = null;
        GlobalReportViewerClass.RpEmployeeHeaderText = null;
        GlobalReportViewerClass.RpEmpCodeHeaderText = null;
        GlobalReportViewerClass.RpEmpNameHeaderText = null;
        GlobalReportViewerClass.RpCompanyHeaderText = null;
        GlobalReportViewerClass.RpDepartmentHeaderText = null;
        GlobalReportViewerClass.RpCategoryHeaderText = null;
        GlobalReportViewerClass.RpGradeHeaderText = null;
        GlobalReportViewerClass.RpTeamHeaderText = null;
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = null;
        GlobalReportViewerClass.RpDesignationHeaderText = null;
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        GlobalReportViewerClass.objReportParameterList = null;
        //END BASE CLASS FOR REPORT VIEWER
        
        rpGroupType = new Microsoft.Reporting.WebForms.ReportParameter("RpGroupType", "Department Wise");
        // The group type is always "Department Wise"; nothing on the page changes it.
        GlobalReportViewerClass.objReportParameter = rpGroupType;

        WorkDurationDataTable.Dispose();

        // Runs last, so the popup's request finds the data sources and parameter already set.
        OpenWindow();
    }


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
    /// Besides the filter expression, this method reads both date pickers directly, so callers must
    /// have checked that they are not null first.
    /// </summary>
    public Attendance.DailyAttendanceDataTable LoadDailyAttendanceDatatable(string Attendancelogs_filterExpression)
    {
        Attendance.DailyAttendanceDataTable DailyAttendanceDataTable = new Attendance.DailyAttendanceDataTable();
        DataTable DataTable2 = new DataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        // The dates are passed separately from the filter string as yyyy-MM-dd text.
        DataTable2 = objDataGridManagement.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        foreach (DataRow dr in DataTable2.Rows)
        {
            Attendance.DailyAttendanceRow DailyAttendanceRow = DailyAttendanceDataTable.NewDailyAttendanceRow();
            // The date is stored as dd-MMM-yyyy text; the other columns use ToString, so a DBNull
            // value becomes an empty string.
            DailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            DailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            DailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            DailyAttendanceRow.Designation = dr["Designation"].ToString();
            DailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            DailyAttendanceRow.Location = dr["Location"].ToString();
            DailyAttendanceRow.Grade = dr["Grade"].ToString();
            DailyAttendanceRow.Team = dr["Team"].ToString();
            DailyAttendanceRow.CategorySName = dr["CategorySName"].ToString();
            // The logo path is the application base directory plus "Company Logos\" plus the
            // company short name and ".jpg". When no such file exists, CompanyLogo is left unset
            // for that row.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\" + dr["CompanySName"].ToString() + @".jpg"))
            {
                DailyAttendanceRow.CompanyLogo = File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\" + dr["CompanySName"].ToString() + @".jpg");
            }
            DailyAttendanceRow.CompanyFName = dr["CompanyFName"].ToString();
            DailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();
            DailyAttendanceRow.InTime = dr["InTime"].ToString();
            DailyAttendanceRow.InDevice = dr["InDeviceName"].ToString();
            DailyAttendanceRow.OutTime = dr["OutTime"].ToString();
            DailyAttendanceRow.OutDevice = dr["OutDeviceName"].ToString();
            DailyAttendanceRow.Duration = dr["Duration"].ToString();
            DailyAttendanceRow.LateBy = dr["LateBy"].ToString();
            DailyAttendanceRow.EarlyBy = dr["EarlyBy"].ToString();
            DailyAttendanceRow.PunchRecords = dr["PunchRecords"].ToString();
            DailyAttendanceRow.ShiftCode = dr["ShiftCode"].ToString();
            DailyAttendanceRow.BeginTime = dr["BeginTime"].ToString();
            DailyAttendanceRow.EndTime = dr["EndTime"].ToString();
            DailyAttendanceRow.Status = dr["Status"].ToString();
            DailyAttendanceRow.StatusCode = dr["StatusCode"].ToString();
            DailyAttendanceRow.DetailedStatus = dr["DetailedStatus"].ToString();
            DailyAttendanceRow.DetailedStatusCode = dr["DetailedStatusCode"].ToString();
            DailyAttendanceRow.P1Status = dr["P1Status"].ToString();
            DailyAttendanceRow.P2Status = dr["P2Status"].ToString();
            DailyAttendanceRow.P3Status = dr["P3Status"].ToString();
            DailyAttendanceRow.OverTime = dr["OverTime"].ToString();
            DailyAttendanceRow.OverTimeE = dr["OverTimeE"].ToString();
            // One report row is added per source row, in the order the query returned them.
            DailyAttendanceDataTable.AddDailyAttendanceRow(DailyAttendanceRow);
        }

        return DailyAttendanceDataTable;
    }

    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        // Server.Transfer runs the filter page on the server without a browser redirect, and
        // passes the current ReportType along.
        Server.Transfer("FilterEmployees.aspx?Report=MonthlyAttendanceReport&ReportType=" + Request.QueryString["ReportType"]);
    }

    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string minuteInString;
        // Convert.ToInt32 rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
        int min = Convert.ToInt32(minuteInDouble);
        if (min >= 60)
        {
            int hrs = min / 60;
            // For 125 minutes: hrs is 2 and the remainder is 125 - 120 = 5, so the result is
            // "2:5"; the minutes are not padded in this branch.
            minuteInString = hrs.ToString() + ":" + (min - ((min / 60) * 60)).ToString();
        }
        else if (min < 10)
        {
            // Below ten the minutes are padded: 7 gives "00:07", while 45 goes to the next branch
            // and gives "00:45".
            minuteInString = "00:0" + min.ToString();
        }
        else
        {
            minuteInString = "00:" + min.ToString();
        }
        return minuteInString;
    }


    private void OpenWindow()
    {
        string pagePath = "ReportViewer.aspx";

        // Using the fixed window name "popup_window" makes repeated runs load into the same
        // browser window.
        string Script = "window.open('" + pagePath + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", Script, true);
    }

    /// <summary>
    /// Doubles each single quote so the text stays inside a quoted literal, for example O'Neil
    /// becomes O''Neil; null becomes "".
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits, commas and spaces, so "3,5;x" becomes "3,5"; null becomes "".
    /// </summary>
    private static string SanitizeIdList(string value)
    {
        return value == null ? "" : Regex.Replace(value, "[^0-9, ]", "");
    }

    /// <summary>
    /// Returns the employee, department and company ids as comma-joined strings at indexes 0, 1 and
    /// 2. The filter comes either from the page controls or from an EmployeeIds query-string value,
    /// and EmployeeManagement resolves it.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] IdsArray = new string[3];
        string strEmployeeFilterExpression = "";
        string strEmployeeIds = "";
        string strDepartmentIds = "";
        string strCompanyIds = "";
        // Read through HttpContext.Current rather than the page's Session, with the same result
        // inside a request.
        SystemUser objCurrentSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        //If Employee Filter is Provide Through Search
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            // The employee criteria sit in one parenthesized group; each clause ends in "and ",
            // and the group closes with "EmployeeId>0)" so it is never empty.
            if (chk_FilterEmployee.Checked)
            {
                strEmployeeFilterExpression = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                    {
                        strEmployeeFilterExpression += " EmployeeCode='" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                    }
                    else
                    {
                        strEmployeeFilterExpression += " EmployeeCode like '%" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    strEmployeeFilterExpression += " EmployeeName like '%" + EscapeSqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
                }
                // A category value of 0 means no category filter; a non-numeric value would make
                // Convert.ToInt32 throw.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    strEmployeeFilterExpression += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                // The list item text "All" means no filter; the text that is compared uses each
                // control's Text rather than its SelectedValue.
                if (drp_Designation.SelectedItem.Text != "All")
                {
                    strEmployeeFilterExpression += " Designation='" + EscapeSqlText(drp_Designation.Text) + "' and ";
                }
                if (drp_Location.SelectedItem.Text != "All")
                {
                    strEmployeeFilterExpression += " Location='" + EscapeSqlText(drp_Location.Text) + "' and ";
                }
                if (drp_EmploymentType.SelectedItem.Text != "All")
                {
                    strEmployeeFilterExpression += " EmployementType='" + EscapeSqlText(drp_EmploymentType.Text) + "' and ";
                }
                strEmployeeFilterExpression += " EmployeeId>0) and ";
            }

            if (chk_IsFilterDepartment.Checked)
            {
                strEmployeeFilterExpression += "DepartmentId in (";
                strEmployeeFilterExpression += SanitizeIdList(hdn_Departments.Value);
                // The trailing "0)" closes the list whether or not the hidden field ends in a
                // comma. An empty selection gives "in (0)", and "3,5," gives "in (3,5,0)".
                strEmployeeFilterExpression += "0) and ";
            }

            if (chk_IsFilterCompany.Checked)
            {
                strEmployeeFilterExpression += "CompanyId in (";
                strEmployeeFilterExpression += SanitizeIdList(hdn_Companies.Value);
                strEmployeeFilterExpression += "0) and ";
            }
            // Non-admin users are limited to their own company ids, which are inserted as stored
            // on the session user.
            if (!Convert.ToBoolean(objCurrentSystemUser.IsAdmin))
            {
                if (objCurrentSystemUser.strCompanyIds != "")
                {
                    strEmployeeFilterExpression += " (CompanyId in (" + objCurrentSystemUser.strCompanyIds + ")) and ";
                }
            }

            if (strEmployeeFilterExpression != "")
            {
                // Cuts the expression at its last "and", so "... EmployeeId>0) and " ends as "...
                // EmployeeId>0) ". For an admin with no boxes checked the expression stays empty.
                if (strEmployeeFilterExpression.EndsWith("and "))
                    strEmployeeFilterExpression = strEmployeeFilterExpression.Remove(strEmployeeFilterExpression.LastIndexOf("and"));
            }
        }
        //If Employee Filter is Provide As Request
        else
        {
            // In query-string mode every page filter is ignored; only the company limit for
            // non-admins is added.
            strEmployeeFilterExpression = "EmployeeId in(" + SanitizeIdList(Request.QueryString["EmployeeIds"].ToString()) + ")";
            if (!Convert.ToBoolean(objCurrentSystemUser.IsAdmin))
            {
                if (objCurrentSystemUser.strCompanyIds != "")
                {
                    strEmployeeFilterExpression += " and (CompanyId in (" + objCurrentSystemUser.strCompanyIds + "))";
                }
            }
        }

        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        // The three id strings are filled through ref parameters and may come back with a trailing
        // comma.
        objEmployeeManagement.GetEmployeeIdsDepartmentIds(strEmployeeFilterExpression, ref strEmployeeIds, ref strDepartmentIds, ref strCompanyIds);

        //Remove Comma From Last Index
        if (strDepartmentIds != "")
        {
            // Trims one trailing comma, so "3,5," becomes "3,5"; the same is done for the employee
            // and company ids.
            if (strDepartmentIds.EndsWith(","))
                strDepartmentIds = strDepartmentIds.Remove(strDepartmentIds.LastIndexOf(","));
        }
        if (strEmployeeIds != "")
        {
            if (strEmployeeIds.EndsWith(","))
                strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
        }
        if (strCompanyIds != "")
        {
            if (strCompanyIds.EndsWith(","))
                strCompanyIds = strCompanyIds.Remove(strCompanyIds.LastIndexOf(","));
        }
        //End Remove Comma From Last Index
        IdsArray[0] = strEmployeeIds;
        // Callers depend on this order: index 0 for employees, index 1 for departments and index 2
        // for companies.
        IdsArray[1] = strDepartmentIds;
        IdsArray[2] = strCompanyIds;


        return IdsArray;
    }


    public void CalculateAttendance()
    {
        // Resolves the ids again from the current filters instead of reusing the values from the
        // Generate click.
        string[] GetEmployeesIdsDepartmentIdsArray = GetEmployeesIdsDepartmentIds();

        string _EmployeeIds = GetEmployeesIdsDepartmentIdsArray[0];
        string _DepartmentIds = GetEmployeesIdsDepartmentIdsArray[1];

        int _Percent;

        string CalculateAttendanceFromDate;
        string CalculateAttendanceToDate;
        CalculateAttendance Calcluate_Attendance;

        CalculateAttendanceFromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        CalculateAttendanceToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        // The range covers whole days, from 00:00 on the first date to 23:59 on the last, and the
        // company ids from index 2 are passed as well.
        Calcluate_Attendance = new CalculateAttendance(CalculateAttendanceFromDate, CalculateAttendanceToDate, _DepartmentIds, _EmployeeIds, GetEmployeesIdsDepartmentIdsArray[2]);
        //Progess...........


        progress.PrimaryTotal = 1;
        // The primary bar is set to full at once; per-employee progress is shown on the secondary
        // bar.
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double WorkingEmployeeCount = 0;
        foreach (string employee in _EmployeeIds.Split(','))
        {
            DateTime dtFromDate = Convert.ToDateTime(CalculateAttendanceFromDate);
            DateTime dtToDate = Convert.ToDateTime(CalculateAttendanceToDate);
            // When the browser has gone away, the response is ended instead of calculating the
            // remaining employees.
            if (!Response.IsClientConnected)
            {
                Response.End();
                break;
            }
            // Each employee is calculated over the full date range in one call.
            Calcluate_Attendance.CalculateEmployeeAttendance(CalculateAttendanceFromDate, CalculateAttendanceToDate, employee, false);


            dtFromDate = dtFromDate.AddDays(1);



            WorkingEmployeeCount++;
            // Percent is the count done divided by the id count; with 3 ids, after the first one
            // it is 1/3*100 = 33.3, truncated to 33.
            _Percent = (int)(WorkingEmployeeCount / _EmployeeIds.Split(',').Length * 100);
            progress.SecondaryPercent = _Percent;
            progress.CurrentOperationText = "Calculating Attendance.." + _Percent.ToString() + " %";
            // The estimate scales with the remaining percent: at 33 percent it is (100-33)*100 =
            // 6700.
            progress.TimeEstimated = ((100 - _Percent) * 100);




        }

        progress.OperationComplete = true;
    }


    private void LoadCompany()
    {
        ListManagement objListManagement = new ListManagement();
        // The company and department lists, like the combo boxes below, are limited to the session
        // user's company ids.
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
        // The category, employment type, designation and location combos use the same call shape,
        // and each carries the "All" entry the filter code compares against.
        objListManagement.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmploymentType()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void MessageBox(string str)
    {
        // Messages go to an on-page label and not to a browser dialog; each call replaces the
        // previous text.
        lbl_Message.Text = str;
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Closes the DailyDetailedStatusDialog window once the client page has loaded, then
        // removes the handler so it does not run again on later loads.
        string script = "function f(){$find(\"" + DailyDetailedStatusDialog.ClientID +
                        "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
