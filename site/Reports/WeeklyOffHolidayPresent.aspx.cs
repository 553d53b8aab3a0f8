using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using System.Web.UI.HtmlControls;

public partial class Reports_WeeklyOffHolidayPresent :System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();

            SetLableText();

            dtp_FromDate.SelectedDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01");
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");

        }
    }
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        ralroNor.Data_Access_Layler.DataGridManagement objDataManagement = new ralroNor.Data_Access_Layler.DataGridManagement();
        ralroNor.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

        DataTable dtRecords;
        Attendance.WorkDurationDataTable dt1 = new Attendance.WorkDurationDataTable();
        string strWhere; /* strWhere is actually SQL WHERE string */

        string[] strIds = GetEmployeesIdsDepartmentIds();
        string strEmployeeIds = strIds[0];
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

        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        if (chk_IsRecalculateAttendance.Checked)
        {

            CalculateAttendance();
        }

        NullifiedGlobalReportParameters();

        strWhere = "Employees.EmployeeId in(" + strEmployeeIds + ",0) and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and CompOff>0 order by AttendanceDate";

        
        dtRecords = objDataManagement.getDataGridRecords("AttendanceLogs", strWhere, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
      
        if (dtRecords.Rows.Count == 0)
        {
           
            MessageBox("No Attendance logs exists.");
            return;
           
        }
        Attendance.DailyAttendanceDataTable dt = new Attendance.DailyAttendanceDataTable();
        foreach (DataRow dr in dtRecords.Rows)
        {
            Attendance.DailyAttendanceRow dr1 = dt.NewDailyAttendanceRow();
            dr1.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            dr1.EmployeeCode = dr["EmployeeCode"].ToString();
            dr1.StringCode = dr["StringCode"].ToString();
            try
            {
                dr1.NumericCode = Convert.ToInt64(dr["NumericCode"]);
            }
            catch (Exception)
            {
                dr1.NumericCode = 0;
            }
            dr1.EmployeeName = dr["EmployeeName"].ToString();
            dr1.Designation = dr["Designation"].ToString();
            dr1.EmployementType = dr["EmployementType"].ToString();
            dr1.Location = dr["Location"].ToString();
            dr1.CategorySName = dr["CategorySName"].ToString();
            dr1.CompanyFName = dr["CompanyFName"].ToString();
            dr1.DepartmentSName = dr["DepartmentSName"].ToString();
            dr1.ShiftCode = dr["ShiftCode"].ToString();
            dr1.BeginTime = dr["BeginTime"].ToString();
            dr1.EndTime = dr["EndTime"].ToString();
            dr1.InTime = dr["InTime"].ToString();
            dr1.OutTime = dr["OutTime"].ToString();
            dr1.Duration = dr["Duration"].ToString();
            dr1.OverTime = dr["OverTime"].ToString();
            dr1.LateBy = dr["LateBy"].ToString();
            dr1.EarlyBy = dr["EarlyBy"].ToString();
            dr1.ReportPunchRecords = dr["ReportPunchRecords"].ToString();
            dr1.DetailedStatus = dr["DetailedStatus"].ToString();
            dr1.Status = dr["Status"].ToString();
            dr1.DetailedStatusCode = dr["DetailedStatusCode"].ToString();
            dr1.StatusCode = dr["StatusCode"].ToString();
            dt.AddDailyAttendanceRow(dr1);
        }

        Attendance.ReportHeaderFooterDataTable dt2 = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow dr2 = dt2.NewReportHeaderFooterRow();

        dr2.ReportName = "WeeklyOff Holiday Present Report";
        dr2.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        dr2.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");

        dr2.LoginName = objSystemUser.LoginName;
        dt2.AddReportHeaderFooterRow(dr2);



        DataView dv = new DataView(dt);
        dv.Sort = "StringCode,NumericCode";


        #region Show Report in Report viewer

        GlobalReportViewerClass.ReportName = "WeeklyOff Holiday Present Report";
        GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAttendance", dv);
       
        GlobalReportViewerClass.ReportDataSource2 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportHeaderFooter", dt2);
     
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;


        GlobalReportViewerClass.objReportParameter = null;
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



        dt1.Dispose();
        dtRecords.Dispose();
        dt.Dispose();

        OpenWindow();

      
            #endregion


        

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



    #region Custom Functions
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"];
        chk_FilterEmployee.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        legend_MonthlyDialog.InnerText = legend_MonthlyDialog.InnerText.Replace("Employee", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
        MonthlyDialog.Title = MonthlyDialog.Title.Replace("Employee", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
    }

    private static string SqlText(string strValue)
    {
        if (strValue == null)
            return "";
        return strValue.Replace("'", "''");
    }

    private static string SqlIdList(string strValue)
    {
        if (strValue == null)
            return "";
        System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
        foreach (char chr in strValue)
        {
            if (char.IsDigit(chr) || chr == ',')
                objStringBuilder.Append(chr);
        }
        return objStringBuilder.ToString();
    }

    public string[] GetEmployeesIdsDepartmentIds()
    {
        string strWhere = "";
        string strEmployeeIds = "";
        string strDepartments = "";
        string strEmployeeCodes = "";

        if (chk_FilterEmployee.Checked)
        {
            strWhere = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    strWhere = strWhere + " EmployeeCode='" + SqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    strWhere = strWhere + " EmployeeCode like '%" + SqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                strWhere = strWhere + " EmployeeName like '%" + SqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                strWhere = strWhere + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            if (drp_Designation.SelectedItem.Text != "All")
            {
                strWhere = strWhere + " Designation='" + SqlText(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                strWhere = strWhere + " Location='" + SqlText(drp_Location.Text) + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                strWhere = strWhere + " EmployementType='" + SqlText(drp_EmploymentType.Text) + "' and ";
            }
            strWhere += " EmployeeId>0) and ";
        }

        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

        if (chk_IsFilterDepartment.Checked)
        {
            strWhere += "DepartmentId in (";
            strWhere += SqlIdList(hdn_Departments.Value);
            strWhere += "0) and ";
        }

        if (chk_IsFilterCompany.Checked)
        {
            strWhere += "CompanyId in (";
            strWhere += SqlIdList(hdn_Companies.Value);
            strWhere += "0) and ";
        }

        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            if (objSystemUser.strCompanyIds != "")
            {
                strWhere = strWhere + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
            }
        }


        if (strWhere != "" && strWhere.EndsWith("and "))
        {
            strWhere = strWhere.Remove(strWhere.LastIndexOf("and"));
        }
        ralroNor.Data_Access_Layler.EmployeeManagement objEmpManagement = new ralroNor.Data_Access_Layler.EmployeeManagement();
        objEmpManagement.GetEmployeeIdsDepartmentIds(strWhere, ref strEmployeeIds, ref strDepartments, ref strEmployeeCodes);

        if (strDepartments != "" && strDepartments.EndsWith(","))
        {
            strDepartments = strDepartments.Remove(strDepartments.LastIndexOf(","));
        }
        if (strEmployeeIds != "" && strEmployeeIds.EndsWith(","))
        {
            strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
        }


        if (strEmployeeCodes != "" && strEmployeeCodes.EndsWith(","))
        {
            strEmployeeCodes = strEmployeeCodes.Remove(strEmployeeCodes.LastIndexOf(","));
        }

        string[] strArr = new string[3];
        strArr[0] = strEmployeeIds;
        strArr[1] = strDepartments;
        strArr[2] = strEmployeeCodes;
        return strArr;
    }
    public void CalculateAttendance()
    {
        RadProgressArea1.Localization.UploadedFiles = "Calculating Attendance... ";
        RadProgressArea1.Localization.CurrentFileName = "";
        RadProgressArea1.Localization.TotalFiles = "";

        string[] strArrIds = GetEmployeesIdsDepartmentIds();
        string strEmployeeIds = strArrIds[0];
        string strDepartments = strArrIds[1];

        string strDateFrom = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string strDateTo = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        ralroNor.Data_Access_Layler.CalculateAttendance objCalculateAtt = new ralroNor.Data_Access_Layler.CalculateAttendance(strDateFrom, strDateTo, strDepartments, strEmployeeIds, strArrIds[2]);

        Telerik.Web.UI.RadProgressContext ProgressContext = Telerik.Web.UI.RadProgressContext.Current;

        ProgressContext.PrimaryTotal = 1;
        ProgressContext.PrimaryValue = 1;
        ProgressContext.PrimaryPercent = 100;

        double dblCompletedCount = 0;

        //Loop for multiple employees controls start
        foreach (string strEmpIndId in strEmployeeIds.Split(','))
        {
            DateTime d1 = Convert.ToDateTime(strDateFrom);
            DateTime d2 = Convert.ToDateTime(strDateTo);

            if (strEmpIndId != "")
            {
                if (!Response.IsClientConnected)
                {
                    Response.End();
                    break;
                }

                objCalculateAtt.CalculateEmployeeAttendance(strDateFrom, strDateTo, strEmpIndId, false);
            }

            d1 = d1.AddDays(1);
            dblCompletedCount = dblCompletedCount + 1;
            int intComplPercent = (int)((dblCompletedCount / strEmployeeIds.Split(',').Length) * 100);
            ProgressContext.SecondaryValue = intComplPercent;
            ProgressContext.SecondaryPercent = intComplPercent;

            ProgressContext.CurrentOperationText = intComplPercent.ToString() + " %";
            ProgressContext.TimeEstimated = (100 - intComplPercent) * 100;
        }
        //Loop for multiple employees controls end
        chk_IsRecalculateAttendance.Checked = false;
    }
    #endregion


    #region SQL Functions
    private void LoadCompany()
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        objListManagement.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        objListManagement.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds);
    }

    private void LoadCategory()
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        objListManagement.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmploymentType()
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        objListManagement.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }

    private void LoadDesignation()
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        objListManagement.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        objListManagement.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    #endregion


    #region Messagebox, OpenWindow functions
    private void OpenWindow()
    {
        string strPathOrViewstateName = "ReportViewer.aspx";
        string strScript = "window.open('" + strPathOrViewstateName + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", strScript, true);
    }
    private void MessageBox(string str)
    {

        lbl_Message.Text = str;
    }
    #endregion

    /// <summary>
    /// Method to hide modal dialog
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }

    /// <summary>
    /// For IntelleSense
    /// </summary>
    # region .Net defined default declarations   (Do not edit)
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    #endregion

}
