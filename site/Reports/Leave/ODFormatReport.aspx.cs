/*
 * Lets a user choose filters and a date range, then downloads a CSV of either leave entries in an
 * upload layout or OD entries for the matching employees. On first load the filter lists are
 * filled through ListManagement, restricted to the session user's company ids. On Generate, the
 * dates are checked and GetEmployeesIdsDepartmentIds turns the filters into a condition and an id
 * list. Attendance is recalculated if requested, then each day of the range is queried and its
 * rows are appended to a StringBuilder in the layout chosen by drp_LeaveType. The text is written
 * to a uniquely named file, sent as an attachment and deleted, while both phases report progress
 * through one RadProgressContext.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using Telerik.Web.UI.Upload;
using System.Data.SqlClient;
using System.IO;

using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using static Attendance;


public partial class Reports_Leave_ODFormatReport : System.Web.UI.Page
{
    /// <summary>
    /// Taken once when the page object is created; both the recalculation loop and the CSV loop
    /// write their percentages to it, which drives RadProgressArea1.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;

    #region "Page Events"

    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists and default dates are filled only on the first request; on postbacks the controls
        // keep the user's selections instead of being reset.
        if (!IsPostBack)
        {

            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();

            // Both dates default to today, which passes every check in btn_Generate_OnClick,
            // including the rule that To Date may not be after the current date.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }

    #endregion

    #region "Load Methods"

    private void LoadCompany()
    {
        ListManagement objMgt = new ListManagement();
        // Items are limited to the companies in the session user's strCompanyIds; if the session
        // holds no objSystemUser, the as-cast yields null and reading strCompanyIds throws.
        objMgt.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ListManagement objMgt = new ListManagement();
        objMgt.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadCategory()
    {
        ListManagement objMgt = new ListManagement();
        objMgt.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmploymentType()
    {
        ListManagement objMgt = new ListManagement();
        objMgt.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadDesignation()
    {
        ListManagement objMgt = new ListManagement();
        objMgt.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ListManagement objMgt = new ListManagement();
        objMgt.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    #endregion

    #region "Control Events"

    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        string conditionstr;
        // This query-string value is replaced below by the dropdown text before it is used.
        string strReportfilePath = Request.QueryString["ReportName"];
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        #region "Parameters Validation"

        //FromDate ToDate Validations
        if (!dtp_FromDate.SelectedDate.HasValue)
        {
            MessageBox("Please Select FromDate.");
            return;
        }
        if (!dtp_ToDate.SelectedDate.HasValue)
        {
            MessageBox("Please select ToDate.");
            return;
        }

        // Both values are known to be present here, so the comparison works on real dates; From
        // equal to To is allowed and gives a one-day report.
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }

        if (dtp_ToDate.SelectedDate > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        #endregion

        // Element 0 is whatever the employee-management call wrote into its first ref argument; it
        // is spliced into the EmployeeId in(...) lists below, so an empty string means no employee
        // matched and nothing is queried.
        string strEmployeeIds = GetEmployeesIdsDepartmentIds()[0];
        if (strEmployeeIds == "")
        {
            lbl_Message.Text = "No Employee exists for the selected dates.";
            return;
        }
        DataGridManagement objDataGrid = new DataGridManagement();

        //Nullifying Session Global Report variables
        NullifiedGlobalReportParameters();


        DateTime dtFromDate = Convert.ToDateTime(dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        DateTime dtToDate = Convert.ToDateTime(dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));


        // Recalculation runs before any rows are read, so the entries queried afterwards reflect
        // the new attendance results.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance();
        }

        DataTable dt = new EmployeeLeaveorOutDoorEntriesDataTable();
        double ProcessCount = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        DateTime FromDate = dtp_FromDate.SelectedDate.Value.Date;
        DateTime Todate = dtp_ToDate.SelectedDate.Value.Date;

        string strbuilder = "";

        // Only the exact dropdown text "leave uploading format" selects the leave layout; any
        // other text, including different capitalisation, selects the OD layout.
        strReportfilePath = drp_LeaveType.Text;

        if (strReportfilePath.Equals("leave uploading format"))
        {
            strbuilder = "employee_code,leave_appln_number,leave_comments,leave_type,leave_request_date,leave_from_date,leave_to_date,a_leave_from_session,a_leave_to_session,standard_hour_cfactor,computed_unit_in_hour,leave_auth_unit,leave_auth_uom,authorized_unit_in_hour,expected_return_date,leave_appln_status,leave_reason,reject_reason" + Environment.NewLine;

        }
        else
        {
            strbuilder = "S.NO,Emp.Code,Emp.Name,OD Session,OD Date From,OD Date To,OD Time From,OD Time To,OD Description,Approval / Authorised Signatory" + Environment.NewLine;

        }
        StringBuilder sb = new StringBuilder();
        // The header already ends with a newline and AppendLine adds another, so a blank line
        // follows the header in the output.
        sb.AppendLine(strbuilder);


        // Loops one day at a time. An entry is fetched on every day it covers, so an entry from
        // the 3rd to the 5th is written three times, once per day.
        while (FromDate <= Todate)
        {
            if (strReportfilePath.Equals("leave uploading format"))
            {
                // The id list is expected to end in a comma, and a trailing 0 closes it: "12,15,"
                // becomes in(12,15,0). The entry must start on or before the loop day and end on
                // or after it.
                conditionstr = "Employees.EmployeeId in(" + strEmployeeIds + "0) and (LeaveDate <= #" + FromDate.ToString("yyyy-MM-dd") + "# and ToDate>=#" + FromDate.ToString("yyyy-MM-dd") + "#)  order by Employees.EmployeeId,LeaveDate";
                dt = objDataGrid.getDataGridRecords("EmployeeLeaveEntry", conditionstr, "", "");
            }
            else
            {
                conditionstr = "Employees.EmployeeId in(" + strEmployeeIds + "0) and (SpecialEntryDate <= #" + FromDate.ToString("yyyy-MM-dd") + "# and ToDate>=#" + FromDate.ToString("yyyy-MM-dd") + "#)  order by Employees.EmployeeId,SpecialEntryDate";
                dt = objDataGrid.getDataGridRecords("EmployeeSpecialEntry", conditionstr, "", "");
            }
            // Row counter for the OD S.NO column; it restarts at 1 for each day.
            int i = 0;

            foreach (DataRow dr in dt.Rows)
            {

                i++;

                string strappend = "";
                if (strReportfilePath.Equals("leave uploading format"))
                {

                    strappend = ""
                               + dr["EmployeeCode"].ToString() + ","
                               + dr["EmployeeLeaveEntryId"].ToString() + ","
                         + CsvField(dr["Remarks"].ToString()) + ","
                         + dr["LeaveTypeCode"].ToString()+ ","
                         + dr["LastModifiedDate"].ToString()+ ","
                         + Convert.ToDateTime(dr["LeaveDate"]).ToString("d/MMM/yyyy") + ","
                         + Convert.ToDateTime(dr["ToDate"]).ToString("d/MMM/yyyy") + ","
                         + ((dr["ApplicableSession"].ToString() == "All" || dr["ApplicableSession"].ToString() == "") ? "WDAY" : dr["ApplicableSession"].ToString()) + ","
                         + ((dr["ApplicableSession"].ToString() == "All" || dr["ApplicableSession"].ToString() == "") ? "WDAY" : dr["ApplicableSession"].ToString()) + ","
                         ;

                    // Hours per day: 4 for a single-session entry, raised to 8 below when the
                    // session is "All" or empty.
                    int standard_hour_cfactor = 4;
                    int leave_auth_unit = 4;
                    // Day counts are inclusive: LeaveDate on the 3rd and ToDate on the 5th give 2
                    // + 1 = 3.
                    int No_of_days = CommonFunction.DateDiff_int(DateInterval.Day, dr["LeaveDate"].ToString(), dr["ToDate"].ToString()) +1;

                    if (dr["ApplicableSession"].ToString() == "All" || dr["ApplicableSession"].ToString() == "")
                    {
                        standard_hour_cfactor = 8;
                    }
                    // Column order after the sessions is: hours per day, total hours, day count,
                    // then "DAYS". For 3 full days this gives 8, 24, 3 and DAYS, which fall under
                    // standard_hour_cfactor, computed_unit_in_hour, leave_auth_unit and
                    // leave_auth_uom.
                    strappend += standard_hour_cfactor.ToString() + ",";
                    leave_auth_unit = No_of_days * standard_hour_cfactor;

                    strappend += leave_auth_unit.ToString() + ",";

                    strappend += No_of_days.ToString() + ",";

                    strappend += "DAYS" + ",";
                    string Reason = "";
                    // Approved rows repeat the hour total as authorised hours, leave
                    // expected_return_date empty and write "AUTH". Unapproved rows write 0 hours
                    // and "Not AUTH", and their Reason lands in the column after the status.
                    if (Convert.ToBoolean(dr["IsApproved"]))
                    {
                        strappend += leave_auth_unit.ToString() + ",";
                        strappend += ",";
                        strappend += "AUTH" + ",";
                    }
                    else
                    {
                        strappend += "0" + ",";
                        strappend += ",";
                        strappend += "Not AUTH" + ",";
                        Reason = CsvField(dr["Reason"].ToString()) + ",";
                    }

                    strappend += Reason;

                    sb.AppendLine(strappend);
                }
                else
                {
                    strappend = ""
                    + i.ToString() + ","
                    + dr["EmployeeCode"].ToString() + ","
                    + CsvField(dr["EmployeeName"].ToString()) + ","
                          + ((dr["ApplicableSession"].ToString() == "All" || dr["ApplicableSession"].ToString() == "") ? "WDAY" : dr["ApplicableSession"].ToString()) + ","
                    + Convert.ToDateTime(dr["SpecialEntryDate"]).ToString("d/MMM/yyyy") + ","
                    + Convert.ToDateTime(dr["ToDate"]).ToString("d/MMM/yyyy") + ","
                          + dr["BeginTime"].ToString() + ","
                          + dr["EndTime"].ToString() + ","

                    + CsvField(dr["Remarks"].ToString()) + ","
                    ;
                    // Only approved OD rows get the approver name; unapproved rows end after the
                    // description column, leaving the signatory column empty.
                    if (Convert.ToBoolean(dr["IsApproved"]))
                    {
                        strappend += CsvField(dr["ApprovedBy"].ToString());
                    }
                    else
                    {
                        strappend = strappend ?? "";
                    }
                    sb.AppendLine(strappend);

                
               }

                // Days left from the current loop day to the end date, so it shrinks as FromDate
                // advances. Progress counts rows, not days: with 4 days left and 2 rows processed
                // the percentage is 2/4*100 = 50.
                double DayCount = CommonFunction.DateDiff(DateInterval.Day, FromDate, Todate);
                ProcessCount = ProcessCount + 1;
                int ProcessCounter = (int)((ProcessCount / DayCount) * 100);

                // Row counts can exceed the days remaining, so the value is capped at 100.
                if (ProcessCounter > 100)
                {
                    ProcessCounter = 100;
                }
                progress.SecondaryPercent = ProcessCounter;
                progress.CurrentOperationText = "Collecting Report Data.." + ProcessCounter.ToString() + " %";
                // Estimation in Milisecond
                progress.TimeEstimated = (100 - ProcessCounter) * 100;
            }

            FromDate = FromDate.AddDays(1);
        }

        //Create a new file in File Upload folder
        string csvFilePath = Server.MapPath("~/FileUpload_PostedFile//") + "EmployeeEntries_" + Guid.NewGuid().ToString("N") + ".csv";
        System.IO.File.WriteAllText(csvFilePath, sb.ToString());

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeEntries.csv\"");
        // With readIntoMemory set to true, the file contents are buffered into the response, which
        // lets the file be deleted on the next line before the response is sent.
        Response.WriteFile(csvFilePath, true);
        File.Delete(csvFilePath);
        // Ends the request so that no page markup is appended after the CSV bytes.
        Response.End();
        MessageBox("Exported Successfully.");
    }

    #endregion

    #region "Methods"

    /// <summary>
    /// Clears every parameter, header text and data source held in static members of
    /// GlobalReportViewerClass. These members are shared beyond this page instance.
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
    /// Registers a startup script that opens ReportViewer.aspx in a browser window named
    /// popup_window, so repeated calls reuse that window.
    /// </summary>
    private void OpenWindow()
    {
        string sPopupScript;
        string sPage = "ReportViewer.aspx";
        sPopupScript = "window.open('" + sPage + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", sPopupScript, true);
    }

    /// <summary>
    /// Recalculates attendance one entry at a time over whole days, from 00:00 on the From date to
    /// 23:59 on the To date, for each piece of the element-0 id list.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] strCompanyId_DepartmentIds_EmployeeId;
        strCompanyId_DepartmentIds_EmployeeId = GetEmployeesIdsDepartmentIds();

        // An empty list means no employee matched, so nothing is calculated and the progress is
        // not marked complete.
        if (strCompanyId_DepartmentIds_EmployeeId[0] == "")
        {
            return;
        }

        string _FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string _ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        CalculateAttendance objCalculateAttendance = new CalculateAttendance(_FromDate, _ToDate, strCompanyId_DepartmentIds_EmployeeId[1], strCompanyId_DepartmentIds_EmployeeId[0], strCompanyId_DepartmentIds_EmployeeId[2]);


        // The primary bar is a single step shown as already complete; the secondary bar tracks
        // progress through the list.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        double ProcessCount = 0;

        //----- Work To Be done  start
        DateTime dt = Convert.ToDateTime(_FromDate);
        foreach (var EmpCode in strCompanyId_DepartmentIds_EmployeeId[0].Split(','))
        {
            dt = Convert.ToDateTime(_FromDate);
            DateTime dtl = Convert.ToDateTime(_ToDate);


            // Stops the work if the browser has gone away, so a long recalculation does not
            // continue for a closed page.
            if (!Response.IsClientConnected)
            {
                Response.End();
                break;

            }
            // Empty pieces, such as the one after a trailing comma, are skipped but still counted.
            // For "12,15," Split gives three pieces, so progress reads 33, 66 and then 100.
            if (EmpCode != "")
            {
                objCalculateAttendance.CalculateEmployeeAttendance(_FromDate, _ToDate, EmpCode, false);
            }
            dt = dt.AddDays(1);
            ProcessCount = ProcessCount + 1;
            int ProcessCounter = (int)((ProcessCount / strCompanyId_DepartmentIds_EmployeeId[0].Split(',').Length) * 100);


            progress.SecondaryPercent = ProcessCounter;
            progress.CurrentOperationText = "Calculating Attendance.." + ProcessCounter.ToString() + " %";
            // Estimation in Milisecond
            progress.TimeEstimated = (100 - ProcessCounter) * 100;

        }
        // Marks the progress area finished so the client stops polling for this phase.
        progress.OperationComplete = true;

        //----- Work To Be done  end

    }

    /// <summary>
    /// Builds a single text condition from the filter controls and passes it to EmployeeManagement.
    /// It returns the three strings that call fills by ref, in the order they are passed.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] strReturnData = new string[3];
        string strEmployeeCondition = "";
        string strEmployeeIds = "";
        string strDepartmentIds = "";
        string strCompanyIds = "";

        if (chk_FilterEmployee.Checked)
        {
            // The employee filters are grouped in parentheses and joined by "and". The fixed
            // closing term EmployeeId>0 gives the last "and" an operand and keeps the group valid
            // even when no filter is set.
            strEmployeeCondition = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    // Exact match compares the whole code; otherwise the code may appear anywhere.
                    // Quotes are doubled first, so O'Neil becomes 'O''Neil'.
                    strEmployeeCondition = strEmployeeCondition + " EmployeeCode='" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    strEmployeeCondition = strEmployeeCondition + " EmployeeCode like '%" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                strEmployeeCondition = strEmployeeCondition + " EmployeeName like '%" + EscapeSqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
            }

            // A category value of 0 means "all". SelectedValue must parse as an integer, or
            // Convert.ToInt32 throws.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                strEmployeeCondition = strEmployeeCondition + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            if (drp_Designation.SelectedValue != "0")
            {
                // Designation, location and employment type are matched on the displayed text
                // rather than on the selected value.
                strEmployeeCondition = strEmployeeCondition + " Designation='" + EscapeSqlText(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedValue != "0")
            {
                strEmployeeCondition = strEmployeeCondition + " Location='" + EscapeSqlText(drp_Location.Text) + "' and ";
            }
            if (drp_EmploymentType.SelectedValue != "0")
            {
                strEmployeeCondition = strEmployeeCondition + " EmployementType='" + EscapeSqlText(drp_EmploymentType.Text) + "' and ";
            }
            strEmployeeCondition = strEmployeeCondition + " EmployeeId>0) and ";
        }

        // Always added, so the condition is never empty; it keeps only employees whose DOR is on
        // or after the To date.
        strEmployeeCondition = strEmployeeCondition + " DOR>=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";

        if (chk_IsFilterDepartment.Checked)
        {
            strEmployeeCondition = strEmployeeCondition + "DepartmentId in (";
            // Only digits and commas survive, so "3,7," yields "DepartmentId in (3,7,0)" and an
            // empty field yields "in (0)".
            strEmployeeCondition = strEmployeeCondition + SanitizeIdList(hdn_Departments.Value);
            strEmployeeCondition = strEmployeeCondition + "0) and ";
        }

        if (chk_IsFilterCompany.Checked)
        {
            strEmployeeCondition = strEmployeeCondition + "CompanyId in (";
            strEmployeeCondition = strEmployeeCondition + SanitizeIdList(hdn_Companies.Value);
            strEmployeeCondition = strEmployeeCondition + "0) and ";
        }

        // Removes the final dangling "and" together with everything after it, so the condition
        // ends on a complete term.
        if (strEmployeeCondition != "" && strEmployeeCondition.EndsWith("and "))
        {
            strEmployeeCondition = strEmployeeCondition.Remove(strEmployeeCondition.LastIndexOf("and"));
        }

        EmployeeManagement objEmployeeMgt = new EmployeeManagement();
        objEmployeeMgt.GetEmployeeIdsDepartmentIds(strEmployeeCondition, ref strCompanyIds, ref strEmployeeIds, ref strDepartmentIds);

        strReturnData[0] = strCompanyIds;
        strReturnData[1] = strEmployeeIds;
        strReturnData[2] = strDepartmentIds;
        return strReturnData;
    }

    /// <summary>
    /// Applies CSV quoting: a value containing a comma, quote or line break is wrapped in quotes
    /// with inner quotes doubled, so a,"b" becomes "a,""b""". Null becomes an empty field.
    /// </summary>
    private static string CsvField(string value)
    {
        value = value ?? "";
        if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
        {
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
        return value;
    }

    /// <summary>
    /// Doubles single quotes so text can sit inside a quoted literal in the condition string.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        return (value ?? "").Replace("'", "''");
    }

    /// <summary>
    /// Keeps digits and commas only, so "3, 7;x" becomes "3,7".
    /// </summary>
    private static string SanitizeIdList(string value)
    {
        return new string((value ?? "").Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
    }

    /// <summary>
    /// Messages are shown in the page label rather than in a dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    #endregion
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Registers a one-time client load handler that finds the dialog by its ClientID and
        // closes it, then removes itself so it does not fire on later loads. ScriptManager is used
        // so that this also works after a partial postback.
        String oWndClose =
              "function f(){$find(\"" + LeaveOutDoorDialog.ClientID +
              "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", oWndClose, true);
    }
}
