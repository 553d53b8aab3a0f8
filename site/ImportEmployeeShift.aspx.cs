/*
 * Imports employee shift assignments from an uploaded comma-separated file. Clicking Import saves
 * the first uploaded file under a random name in the FileUpload_PostedFile folder and reads it
 * line by line. For each row it resolves the employee code and the shift code to ids, then assigns
 * that shift over the row's date range. The number of assigned rows is shown in a RadWindowManager
 * alert. The Close button sends client script that closes the ImportDialog window.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;


public class ImportEmployeeShift : System.Web.UI.Page
{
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
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
       
    }

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeesDetails();
    }
  
    private void ImportEmployeesDetails()
    {
        // When nothing was uploaded, nothing is saved and no message is shown; when several files
        // are uploaded, only the first is read.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile uploadedFile = fleup_Path.UploadedFiles[0];
            // A new GUID name for each upload keeps separate imports from writing to the same
            // file.
            string savedFileName = Guid.NewGuid().ToString("N") + ".csv";
            string savedFilePath = System.IO.Path.Combine(Server.MapPath("FileUpload_PostedFile"), savedFileName);
            uploadedFile.SaveAs(savedFilePath, true);
            string str = System.IO.File.ReadAllText(savedFilePath);
            string text = str;
            // Replacing CRLF with LF before splitting makes files with either line ending split
            // the same way; a trailing newline yields an empty entry, which the blank check below
            // skips.
            string[] strLine = text.Replace("\r\n", "\n").Split('\n');
            int i = 0;
            foreach (var item in strLine)
            {
                // Skips the header line (any line containing "EmployeeCode,") and blank lines;
                // columns are read as employee code, shift code, start date, end date.
                if (!(item.Contains("EmployeeCode,")) && item.Trim() != "")
                {
                    string[] strTemp = item.Split(',');

                    string strEnrollNumber = strTemp[0].ToString();
                    string strShiftCode = strTemp[1].ToString();

                    EmployeeManagement employeemanagement = new EmployeeManagement();
                    ShiftManagement ShiftMgt = new ShiftManagement();
                    EmployeeShiftManagement employeeShiftmanagement = new EmployeeShiftManagement();


                    // A row is skipped without being counted when the shift lookup returns "0" or
                    // the employee lookup returns a blank value.
                    string ShiftId = ShiftMgt.GetShiftIdByShiftCode(strShiftCode);
                    string EmployeeID = employeemanagement.GetEmployeeIdByEmployeeCode(strEnrollNumber);

                    if (((!string.IsNullOrWhiteSpace(EmployeeID)) && (ShiftId != "0")))
                    {
                        // These defaults stay when a date column is missing or fails to parse: a
                        // row "E101,GEN" has only two columns, so strTemp[2] throws, the empty
                        // catch swallows it, and the range stays 1900-01-01 to 3000-01-01.
                        string StarDate = "1900-01-01" ;
                        string EndDate = "3000-01-01" ;
                        
                        try
                        {
                            StarDate = ralroNor.CommonFunction.StrToDateTime(strTemp[2].ToString());
                        }
                        catch(Exception)
                        {

                       }
                        try
                        {
                            EndDate = ralroNor.CommonFunction.StrToDateTime(strTemp[3].ToString());
                        }
                        catch (Exception)
                        {

                        }
                        ralroNor.ClassObj.EmployeeShift employeeShift = new ralroNor.ClassObj.EmployeeShift();
                        ArrayList alEmployeeIds = new ArrayList();
                        alEmployeeIds.Add(EmployeeID);
                        employeeShift.EmployeeIds = alEmployeeIds;
                        // Each call assigns one employee; the list holds only this row's
                        // EmployeeID.
                        employeeShift.EmployeeShiftId = 0;
                        employeeShift.LastModifiedBy = "";
                        employeeShift.Shiftdate = StarDate;
                        employeeShift.ToDate = EndDate;
                        employeeShift.ShiftId = Convert.ToInt16(ShiftId);
                        employeeShift.ShiftType = "Shift";
                        employeeShiftmanagement.AssignEmployeeShift(employeeShift, "");
                                            
                        // Counts rows handed to AssignEmployeeShift, and this is the total
                        // reported in the alert.
                        i++;
                    }
                   
                }
            }
            MessageBox("Total " + i.ToString() + " Records Imported Successfully.");
        }
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Import Holiday", "");

    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The handler removes itself after its first run, so the dialog is closed once on the next
        // client load and not again on later loads.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";        
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
