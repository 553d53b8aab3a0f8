/*
 * Imports holiday rows from an uploaded comma-separated file and reports the outcome in a Telerik
 * alert. On import, the first uploaded file is saved under FileUpload_PostedFile and read back
 * whole. Each data line becomes a Hashtable of fields that is passed to
 * HolidayManagement.ImportHoliday. Row failures are collected into one text that is shown with the
 * imported count. A separate close button registers client script that closes the dialog window.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;
using System.Data.SqlClient;
using System.Data.OleDb;
using ralroNor;

public partial class ImportHolidayList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeesDetails();
    }
    private void ImportEmployeesDetails()
    {
        // With no uploaded file nothing happens and no alert is shown.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile file = fleup_Path.UploadedFiles[0];
            string Getpath = Server.MapPath("FileUpload_PostedFile//" + file.GetName());
            file.SaveAs(Getpath, true);

            string name = System.IO.File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + file.GetName()));

            string[] linefeed;
            // Lines are split on '\n' only, so with CRLF files each line keeps a trailing '\r',
            // and the last field keeps it unless trimmed.
            linefeed = name.Split('\n');
            int linecount = 0;
            string Failedstaffs = "";
            foreach (string line in linefeed)
            {
                // Skips the header line, recognised by "CompanySName,", and blank lines, including
                // ones that hold only '\r'.
                if (!line.Contains("CompanySName,") && line.Trim() != "")
                {

                    try
                    {

                        string[] values;
                        values = line.Split(',');
                        System.Collections.Hashtable hshtable = new System.Collections.Hashtable();
                        int CompId = 0;
                       
                        HolidayManagement HolidayMgmt = new HolidayManagement();
                        // The literal "All" is compared untrimmed and leaves CompId at 0, so the
                        // holiday is stored with company id 0.
                        if (values[0].ToString() != "All")
                        {
                            CompanyManagement CompMgmt = new CompanyManagement();
                            CompId = CompMgmt.getcompanyIdByCompanySName(values[0].ToString().Trim());
                            // A lookup result of 0 is treated as an unknown company, and the row
                            // is logged and skipped.
                            if (CompId == 0)
                            {
                                Failedstaffs = Failedstaffs + "Company - " + values[0].ToString().Trim() + " is no exists" + System.Environment.NewLine;
                                continue;
                            }
                        }
                        // The count is raised before the fields are parsed and saved, so it counts
                        // every row that passes the company check.
                        linecount = linecount + 1;
                        hshtable.Add("CompanyId", CompId);
                        hshtable.Add("HolidayDate", CommonFunction.StrToDateTimeddMMyyyy(values[1].ToString()));
                        hshtable.Add("HolidayName", values[2].ToString().Replace("'", ""));
                        // Only an exact "M" maps to Mandatory; any other value, such as "R" or
                        // "m", becomes Restricted.
                        hshtable.Add("HolidayType", values[3].ToString()=="M" ? "Mandatory" : "Restricted");
                        hshtable.Add("HolidayGroupCode", values[4].ToString().Trim().Replace("'", ""));
                        hshtable.Add("Description", values[5].ToString().Trim().Replace("'", ""));
                        hshtable.Add("RecordStatus", "1");
                        HolidayMgmt.ImportHoliday(hshtable, "");
                    }
                    catch (Exception ex)
                    {
                        // A row with fewer than six fields throws here, for example, and the loop
                        // goes on with the next line.
                        Failedstaffs = Failedstaffs + "Error - "+ex.Message + System.Environment.NewLine ;
                    }


                }

            }


            MessageBox("Total " + linecount.ToString() + " Holiday Details Imported Successfully. with below details" + System.Environment.NewLine + Failedstaffs);
        }
    }

    private void writeMessage(string strmsg)
    {
        string strDir;
        strDir = Server.MapPath("~") + "\\Log.txt";
        System.IO.File.AppendAllText(strDir, "{" + DateTime.Now.ToString("dd-MMM-yyyy") + "}-" + strmsg + Environment.NewLine);
    }
    private void MessageBox(string str)
    {
        // Newlines become "</br>" so that each failure shows on its own line in the HTML alert.
        str = str.Replace(System.Environment.NewLine, "</br>");
        RadWindowManager1.RadAlert(str, 400, 40, "Import Holiday", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The load handler closes the ImportDialog window once and then removes itself, so later
        // partial loads do not close it again.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
