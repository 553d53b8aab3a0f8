/*
 * A report page that filters employee records and either hands them to a report viewer or sends
 * them to the browser as a CSV download. On the first request, Page_Load sets the custom labels
 * from appSettings and fills the pick lists for the signed-in user's companies. Both generate
 * handlers build the same filter text through GetFilterExpression and fetch rows from
 * "Employees_Report". The report handler copies the rows into typed Attendance tables and stores
 * them, with header texts, in GlobalReportViewerClass before a popup opens ReportViewer.aspx. The
 * CSV handler adds shift, week-off and leave balance columns for each employee, then streams the
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using Telerik.Web.UI;
public partial class Reports_EmployeeDetailsReport : System.Web.UI.Page
{
   /// <summary>
   /// Loading runs only on the first GET, so the user's selections are not reset on postback.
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
         // The status list is preset from the "Status" query string value, and that status later
         // becomes part of the filter and the report title.
         drp_Status.Text = Request.QueryString["Status"].ToString();
       // The client script disables the button and then starts the postback itself. This stops a
       // second click from sending another request while the report is being built.
       btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
       }
   }

   /// <summary>
   /// Every label comes from appSettings, so one deployment can rename terms such as "Employee" or
   /// "Category" without editing the markup.
   /// </summary>
   void SetLableText()
   {
    lbl_EmployeeCode.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
    lbl_EmployeeName.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"];
    lbl_EmployeeCategory.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
    lbl_EmployeeDesignation.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"];
    lbl_EmploymentType.Text = System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
    chk_FilterEmployee.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
    chk_IsFilterCompany.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];
    chk_IsFilterDepartment.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"];
    // Only the word "Employee" inside the existing dialog title and legend is swapped, and the
    // rest of the markup text stays as it is.
    this.EmployeeDetailDialog.Title = this.EmployeeDetailDialog.Title.Replace("Employee", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
    this.legend_EmpDetails.InnerText = this.legend_EmpDetails.InnerText.Replace("Employee", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
   }
   #region "Load List Box Controls"
   /// <summary>
   /// The company list is limited to the session user's strCompanyIds. Its selection reaches the
   /// filter through hdn_Companies, not through this control.
   /// </summary>
   private void LoadCompany()
   {
      ListManagement ObjListManage = new ListManagement();
      ObjListManage.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
   }

   private void LoadDepartment()
   {
      ListManagement ObjListManage = new ListManagement();
      ObjListManage.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
   }
   #endregion
   #region "Load DropDownList Controls"

   private void LoadCategory()
   {
      ListManagement ObjListManage = new ListManagement();
      // Each combo box gets its items from ListManagement for the user's companies.
      // GetFilterExpression treats the item "All" (or category value 0) as "no filter".
      ObjListManage.GetItems_ComboBox("Category", drp_Category, "",true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
   }

   private void LoadEmploymentType()
   {
      ListManagement ObjListManage = new ListManagement();
      ObjListManage.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "",true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
   }

   private void LoadDesignation()
   {
      ListManagement ObjListManage = new ListManagement();
      ObjListManage.GetItems_ComboBox("Designation", drp_Designation, "",true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
   }

   private void LoadEmployeeLocation()
   {
      ListManagement ObjListManage = new ListManagement();
      ObjListManage.GetItems_ComboBox("Location", drp_Location, "",true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
   }
   #endregion

   /// <summary>
   /// Turns the filtered rows into an EmployeeDetails table plus a one-row header/footer table,
   /// puts both into GlobalReportViewerClass and opens the viewer popup. If no rows match, it shows
   /// a message and changes nothing.
   /// </summary>
   protected void btn_Generate_OnClick(object sender, EventArgs e)
   {
      SystemUser objSysUser = Session["objSystemUser"] as SystemUser;
      DataGridManagement objGridManage = new DataGridManagement();
      Attendance.EmployeeDetailsDataTable objEmpDataTable = new Attendance.EmployeeDetailsDataTable(); ;

        string filter;
        filter = GetFilterExpression();
        // GetFilterExpression returns a condition with no ordering, so the sort is appended here.
        // The DataView below re-sorts the rows by code in any case.
        filter = filter + "  order by EmployeeName";
      System.Data.DataTable dtSource = new System.Data.DataTable();
      dtSource = objGridManage.getDataGridRecords("Employees_Report", filter, "", "");
      // An empty result stops here, so GlobalReportViewerClass keeps whatever an earlier run
      // stored and no popup opens.
      if (dtSource.Rows.Count == 0)
      {
         MessageBox("No Employee exists");
         return;
      }
      
        foreach (System.Data.DataRow objDR in dtSource.Rows)
        {
            Attendance.EmployeeDetailsRow objRow = objEmpDataTable.NewEmployeeDetailsRow();
            objRow.EmployeeCode = objDR["EmployeeCode"].ToString();
            objRow.StringCode = objDR["StringCode"].ToString();
            // A DBNull or non-numeric NumericCode makes Convert.ToInt64 throw, and the row then
            // gets 0. Such rows sort first within their StringCode.
            try
            {
                objRow.NumericCode = Convert.ToInt64(objDR["NumericCode"]);
            }
            catch (Exception)
            {
                objRow.NumericCode = 0;
            }
            objRow.EmployeeName = objDR["EmployeeName"].ToString();
            objRow.Designation = objDR["Designation"].ToString();
            objRow.Location = objDR["Location"].ToString();
            objRow.Grade = objDR["Grade"].ToString();
            objRow.Team = objDR["Team"].ToString();
            objRow.CategorySName = objDR["CategorySName"].ToString();
            objRow.CompanyFName = objDR["CompanyFName"].ToString();
            objRow.CompanySName = objDR["CompanySName"].ToString();
            objRow.DepartmentSName = objDR["DepartmentSName"].ToString();
            // The logo file is looked up by the company short name in the application's "Company
            // Logos" folder. NoLogo.jpg is used when that file is absent.
            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + objDR["CompanySName"].ToString() + ".jpg"))
            {
                // The stored value is a file path with a "File:\\\\" prefix, not a web URL, so the
                // image is read from the server's disk.
                objRow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + objDR["CompanySName"].ToString() + ".jpg";
            }
            else
            {
                objRow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\NoLogo.jpg";
            }
            // The same lookup runs for the photo, keyed by EmployeeCode, with noPhoto.jpg as the
            // fallback.
            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Employee Photos\\" + objDR["EmployeeCode"].ToString() + ".jpg"))
            {
                objRow.EmployeePhoto = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos\\" + objDR["EmployeeCode"].ToString() + ".jpg";
            }
            else
            {
                objRow.EmployeePhoto = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos\\noPhoto.jpg";
            }
            objRow.BloodGroup = objDR["BloodGroup"].ToString();
            objRow.FatherName = objDR["FatherName"].ToString();
            objRow.MotherName = objDR["MotherName"].ToString();
            // A null date becomes an empty string, and any other value is shown as, for example,
            // 05-Mar-2021.
            objRow.DOB = objDR["DOB"] == System.DBNull.Value ? "" : Convert.ToDateTime(objDR["DOB"]).ToString("dd-MMM-yyyy");
            objRow.DOJ = objDR["DOJ"] == System.DBNull.Value ? "" : Convert.ToDateTime(objDR["DOJ"]).ToString("dd-MMM-yyyy");
            objRow.DOC = objDR["DOC"] == System.DBNull.Value ? "" : Convert.ToDateTime(objDR["DOC"]).ToString("dd-MMM-yyyy");
            objRow.DOR = objDR["DOR"] == System.DBNull.Value ? "" : Convert.ToDateTime(objDR["DOR"]).ToString("dd-MMM-yyyy");
            objRow.Email = objDR["Email"].ToString();
            objRow.ContactNo = objDR["ContactNo"].ToString();
            objRow.Gender = objDR["Gender"].ToString();
            objRow.EmployementType = objDR["EmployementType"].ToString();
            objRow.PlaceOfBirth = objDR["PlaceOfBirth"].ToString();
            objEmpDataTable.AddEmployeeDetailsRow(objRow);
        }
        // Clears every shared report setting first, so values left by an earlier report can't leak
        // into this one.
        NullifiedGlobalReportParameters();
      string strReportName = "Employee Details Report(" + drp_Status.Text + ")";
      Attendance.ReportHeaderFooterDataTable ht = new Attendance.ReportHeaderFooterDataTable();
      Attendance.ReportHeaderFooterRow hrow = ht.NewReportHeaderFooterRow();
      hrow.ReportName = strReportName; hrow.LoginName = objSysUser.LoginName;
      ht.AddReportHeaderFooterRow(hrow);
      // Sorting by StringCode and then NumericCode orders codes by their numeric part: with the
      // same StringCode, NumericCode 2 comes before 10, whereas plain text order would put "10"
      // first.
      DataView dv1 = new DataView(objEmpDataTable, "", "StringCode,NumericCode", DataViewRowState.CurrentRows);
      GlobalReportViewerClass.ReportName = strReportName;
      // The names "EmployeeDetails" and "ReportHeaderFooter" must match the dataset names the
      // report definition expects.
      GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("EmployeeDetails", dv1);
      GlobalReportViewerClass.ReportDataSource2 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportHeaderFooter", ht);
      // The chosen radio button value is passed on as the output format.
      GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;

      GlobalReportViewerClass.objReportParameter = null;
      // The column header texts are sent as report parameters with the same appSettings values the
      // page labels use.
      GlobalReportViewerClass.RpEmployeeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmployeeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
      GlobalReportViewerClass.RpEmpCodeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmpCodeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
      GlobalReportViewerClass.RpEmpNameHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmpNameHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
      GlobalReportViewerClass.RpCompanyHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpCompanyHeaderText", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
      GlobalReportViewerClass.RpDepartmentHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpDepartmentHeaderText", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
      GlobalReportViewerClass.RpCategoryHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpCategoryHeaderText", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
      GlobalReportViewerClass.RpGradeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpGradeHeaderText", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
      GlobalReportViewerClass.RpTeamHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpTeamHeaderText", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
      GlobalReportViewerClass.RpEmploymentTypeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmploymentTypeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
      GlobalReportViewerClass.RpDesignationHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpDesignationHeaderText", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
      // This runs last, so every GlobalReportViewerClass value is already set when the popup is
      // asked for.
      OpenWindow();
   }

    /// <summary>
    /// Resets the parameters, the parameter list and all three data source slots in
    /// GlobalReportViewerClass to null. ReportDataSource3 is cleared even though this page fills
    /// only the first two.
    /// </summary>
    private void NullifiedGlobalReportParameters()
    {
        GlobalReportViewerClass.objReportParameter = null;
        GlobalReportViewerClass.objReportParameterList=null;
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
   /// Builds a CSV with one row per matching employee and streams it as an attachment. The fixed
   /// columns come first, then one column for each leave type found by
   /// GetLeaveTypeswithLeaveTypecodes.
   /// </summary>
   protected void btn_GenerateExcel_OnClick(object sender, EventArgs e)
   {
      SystemUser objSysUser = Session["objSystemUser"] as SystemUser;
      SettingsManagement objSettingsManage = new SettingsManagement();
      // The attendance year start setting decides below whether leave balances are counted by
      // calendar year or across two years.
      DateTime attendanceYearStart = Convert.ToDateTime(objSettingsManage.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));
      DataGridManagement objGridManage = new DataGridManagement();
        Attendance.EmployeeDetailsDataTable objEmpDataTable = new Attendance.EmployeeDetailsDataTable();

        string filter;
        filter = GetFilterExpression();
        filter = filter + "  order by EmployeeName";
      System.Data.DataTable dtSource = new System.Data.DataTable();
      dtSource = objGridManage.getDataGridRecords("Employees_Report", filter, "", "");
      if (dtSource.Rows.Count == 0)
      {
         MessageBox("No Employee exists");
         return;
      }
        
        LeaveTypeManagement objLeaveTypeManage = new LeaveTypeManagement();
        // Each entry has the form code$name. The header uses the part after '$', and each row uses
        // the part before it as the leave type code.
        List<string> liLeavetypeNames = objLeaveTypeManage.GetLeaveTypeswithLeaveTypecodes();
        // The 23 fixed header columns must stay in step with the 17 identity fields, 4 shift
        // fields and 2 week fields that each row appends below.
        string CSVstr = "Company Name,Employee Code,Employee Name,Gender,Email address,Nationality,Employment type (Part time/Full Time),Job Title,Duties and Responsibilties,Employee NRIC/FIN number,NRICExpireOn,Employee Passport Number,Passport Expire On,Duration of Employment (for contract employees)       From date  - To date         Date Format DD/MM/YYYY,Place of work,Employment Start Date (DD/MM/YYYY),Employment End date (DD/MM/YYYY),Work timing from,Work timing to,Break hours in a day,Total working hours in a day (this should exclude break hours),Number of Working Days per week,Rest Day per week";
        foreach (string leavetypeName in liLeavetypeNames)
        {
            CSVstr += "," + leavetypeName.Split('$')[1].ToString();  
        }
      string str ="";
      foreach (System.Data.DataRow objDR in dtSource.Rows)
      {
         string duration="";
            string PassPortExpireOn="";
            string FINExpireOn="";
         string DOJDate="";
         string DOR="";
         // An empty from-date, or one whose text contains "1900", leaves the duration blank.
         // Otherwise both dates are joined, for example "01-Jan-2022 to 31-Dec-2022".
         if (objDR["DurationOfEmpFromDate"].ToString() == "" || objDR["DurationOfEmpFromDate"].ToString().Contains("1900")) duration = "";
         else duration = Convert.ToDateTime(objDR["DurationOfEmpFromDate"]).ToString("dd-MMM-yyyy") + " to " + Convert.ToDateTime(objDR["DurationOfEmpToDate"]).ToString("dd-MMM-yyyy");
            if (objDR["PassportExpireOn"] == System.DBNull.Value || objDR["PassportExpireOn"].ToString().Contains("1900")) PassPortExpireOn = "";
            else   PassPortExpireOn =Convert.ToDateTime(objDR["PassportExpireOn"]).ToString("dd-MMM-yyyy");

            if (objDR["DOJ"] == System.DBNull.Value || objDR["DOJ"].ToString().Contains("1900")) DOJDate = "";
            else DOJDate = Convert.ToDateTime(objDR["DOJ"]).ToString("dd-MMM-yyyy");

            // For the end date, a value whose text contains "3000" is left blank in the same way
            // "1900" is for the other dates.
            if (objDR["DOR"] == System.DBNull.Value || objDR["DOR"].ToString().Contains("3000")) DOR = "";
            else DOR = Convert.ToDateTime(objDR["DOR"]).ToString("dd-MMM-yyyy");

            if (objDR["FRINExpireOn"].ToString() == "" || objDR["FRINExpireOn"].ToString().Contains("1900")) FINExpireOn = "";
            else FINExpireOn =Convert.ToDateTime(objDR["FRINExpireOn"]).ToString("dd-MMM-yyyy");
            // Free-text fields go through CsvField so that commas and quotes inside them don't
            // shift the columns. The formatted dates use dd-MMM-yyyy, which contains no commas.
            // The NRIC column is filled from PANNo and the passport number column from VoterIdNo.
            str = str + CsvField(objDR["CompanySName"]) + "," + CsvField(objDR["EmployeeCode"]) + "," + CsvField(objDR["EmployeeName"]) + "," + CsvField(objDR["Gender"]) + "," +
                          CsvField(objDR["Email"]) + "," + CsvField(objDR["Nationality"]) + "," + CsvField(objDR["EmployementType"]) + "," + CsvField(objDR["Designation"]) +
                        "," + CsvField(objDR["DutiesAndResponsibilities"]) + "," + CsvField(objDR["PANNo"]) + "," + FINExpireOn + "," + CsvField(objDR["VoterIdNo"]) + "," + PassPortExpireOn +
                            "," + duration + "," + CsvField(objDR["Location"]) + "," + DOJDate + "," + DOR;

            EmployeeShiftManagement objEmployeeShiftManage = new EmployeeShiftManagement();
            // The employee's assigned shift id is looked up, and shift 5 is used when the id is
            // not above zero.
            int AssignedShiftId = objEmployeeShiftManage.GetEmployeeShiftDetailsByEmployeeId(Convert.ToInt64(objDR["EmployeeId"])).ShiftId;
            ShiftManagement objShiftManage = new ShiftManagement();
            ralroNor.ClassObj.Shift sft = objShiftManage.GetShiftDetails(AssignedShiftId > 0 ? AssignedShiftId : 5);
            // Only the hour part before the first ':' is written, so "09:30" becomes "09".
            string shiftTimeFrom = sft.BeginTime.Split(':')[0];
            string shiftTimeTo = sft.EndTime.Split(':')[0];
            string breakhoursDay = CommonFunction.DateDiff(DateInterval.Minute, sft.Break1BeginTime, sft.Break1EndTime).ToString();
            // Working minutes are the shift span minus the first break. If DateDiff gives 540 for
            // the shift and 60 for the break, the column reads 480.
            string workingHours = (CommonFunction.DateDiff(DateInterval.Minute, sft.BeginTime, sft.EndTime)-Convert.ToDouble(breakhoursDay)).ToString();

            str = str + "," + shiftTimeFrom + "," + shiftTimeTo + "," + breakhoursDay + "," + workingHours;

            CategoryManagement objCategoryManage = new CategoryManagement();
            ralroNor.ClassObj.Category objCategory = objCategoryManage.GetCategoryDetails(Convert.ToInt16(objDR["CategoryId"]));
            // The week starts at 7 days, and each weekly-off flag on the employee's category takes
            // one away, so both flags give 5. Only the first off day's name is written to the
            // rest-day column.
            int workingDaysInWeek = 7;
            string weekoff1Day = "";
            if (Convert.ToBoolean(objCategory.IsWeeklyOff1))
            {
                workingDaysInWeek --;
                weekoff1Day = objCategory.WeeklyOff1Day;
            }
            if (Convert.ToBoolean(objCategory.IsWeeklyOff2))
            {
                workingDaysInWeek --;
            }
            str = str + "," + workingDaysInWeek+ "," + weekoff1Day;

            string strleaveTypesColumnValues="";
            // Runs once per leave type, in the same order as the header, so each balance lands
            // under its own column.
            foreach (string leavetypeName in liLeavetypeNames)
            {
                string leaveTypecode = leavetypeName.Split('$')[0].ToString();
                string leaveCount = "";
                ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement objELEMangage = new EmployeeLeaveEntryManagement();
                // With a January attendance year start, the balance is the one for the current
                // calendar year.
                if (attendanceYearStart.Month == 1)
                {
                    objELEMangage.GetEmployeeLeaveEntryCountByYear(Convert.ToString(objDR["EmployeeId"]), leaveTypecode, DateTime.Now.Year.ToString());
                    leaveCount=objELEMangage.getemployeeLeaveBalanceByLeaveTypeId(objDR["EmployeeCode"].ToString(),leaveTypecode, DateTime.Now.Year.ToString());
                }
                else
                {
                    objELEMangage.GetEmployeeLeaveEntryCountByFinancialYear(Convert.ToString(objDR["EmployeeId"]), leaveTypecode, DateTime.Now.Year.ToString());
                    leaveCount = objELEMangage.getemployeeLeaveBalanceByLeaveTypeId(objDR["EmployeeCode"].ToString(), leaveTypecode, DateTime.Now.Year.ToString());
                    string prveLeaveCount = objELEMangage.getemployeeLeaveBalanceByLeaveTypeId(objDR["EmployeeCode"].ToString(), leaveTypecode, (DateTime.Now.Year - 1).ToString());
                    // Otherwise the previous year's balance is added to the current one, for
                    // example "4" plus "2.5" gives "6.5". An empty current balance stays empty,
                    // and an empty previous balance counts as 0.
                    if (leaveCount != "") leaveCount = (Convert.ToDouble(leaveCount) + (prveLeaveCount == "" ? 0 : Convert.ToDouble(prveLeaveCount))).ToString();

                }
                objELEMangage.GetEmployeeLeaveCreditedByYear(Convert.ToString(objDR["EmployeeId"]), leaveTypecode, DateTime.Now.Year.ToString());

                // Every leave column ends with a comma, so the row carries one trailing comma
                // before the line break.
                strleaveTypesColumnValues = strleaveTypesColumnValues + leaveCount + ",";
            }
            str = str + "," + strleaveTypesColumnValues + Environment.NewLine;
        }
      // The header line goes at the front only after all rows are built.
      str = CSVstr + Environment.NewLine + str;
      string sfilename = "EmployeeDetails.csv";
      // A GUID prefix gives each request its own temporary file in FileUpload_PostedFile, while
      // the user still receives the fixed name EmployeeDetails.csv.
      string csvFilePath = Server.MapPath("~/FileUpload_PostedFile//") + Guid.NewGuid().ToString("N") + "_" + sfilename;
      System.IO.File.WriteAllText(csvFilePath, str);

      Response.Clear();
      
      Response.ContentType = "application/CSV";
      Response.AddHeader("content-disposition", "attachment; filename=\"" + sfilename + "\"");
      // Passing true makes WriteFile read the whole file into memory, so the file can be deleted
      // on the next line before the response is sent.
      Response.WriteFile(csvFilePath, true);
      System.IO.File.Delete(csvFilePath);
      // Ending the response stops the page from rendering, so no HTML is added after the CSV
      // content.
      Response.End();

   }

   #region "Common Methods"
/// <summary>
/// The fixed window name 'popup_window' makes each new report reuse the same browser window instead
/// of opening another one.
/// </summary>
private void OpenWindow()
   {
      string url = "ReportViewer.aspx";
      string s = "window.open('" + url + "', 'popup_window');";
      ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
   }
   /// <summary>
   /// Builds the condition text for the "Employees_Report" query. Every clause ends with " and ",
   /// and a final " EmployeeId&gt;0" closes the chain, so any mix of filters stays well formed.
   /// With the employee filter checked, exact code A1 and status Active, the result is "(
   /// EmployeeCode='A1' and  EmployeeId&gt;0) and  Status='Active' and  EmployeeId&gt;0".
   /// </summary>
   public string GetFilterExpression()
   {
      string strFilter = "";
      if (this.chk_FilterEmployee.Checked)
      {
         // The employee criteria are grouped in parentheses, and the group always ends with "
         // EmployeeId>0)" so a trailing " and " inside it is never left open.
         strFilter = "(";
         if ((this.txt_EmployeeCode.Text.Trim()) != "")
         {
            // With the exact-match box checked, the code must match fully. Otherwise "A1" also
            // matches codes such as "XA12".
            if (chk_IsExcat.Checked)
            {
               strFilter = strFilter + " EmployeeCode='" + SqlEscape(this.txt_EmployeeCode.Text.Trim()) + "' and ";
            }
            else
            {
               strFilter = strFilter + " EmployeeCode like '%" + SqlEscape(this.txt_EmployeeCode.Text.Trim()) + "%' and ";
            }
         }
         if ((this.txt_EmployeeName.Text.Trim()) != "")
         {
             strFilter = strFilter + " EmployeeName like '%" + SqlEscape(this.txt_EmployeeName.Text.Trim()) + "%' and ";
         }
         // A category value of 0 means all categories. Any other value is converted to an integer
         // before it is added.
         if (Convert.ToInt32(this.drp_Category.SelectedValue) != 0)
         {
            strFilter = strFilter + " Categories.CategoryId=" + Convert.ToInt32(this.drp_Category.SelectedValue).ToString() + " and ";
         }
         // The item text "All" skips the filter. Otherwise the control's Text value is compared
         // with the column.
         if (this.drp_Designation.SelectedItem.Text != "All")
         {
            strFilter = strFilter + " Designation='" + SqlEscape(this.drp_Designation.Text) + "' and ";
         }
         if (this.drp_Location.SelectedItem.Text != "All")
         {
            strFilter = strFilter + " Location='" + SqlEscape(this.drp_Location.Text) + "' and ";
         }
         if (this.drp_EmploymentType.SelectedItem.Text != "All")
         {
            strFilter = strFilter + " EmployementType='" + SqlEscape(this.drp_EmploymentType.Text) + "' and ";
         }
        strFilter = strFilter + " EmployeeId>0) and ";
      }
      // The status condition is added whether or not the employee filter is checked.
      strFilter = strFilter+" Status='"+SqlEscape(drp_Status.SelectedItem.Text)+"' and ";
      if (this.chk_IsFilterDepartment.Checked)
      {
         strFilter = strFilter + "Departments.DepartmentId in (";
         // The hidden field holds comma-separated ids written on the client. A trailing "0" closes
         // the list, so "3,7," gives "in (3,7,0)" and an empty field gives "in (0)".
         strFilter = strFilter + SanitizeIdList(this.hdn_Departments.Value);
         strFilter = strFilter + "0) and ";
      }
      if (this.chk_IsFilterCompany.Checked)
      {
         strFilter = strFilter + "Companies.CompanyId in (";
         strFilter = strFilter + SanitizeIdList(this.hdn_Companies.Value);
         strFilter = strFilter + "0) and ";
      }
      strFilter = strFilter + " EmployeeId>0";
      return strFilter;

   }
   /// <summary>
   /// Returns the value as it is unless it contains a comma, quote or line break. In that case it
   /// wraps the value in quotes and doubles any inner quotes, so a,b becomes "a,b" and 5"x becomes
   /// "5""x".
   /// </summary>
   private static string CsvField(object value)
   {
      string s = Convert.ToString(value);
      if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0) return s;
      return "\"" + s.Replace("\"", "\"\"") + "\"";
   }
   /// <summary>
   /// Doubles each single quote so a value such as O'Neil stays inside its quoted literal as
   /// O''Neil. A null value becomes an empty string.
   /// </summary>
   private static string SqlEscape(string value)
   {
      if (value == null) return "";
      return value.Replace("'", "''");
   }
   /// <summary>
   /// Keeps only digits and commas, so "3, 7;x" becomes "3,7". Null or empty input returns an empty
   /// string.
   /// </summary>
   private static string SanitizeIdList(string value)
   {
      if (string.IsNullOrEmpty(value)) return "";
      return new string(value.Where(ch => (ch >= '0' && ch <= '9') || ch == ',').ToArray());
   }
   /// <summary>
   /// The message is shown in an on-page label, not in a dialog.
   /// </summary>
   private void MessageBox(string str)
   {
      lbl_Message.Text = str;
   }
   #endregion

   /// <summary>
   /// Registers a script that closes the EmployeeDetailDialog window once the client application
   /// has loaded. The handler removes itself after it runs, so later loads in the same page don't
   /// close the dialog again.
   /// </summary>
   protected void btn_Close_OnClick(object sender, EventArgs e)
   {
      String script = "function f(){$find(\"" + EmployeeDetailDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
                               "Sys.Application.add_load(f);";
      ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);

   }
}
