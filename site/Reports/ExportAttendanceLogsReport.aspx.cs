/*
 * Serves an attendance-log export page. On the first request it fills the filter lists from the
 * signed-in user's company ids and sets both date pickers to today. GetEmployeesIdsDepartmentIds
 * turns the filter controls into one filter expression and gets back comma-separated employee,
 * department and company ids. CalculateAttendance takes that array and recalculates each employee
 * over the chosen dates, moving a Telerik progress bar as it goes. LoadDailyAttendanceDatatable
 * fetches attendance-log rows for a filter and the same dates, and turns each row into a typed
 * daily-attendance row with formatted times and labels. The field-choice grid is filled from
 * stored report settings, each held as a 'flag$value$header' string.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using Telerik.Web;
using Telerik.Web.UI;
using Telerik.Web.UI.Upload;

public partial class Reports_ExportAttendanceLogsReport : System.Web.UI.Page
{
    /// <summary>
    /// Taken when the page instance is created, so it is the progress context of the current
    /// request. LoadDailyAttendanceDatatable reports through it, while CalculateAttendance reads
    /// RadProgressContext.Current again into a local of the same name.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists and dates are filled only on the first request, so a postback does not reset the
        // user's choices back to the defaults or to today.
        if (!IsPostBack)
        {

            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Both pickers start at today's date with no time part, so the default range covers a
            // single day.
            dtp_FromDate.SelectedDate = System.DateTime.Now.Date;
            dtp_ToDate.SelectedDate = System.DateTime.Now.Date;
        }


    }
    /// <summary>
    /// Builds the field-choice grid from the stored report settings. Each FieldN setting is a
    /// three-part string 'flag$value$header'. The flag is parsed with Convert.ToBoolean into
    /// chk_Check, the second part fills ReportValue and the third fills ReportHeader. For example,
    /// 'false$InDeviceName$InDeviceName' gives an unchecked row whose value and header are both
    /// InDeviceName. Rows are added in Field1 to Field37 order, which is the order the grid shows.
    /// </summary>
    protected void dg_SelectedFields_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        SettingsManagement objSettingsManagement = new SettingsManagement();
        ExcelAttendanceLogs_Report objExcelAttendanceLogs_Report = objSettingsManagement.GetAttendanceCustomizeReportSettingsDetails();
        DataTable dt = new DataTable();
        dt.Columns.Add("chk_Check", typeof(bool));
        dt.Columns.Add("ReportValue", typeof(string));
        dt.Columns.Add("ReportHeader", typeof(string));
        // Fields 1 to 33 are split with no fallback. A blank setting, or one with fewer than two
        // '$' signs, makes the indexing throw, and a flag other than true or false makes
        // Convert.ToBoolean throw a FormatException.
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field1.Split('$')[0]), objExcelAttendanceLogs_Report.Field1.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field1.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field2.Split('$')[0]), objExcelAttendanceLogs_Report.Field2.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field2.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field3.Split('$')[0]), objExcelAttendanceLogs_Report.Field3.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field3.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field4.Split('$')[0]), objExcelAttendanceLogs_Report.Field4.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field4.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field5.Split('$')[0]), objExcelAttendanceLogs_Report.Field5.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field5.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field6.Split('$')[0]), objExcelAttendanceLogs_Report.Field6.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field6.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field7.Split('$')[0]), objExcelAttendanceLogs_Report.Field7.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field7.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field8.Split('$')[0]), objExcelAttendanceLogs_Report.Field8.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field8.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field9.Split('$')[0]), objExcelAttendanceLogs_Report.Field9.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field9.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field10.Split('$')[0]), objExcelAttendanceLogs_Report.Field10.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field10.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field11.Split('$')[0]), objExcelAttendanceLogs_Report.Field11.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field11.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field12.Split('$')[0]), objExcelAttendanceLogs_Report.Field12.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field12.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field13.Split('$')[0]), objExcelAttendanceLogs_Report.Field13.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field13.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field14.Split('$')[0]), objExcelAttendanceLogs_Report.Field14.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field14.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field15.Split('$')[0]), objExcelAttendanceLogs_Report.Field15.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field15.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field16.Split('$')[0]), objExcelAttendanceLogs_Report.Field16.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field16.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field17.Split('$')[0]), objExcelAttendanceLogs_Report.Field17.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field17.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field18.Split('$')[0]), objExcelAttendanceLogs_Report.Field18.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field18.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field19.Split('$')[0]), objExcelAttendanceLogs_Report.Field19.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field19.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field20.Split('$')[0]), objExcelAttendanceLogs_Report.Field20.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field20.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field21.Split('$')[0]), objExcelAttendanceLogs_Report.Field21.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field21.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field22.Split('$')[0]), objExcelAttendanceLogs_Report.Field22.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field22.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field23.Split('$')[0]), objExcelAttendanceLogs_Report.Field23.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field23.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field24.Split('$')[0]), objExcelAttendanceLogs_Report.Field24.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field24.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field25.Split('$')[0]), objExcelAttendanceLogs_Report.Field25.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field25.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field26.Split('$')[0]), objExcelAttendanceLogs_Report.Field26.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field26.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field27.Split('$')[0]), objExcelAttendanceLogs_Report.Field27.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field27.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field28.Split('$')[0]), objExcelAttendanceLogs_Report.Field28.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field28.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field29.Split('$')[0]), objExcelAttendanceLogs_Report.Field29.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field29.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field30.Split('$')[0]), objExcelAttendanceLogs_Report.Field30.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field30.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field31.Split('$')[0]), objExcelAttendanceLogs_Report.Field31.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field31.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field32.Split('$')[0]), objExcelAttendanceLogs_Report.Field32.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field32.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field33.Split('$')[0]), objExcelAttendanceLogs_Report.Field33.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field33.Split('$')[2].ToString());

        // Fields 34 to 37 get a default unchecked entry when their setting is null, empty or
        // whitespace, so the four device rows always appear. The default is set only on this
        // object and is not saved back here.
        if (string.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field34))
        {
            objExcelAttendanceLogs_Report.Field34 = "false$InDeviceName$InDeviceName";
        }
        if (string.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field35))
        {
            objExcelAttendanceLogs_Report.Field35 = "false$InDeviceLocation$InDeviceLocation";
        }
        if (string.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field36))
        {
            objExcelAttendanceLogs_Report.Field36 = "false$OutDeviceName$OutDeviceName";
        }
        if (string.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field37))
        {
            objExcelAttendanceLogs_Report.Field37 = "false$OutDeviceLocation$OutDeviceLocation";
        }

        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field34.Split('$')[0]), objExcelAttendanceLogs_Report.Field34.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field34.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field35.Split('$')[0]), objExcelAttendanceLogs_Report.Field35.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field35.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field36.Split('$')[0]), objExcelAttendanceLogs_Report.Field36.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field36.Split('$')[2].ToString());
        dt.Rows.Add(Convert.ToBoolean(objExcelAttendanceLogs_Report.Field37.Split('$')[0]), objExcelAttendanceLogs_Report.Field37.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field37.Split('$')[2].ToString());

        // Only the data source is set here; the grid binds it after this event and then raises
        // ItemDataBound for each row.
        dg_SelectedFields.DataSource = dt;
    }
    /// <summary>
    /// For each data row, if the chk_SelectField column's checkbox is checked after binding, this
    /// ticks the chk_Check checkbox and marks the row selected, so selection matches the check
    /// state. Header, footer and other item kinds fail the GridDataItem test and are skipped.
    /// </summary>
    protected void dg_SelectedFields_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem dataBoundItem = e.Item as GridDataItem;
            // The checkbox is taken as the first control in the cell; if that cell's first control
            // is not a CheckBox, this cast throws.
            CheckBox chk_SelectField = (CheckBox)dataBoundItem["chk_SelectField"].Controls[0];
            if (chk_SelectField.Checked == true)
            {
                CheckBox chk_Check = (CheckBox)dataBoundItem["chk_Check"].Controls[0];
                chk_Check.Checked = true;
                dataBoundItem.Selected = true;
            }
        }
    }


    /// <summary>
    /// Formats a minute count as HH:MM after Convert.ToInt64 rounds it to whole minutes. For
    /// example, 135 gives hour 2 with remainder 15, so '02:15'; 45 gives '00:45'; 7 gives '00:07'.
    /// Hours are padded to at least two digits but never cut, so 6000 gives '100:00'.
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string strMinute;
        long totalMinute = Convert.ToInt64(minuteInDouble);
        // From 60 upwards, whole hours come from integer division and the remainder gives the
        // minutes past them.
        if (totalMinute >= 60)
        {
            long hour = totalMinute / 60;
            strMinute = hour.ToString().PadLeft(2, '0') + ":" + (totalMinute - (hour) * 60).ToString().PadLeft(2, '0');
        }
        else if (totalMinute < 10)
        {
            // Below 10, the single digit gets its leading zero by hand, since this branch does not
            // use PadLeft.
            strMinute = "00:0" + totalMinute.ToString();
        }
        else
        {
            strMinute = "00:" + totalMinute.ToString();
        }
        return strMinute;
    }
    /// <summary>
    /// Registers a script that opens ExcelExportReport.aspx in a window named popup_window when the
    /// page loads in the browser. Because the window name is reused, a second call targets the same
    /// window. The key 'script' allows only one such block per request for this page type.
    /// </summary>
    private void OpenNewWindow()
    {
        string url = "ExcelExportReport.aspx";
        string script = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }

    /// <summary>
    /// Fetches the attendance-log rows for the given filter and the two picker dates, then copies
    /// each into a typed DailyAttendance row as display text. The filter string is passed straight
    /// to getDataGridRecords, so it must already be valid for that call. Both pickers must hold a
    /// date, because SelectedDate.Value is read without a check.
    /// </summary>
    public Attendance.DailyAttendanceDataTable LoadDailyAttendanceDatatable(string Attendancelogs_filterExpression)
    {
        Attendance.DailyAttendanceDataTable dtDailyAttendance = new Attendance.DailyAttendanceDataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        DataTable dtReport = new DataTable();
        dtReport = objDataGridManagement.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        double countN = 0;
        // Resets the secondary bar before the loop, so a value from an earlier run does not show.
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        // When no rows come back, the empty table is returned early and OperationComplete is not
        // set.
        if (dtReport.Rows.Count == 0)
        {          
            return dtDailyAttendance;
        }
        // Serial numbers start at 1 and follow the row order returned by the query.
        int sno = 0;
        foreach (DataRow dr in dtReport.Rows)
        {
            sno = sno + 1;
            Attendance.DailyAttendanceRow drDailyAttendance = dtDailyAttendance.NewDailyAttendanceRow();
            drDailyAttendance.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            drDailyAttendance.SerialNumber = sno.ToString();
            // When prefix text is given, the code is left-padded to the width chosen in drp_Prefix
            // using that character. For example, code '42' with width 6 and prefix '0' gives
            // '000042'. The length test trims the text, but Convert.ToChar uses it untrimmed and
            // throws unless it is exactly one character. A code already at least as long as the
            // width is kept unchanged.
            if(txt_Prefix.Text.Trim().Length>0)
            {
                drDailyAttendance.EmployeeCode = dr["EmployeeCode"].ToString().PadLeft(Convert.ToInt32(drp_Prefix.Text), Convert.ToChar(txt_Prefix.Text));
            }
            else
            {
                drDailyAttendance.EmployeeCode = dr["EmployeeCode"].ToString();
            }           
            drDailyAttendance.EmployeeCodeInDevice = dr["EmployeeCodeInDevice"].ToString();
            drDailyAttendance.EmployeeName = dr["EmployeeName"].ToString();
            drDailyAttendance.Designation = dr["Designation"].ToString();
            drDailyAttendance.EmployementType = dr["EmployementType"].ToString();
            drDailyAttendance.Location = dr["Location"].ToString();
            drDailyAttendance.Grade = dr["Grade"].ToString();
            drDailyAttendance.Team = dr["Team"].ToString();
            drDailyAttendance.CategorySName = dr["CategorySName"].ToString();
            drDailyAttendance.UIDNo = dr["UIDNo"].ToString();
            drDailyAttendance.PANNo = dr["PANNo"].ToString();
            drDailyAttendance.VoterIdNo = dr["VoterIdNo"].ToString();
            drDailyAttendance.DOJ = dr["DOJ"].ToString();
            drDailyAttendance.DOR = dr["DOR"].ToString();
            drDailyAttendance.IsonSpecialOff = dr["IsonSpecialOff"].ToString();
            drDailyAttendance.LeaveRemarks = dr["LeaveRemarks"].ToString();
            drDailyAttendance.LeaveStatus = dr["LeaveStatus"].ToString();
            // Leave fractions stored as text are shown as labels: '1' becomes Full Day, '.5' Half
            // Day, '.75' 3/4 Day and '.25' 1/4 Day. Any other text, such as '0.5' or an empty
            // string, is kept as it is.
            if (drDailyAttendance.LeaveStatus == "1") drDailyAttendance.LeaveStatus = "Full Day";
            else if (drDailyAttendance.LeaveStatus == ".5") drDailyAttendance.LeaveStatus = "Half Day";
            else if (drDailyAttendance.LeaveStatus == ".75") drDailyAttendance.LeaveStatus = "3/4 Day";
            else if (drDailyAttendance.LeaveStatus == ".25") drDailyAttendance.LeaveStatus = "1/4 Day";
            drDailyAttendance.LeaveType = dr["LeaveType"].ToString();
            drDailyAttendance.CompanyFName = dr["CompanyFName"].ToString();
            drDailyAttendance.DepartmentSName = dr["DepartmentSName"].ToString();
            drDailyAttendance.InTime = dr["InTime"].ToString();
            drDailyAttendance.InDevice = dr["InDeviceName"].ToString();
            drDailyAttendance.OutTime = dr["OutTime"].ToString();
            drDailyAttendance.OutDevice = dr["OutDeviceName"].ToString();
            // Duration, LateBy and EarlyBy are minute counts shown as hh:mm, so 75 minutes become
            // '01:15'. Convert.ToInt32 throws on DBNull, so these columns must hold numbers.
            drDailyAttendance.Duration = TimeSpan.FromMinutes(Convert.ToInt32(dr["Duration"])).ToString(@"hh\:mm");
            drDailyAttendance.LateBy = TimeSpan.FromMinutes(Convert.ToInt32(dr["LateBy"])).ToString(@"hh\:mm");
            drDailyAttendance.EarlyBy = TimeSpan.FromMinutes(Convert.ToInt32(dr["EarlyBy"])).ToString(@"hh\:mm");
            drDailyAttendance.PunchRecords = dr["PunchRecords"].ToString();
            drDailyAttendance.ShiftCode = dr["ShiftCode"].ToString();
            drDailyAttendance.BeginTime = dr["BeginTime"].ToString();
            drDailyAttendance.EndTime = dr["EndTime"].ToString();
            drDailyAttendance.AttStatus = dr["AttStatus"].ToString();

            // Fraction symbols in the status code are replaced with text before the code is passed
            // to CommonFunction.GetCustomizeStatusCode, and that call's result is what gets
            // stored.
            string statusCodeString = CommonFunction.GetCustomizeStatusCode(dr["StatusCode"].ToString().Replace("¾", "3/4)").Replace("½", "1/2").Replace("¼", "1/4"));
            drDailyAttendance.StatusCode = statusCodeString;
            drDailyAttendance.P1Status = dr["P1Status"].ToString();
            drDailyAttendance.P2Status = dr["P2Status"].ToString();
            drDailyAttendance.P3Status = dr["P3Status"].ToString();
            drDailyAttendance.OverTime = dr["OverTime"].ToString();
            drDailyAttendance.OverTimeE = dr["OverTimeE"].ToString();
            // A null TotalDuration becomes 0, and Convert.ToInt16 throws for a value outside the
            // Int16 range.
            Int16 int16_TotalDuration = dr["TotalDuration"] != DBNull.Value ? Convert.ToInt16(dr["TotalDuration"]) : (Int16)0;
            String string_TotalDurationFormula = dr["TotalDurationFormula"].ToString();
            Int32 calculatedDuration = 0;
            // The total depends on the formula stored with the row. 'WorkDuration+OT' adds the
            // OverTime and Duration minutes, so 30 + 480 = 510, shown as '08:30'. 'OutTime-
            // InTime' uses the stored TotalDuration unless OutTime is '00:00'. Any other formula,
            // and that out-time case, leave 0, which shows as '00:00'. The strings must match
            // exactly, including the space after the hyphen.
            if (string_TotalDurationFormula == "WorkDuration+OT")
            {
                calculatedDuration = Convert.ToInt32(dr["OverTime"]) + Convert.ToInt32(dr["Duration"]);
            }
            else if (string_TotalDurationFormula == "OutTime- InTime" && drDailyAttendance.OutTime != "00:00")
            {
                calculatedDuration = int16_TotalDuration;
            }
            drDailyAttendance.TotalDuration = ConvertMinuteToProperFormat(calculatedDuration);

            drDailyAttendance.AttRemarks = dr["AttRemarks"].ToString();
            // Status repeats AttStatus, and InDevice and OutDevice above repeat the device names,
            // so the typed row carries the same values under both column names.
            drDailyAttendance.Status = dr["AttStatus"].ToString();
            drDailyAttendance.ShiftName = dr["ShiftName"].ToString();
            drDailyAttendance.InDeviceName = dr["InDeviceName"].ToString();
            drDailyAttendance.InDeviceLocation = dr["InDeviceLocation"].ToString();
            drDailyAttendance.OutDeviceName = dr["OutDeviceName"].ToString();
            drDailyAttendance.OutDeviceLocation = dr["OutDeviceLocation"].ToString();

            String strEarlyIn = "";
            // CommonFunction.DateDiff gives the gap between in-time and shift begin in minutes.
            // Only a positive result is shown as hh:mm; zero or less becomes '00:00'.
            double minutes = CommonFunction.DateDiff(DateInterval.Minute, drDailyAttendance.InTime, drDailyAttendance.BeginTime);
            if (minutes > 0)
            {
                strEarlyIn = TimeSpan.FromMinutes(Convert.ToInt32(minutes)).ToString(@"hh\:mm");
            }
            else
            {
                strEarlyIn = "00:00";
            }
            drDailyAttendance.EarlyIn = strEarlyIn;

            dtDailyAttendance.AddDailyAttendanceRow(drDailyAttendance);
            // Progress is updated once per row. After row 3 of 8, for example, 3/8*100 = 37.5 is
            // cast down to 37 %, and the estimate becomes (100 - 37) * 100 = 6300. countN is a
            // double, so the division keeps its fraction until the cast.
            countN = countN + 1;
      
            int percentage = (int)((countN / dtReport.Rows.Count) * 100);
            progress.SecondaryPercent = percentage;
            progress.CurrentOperationText = "Collecting Report Data.." + percentage.ToString() + " %";
            progress.TimeEstimated = (100 - percentage) * 100;
        }

        // Once all rows are copied, the progress area says the report is being generated and the
        // operation is marked complete.
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        return dtDailyAttendance;
    }
    
    /// <summary>
    /// Turns the filter controls into one filter expression and passes it to
    /// EmployeeManagement.GetEmployeeIdsDepartmentIds. It returns the employee, department and
    /// company ids filled in by that call as three comma-separated strings, in that order, with one
    /// trailing comma cut from each. An empty string in a slot means no ids came back for it.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] array_EmployeesIdsDepartmentIds = new string[3] ;

        String filterExpression_Employees = "";
        String string_EmployeeIds = "";
        String string_DepartmentIds = "";
        string string_CompanyIds = "";

        // The employee clauses sit in one bracket that always ends with 'EmployeeId>0', so every
        // 'and' inside has a right-hand side even when no box is filled. With only the name 'x',
        // the part reads '( EmployeeName like '%x%' and  EmployeeId>0) and '.
        if (chk_FilterEmployee.Checked)
        {
            filterExpression_Employees = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // An exact match compares the code with '='; otherwise like '%...%' matches the
                // text anywhere in the code.
                if (chk_IsExcat.Checked)
                {
                    filterExpression_Employees = filterExpression_Employees + " EmployeeCode='" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    filterExpression_Employees = filterExpression_Employees + " EmployeeCode like '%" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                filterExpression_Employees = filterExpression_Employees + " EmployeeName like '%" + EscapeSqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            // A category value of 0 means no category filter. The id is written through
            // Convert.ToInt32, so only a number reaches the expression, and a non-numeric value
            // throws.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                filterExpression_Employees = filterExpression_Employees + " CategoryId=" + Convert.ToInt32(drp_Category.SelectedValue).ToString() + " and ";
            }
            // Designation, location and employment type are filtered only when the selected item's
            // text is not 'All'. The control's Text, not the item text, goes into the clause.
            if (drp_Designation.SelectedItem.Text != "All")
            {
                filterExpression_Employees = filterExpression_Employees + " Designation='" + EscapeSqlText(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                filterExpression_Employees = filterExpression_Employees + " Location='" + EscapeSqlText(drp_Location.Text) + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                filterExpression_Employees = filterExpression_Employees + " EmployementType='" + EscapeSqlText(drp_EmploymentType.Text) + "' and ";
            }
            filterExpression_Employees = filterExpression_Employees + " EmployeeId>0) and ";
        }
        // Department and company ids come from hidden fields, filtered through KeepIdList. A 0 is
        // added before the closing bracket, so '3,5,' gives 'DepartmentId in (3,5,0)' and an empty
        // field gives 'in (0)'.
        if (chk_IsFilterDepartment.Checked)
        {
            filterExpression_Employees += "DepartmentId in (";
            filterExpression_Employees += KeepIdList(hdn_Departments.Value); ;
            filterExpression_Employees += "0) and ";
        }
        // Expects a SystemUser in session under objSystemUser, since its members are read at the
        // admin check below.
        SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;

        if (chk_IsFilterCompany.Checked)
        { 
            filterExpression_Employees += "CompanyId in (";
            filterExpression_Employees += KeepIdList(hdn_Companies.Value); ;
            filterExpression_Employees += "0) and ";
        }
        // A user who is not an admin and has company ids is also limited to those companies, on
        // top of any companies picked in the filter.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.strCompanyIds != "")
        {
            filterExpression_Employees = filterExpression_Employees + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
        }
        // The final 'and ' is cut at its last 'and', leaving a trailing space. With no filter at
        // all, the expression stays empty.
        if (filterExpression_Employees != "" && filterExpression_Employees.EndsWith("and "))
        {
            filterExpression_Employees = filterExpression_Employees.Remove(filterExpression_Employees.LastIndexOf("and"));
        }
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        objEmployeeManagement.GetEmployeeIdsDepartmentIds(filterExpression_Employees, ref string_EmployeeIds, ref string_DepartmentIds, ref string_CompanyIds);

        // Each returned list has one trailing comma removed, so '12,15,' becomes '12,15'.
        if (string_DepartmentIds != "" && string_DepartmentIds.EndsWith(","))
        {
            string_DepartmentIds = string_DepartmentIds.Remove(string_DepartmentIds.LastIndexOf(","));
        }
        if (string_EmployeeIds != "" && string_EmployeeIds.EndsWith(","))
        {
            string_EmployeeIds = string_EmployeeIds.Remove(string_EmployeeIds.LastIndexOf(","));
        }

        if (string_CompanyIds != "" && string_CompanyIds.EndsWith(","))
        {
            string_CompanyIds = string_CompanyIds.Remove(string_CompanyIds.LastIndexOf(","));
        }
      
        array_EmployeesIdsDepartmentIds[0] = string_EmployeeIds;
        array_EmployeesIdsDepartmentIds[1] = string_DepartmentIds;
        array_EmployeesIdsDepartmentIds[2] = string_CompanyIds;

        return array_EmployeesIdsDepartmentIds;
    }

    /// <summary>
    /// Doubles every single quote so user text stays inside its quoted literal; for example, O'Neil
    /// becomes O''Neil, and null gives an empty string.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        return (value ?? "").Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas, so '12, 7;x' becomes '12,7', and null gives an empty string.
    /// </summary>
    private static string KeepIdList(string value)
    {
        return new string((value ?? "").Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
    }

    /// <summary>
    /// Recalculates attendance for each employee id in slot 0 of the array built by
    /// GetEmployeesIdsDepartmentIds. It covers the picker dates from 00:00 on the first day to
    /// 23:59 on the last, and moves the secondary progress bar as it goes. The department and
    /// company slots go to the CalculateAttendance constructor.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        RadProgressArea1.Localization.UploadedFiles = "Calculating Attendance... ";
        RadProgressArea1.Localization.CurrentFileName = "";
        RadProgressArea1.Localization.TotalFiles = "";
        string string_EmployeeIds = array_EmployeesIdsDepartmentIds[0];
        string string_DepartmentIds = array_EmployeesIdsDepartmentIds[1];
        string fromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string toDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59"; ;

        CalculateAttendance calc = new CalculateAttendance(fromDate, toDate, string_DepartmentIds, string_EmployeeIds, array_EmployeesIdsDepartmentIds[2]);

        RadProgressContext progress = RadProgressContext.Current;
        // There is one primary step, shown as already done, so only the secondary bar moves.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double countN = 0;

        // Empty items are skipped but still counted, so the percentage divides by every part of
        // the split. For '4,9,' there are three parts, giving 33, 66 and 100 %.
        foreach (string item in string_EmployeeIds.Split(','))
        {
            DateTime dt_FromDate = Convert.ToDateTime(fromDate);
            DateTime dt_ToDate = Convert.ToDateTime(toDate);

            if (item != "")
            {
                // If the browser has disconnected, the response is ended and the remaining
                // employees are not calculated.
                if (!Response.IsClientConnected)
                {
                    Response.End();
                    break;
                }
                calc.CalculateEmployeeAttendance(fromDate, toDate, item, false);
            }
            dt_FromDate = dt_FromDate.AddDays(1);
            countN = countN + 1;
            int percentage = (int)((countN / string_EmployeeIds.Split(',').Length) * 100);
            progress.SecondaryValue = percentage;
            progress.SecondaryPercent = percentage;
            progress.CurrentOperationText = percentage.ToString() + " %";
            progress.TimeEstimated = (100 - percentage) * 100;
        }

        progress.OperationComplete = true;
        // The recalculation checkbox is cleared after the run, so a later postback recalculates
        // only if the user ticks it again.
        chk_IsRecalculateAttendance.Checked = false;

    }


    /// <summary>
    /// Each Load method fills one filter control through ListManagement, limited to the signed-in
    /// user's strCompanyIds, so each needs the session SystemUser.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement obj_ListData = new ListManagement();
        obj_ListData.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ListManagement obj_ListData = new ListManagement();
        obj_ListData.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }    
    private void LoadCategory()
    {
        ListManagement obj_ListData = new ListManagement();
        obj_ListData.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmploymentType()
    {
        ListManagement obj_ListData = new ListManagement();
        obj_ListData.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListManagement obj_ListData = new ListManagement();
        obj_ListData.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ListManagement obj_ListData = new ListManagement();
        obj_ListData.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// Shows the message in the page's label rather than in a browser dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;

    }

    /// <summary>
    /// Registers a script that, once the client application has loaded, finds the MonthlyDialog
    /// client component and closes it. It then removes its own load handler, so it runs only once.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string popupScript = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", popupScript, true);
    }
}
