/*
 * Imports employee records from an uploaded CSV file in one of two layouts, chosen by the
 * ActionName query-string value. Page_Load titles the dialog and points the format link at a
 * matching sample file. btn_Import_OnClick then uses the same value to run either the main-details
 * import or the other-details import. Each import saves the first uploaded file under
 * FileUpload_PostedFile, reads it whole, splits it into lines and turns each data line into a
 * Hashtable of named fields for EmployeeManagement. Rows whose status is Resigned also queue
 * delete commands for devices, and a RadAlert reports the count at the end.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.IO;
using ralroNor;
using ralroNor.Data_Access_Layler;

public class ImportEmployeeDetails : System.Web.UI.Page
{
    /// <summary>
    /// ASP.NET assigns each of these protected fields the page control whose ID matches its name,
    /// so renaming a field means renaming that control in the markup too.
    /// </summary>
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected HyperLink lnk_FileFormat;
    protected RadAsyncUpload fleup_Path;
    protected Label Label1;
    protected RadButton btn_Import;
    protected RadButton btn_Close;
    protected RadWindow ImportDialog;
    protected RadProgressManager RadProgressManager1;
    protected RadProgressArea RadProgressArea1;
    protected HtmlGenericControl RadProgess;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // ActionName is a required query-string value: every handler here reads it directly, so a
        // request without it fails with an exception.
        if (!IsPostBack)
        {
            this.ImportDialog.Title = Request.QueryString["ActionName"].ToString();
            // Any ActionName other than exactly ImportEmployeeDetails (the comparison is
            // case-sensitive) is treated as the other-details import, here and in
            // btn_Import_OnClick.
            if (Request.QueryString["ActionName"].Equals("ImportEmployeeDetails"))
            {
                lnk_FileFormat.NavigateUrl = "~/CSV File Formats/EmployeeDetails.csv";
            }
            else
            {
                lnk_FileFormat.NavigateUrl = "~/CSV File Formats/EmployeesOtherDetails.csv";
            }
        }
    }
    /// <summary>
    /// Dispatches on the same ActionName test as Page_Load, so the sample file offered and the
    /// layout parsed always match.
    /// </summary>
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        if (Request.QueryString["ActionName"].Equals("ImportEmployeeDetails"))
        {
            ImportEmployeesDetails();
            return;
        }
        ImportEmployeeOtherDetails();
        return;
    }
    private void ImportEmployeesDetails()
    {
     
        // With nothing uploaded the click does nothing, not even an alert.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile file = fleup_Path.UploadedFiles[0];
            // The second argument true lets a file of the same name from an earlier upload be
            // overwritten before it is read back from that path.
            file.SaveAs(Server.MapPath("FileUpload_PostedFile//" + file.GetName()), true);
            string result = System.IO.File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + file.GetName()));
            // Splitting on '\n' alone leaves a trailing '\r' on the last field of each line in
            // CRLF files; fields read with Trim lose it, LoginName and LoginPassword strip it
            // explicitly, and the others keep it.
            var lines = result.Split('\n');
            int cnt_records = 0;
            foreach (var line in lines)
            {
                     
                // Any line containing EmployeeCode, is taken as the header and skipped, as are
                // blank lines.
                if (!line.Contains("EmployeeCode,") && line.Trim() != "")
                {
                    // Counts every data row that reaches this point, before ImportEmployee is
                    // called, so the final total does not depend on whether a row was saved.
                    cnt_records=cnt_records + 1;
                    var values = line.Split(','); string message = string.Empty;
                    var employeeDetails = new Hashtable();
                    string company = "";
                    string department = "";
                    string category = "";
                    string empstatus = "";
                    string EmployeeCodeInDevice = "";
                    // Company, department, category and device code go into locals so a missing
                    // column leaves an empty string, which the Add calls below turn into Default
                    // for the first three.
                    try
                    {
                        company = values[3].Replace("'", "").Trim();
                    }
                    catch (Exception ex) { }
                    try
                    {
                        department = values[4].Replace("'", "").Trim();
                    }
                    catch (Exception ex) { }
                    try
                    {
                        category = values[9].Replace("'", "").Trim();
                    }
                    catch (Exception ex) { }
                    try
                    {
                        EmployeeCodeInDevice = values[2].Replace("'", "").Trim();
                    }
                    catch (Exception ex) { }
                    // Columns 0, 1, 2 and 5 are read without a guard, so a row with fewer than six
                    // fields throws out of the loop, with the rows before it already imported.
                    employeeDetails.Add("EmployeeCode", values[0]);
                    employeeDetails.Add("EmployeeName", values[1].Replace("'", ""));
                    employeeDetails.Add("EmployeeCodeInDevice", values[2].Replace("'", ""));
                    employeeDetails.Add("Company", (string.IsNullOrEmpty(company) ? "Default" : company));
                    employeeDetails.Add("Department", (string.IsNullOrEmpty(department) ? "Default" : department));
                    employeeDetails.Add("Location", values[5].Replace("'", ""));
                    // Each guarded Add fails, if at all, before the key is inserted, so the catch
                    // adds the same key with its default and every key appears exactly once;
                    // Hashtable.Add would throw on a repeat. Example: a 12-field row gets Gender
                    // from column 11, while DOJ, DOC and DOB fall back to 1900-01-01.
                    try { employeeDetails.Add("Designation", values[6].Replace("'", "")); } catch (Exception ex) { employeeDetails.Add("Designation",""); }
                    try { employeeDetails.Add("Grade", values[7].Replace("'", "")); } catch (Exception ex) { employeeDetails.Add("Grade",""); }
                    try { employeeDetails.Add("Team", values[8].Replace("'", "")); } catch (Exception ex) {employeeDetails.Add("Team",""); }
                    employeeDetails.Add("Category", (string.IsNullOrEmpty(category) ? "Default" : category));
                    try { employeeDetails.Add("EmployementType", values[10].Replace("'", "")); } catch (Exception ex) { employeeDetails.Add("EmployementType",""); }
                    try { employeeDetails.Add("Gender", values[11].Replace("'", "")); } catch (Exception ex) { employeeDetails.Add("Gender", "Male"); }
                    // A date that is missing or that StrToDateTime rejects falls back to the
                    // string 1900-01-01, so these entries hold either the converted value or a
                    // string.
                    try { employeeDetails.Add("DOJ", CommonFunction.StrToDateTime(values[12])); } catch (Exception ex) { employeeDetails.Add("DOJ", "1900-01-01"); }
                    try { employeeDetails.Add("DOC", CommonFunction.StrToDateTime(values[13])); } catch (Exception ex) { employeeDetails.Add("DOC", "1900-01-01"); }
                    try { employeeDetails.Add("DOB", CommonFunction.StrToDateTime(values[14])); } catch (Exception ex) { employeeDetails.Add("DOB", "1900-01-01"); }
                    try { employeeDetails.Add("LoginName", values[15].Replace("\r", "")); } catch (Exception ex) { employeeDetails.Add("LoginName",""); }
                    try
                    {
                        string isPassword = values[16].Replace("\r", "");
                        // Only a non-blank password goes through CommonFunction.Encrypt; blank or
                        // missing ones are stored as an empty string.
                        if (!string.IsNullOrWhiteSpace(isPassword))
                            employeeDetails.Add("LoginPassword", CommonFunction.Encrypt(values[16].Replace("\r", "")));
                        else
                            employeeDetails.Add("LoginPassword", "");
                    }
                    catch (Exception ex) { employeeDetails.Add("LoginPassword",""); }
                    try { employeeDetails.Add("CardNumber", values[17].Trim()); } catch (Exception ex) { employeeDetails.Add("CardNumber", ""); }
                    try { employeeDetails.Add("UIDNo", values[18].Trim()); } catch (Exception ex) { employeeDetails.Add("UIDNo",""); }
                    try { employeeDetails.Add("PANNo", values[19].Trim()); } catch (Exception ex) { employeeDetails.Add("PANNo",""); }
                    try { employeeDetails.Add("VoterIdNo", values[20].Trim()); } catch (Exception ex) { employeeDetails.Add("VoterIdNo",""); }
                    // A blank or missing status becomes Working; empstatus keeps the same value so
                    // the Resigned check after the import sees what was stored.
                    try
                    {
                        if (string.IsNullOrWhiteSpace(values[21].Trim()))
                        {
                            empstatus = "Working";
                            employeeDetails.Add("Status", "Working");
                        }
                        else
                        {
                            empstatus = values[21].Trim();
                            employeeDetails.Add("Status", values[21].Trim());
                        }
                    }
                    catch (Exception ex) { empstatus = "Working"; employeeDetails.Add("Status", "Working"); }
                    // A blank or missing DOR becomes 3000-01-01; a column holding only the line's
                    // '\r' counts as blank because IsNullOrWhiteSpace treats it as whitespace.
                    try
                    {
                        string dor = values[22].ToString();
                        if (string.IsNullOrWhiteSpace(dor))
                            employeeDetails.Add("DOR", "3000-01-01");
                        else
                            employeeDetails.Add("DOR", CommonFunction.StrToDateTime(values[22]));
                    }
                    catch (Exception ex) { employeeDetails.Add("DOR", "3000-01-01"); }
                    try { employeeDetails.Add("HolidayGroupCode", values[23].Trim()); } catch (Exception ex) { employeeDetails.Add("HolidayGroupCode",""); }
                    try { employeeDetails.Add("ShiftGroupCode", values[24].Trim()); } catch (Exception ex) {employeeDetails.Add("ShiftGroupCode","");}
                    try
                    {
                        employeeDetails.Add("ReportingManagerList", values[25].Trim());
                    }
                    catch (Exception ex) { employeeDetails.Add("ReportingManagerList",""); }


                    EmployeeManagement ObjEmp = new EmployeeManagement();
                    // Any exception from ImportEmployee is not caught here and ends the loop.
                    ObjEmp.ImportEmployee(employeeDetails,"");

                    try
                    {
                        // Only an exact, case-sensitive Resigned status queues device deletions,
                        // using the device code from column 2; failures there are swallowed so the
                        // next row still imports.
                        if (empstatus == "Resigned")
                        {
                            DeleteEmployeeFromDevice(EmployeeCodeInDevice);
                        }
                    }
                    catch (Exception ex) { }
                }
               
            }

            MessageBox("Total " + cnt_records.ToString() + " Employees Imported Successfully.");

        }
    }
    private void ImportEmployeeOtherDetails()
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile file = fleup_Path.UploadedFiles[0];
            // Unlike the main import, SaveAs is called here without the overwrite argument.
            file.SaveAs(Server.MapPath("FileUpload_PostedFile//" + file.GetName()));
            string result = System.IO.File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + file.GetName()));
            var lines = result.Split('\n');
            int RecordImport = 0;
            foreach (var line in lines)
            {
                if (!line.Contains("EmployeeCode,") && line.Trim() != "")
                {
                    // Columns 0 to 12 are all needed: DOB in column 7 alone has a fallback, so a
                    // row with fewer than 13 fields throws at a missing index and ends the import.
                    var values = line.Split(','); string message = string.Empty;
                    var employeeDetails = new Hashtable();

                    employeeDetails.Add("EmployeeCode", values[0]);
                    employeeDetails.Add("FatherName", values[1]);
                    employeeDetails.Add("MotherName", values[2]);
                    employeeDetails.Add("ResidentialAddress", values[3]);
                    employeeDetails.Add("PermanentAddress", values[4]);
                    employeeDetails.Add("ContactNo", values[5]);
                    employeeDetails.Add("Email", values[6]);
                    try
                    {
                        employeeDetails.Add("DOB", CommonFunction.StrToDateTime(values[7]));
                    }
                    catch (Exception ex) { employeeDetails.Add("DOB", "1900-01-01"); }
                    employeeDetails.Add("PlaceOfBirth", values[8]);
                    employeeDetails.Add("Nomenee1", values[9]);
                    employeeDetails.Add("Nomenee2", values[10]);
                    employeeDetails.Add("Remarks", values[11]);
                    employeeDetails.Add("BloodGroup", values[12]);

                    EmployeeManagement ObjEmp = new EmployeeManagement();
                    bool isSaved = ObjEmp.ImportEmployeeOtherDetails(employeeDetails);
                    // Only rows that ImportEmployeeOtherDetails reports as saved are counted,
                    // unlike the main import.
                    if (isSaved)
                    {
                        RecordImport = RecordImport + 1;
                    }
                }

            }
            
            MessageBox("Total " + RecordImport + " Employees Imported Successfully.");
        }
    }
    /// <summary>
    /// Queues one delete command per device row returned for this device code, and only when the
    /// IsDeluserMaAsDeorResi master setting is not "0".
    /// </summary>
    private void DeleteEmployeeFromDevice(string EmployeeCodeInDevice)
    {
      

        SettingsManagement settingsManagement = new SettingsManagement();
       string isinsert = settingsManagement.GetSettingsScaler("MasterSettings", "IsDeluserMaAsDeorResi");
                if (isinsert != "0")
                {

    
        DataGridManagement DataGridManagement_Access = new DataGridManagement();
        DataTable dtResults = new DataTable();
        // Single quotes in the code are doubled before it goes into the filter, e.g. A'1 becomes
        // EmployeeCodeInDevice='A''1'.
        DataGridManagement_Access.getDataGridRecords("DeleteEmployeesPushDeviceBio", "EmployeeCodeInDevice='" + (EmployeeCodeInDevice ?? "").Replace("'", "''") + "'", ref dtResults);
        foreach (DataRow DR in dtResults.Rows)
        {
            Hashtable hstbl = new Hashtable();
            // Each command is added with Status Pending and ExecutionDate 1900-01-01, and is tied
            // to its device by SerialNumber; device code 101 yields Data DELETE USERINFO PIN=101.
            string DeviceCommand = "Data DELETE USERINFO PIN=" + EmployeeCodeInDevice;
            hstbl.Add("Title", "Delete User " + EmployeeCodeInDevice);
            hstbl.Add("DeviceCommand", DeviceCommand);
            hstbl.Add("SerialNumber", DR["SerialNumber"].ToString());
            hstbl.Add("Status", "Pending");
            hstbl.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            hstbl.Add("ExecutionDate", "1900-01-01");

            DeviceManagement DeviceManagement = new DeviceManagement();
            DeviceManagement.AddDeviceCommand(hstbl, "");
        }
                }
    }

    /// <summary>
    /// Shows a 400 by 40 RadAlert titled with the ActionName value.
    /// </summary>
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str.ToString(), 400, 40, Request.QueryString["ActionName"].ToString(), "");
    }
    protected void btn_Close_OnClick(object sender, EventArgs e) //This Function is used to Close the Import Window
    {

        // The client script waits for the ASP.NET AJAX load event, closes the RadWindow by its
        // ClientID, then removes its own handler so it runs only once.
        string Script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", Script, true);

    }
}
