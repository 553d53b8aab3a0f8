/*
 * An ASP.NET page that imports employee leave balances from an uploaded CSV file. The first
 * request fills the year list; the import button saves the first uploaded file as a .csv in a
 * folder under the site, maps the header's leave type codes to ids, and then passes each data cell
 * to the data layer with the employee code, the selected year and the override flag. A count of
 * processed rows is then shown in a label. The close button registers a client script that closes
 * the import window.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.IO;
using Telerik.Web.UI;

using ralroNor;
using ralroNor.Data_Access_Layler;

public class ImportEmployeeLeaveBalance : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region "=== Controls ==="
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected HyperLink lnk_FileFormat;
    protected DropDownList drp_Year;
    protected RadAsyncUpload fleup_Path;
    protected CheckBox chk_IsOverride;
    protected Label lbl_msg;
    protected RadButton btn_Import;
    protected RadButton btn_Close;
    protected RadWindow RadWindow_ImportLeaves;
    protected RadProgressManager RadProgressManager1;
    protected RadProgressArea RadProgressArea1;
    protected HtmlGenericControl RadProgess;
    protected HtmlForm form1;
    #endregion

    private const string FileFormatPath = "FileUpload_PostedFile//";

    # region "=== Return Defaultprofile datas ==="
    protected DefaultProfile Profile
    {
        get 
        {
            return (DefaultProfile)Context.Profile;
        }
    }
    #endregion

    #region "=== Returning Application value  ==="

    protected ASP.global_asax ApplicationInstance
    {
        get 
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    } 
    #endregion

    #region "=== Pages Load Event ==="
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The list is filled only on the first request, so the year chosen before a postback
            // is not reset.
            CommonFunction.LoadYear(ref drp_Year);
        }
    } 
    #endregion

    #region "=== Import Button Click Event ==="
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeesLeaveBalance();
    }
    #endregion

    #region "=== Impport Leave Method "
    private void ImportEmployeesLeaveBalance()
    {
        // With no uploaded file the method returns without a message.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile File_Path = fleup_Path.UploadedFiles[0];
            string savedFilePath = GetUploadFilePath(File_Path.GetName());
            if (savedFilePath == null)
            {
                return;
            }
            // An earlier file with the same name is overwritten.
            File_Path.SaveAs(savedFilePath, true);

            ralroNor.Data_Access_Layler.LeaveTypeManagement leAccess_Layer = new ralroNor.Data_Access_Layler.LeaveTypeManagement();
            ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement empAccess_Layer = new ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement();
            string AllLines = System.IO.File.ReadAllText(savedFilePath);
            string[] allRows = AllLines.Split('\n');
            int employeeCount = 0;

            // Builds a comma list whose position i holds the leave type id for header column i,
            // with position 0 kept for the employee code, e.g. header "EmployeeCode,CL,SL\r" gives
            // "EmployeeCode,<CL id>,<SL id>,". The "\r" is stripped because rows are split on "\n"
            // only.
            string leaveIds = "EmployeeCode,";
            foreach (string LeaveColumn in allRows[0].Split(','))
            {
                if (LeaveColumn != "EmployeeCode")
                {
                    string leaveid = "";
                    leaveid = leAccess_Layer.GetLeaveTypeIdByLeaveTypeCode(LeaveColumn.Replace("\r",""));
                    leaveIds = leaveIds + leaveid + ",";
                }
            }
           
            foreach (string singleRow in allRows)
            {
                // Skips the header row, blank rows and a row made only of seven commas.
                if (!singleRow.Contains("EmployeeCode,") && singleRow.Trim() != "" && singleRow.Trim() != ",,,,,,,")
                {
                    string[] cells = singleRow.Split(',');

                    string empCode = cells[0].ToString();
                    if (empCode.Trim() != "")
                    {
                        for (int i = 1; i < cells.Length; i++)
                        {
                            // The cell in column i is paired with the id at the same position in
                            // the header list.
                            string leaveType = leaveIds.Split(',')[i].ToString();
                            double leaveBalance = 0;
                            // A cell that cannot be converted leaves the balance at 0, and that 0
                            // is still imported.
                            try
                            {
                                leaveBalance = Convert.ToDouble(cells[i]);
                                leaveBalance = Convert.ToDouble(leaveBalance.ToString().Replace("\r",""));
                            }
                            catch (Exception)
                            {
                            }

                            // Columns whose code resolved to an empty id or "0" are not imported.
                            if (!string.IsNullOrWhiteSpace(leaveType) && leaveType != "0")
                            {
                                empAccess_Layer.ImportEmployeeLeaveBalance(empCode, leaveType, leaveBalance, drp_Year.Text, chk_IsOverride.Checked);
                            }
                        }


                    }
                    // Counts every row that passes the filter, including rows with a blank
                    // employee code.
                    employeeCount++;
                }
            }

            MessageBox("Total " + employeeCount.ToString() + " Employees Leave Balance Imported Successfully.");
        }
    }

    /// <summary>
    /// Keeps only the file name part, forces a .csv extension and resolves it under the upload
    /// folder, e.g. "C:\data\bal.xlsx" becomes "&lt;folder&gt;\bal.csv". Returns null for an empty
    /// name or a path that resolves outside the folder.
    /// </summary>
    private string GetUploadFilePath(string clientFileName)
    {
        string fileName = Path.GetFileName(clientFileName ?? string.Empty);
        if (fileName.Trim() == "")
        {
            return null;
        }
        fileName = Path.ChangeExtension(fileName, ".csv");

        string baseDir = Path.GetFullPath(Server.MapPath(FileFormatPath));
        // The trailing separator makes the prefix check match only paths inside the folder, not a
        // sibling folder whose name starts the same way.
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
        if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        return fullPath;
    }

    /// <summary>
    /// Shows the text in the page label.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_msg.Text = str;
    }
    #endregion

    #region "=== Close Button Click Event ==="
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Waits for the client application to load, closes the window found by its client id, and
        // then removes the handler so it runs only once.
        string script = "function f(){$find(\"" + RadWindow_ImportLeaves.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);
    } 
    #endregion
}
