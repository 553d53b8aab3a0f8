/*
 * Builds a leave-entry CSV download from a filter dialog. On first load the page fills its filter
 * lists, scopes them to the signed-in user's companies and applies configurable label text. On
 * Generate, `GetEmployeesIdsDepartmentIds` turns the employee filters into a condition and
 * resolves it to matching employee ids. Leave entries for those ids that overlap the chosen date
 * range are then fetched, and can first be recalculated through `CalculateAttendance`. Each row is
 * enriched with leave credited and balance for its year, written to a uniquely named temporary
 * file, streamed to the browser and deleted.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.SqlClient;

using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Text;
using System.Web.Caching;
using Telerik.Web.UI;

public partial class Reports_LeaveEntryReportIxlaDex : System.Web.UI.Page
{
    /// <summary>
    /// Progress context captured when the page object is created; `CalculateAttendance` reports
    /// into it and Generate resets its secondary percent.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            // The dialog title and legend come from the query string, so the caller decides which
            // report heading is shown.
            this.LeaveOutDoorDialog.Title = Request.QueryString["WindowAndLabelTitle"];
            legend_LeaveOutDoor.InnerText = Request.QueryString["WindowAndLabelTitle"];
            // This comparison must run before `SetLableText` at the end of this block, which
            // replaces "Employee" in the title and would stop the text from matching.
            if (this.LeaveOutDoorDialog.Title == "Employee Out Door Entries")
            {
                lbl_LeaveType.Visible = false;
                drp_LeaveType.Visible = false;
            }
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();

            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            LoadLeaveType();
            SetLableText();
            // A disabled button does not post back by itself, so the script disables it and then
            // fires the postback explicitly; this blocks repeat clicks until the response returns.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    private void SetLableText()
    {
        // Label text comes from appSettings keys, so each deployment can use its own wording for
        // employee, company, department and similar terms.
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
        legend_LeaveOutDoor.InnerText = legend_LeaveOutDoor.InnerText.Replace("Employee", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        LeaveOutDoorDialog.Title = LeaveOutDoorDialog.Title.Replace("Employee", ConfigurationManager.AppSettings["EmployeeCustomText"]);
    }

    private void LoadLeaveType()
    {
        ListManagement lstMgnt = new ListManagement();
        // A selected value of "0" is treated by Generate as all leave types (`LeaveTypeId>0`), so
        // it is the default when the query string gives no `LeaveTypeId`.
        lstMgnt.GetItems_ComboBox("LeaveTypeWithRHAndCOFF", drp_LeaveType, "", true, "", false, false);
        string str = "0";
        if (Request.QueryString["LeaveTypeId"] != null)
        {
            str = Request.QueryString["LeaveTypeId"].ToString();
        }
        drp_LeaveType.SelectedValue = str;
    }

    private void LoadCompany()
    {
        ListManagement lstMgnt = new ListManagement();
        // Each list is limited to the `strCompanyIds` of the session's `SystemUser`, so it only
        // offers that user's companies' data.
        lstMgnt.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ListManagement lstMgnt = new ListManagement();
        lstMgnt.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadCategory()
    {
        ListManagement lstMgnt = new ListManagement();
        lstMgnt.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmploymentType()
    {
        ListManagement lstMgnt = new ListManagement();
        lstMgnt.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadDesignation()
    {
        ListManagement lstMgnt = new ListManagement();
        lstMgnt.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ListManagement lstMgnt = new ListManagement();
        lstMgnt.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        string ReportName = Request.QueryString["ReportName"];
        SystemUser _Usr = (Session["objSystemUser"] as SystemUser);

        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.");
            return;
        }
        // Index 0 of the returned array holds the matching employee ids; an empty string means no
        // employee matched, and the report stops there.
        string strEmployeeIds = GetEmployeesIdsDepartmentIds()[0];
        // The cleared members are reached through the class name, so they are static and shared by
        // every request in the process.
        NullifiedGlobalReportParameters();
        if (strEmployeeIds == "")
        {
            lbl_Message.Text = "No Employee exists for the selected dates.";
            return;
        }
        DataGridManagement dgmgmt = new DataGridManagement();

        string filterCondition = "";

        string leaveSatus = "";
        // Maps the status dropdown text to an `IsApproved` clause; "All" accepts both true and
        // false.
        if (drp_LeaveStatus.Text.Equals("All"))
        {
            leaveSatus = " IsApproved in(true,false)";
        }
        else if (drp_LeaveStatus.Text.Equals("Approved"))
        {
            leaveSatus = " IsApproved in(true)";
        }
        else if (drp_LeaveStatus.Text.Equals("Not Approved"))
        {
            leaveSatus = " IsApproved in(false)";
        }

        string leaveFilterCondition = "";
        if (drp_LeaveType.SelectedValue.Equals("0"))
        {
            leaveFilterCondition = "EmployeeLeaveEntries.LeaveTypeId>0";
        }
        else
        {
            // `Convert.ToInt64` turns the selected value into a number before it goes into the
            // filter, so only a numeric id reaches the condition text.
            leaveFilterCondition = "EmployeeLeaveEntries.LeaveTypeId=" + Convert.ToInt64(drp_LeaveType.SelectedValue).ToString();
        }       
        if(dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.");
            return;
        }
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
             MessageBox("From Date should not be greater than To Date.");
            return;
        }
        // The range may not end after today.
        if (dtp_ToDate.SelectedDate > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        DateTime dtp_FromDateValue = Convert.ToDateTime(dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        DateTime dtp_ToDateValue = Convert.ToDateTime(dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        // The dates are checked for an overlap, not for containment: an entry is kept when it
        // starts on or before To and ends on or after From. For example, a range of days 10–20
        // keeps an entry covering days 18–25. The trailing "0" closes the id list, so ids "5,9,"
        // become in(5,9,0).
        filterCondition = "Employees.EmployeeId in(" + strEmployeeIds + "0) and (LeaveDate <= #" + dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd") + "# and ToDate>=#" + dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd") + "#) and " + leaveSatus + " and " + leaveFilterCondition + " order by Employees.EmployeeId,LeaveDate";

        // Recalculation runs before the leave rows are read, so the CSV reflects the freshly
        // computed data.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance();
        }
        progress.SecondaryPercent = 0;

        DateTime dtStart = dtp_FromDate.SelectedDate.Value.Date;
        DateTime dtEnd = dtp_ToDate.SelectedDate.Value.Date;

        DataTable dt= dt = dgmgmt.getDataGridRecords("EmployeeLeaveEntry", filterCondition, "", "");

        string coloumnNameSummary;
        coloumnNameSummary = "EmployeeCode,EmployeeName,NRIC,FIN,Leave Applied From,Leave Applied To,Leave Applied For,LeaveId,Type of Leave,Days Of Leave Entitled,Days of Leave available,Approved By,Date Approved,Reason";
        string expportValueSummary = "";
        foreach (DataRow rw in dt.Rows)
        {
            DateTime dteFromDate = Convert.ToDateTime(rw["LeaveDate"]);
            string fromDate = dteFromDate.ToString("yyyy-MM-dd");
           
            DateTime dteToDate = Convert.ToDateTime(rw["LeaveDate"]); 
            // The year of the leave start date decides which year's credit and balance are looked
            // up for this row.
            int year = dteToDate.Year;
            DateTime dteTodate = Convert.ToDateTime(rw["ToDate"]);
            string toDate = dteTodate.ToString("yyyy-MM-dd");
            // The day difference between the row's from and to dates, scaled by the row's
            // `LeaveStatus` value.
            double leaveAppliedFor = CommonFunction.DateDiff_int(DateInterval.PreciseDay, fromDate, toDate) * Convert.ToDouble(rw["LeaveStatus"]);
            long i = Convert.ToInt64(rw["EmployeeLeaveEntryId"]);

            #region Get Approved By

            string approverName = rw["ApprovedBy"].ToString();
            #endregion

            string leaveTypeId = rw["LeaveTypeId"].ToString();
            string empId = rw["EmployeeId"].ToString();
            // Commas are removed from free-text fields so a value cannot split into extra CSV
            // columns.
            string empName = rw["EmployeeName"].ToString().Replace(",", "");
            string leavetypePANNO = rw["PANNo"].ToString().Replace(",", "");
            string leavetypeUIDNO = rw["UIDNo"].ToString().Replace(",", "");
            string employeeCode = rw["EmployeeCode"].ToString();
            string leaveCode = rw["LeaveTypeCode"].ToString();
            string empRemarks = rw["Remarks"].ToString().Replace(",", "");
            EmployeeLeaveEntryManagement objELT = new EmployeeLeaveEntryManagement();
            // Two lookups are made for every row, so the cost of the report grows with the number
            // of leave entries.
            Double empLeaveCredited = objELT.GetEmployeeLeaveCreditedByYear(empId, leaveTypeId, year.ToString());
            Double bal = objELT.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(empId, leaveTypeId, year.ToString());
            string strApprovedDeclinedDate = "";
            // A row whose approval date equals the literal date in this comparison gets an empty
            // "Date Approved" cell.
            if (Convert.ToDateTime(rw["ApprovedDeclinedDate"]).ToString("yyyy-MM-dd") != "1900-01-01")
            {
                DateTime dtApprovedDeclinedDate = Convert.ToDateTime(rw["ApprovedDeclinedDate"]);
                strApprovedDeclinedDate = dtApprovedDeclinedDate.ToString("yyyy-MM-dd");
            }
            expportValueSummary = expportValueSummary + employeeCode + "," + empName + "," + leavetypePANNO + "," + leavetypeUIDNO + "," + fromDate + "," + toDate
                + "," + leaveAppliedFor + "," + i + "," + leaveCode + "," + empLeaveCredited + ","  + bal + "," +approverName+ "," + strApprovedDeclinedDate
                + "," + empRemarks + Environment.NewLine;
        }
        // The header row is prepended only after the loop, so the order of columns here must match
        // the order of values built above.
        expportValueSummary = coloumnNameSummary + Environment.NewLine + expportValueSummary;

        string filename = "EmployeeLeaveDetails.csv";
        // The GUID prefix gives each request its own temporary file, so simultaneous downloads do
        // not overwrite each other. The browser still receives the plain `filename`.
        string filePath = Server.MapPath("~/FileUpload_PostedFile//") + Guid.NewGuid().ToString("N") + "_" + filename;

        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
        File.WriteAllText(filePath, expportValueSummary);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "\"");
        // Passing true reads the file into memory before it is sent, which is what allows the file
        // to be deleted on the next line. `Response.End` then ends the page.
        Response.WriteFile(filePath, true);
        File.Delete(filePath);
        Response.End();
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

    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        // Hands off to `FilterEmployees.aspx` on the server and carries along the report name and
        // title, so the selection can come back with the same context.
        Server.Transfer("FilterEmployees.aspx?Report=LeaveEntryReport&ReportName=" + Request.QueryString["ReportName"].ToString() + "&WindowAndLabelTitle=" + Request.QueryString["WindowAndLabelTitle"].ToString());
    }

    private void OpenWindow()
    {

        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
    }

    #region Calculate Attendance
    /// <summary>
    /// Recomputes attendance for each employee that `GetEmployeesIdsDepartmentIds` matches, over
    /// the full days from From 00:00 to To 23:59. The categories in slot 2 of the array are passed
    /// to the calculator.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] strEmpIds_DeptIds = GetEmployeesIdsDepartmentIds();
        string strEmployeeIds = strEmpIds_DeptIds[0];
        string strDepartmentIds = strEmpIds_DeptIds[1];

        if (strEmployeeIds == "")
        {
            return;
        }

        string fromDT = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string toDT = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateAttendance oProc = new CalculateAttendance(fromDT, toDT, strDepartmentIds, strEmployeeIds, strEmpIds_DeptIds[2]);

        // The primary bar is set to complete at once; per-employee progress is shown on the
        // secondary bar.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        double empCount = 0;

        foreach (string empId in strEmployeeIds.Split(','))
        {
            DateTime currDate = Convert.ToDateTime(fromDT);
            DateTime endsDate = Convert.ToDateTime(toDT);

            // Stops the whole response if the browser has disconnected, so the remaining employees
            // are not processed.
            if (!Response.IsClientConnected)
            {
                //Cancel button was clicked or the browser was closed, so stop processing
                btn_Generate.Enabled = true;
                Response.End();
                break;
            }
            // Empty entries from the split are skipped for calculation but still counted as
            // progress.
            if (empId != "")
            {
                oProc.CalculateEmployeeAttendance(fromDT, toDT, empId, false);
            }
            currDate = currDate.AddDays(1);
            empCount++;
            // Progress is the share of split entries handled so far. With 4 entries, after the
            // first one percent = (1/4)*100 = 25 and `TimeEstimated` = (100-25)*100 = 7500.
            int percent = (int)((empCount / strEmployeeIds.Split(',').Length) * 100);
            progress.SecondaryPercent = percent;
            progress.CurrentOperationText = "Calculating Attendance.." + percent.ToString() + " %";
            progress.TimeEstimated = (100 - percent) * 100;
        }
        progress.OperationComplete = true;
    }

    #endregion
    /// <summary>
    /// Returns three strings: [0] filtered employee ids, [1] department ids and [2] categories.
    /// `EmployeeManagement` fills them through ref parameters from the condition built here.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {

        string[] strempidsAndDeptIds = new string[3];
        string strEmployeeIds = "";
        string strFilteredEmployeeIds = "";
        string strDepartmentIds = "";
        string strCategories = "";

        // Ids passed in the query string take the place of every filter on the form; otherwise the
        // condition is built from the checked filters.
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked)
            {
                // The employee filters are grouped in parentheses and closed with `EmployeeId>0`,
                // so the group stays valid when none is filled in. For example, code "A1" with
                // exact match gives "( EmployeeCode='A1' and  EmployeeId>0) and ".
                strEmployeeIds += "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                    {
                        // Single quotes are doubled so the typed text stays inside its quoted
                        // literal.
                        strEmployeeIds = strEmployeeIds + " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                    }
                    else
                    {
                        strEmployeeIds = strEmployeeIds + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    strEmployeeIds = strEmployeeIds + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
                }
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    strEmployeeIds = strEmployeeIds + " CategoryId=" + Convert.ToInt32(drp_Category.SelectedValue).ToString() + " and ";
                }
                if (drp_Designation.SelectedValue != "0")
                {
                    strEmployeeIds = strEmployeeIds + " Designation='" + drp_Designation.Text.Replace("'", "''") + "' and ";
                }
                if (drp_Location.SelectedValue != "0")
                {
                    strEmployeeIds = strEmployeeIds + " Location='" + drp_Location.Text.Replace("'", "''") + "' and ";
                }
                if (drp_EmploymentType.SelectedValue != "0")
                {
                    strEmployeeIds = strEmployeeIds + " EmployementType='" + drp_EmploymentType.Text.Replace("'", "''") + "' and ";
                }
                strEmployeeIds += " EmployeeId>0) and ";
            }
            // Always applied, even when no other filter is checked; it compares `DOR` with the To
            // date.
            strEmployeeIds = strEmployeeIds + " DOR>=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
            if (chk_IsFilterDepartment.Checked)
            {
                strEmployeeIds += "DepartmentId in (";
                // Only digits and commas are kept from the hidden field; a value such as "3,7,"
                // becomes "DepartmentId in (3,7,0)".
                strEmployeeIds += SafeIdList(hdn_Departments.Value);
                strEmployeeIds += "0) and ";
            }

            SystemUser _Usr = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
            if (chk_IsFilterCompany.Checked)
            {
                strEmployeeIds += "CompanyId in (";
                strEmployeeIds += SafeIdList(hdn_Companies.Value);
                strEmployeeIds += "0) and ";
            }
            else
            {
                // When the company filter is off, non-admin users are still limited to their own
                // `strCompanyIds`. Admins, and users with an empty list, are not limited by
                // company.
                if (Convert.ToBoolean(_Usr.IsAdmin) == false && _Usr.strCompanyIds != "")
                {
                    strEmployeeIds = strEmployeeIds + " (CompanyId in (" + _Usr.strCompanyIds + ")) and ";
                }
            }

            if (strEmployeeIds != "")
            {
                if (strEmployeeIds.EndsWith("and "))
                {
                    // Cuts from the last "and" to the end to drop the trailing connector; "X=1 and
                    // " becomes "X=1 ".
                    strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf("and"));
                }
            }
        }
        else
        {
            strEmployeeIds = "EmployeeId in(" + SafeIdList(Request.QueryString["EmployeeIds"].ToString()) + ")";
        }

        EmployeeManagement objEmpManagement = new EmployeeManagement();
        objEmpManagement.GetEmployeeIdsDepartmentIds(strEmployeeIds, ref strFilteredEmployeeIds, ref strDepartmentIds,ref strCategories);

        strempidsAndDeptIds[0] = strFilteredEmployeeIds;
        strempidsAndDeptIds[1] = strDepartmentIds;
        strempidsAndDeptIds[2] = strCategories ;
        return strempidsAndDeptIds;
    }

    /// <summary>
    /// Removes every character except digits and commas; null gives an empty string. For example,
    /// "3, 7;x" becomes "3,7".
    /// </summary>
    private static string SafeIdList(string ids)
    {
        if (ids == null)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        foreach (char ch in ids)
        {
            if ((ch >= '0' && ch <= '9') || ch == ',')
            {
                sb.Append(ch);
            }
        }
        return sb.ToString();
    }

    private void MessageBox(string str)
    {
        // Messages appear in the page label instead of a client-side alert.
        lbl_Message.Text = str;
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {

        // The script runs once on the client's next load: it closes the dialog, then removes its
        // own handler so later partial loads do not run it again.
        string script = "function f(){$find(\"" + LeaveOutDoorDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
