/*
 * Builds a leave summary report for a chosen year, with one row per employee and leave type
 * showing leave taken, balance and yearly allowance, and hands it to a shared report viewer page.
 * On first load the page fills its filter controls and relabels them from app settings. The
 * Generate click gets the matching employee ids from GetEmployeesIdsDepartmentIds, loads employee
 * and leave type tables, and builds the rows while updating a progress area. The rows, a header
 * row and label parameters go into static members of GlobalReportViewerClass, which are cleared
 * first. A startup script then opens ReportViewer.aspx in a popup.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Configuration;
using static Attendance;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;
using Microsoft.Reporting.WebForms;


public partial class Reports_LeaveSummaryReport : System.Web.UI.Page
{
    /// <summary>
    /// Progress context for the current request. Generate updates its percent, text and time
    /// estimate after each employee id.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are filled only on the first request so that the user's selections survive
        // postbacks; refilling them would reset SelectedValue.
        if (!IsPostBack)
        {           
            ralroNor.CommonFunction.LoadYear(ref drp_Year);
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            LoadLeaveType();
            SetLableText();
            // The button disables itself on click to block repeated submits. A disabled button
            // does not post itself, so the postback reference is called explicitly to keep the
            // server click event firing.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        // Each label joins two configured words; a missing key adds nothing, so the text can end
        // up as just the separating space.
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
        // Swaps the word "Employee" in the dialog title for the configured term.
        LeaveSummaryDialog.Title = LeaveSummaryDialog.Title.Replace("Employee", ConfigurationManager.AppSettings["EmployeeCustomText"]);
    }   

    private void LoadLeaveType() {
        ListManagement objListManagement = new ListManagement();       
        objListManagement.GetItems_ComboBox("LeaveTypeWithRHAndCOFF", drp_LeaveType, "", true, "", false, false);
        string LeaveTypeId = "0";
        // A LeaveTypeId in the query string preselects that leave type; otherwise "0" is selected,
        // which Generate treats as all leave types.
        if (Request.QueryString["LeaveTypeId"] != null)
        {
            LeaveTypeId = Request.QueryString["LeaveTypeId"].ToString();
        }
        drp_LeaveType.SelectedValue = LeaveTypeId;
    }
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridManagement objManagement = new DataGridManagement();
        EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        EmployeeLeaveSummary_ReportDataTable objDataTable = new EmployeeLeaveSummary_ReportDataTable();      
        
        // Only the employee id list, element 0, is used here. An empty list stops before any
        // shared report state is touched.
        string EmployeeIds = GetEmployeesIdsDepartmentIds()[0];
        if (EmployeeIds == "")
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Clears all shared viewer members so nothing from an earlier report run is carried over.
        NullifiedGlobalReportParameters();

        DataTable dtEmployee = new DataTable();
        DataTable dtLeaveType = new DataTable();
        
        // EmployeeIds is the comma list from the data layer, already stripped of its trailing
        // comma.
        string strCondition = "Employees.EmployeeId in(" + EmployeeIds + ") ";
          
        dtEmployee = objManagement.getDataGridRecords("Employee", strCondition, "", "");
        
        string strLeaveTypeCondition = "";
        // "0" selects every leave type through LeaveTypeId>0. Any other value is parsed as an
        // integer, and Convert.ToInt32 throws on text that is not numeric.
        if (drp_LeaveType.SelectedValue.Equals("0"))
        {
            strLeaveTypeCondition = "LeaveTypeId>0";
        }
        else 
        {
            int leaveTypeId = Convert.ToInt32(drp_LeaveType.SelectedValue);
            strLeaveTypeCondition = "LeaveTypeId=" + leaveTypeId.ToString();
        }
        dtLeaveType = objManagement.getDataGridRecords("LeaveType", strLeaveTypeCondition, "", ""); 
        
        // Counts every split entry, including empty ones and ids with no employee row, so the
        // progress reaches 100 at the end.
        double i = 0;          
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        foreach (string strId in EmployeeIds.Split(','))
        {
            if (strId != "")
            {
                // Ids with no row in dtEmployee produce no report rows.
                DataRow[] dr = dtEmployee.Select("EmployeeId=" + strId);
                if (dr.Length > 0)
                {
                    // Adds one row per leave type for each employee found. For example, 3
                    // employees and 4 leave types give 12 rows.
                    for (int index = 0; index < dtLeaveType.Rows.Count; index++)
                    {
                        EmployeeLeaveSummary_ReportRow objDataRow = objDataTable.NewEmployeeLeaveSummary_ReportRow();
                        objDataRow.EmployeeCode = dr[0]["EmployeeCode"].ToString();
                        objDataRow.EmployeeName = dr[0]["EmployeeName"].ToString();
                        objDataRow.Designation = dr[0]["Designation"].ToString();
                        objDataRow.EmployementType = dr[0]["EmployementType"].ToString();
                        objDataRow.Location = dr[0]["Location"].ToString();
                        objDataRow.Grade = dr[0]["Grade"].ToString();
                        objDataRow.Team = dr[0]["Team"].ToString();
                        objDataRow.CategorySName = dr[0]["CategorySName"].ToString();
                        objDataRow.CompanyFName = dr[0]["CompanyFName"].ToString();
                        objDataRow.CompanySName = dr[0]["CompanySName"].ToString();
                        objDataRow.DepartmentSName = dr[0]["DepartmentSName"].ToString();
                        string gender = dr[0]["Gender"].ToString();

                        objDataRow.LeaveType = dtLeaveType.Rows[index]["LeaveTypeCode"].ToString();
                        // Leave taken is counted by employee id, leave type id and the year text
                        // from drp_Year.
                        double Count = objEmployeeLeaveEntryManagement.GetEmployeeLeaveEntryCountByYear(strId, dtLeaveType.Rows[index]["LeaveTypeId"].ToString(), drp_Year.Text);
                        // The stored balance is looked up by employee code, not by id.
                        string Balance = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeId(dr[0]["EmployeeCode"].ToString(), dtLeaveType.Rows[index]["LeaveTypeId"].ToString(), drp_Year.Text);

                        String leaveTypeGender = dtLeaveType.Rows[index]["Gender"].ToString();
                        // When no balance is stored, the yearly limit is used only if the leave
                        // type's Gender is "All" or equals the employee's gender. For example, a
                        // female employee with no stored balance for a "Male" leave type keeps an
                        // empty balance.
                        if (Balance == "")
                        {
                            if (dtLeaveType.Rows[index]["Gender"].ToString().Equals("All") || gender.Equals(leaveTypeGender))
                            {
                                Balance = dtLeaveType.Rows[index]["YearlyLimit"].ToString();
                            }
                        }
                        objDataRow.LeaveTypeTaken = Count.ToString();
                        objDataRow.LeaveTypeBalance = Balance.ToString();
                        // The allowed figure is always the yearly limit, whether or not the gender
                        // test passed.
                        objDataRow.LeaveTypeAllowed = dtLeaveType.Rows[index]["YearlyLimit"].ToString();
                        objDataTable.AddEmployeeLeaveSummary_ReportRow(objDataRow);                    
                    }
                }
            }
            i++;           
            // The int cast truncates. For example, after 1 of 3 ids the result is (1/3)*100 = 33,
            // which gives TimeEstimated (100-33)*100 = 6700.
            int progressPrecentage = (int)(((i / EmployeeIds.Split(',').Length) * 100));
            progress.SecondaryPercent = progressPrecentage;
            progress.CurrentOperationText = "Collecting Report Data.." + progressPrecentage.ToString() + " %";
            progress.TimeEstimated = (100 - progressPrecentage) * 100;
        }

        ReportHeaderFooterDataTable objDataTableReportHeader = new ReportHeaderFooterDataTable();
        ReportHeaderFooterRow objReportHeaderFooterRow = objDataTableReportHeader.NewReportHeaderFooterRow();           
        // Needs a SystemUser in the session; a missing one makes this line throw.
        objReportHeaderFooterRow.LoginName = objSystemUser.LoginName;
        objReportHeaderFooterRow.ReportName = "Employee Leave Summary";

        objDataTableReportHeader.AddReportHeaderFooterRow(objReportHeaderFooterRow);

        GlobalReportViewerClass.ReportName = "Employee Leave Summary";

        // Sorts the report rows by StringCode, then NumericCode.
        DataView dv = new DataView(objDataTable, "", "StringCode,NumericCode", DataViewRowState.CurrentRows);
        // A ReportDataSource name has to match the dataset name in the report definition for the
        // data to bind.
        GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("EmployeeLeaveSummary_Report", dv);           
        GlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objDataTableReportHeader);
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;

        GlobalReportViewerClass.objReportParameter = null;
        GlobalReportViewerClass.objReportParameterList = null;

        // These parameters let the report show the same configured labels as the page.
        ReportParameter pEmployeeHeaderText = new ReportParameter("RpEmployeeHeaderText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        GlobalReportViewerClass.RpEmployeeHeaderText = pEmployeeHeaderText;

        ReportParameter pEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        GlobalReportViewerClass.RpEmpCodeHeaderText = pEmpCodeHeaderText;

        ReportParameter pEmpNameHeaderText = new ReportParameter("RpEmpNameHeaderText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        GlobalReportViewerClass.RpEmpNameHeaderText = pEmpNameHeaderText;

        ReportParameter pCompanyHeaderText = new ReportParameter("RpCompanyHeaderText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        GlobalReportViewerClass.RpCompanyHeaderText = pCompanyHeaderText;

        ReportParameter pDepartmentHeaderText = new ReportParameter("RpDepartmentHeaderText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        GlobalReportViewerClass.RpDepartmentHeaderText = pDepartmentHeaderText;

        ReportParameter pCategoryHeaderText = new ReportParameter("RpCategoryHeaderText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        GlobalReportViewerClass.RpCategoryHeaderText = pCategoryHeaderText;

        ReportParameter pGradeHeaderText = new ReportParameter("RpGradeHeaderText", ConfigurationManager.AppSettings["GradeCustomText"]);
        GlobalReportViewerClass.RpGradeHeaderText = pGradeHeaderText;

        ReportParameter pTeamHeaderText = new ReportParameter("RpTeamHeaderText", ConfigurationManager.AppSettings["TeamCustomText"]);
        GlobalReportViewerClass.RpTeamHeaderText = pTeamHeaderText;

        ReportParameter pEmploymentTypeHeaderText = new ReportParameter("RpEmploymentTypeHeaderText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = pEmploymentTypeHeaderText;

        ReportParameter pDesignationHeaderText = new ReportParameter("RpDesignationHeaderText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        GlobalReportViewerClass.RpDesignationHeaderText = pDesignationHeaderText;

        dtLeaveType.Dispose();                
        // Runs last, so the popup is requested only after every shared member has been assigned.
        OpenWindow();
    }
    /// <summary>
    /// Also nulls ReportDataSource3, which this page never sets, so a third source from another
    /// report does not remain.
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

    private void OpenWindow()
    {
        string navigateurl = "ReportViewer.aspx";
        // Opening the named window 'popup_window' again reuses that same window when the report is
        // generated more than once.
        string sScript = "window.open('" + navigateurl + "', 'popup_window');";
        ClientScript.RegisterStartupScript(GetType(), "script", sScript, true);
    }
    /// <summary>
    /// Messages are shown in a page label, not in a client alert.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    } 
    /// <summary>
    /// Doubles single quotes so the text fits inside a quoted SQL literal, and turns null into an
    /// empty string. For example, O'Neil becomes O''Neil.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
    /// <summary>
    /// Keeps only digits and commas, so "12, 7;x" becomes "12,7". Callers append "0)" after it,
    /// which turns "3,5," into "3,5,0)" and an empty value into "in (0)".
    /// </summary>
    private static string SqlIdList(string value)
    {
        if (value == null)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        foreach (char ch in value)
        {
            if (char.IsDigit(ch) || ch == ',')
            {
                sb.Append(ch);
            }
        }
        return sb.ToString();
    }
    /// <summary>
    /// Builds one condition string from the checked filters and lets EmployeeManagement resolve it.
    /// It returns the comma lists of employee, department and company ids in elements 0, 1 and 2.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds() {
        string[] Ids = new string[3];
        string strEmpCondition = "";
        string strEmpIds = "";
        string strDeptIds = "";
        string strCompIds = "";

        if (chk_FilterEmployee.Checked)
        {
            // The employee filters are grouped in parentheses, and each clause ends in " and ".
            // The closing "EmployeeId>0)" gives the last "and" its right side even when no clause
            // was added.
            strEmpCondition = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // The exact option compares the code with equals; otherwise any code containing
                // the text matches.
                if (chk_IsExcat.Checked)
                {
                    strEmpCondition = strEmpCondition + " EmployeeCode='" + SqlEscape(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    strEmpCondition = strEmpCondition + " EmployeeCode like '%" + SqlEscape(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                strEmpCondition = strEmpCondition + " EmployeeName like '%" + SqlEscape(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            // A category value of 0 means no category filter; any value that is not numeric throws
            // here.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                strEmpCondition = strEmpCondition + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            if (drp_Designation.SelectedValue != "0")
            {
                // Designation, location and employment type are compared by the displayed text,
                // not by the selected value.
                strEmpCondition = strEmpCondition + " Designation='" + SqlEscape(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedValue != "0")
            {
                strEmpCondition = strEmpCondition + " Location='" + SqlEscape(drp_Location.Text) + "' and ";
            }
            if (drp_EmploymentType.SelectedValue != "0")
            {
                strEmpCondition = strEmpCondition + " EmployementType='" + SqlEscape(drp_EmploymentType.Text) + "' and ";
            }
            strEmpCondition = strEmpCondition + " EmployeeId>0) and ";
        }
        if (chk_IsFilterDepartment.Checked)
        {
            strEmpCondition = strEmpCondition + "DepartmentId in (";
            strEmpCondition = strEmpCondition + SqlIdList(hdn_Departments.Value);
            strEmpCondition = strEmpCondition + "0) and ";
        }
        if (chk_IsFilterCompany.Checked)
        {
            strEmpCondition = strEmpCondition + "CompanyId in (";
            strEmpCondition = strEmpCondition + SqlIdList(hdn_Companies.Value);
            strEmpCondition = strEmpCondition + "0) and ";
        }      
        
        // Closes the condition chain and appends the ordering, so the data layer receives the
        // condition with its sort order attached.
        strEmpCondition = strEmpCondition + "EmployeeId>0 order by StringCode,NumericCode";
        EmployeeManagement objEmployee = new EmployeeManagement();
        // The three id lists come back through the ref arguments.
        objEmployee.GetEmployeeIdsDepartmentIds(strEmpCondition, ref strEmpIds, ref strDeptIds, ref strCompIds);        
        
        if ((strDeptIds != "") && (strDeptIds.EndsWith(",")))
        {
            // Removes the trailing comma, so "4,9," becomes "4,9".
            strDeptIds = strDeptIds.Remove(strDeptIds.LastIndexOf(","));
        }
        if ((strEmpIds != "") && (strEmpIds.EndsWith(",")))
        {
            strEmpIds = strEmpIds.Remove(strEmpIds.LastIndexOf(","));
        }
        if ((strCompIds != "") && (strCompIds.EndsWith(",")))
        {
            strCompIds = strCompIds.Remove(strCompIds.LastIndexOf(","));
        }

        Ids[0] = strEmpIds;
        Ids[1] = strDeptIds;
        Ids[2] = strCompIds;
        return Ids;
    }        
    private void LoadCompany()
    {
        ListManagement objListManagement = new ListManagement();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // Companies and departments are limited to the ids stored for the session user.
        objListManagement.GetItems_ListBox("Company", lst_company, false, objSystemUser.strCompanyIds);
    }
    private void LoadDepartment()
    {
        ListManagement objListManagement = new ListManagement();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        objListManagement.GetItems_ListBox("Department", lst_Department, false, objSystemUser.strCompanyIds);
    }
    private void LoadCategory()
    {
        ListManagement objListManagement = new ListManagement();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        objListManagement.GetItems_ComboBox("Category", drp_Category, "", true, objSystemUser.strCompanyIds, false, false);
    }  
    private void LoadEmploymentType()
    {
        ListManagement objListManagement = new ListManagement();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        objListManagement.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, objSystemUser.strCompanyIds, false, false);
    }    
    private void LoadDesignation()
    {
        ListManagement objListManagement = new ListManagement();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        objListManagement.GetItems_ComboBox("Designation", drp_Designation, "", true, objSystemUser.strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListManagement objListManagement = new ListManagement();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        objListManagement.GetItems_ComboBox("Location", drp_Location, "", true, objSystemUser.strCompanyIds, false, false);
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script closes the dialog once the client application has loaded, then removes its
        // own handler so it runs only once.
        string script = "function f(){$find(\"" + LeaveSummaryDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
