using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.IO;
using System.IO.Compression;
using ralroNor;
public partial class Reports_DeviceLogsMatrixReport : System.Web.UI.Page
{
    /// <summary>
    /// On first load only: fill the filter lists and default both dates to today. Postbacks keep
    /// the user's choices.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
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
            // A disabled button no longer submits the form, so the script disables it against
            // double clicks and then raises the postback itself.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }
    /// <summary>
    /// A missing appSettings key reads as null, which leaves the label empty or showing only the
    /// fixed part, e.g. "Filter ".
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];        
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
    }



    /// <summary>
    /// Builds a CSV with one row per employee per day that has device logs, and streams it as a
    /// download. Each row holds five fixed fields, that day's punch times and the work duration.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = (SystemUser)(Session["objSystemUser"]);
        string[] Employee_DepartmentIds = new string[3];
        Employee_DepartmentIds = GetEmployeesIdsDepartmentIds();
        string EmployInfo = Employee_DepartmentIds[0];
        // The ids go straight into an IN clause, so a trailing comma has to go.
        if (EmployInfo.EndsWith(","))
        {
            EmployInfo = EmployInfo.Remove(EmployInfo.LastIndexOf(','));
        }
        if (EmployInfo == "" || EmployInfo == null)
        {
            MessageBox("No Employee exists");
            return;
        }





        if ((dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date))
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        // Caps the range at 31 days as counted by CommonFunction.DateDiff.
        if ((ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31))
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // Empty is allowed; otherwise the text must be exactly one character. Length is taken on
        // the untrimmed text, so " a" is rejected.
        if (txt_Prefix.Text.Trim() != "" && txt_Prefix.Text.Length != 1)
        {
            MessageBox("Prefix text should be exactly one character long.");
            return;
        }       




        // GlobalReportViewerClass members are set through the class name, so they are static and
        // shared by the whole application. Clearing them keeps values left by another report from
        // carrying over.
        NullifiedGlobalReportParameters();






            DataGridManagement objGridData = new DataGridManagement();
            // Dates go in as #yyyy-MM-dd HH:mm# literals spanning whole days. The sort puts each
            // employee's punches in time order, and the times are written into columns in the
            // order Select returns them.
            string deviceLogCondition = "Employees.EmployeeId in(" + EmployInfo + ") and LogDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# order by StringCode,NumericCode,LogDate";
            string attendanceLogCondition = "Employees.EmployeeId in(" + EmployInfo + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# order by Employees.EmployeeId,AttendanceDate";
            DataTable dtDeviceLogs = objGridData.getDataGridRecordsWithMaxRecords("DeviceLog", deviceLogCondition, 0, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
            DataTable dtAttendanceLogs = objGridData.getDataGridRecordsWithMaxRecords("AttendanceLogs", attendanceLogCondition, 0, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
            // Only device logs are required. Missing attendance rows leave status and duration
            // empty.
            if (dtDeviceLogs.Rows.Count == 0)
            {
                MessageBox("No Device logs exists");
                return;
            }
        
        




        // Each of the five fixed headers ends in a comma so the In/Out headers can be appended.
        string csv = "Depatment,Employee Code,EmployeeName,Date,Present/Absent,";
        string strData = "";
        string completeCSVdata = "";
        DateTime fromDate = dtp_FromDate.SelectedDate.Value.Date;
        DateTime toDate = dtp_ToDate.SelectedDate.Value.Date;

        List<string> allLogs = new List<string>();
        List<int> allLogsCountList = new List<int>();

        // Rows come out ordered by date, then by the order of ids in EmployInfo.
        for (DateTime date = fromDate.Date; date.Date <= toDate.Date; date = date.AddDays(1))
        {
            foreach (string EmployeeId in EmployInfo.Split(','))
            {
                string record_Per_Day = "";
                string attStatus = "";
                string tsDuration="";
                //Get all logs of a days for employee
                DataRow[] drDeviceLogs = dtDeviceLogs.Select("LogDate>='" + date.ToString("yyyy-MM-dd") + " 00:00' and LogDate<='" + date.ToString("yyyy-MM-dd") + " 23:59' and EmployeeId=" + EmployeeId + "");
                DataRow[] drAttendanceLogs = dtAttendanceLogs.Select("AttendanceDate>='" + date.ToString("yyyy-MM-dd") + " 00:00' and AttendanceDate<='" + date.ToString("yyyy-MM-dd") + " 23:59' and EmployeeId=" + EmployeeId + "");
                if (drAttendanceLogs.Length > 0)
                {
                    attStatus = drAttendanceLogs[0]["AttStatus"].ToString();
                    // Only the first attendance row of the day counts. Duration is in minutes, so
                    // 510 gives 08:30. hh is only the hours part, so 1500 minutes prints 01:00.
                    TimeSpan ts = TimeSpan.FromMinutes(Convert.ToInt32(drAttendanceLogs[0]["Duration"].ToString()));
                    tsDuration = ts.ToString(@"hh\:mm");
                }
                if (drDeviceLogs.Length > 0)
                {
                    record_Per_Day = drDeviceLogs[0]["DepartmentSName"].ToString() + "," + drDeviceLogs[0]["EmployeeCode"].ToString() + "," + drDeviceLogs[0]["EmployeeName"].ToString() + "," + date.ToString("yyyy-MM-dd") + "," + attStatus + ",";
                    foreach (DataRow attLogs in drDeviceLogs)
                    {//Get all time of a day seprated by comma 
                        record_Per_Day += Convert.ToDateTime(attLogs["LogDate"]).ToString("HH:mm:ss") + ",";
                    }
                   
                    // Duration is the last field and has no comma after it; it may be empty.
                    record_Per_Day += tsDuration;
                   
                    //Add new line for every record of employee per day
                    record_Per_Day += Environment.NewLine;
                    //Add all records in csv format to a list
                    allLogs.Add(record_Per_Day);
                }
            }
        }
        //Get the count of log times in each record
        foreach (string str in allLogs)
        {
            // Splitting gives the five fixed fields, one piece per time, and a last piece holding
            // duration plus newline, so times = pieces - 6.
            // "a,b,c,d,e,08:00:00,17:00:00,09:00\r\n" has 8 pieces, giving 2.
            allLogsCountList.Add(str.Split(',').Length- 6);
        }


        //Add In/Out columns up to the max count of log times
        for (int i = 1; i <= allLogsCountList.Max(); i++)
        {
            // Odd columns are In and even ones Out, so a maximum of 3 times gives In,Out,In.
            if (i % 2 == 0)
            {
                csv = csv + "Out,";
            }
            else
            {
                csv = csv + "In,";
            }
        }
        csv = csv + "Work Duration" + Environment.NewLine;
     
        int newcount = 0;
        // allLogs and allLogsCountList were filled in the same order, so newcount indexes the
        // matching count.
        foreach (string str in allLogs)
        {
            string strFinalRecord = str;
            //Subtrack with max logs
            int rem = allLogsCountList.Max() - allLogsCountList[newcount];
            for (int j = 1; j <= rem; j++)
            {
                // Each inserted comma adds an empty time column before the duration. With a max of
                // 3 and a row of 1 time, two commas go in and the duration stays under Work
                // Duration.
                strFinalRecord = strFinalRecord.Insert(strFinalRecord.LastIndexOf(','), ",");
            }
            strData += strFinalRecord;
           
            newcount = newcount + 1;
        }
        completeCSVdata = csv + strData;
        
        // A new GUID per export keeps concurrent requests from writing the same file.
        string csvFilePath = Server.MapPath("~/FileUpload_PostedFile//") + "EmployeeDeviceLogs_" + Guid.NewGuid().ToString("N") + ".csv";
        //Remove file if exists
        if (File.Exists(csvFilePath))
        {
            File.Delete(csvFilePath);
        }
        //Create new CSV file
        System.IO.File.WriteAllText(csvFilePath, completeCSVdata);
        dtDeviceLogs.Dispose();
        dtAttendanceLogs.Dispose();
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeDeviceLogs.csv\"");
        // Passing true reads the file into memory, so it can be deleted before the response is
        // sent.
        Response.WriteFile(csvFilePath, true);
        File.Delete(csvFilePath);
        // Response.End ends the request by throwing ThreadAbortException.
        Response.End();
        MessageBox("Employee Device Logs Exported Successfully.");
    }
    /// <summary>
    /// Clears every shared report parameter and data source.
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
    /// Returns employee ids in [0] and department ids in [1], trailing commas removed. Every clause
    /// ends in " and ", and the last one is cut off before the query.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] Data = new string[3];
        string strCondition = "";
        string EmployeeIds = "";
        string DepartmentIds = "";

        if (chk_FilterEmployee.Checked)
        {
            strCondition = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    strCondition += " EmployeeCode='" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    strCondition += " EmployeeCode like '%" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                strCondition += " EmployeeName like '%" + EscapeSqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                strCondition += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            if (drp_Designation.SelectedItem.Text != "All")
            {
                strCondition += " Designation='" + EscapeSqlText(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                strCondition += " Location='" + EscapeSqlText(drp_Location.Text) + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                strCondition += " EmployementType='" + EscapeSqlText(drp_EmploymentType.Text) + "' and ";
            }
            // Closes the group with a clause of its own, so the parentheses never stay empty when
            // no field is filled in.
            strCondition += " EmployeeId>0) and ";
        }

        if (chk_IsFilterDepartment.Checked)
        {
            strCondition += "DepartmentId in (";
            strCondition += SanitizeIdList(hdn_Departments.Value);
            // The appended 0 closes the list whether it is empty or ends in a comma: "3,5,"
            // becomes "3,5,0", and empty becomes "0".
            strCondition += "0) and ";
        }

        SystemUser objSystemUser = (HttpContext.Current.Session["objSystemUser"]) as SystemUser;
        if (chk_IsFilterCompany.Checked)
        {
            strCondition += "CompanyId in (";
            strCondition += SanitizeIdList(hdn_Companies.Value);
            strCondition += "0) and ";
        }
        // Non-admin users with a company list are limited to it whatever the company checkbox
        // says.
        if ((Convert.ToBoolean(objSystemUser.IsAdmin) == false) && objSystemUser.strCompanyIds != "")
        {
            strCondition += " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
        }

        if ((strCondition != "") && strCondition.EndsWith("and "))
        {
            // Cuts at the last "and" and leaves a trailing space.
            strCondition = strCondition.Remove(strCondition.LastIndexOf("and"));
        }

        EmployeeManagement objEmployeeMgmt = new EmployeeManagement();

        objEmployeeMgmt.GetEmployeeIdsDepartmentIds(strCondition, ref EmployeeIds, ref DepartmentIds);

        if (DepartmentIds != "" && DepartmentIds.EndsWith(","))
        {
            DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(','));
        }

        if (EmployeeIds != "" && EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(','));
        }

        Data[0] = EmployeeIds;
        Data[1] = DepartmentIds;

        return Data;
    }

    /// <summary>
    /// Doubles single quotes so a quote typed in a box stays inside its quoted literal; null gives
    /// "".
    /// </summary>
    private string EscapeSqlText(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    private string SanitizeIdList(string value)
    {
        if (value == null)
        {
            return "";
        }
        // Keeps only digits and commas, so "1, 2;3" becomes "1,23". char.IsDigit also passes
        // non-ASCII decimal digits.
        return new string(value.Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
    }


    private void LoadCompany()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ListBox("Company", lst_company, false, ((SystemUser)(Session["objSystemUser"])).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ListBox("Department", lst_Department, false, ((SystemUser)(Session["objSystemUser"])).strCompanyIds);
    }

    private void LoadCategory()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ComboBox("Category", drp_Category, "", true, ((SystemUser)(Session["objSystemUser"])).strCompanyIds, false, false);
    }

    private void LoadEmploymentType()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, ((SystemUser)(Session["objSystemUser"])).strCompanyIds, false, false);
    }

    private void LoadDesignation()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ComboBox("Designation", drp_Designation, "", true, ((SystemUser)(Session["objSystemUser"])).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ComboBox("Location", drp_Location, "", true, ((SystemUser)(Session["objSystemUser"])).strCompanyIds, false, false);
    }
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    #region Dialog Close

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The close runs once the client application has loaded, and f removes itself so it fires
        // only once.
        string strScript = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", strScript, true);
    }
    #endregion
    
}
