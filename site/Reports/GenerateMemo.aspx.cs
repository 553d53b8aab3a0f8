/*
 * Lets a user filter one day's attendance records by company, department and attendance status,
 * pick employees in a grid, and turn a memo (subject, body, signature) into a report. On first
 * load it fills the filter lists and loads memo text from stored settings for the chosen status.
 * The grid gets its rows through its NeedDataSource event, using a filter string built from the
 * controls. Generate copies the selected rows and the memo into static fields of
 * GlobalReportViewerClass, then opens ReportViewer.aspx in a popup. Send Mail either mails one PDF
 * per selected employee, or, for the summary choice, opens a dialog whose Save button mails one
 * PDF covering every selected row.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using Microsoft.Reporting.WebForms;
using ralroNor;
using System.Data.OleDb;
using System.IO;

public partial class Reports_GenerateMemo : System.Web.UI.Page
{
    #region Methods for PAGE Events

    // This event is raised when page load.
    protected void Page_Load(object sender, EventArgs e)
    {
        // Check if it is not PostBack then take the object.
        if (!IsPostBack)
        {
            // Load company for company combobox.
            LoadCompany();

            // Load Department for Department combobox.
            LoadDepartment();

            // Runs after the lists are filled; it reads drp_Status to choose which memo template
            // goes into the subject, body and signature boxes.
            LoadMemoDetails();

            // Defaults the date to today; the methods that read dtp_Date still fall back to today
            // if the picker is cleared later.
            dtp_Date.SelectedDate = DateTime.Now.Date;


            // Disabling the button in the browser blocks a second click while the request runs;
            // the appended postback reference is what still submits the page, since a disabled
            // button does not post itself.
            btn_GenerateMemo.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_GenerateMemo, null) + ";");

        } // End of if (!IsPostBack)
    } // End of Page_Load Events

    /// <summary>
    /// The grid raises this whenever it needs data, such as on first render, on paging, or after
    /// Rebind; the handler only sets DataSource and the grid binds itself.
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    /// <summary>
    /// Builds the filter from the current control values and asks the data layer for
    /// "AttendanceLogs" rows; the same date is passed as both range start and range end, so only
    /// one day is covered.
    /// </summary>
    public void PopulateDataGrid()
    {
        ralroNor.Data_Access_Layler.DataGridManagement objDataGridManagement = new ralroNor.Data_Access_Layler.DataGridManagement();
        string strRecordCount = "0"; // Defalt Record count is 0.

        // Genarate Filter Expression from various controls.
        string strFilterExpression = GenarateFilterExpression();

        // Get Datagrid records and save in datatable.
        DateTime dtSelected = dtp_Date.SelectedDate ?? DateTime.Now.Date;
        // Both dates are formatted yyyy-MM-dd, so the text does not depend on the server culture.
        DataTable dtGrid = objDataGridManagement.getDataGridRecordsWithMaxRecords("AttendanceLogs", strFilterExpression, Convert.ToInt32(strRecordCount), dtSelected.ToString("yyyy-MM-dd"), dtSelected.ToString("yyyy-MM-dd"));

        // Bind to Datagrid with datasource from datatable
        Grid_Employee.DataSource = dtGrid;
    }

    #endregion
    #region Methods for Combo Box Selected index change Events
    /// <summary>
    /// A new status needs both a new memo template and a new StatusCode clause in the filter, so
    /// the handler reloads the text boxes and then rebinds the grid.
    /// </summary>
    protected void drp_status_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        LoadMemoDetails();
        Grid_Employee.Rebind();
    }
    /// <summary>
    /// Reads the memo settings on each call and copies the set that matches the status text; if the
    /// text matches none of the four cases, the boxes keep their current contents.
    /// </summary>
    private void LoadMemoDetails()
    {
        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();
        ralroNor.ClassObj.MemoDetails objClassMemoDetails =  objSettingsManagement.GetMemoSettingsDetails();
        // The status comparisons must match the dropdown item text exactly; the "\\" in the second
        // case is an escaped single backslash.
        if (drp_Status.Text == "Absent")
        {
            txt_Subject.Text = objClassMemoDetails.MemoAbsentSubject;
            txt_MemoText.Text = objClassMemoDetails.MemoAbsentText;
            txt_Signature.Text = objClassMemoDetails.MemoSignature;
        }
        else if (drp_Status.Text == "Late Coming\\Early Going")
        {
            txt_Subject.Text = objClassMemoDetails.MemoLateEarlySubject;
            txt_MemoText.Text = objClassMemoDetails.MemoLateEarlyText;
            txt_Signature.Text = objClassMemoDetails.MemoSignature;
        }
        else if (drp_Status.Text == "Missed Out Punch")
        {
            txt_Subject.Text = objClassMemoDetails.MemoMissedPunchSubject;
            txt_MemoText.Text = objClassMemoDetails.MemoMissedPunchText;
            txt_Signature.Text = objClassMemoDetails.MemoSignature;
        }
        else if (drp_Status.Text == "Half Day")
        {
            // Half Day reuses the Absent subject and text, with the common signature.
            txt_Subject.Text = objClassMemoDetails.MemoAbsentSubject;
            txt_MemoText.Text = objClassMemoDetails.MemoAbsentText;
            txt_Signature.Text = objClassMemoDetails.MemoSignature;
        }
    }

    /// <summary>
    /// Returns a condition string in which each optional clause ends in " and ". The fixed
    /// Employees.EmployeeId&gt;0 term closes the chain, so the string never ends on a dangling
    /// "and".
    /// </summary>
    public string GenarateFilterExpression()
    {
        string strFilterExpression = "";

        // Company Selection
        if (Convert.ToInt32(drp_Company.SelectedValue) != 0)
        {
            // A selected value of 0 adds no clause and leaves companies unfiltered; the value is
            // otherwise placed into the text as it stands. Example: company 3 with status Absent
            // gives " Companies.CompanyId=3 and  StatusCode='A' and  AttendanceDate=#…# and
            // Employees.EmployeeId>0 ".
            strFilterExpression = strFilterExpression + " Companies.CompanyId=" + drp_Company.SelectedValue.ToString() + " and ";
        }

        // Department Selection
        if (Convert.ToInt32(drp_Department.SelectedValue) != 0)
        {
            // Same rule as the company clause: 0 means no department filter.
            strFilterExpression = strFilterExpression + " Departments.DepartmentId=" + drp_Department.SelectedValue.ToString() + " and ";
        }

        if (drp_Status.Text == "Absent")
        {
            strFilterExpression = strFilterExpression + " StatusCode='A' and ";
        }
        else if (drp_Status.Text == "Late Coming\\Early Going")
        {
            // Late or early is one status, so either counter being positive selects the row.
            strFilterExpression = strFilterExpression + " (LateBy>0 or EarlyBy>0) and ";
        }
        else if (drp_Status.Text == "Missed Out Punch")
        {
            strFilterExpression = strFilterExpression + " MissedOutPunch=true and ";
        }
        else if (drp_Status.Text == "Half Day")
        {
            // Half Day rows are matched on the status code '½P'.
            strFilterExpression = strFilterExpression + " StatusCode='½P' and ";
        }
        if (dtp_Date.SelectedDate != null)
        {
            // The date sits between # delimiters and is always written yyyy-MM-dd; the time part
            // is dropped through .Date.
            strFilterExpression = strFilterExpression + " AttendanceDate=#" + dtp_Date.SelectedDate.Value.Date.ToString("yyyy-MM-dd") + "# and ";
        }
        else
        {
            strFilterExpression = strFilterExpression + " AttendanceDate=#" + DateTime.Now.Date.ToString("yyyy-MM-dd") + "# and ";
        }
        // Employee Selection
        strFilterExpression = strFilterExpression + " Employees.EmployeeId>0 ";

        return strFilterExpression;
    }

    #endregion

    #region Local PRIVATE Functions

    // Setting the Variables NULL
    private void NullifiedGlobalReportParameters()
    {
        // Resets every shared report field, including the parameter list and the third data
        // source. The fields are static, so their values are shared by all requests in the
        // application.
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


    // Load Companies for combo box
    private void LoadCompany()
    {
        // Fills drp_Company from the "Company" list through the data layer; the filter treats a
        // value of 0 from this list as no filter.
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        // Load drp_Company values
        objListManagement.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);
    }

    // Load Departments for combo box
    private void LoadDepartment()
    {
        // Fills drp_Department the same way from the "Department" list.
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        // Load drp_Department values
        objListManagement.GetItems_ComboBox("Department", drp_Department, "", true, "", false, false);
    }
    protected void btn_ListEmployee_OnClick(object sender, EventArgs e)
    {
        // Rebind raises NeedDataSource again, so the grid reloads with the current filter values.
        Grid_Employee.Rebind();
    }
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        // Builds one row per selected grid item; an empty table means nothing was selected.
        Attendance.DailyAttendanceDataTable ObjAttendanceDataTable = LoadDailyAttendanceDatatable();

        if (ObjAttendanceDataTable.Rows.Count == 0)
        {
            MessageBox("Please select at least one Employee.");
            return;
        }

        Attendance.MemoDetailsDataTable ObjMemoDataTable = new Attendance.MemoDetailsDataTable();

        // The memo data source holds a single row that carries the on-screen subject, body,
        // signature and date.
        Attendance.MemoDetailsRow ObjMemoRow = ObjMemoDataTable.NewMemoDetailsRow();

        ObjMemoRow.MemoBody = txt_MemoText.Text;
        ObjMemoRow.MemoDate = (dtp_Date.SelectedDate ?? DateTime.Now.Date).ToString("dd-MMM-yyyy");
        ObjMemoRow.MemoSignature = txt_Signature.Text;
        ObjMemoRow.MemoSubject = txt_Subject.Text;

        ObjMemoDataTable.AddMemoDetailsRow(ObjMemoRow);
        string StrType = "";
        // Items[1] selects the summary report and Items[0] the individual one; if neither is
        // selected, ReportName is set to an empty string.
        if (rbtn_GenerateType.Items[1].Selected)
        {
            StrType = "GenerateMemoSummary";
        }
        else if (rbtn_GenerateType.Items[0].Selected)
        {
            StrType = "GenerateMemoIndividual";
        }
        GlobalReportViewerClass.ReportName = StrType;
        // The names "AttendanceLogs" and "MemoDetails" are the data source names the report is
        // given for these tables.
        GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("AttendanceLogs", ObjAttendanceDataTable);
        GlobalReportViewerClass.ReportDataSource2 = new Microsoft.Reporting.WebForms.ReportDataSource("MemoDetails", ObjMemoDataTable);
        // The output format comes straight from the value of the chosen format radio button.
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        // Clears the parameter and header fields so values from an earlier report do not carry
        // over into this one.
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
        OpenWindow();
    }


    /// <summary>
    /// Adds a startup script that opens ReportViewer.aspx. The fixed window name 'popup_window'
    /// makes later clicks reuse the same browser window, and reusing the key "script" within one
    /// request registers the script only once.
    /// </summary>
    void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        // create a Java Script string
        string script = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }
    protected void btn_SendMail_OnClick(object sender, EventArgs e)
    {
        Attendance.MemoDetailsDataTable ObjMemoDataTable = new Attendance.MemoDetailsDataTable();

        Attendance.MemoDetailsRow ObjMemoRow = ObjMemoDataTable.NewMemoDetailsRow();

        ObjMemoRow.MemoBody = txt_MemoText.Text;
        ObjMemoRow.MemoDate = (dtp_Date.SelectedDate ?? DateTime.Now.Date).ToString("dd-MMM-yyyy");
        ObjMemoRow.MemoSignature = txt_Signature.Text;
        ObjMemoRow.MemoSubject = txt_Subject.Text;

        ObjMemoDataTable.AddMemoDetailsRow(ObjMemoRow);

        // A viewer that is never added to the page; it is used only to render the local report
        // into bytes on the server.
        Microsoft.Reporting.WebForms.ReportViewer ReportViewer1 = new ReportViewer();
        if (rbtn_GenerateType.Items[1].Selected)
        {
            ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoSummary.rdlc";
        }
        else if (rbtn_GenerateType.Items[0].Selected)
        {
            ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoIndividual.rdlc";
        }
        ReportViewer1.LocalReport.DataSources.Clear();
        ReportViewer1.LocalReport.EnableExternalImages = true;
        ReportViewer1.LocalReport.EnableHyperlinks = true;
        ReportViewer1.LocalReport.DataSources.Add(new ReportDataSource("MemoDetails", ObjMemoDataTable));
        System.String[] streamIds;
        String mimeType;
        String strEncoding;
        String extension;
        Warning[] warnings = null;
        string CommanMailID = "";
        // Reads the Email cell of each selected row; the resulting list is used here as the test
        // for an empty selection.
        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {

            CommanMailID = CommanMailID + ((GridEditableItem)item)["Email"].Text + ",";
           
        }
        // An empty string means no row was selected.
        if (CommanMailID == "")
        {
            MessageBox("Please select atleast one employee.");
            return;
        }
        // Drops the trailing comma, so two rows give "A,B," which becomes "A,B".
        CommanMailID = CommanMailID.Remove(CommanMailID.LastIndexOf(","));
        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();
        ralroNor.ClassObj.Maildetail objMaildetail = objSettingsManagement.GetMailSettingsDetails();

        // The summary choice sends nothing here. The script shows the mail-address dialog once
        // after the page loads, then removes its own load handler so later partial postbacks do
        // not reopen it. The mail is sent by btn_Save_OnClick.
        if (rbtn_GenerateType.Items[1].Selected)
        {
            //To bind Mail ID value in Popup textbox
            string script = "function f(){$find(\"" + MailIdDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
            System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "key", script, true);
        }
        else {

            ralroNor.Data_Access_Layler.DataGridManagement objDataGridManagement = new ralroNor.Data_Access_Layler.DataGridManagement();
            // Individual memos: each selected employee gets a separate one-row attendance table
            // and a separate PDF.
            foreach (GridDataItem item in Grid_Employee.SelectedItems)
            {
                Attendance.DailyAttendanceDataTable ObjAttendanceDataTable = new Attendance.DailyAttendanceDataTable();

                Attendance.DailyAttendanceRow ObjAttendanceRow = ObjAttendanceDataTable.NewDailyAttendanceRow();
                ObjAttendanceRow.AttendanceDate = (dtp_Date.SelectedDate ?? DateTime.Now.Date).ToString("dd-MMM-yyyy");
                ObjAttendanceRow.EmployeeCode = ((GridEditableItem)item)["EmployeeCode"].Text;
                ObjAttendanceRow.EmployeeName = ((GridEditableItem)item)["EmployeeName"].Text;
                ObjAttendanceRow.CompanySName = ((GridEditableItem)item)["CompanySName"].Text;
                ObjAttendanceRow.DepartmentSName = ((GridEditableItem)item)["DepartmentSName"].Text;

                ObjAttendanceDataTable.AddDailyAttendanceRow(ObjAttendanceRow);

                // The data sources are cleared and added again on each pass, so each PDF holds
                // only the current employee's row together with the shared memo row.
                ReportViewer1.LocalReport.DataSources.Clear();
                ReportViewer1.LocalReport.DataSources.Add(new ReportDataSource("MemoDetails", ObjMemoDataTable));
                ReportViewer1.LocalReport.DataSources.Add(new ReportDataSource("AttendanceLogs", ObjAttendanceDataTable));

                // Renders the chosen report as PDF bytes; the bytes are then wrapped in a
                // MemoryStream to serve as the mail attachment.
                byte[] bytes = ReportViewer1.LocalReport.Render("PDF", null, out mimeType, out strEncoding, out extension, out streamIds, out warnings);

                Stream FileStream = new MemoryStream(bytes);

                // The attachment name is the employee code plus the status text, for example
                // "E01_Absent.pdf".
                String Name = ObjAttendanceRow.EmployeeCode + "_" + drp_Status.Text + ".pdf";
                String MailId = ((GridEditableItem)item)["Email"].Text;
                // Mail settings are read from stored configuration. The $$EmployeeCode$$ and
                // $$EmployeeName$$ placeholders in the subject and body are replaced with this
                // row's values.
                String strMessage = ralroNor.CommonFunction.SendmailWithAttachment(objMaildetail.email, objMaildetail.SMTPHost, Convert.ToInt32(objMaildetail.Port),
                                                    Convert.ToBoolean(objMaildetail.EnableSSL), objMaildetail.SMTPUserName, objMaildetail.SMTPPassword,
                                                 MailId, txt_Subject.Text.Replace("$$EmployeeCode$$", ObjAttendanceRow.EmployeeCode).Replace("$$EmployeeName$$", ObjAttendanceRow.EmployeeName), txt_MemoText.Text.Replace("$$EmployeeCode$$", ObjAttendanceRow.EmployeeCode).Replace("$$EmployeeName$$", ObjAttendanceRow.EmployeeName), FileStream, Name, false, false);
                // Each pass overwrites lbl_Message, so only the result for the last employee stays
                // on screen.
                MessageBox(strMessage.Replace("Test Mail Sent Successfully.", "eMail Sent Successfully."));
            }
        }
    }

    /// <summary>
    /// Handles the summary dialog: renders one PDF covering all selected rows and mails it to the
    /// address typed in the dialog.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        string CommanMailID = "";

        lbl_SummaryMessage.Text= "";
        CommanMailID = txt_eMail.Text;

        // An empty or all-blank address stops the send; the address itself is passed on untrimmed.
        if(CommanMailID.Trim()=="")
        {
                  MessageBox("Please enter email.");
                    return;
        }
        
        Attendance.MemoDetailsDataTable ObjMemoDataTable = new Attendance.MemoDetailsDataTable();

        Attendance.MemoDetailsRow ObjMemoRow = ObjMemoDataTable.NewMemoDetailsRow();

        ObjMemoRow.MemoBody = txt_MemoText.Text;
        ObjMemoRow.MemoDate = (dtp_Date.SelectedDate ?? DateTime.Now.Date).ToString("dd-MMM-yyyy");
        ObjMemoRow.MemoSignature = txt_Signature.Text;
        ObjMemoRow.MemoSubject = txt_Subject.Text;

        ObjMemoDataTable.AddMemoDetailsRow(ObjMemoRow);

        System.String[] streamIds;
        String mimeType;
        String strEncoding;
        String extension;
        Warning[] warnings = null;

        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();
        ralroNor.ClassObj.Maildetail objMaildetail = objSettingsManagement.GetMailSettingsDetails();

        Microsoft.Reporting.WebForms.ReportViewer ReportViewer1 = new ReportViewer();
        if (rbtn_GenerateType.Items[1].Selected)
        {
            ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoSummary.rdlc";
        }
        else if (rbtn_GenerateType.Items[0].Selected)
        {
            ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoIndividual.rdlc";
        }
        ReportViewer1.LocalReport.DataSources.Clear();
        ReportViewer1.LocalReport.EnableExternalImages = true;
        ReportViewer1.LocalReport.EnableHyperlinks = true;
        ReportViewer1.LocalReport.DataSources.Add(new ReportDataSource("MemoDetails", ObjMemoDataTable));
        // Uses the grid's current selection, so the rows chosen before the dialog opened must
        // still be selected on this postback.
        Attendance.DailyAttendanceDataTable ObjAttendanceDataTable = LoadDailyAttendanceDatatable();
        ReportViewer1.LocalReport.DataSources.Add(new ReportDataSource("AttendanceLogs", ObjAttendanceDataTable));
        byte[] bytes = ReportViewer1.LocalReport.Render("PDF", null, out mimeType, out strEncoding, out extension, out streamIds, out warnings);
        Stream FileStream= new MemoryStream(bytes);
                // Placeholders become empty strings because one summary covers many employees; the
                // attachment is named after the status alone, such as "Absent.pdf".
                String strMessage = ralroNor.CommonFunction.SendmailWithAttachment(objMaildetail.email, objMaildetail.SMTPHost, Convert.ToInt32(objMaildetail.Port),
                                                    Convert.ToBoolean(objMaildetail.EnableSSL), objMaildetail.SMTPUserName, objMaildetail.SMTPPassword,
                                                 CommanMailID, txt_Subject.Text.Replace("$$EmployeeCode$$", "").Replace("$$EmployeeName$$", ""), txt_MemoText.Text.Replace("$$EmployeeCode$$", "").Replace("$$EmployeeName$$", ""), FileStream, drp_Status.Text + ".pdf", false, false);
        // The result is shown inside the dialog rather than in lbl_Message.
        lbl_SummaryMessage.Text = strMessage.Replace("Test Mail Sent Successfully.", "eMail Sent Successfully.");
    }
    /// <summary>
    /// Copies the visible cell text of each selected grid row, read by column name, into a typed
    /// attendance table. Every row gets the same date in dd-MMM-yyyy form. With no selection it
    /// returns an empty table, which btn_Generate_OnClick checks for.
    /// </summary>
    public Attendance.DailyAttendanceDataTable LoadDailyAttendanceDatatable()
    {
        Attendance.DailyAttendanceDataTable ObjAttendanceDataTable = new Attendance.DailyAttendanceDataTable();
        ralroNor.Data_Access_Layler.DataGridManagement objDataGridManagement = new ralroNor.Data_Access_Layler.DataGridManagement();
        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
            Attendance.DailyAttendanceRow ObjAttendanceRow = ObjAttendanceDataTable.NewDailyAttendanceRow();

            ObjAttendanceRow.AttendanceDate = (dtp_Date.SelectedDate ?? DateTime.Now.Date).ToString("dd-MMM-yyyy");
            ObjAttendanceRow.EmployeeCode = ((GridEditableItem)item)["EmployeeCode"].Text;
            ObjAttendanceRow.EmployeeName = ((GridEditableItem)item)["EmployeeName"].Text;
            ObjAttendanceRow.CompanySName = ((GridEditableItem)item)["CompanySName"].Text;
            ObjAttendanceRow.DepartmentSName = ((GridEditableItem)item)["DepartmentSName"].Text;

            ObjAttendanceDataTable.AddDailyAttendanceRow(ObjAttendanceRow);
        }
        return ObjAttendanceDataTable;
    }


    /// <summary>
    /// This Function is used to display Message box messages
    /// </summary>
    private void MessageBox(String str)
    {
        // Only sets the label text; no client-side popup is shown.
        lbl_Message.Text = str;
    }

    #endregion


}
