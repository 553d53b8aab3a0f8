/*
 * Imports out-door entries for employees from an uploaded comma-separated text file and reports
 * the result in a Telerik alert. The first uploaded file is saved to the server, read back and
 * split into lines. Each data line with at least ten fields is matched to an employee by code and
 * packed into a Hashtable of named fields, which EmployeeSpecialEntryManagement receives. Short
 * rows and unknown employee codes are skipped and described in an error list, which the final
 * message shows with the count of rows passed on. The close button emits client script that closes
 * the ImportDialog window once the page has loaded.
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
using System.Data.SqlClient;
using System.IO;
using System.Text;
using ralroNor.Data_Access_Layler;
using ralroNor;
using Telerik.Web.UI;
using System.Globalization;
/// <summary>
/// Class ImportEmployeeOutDoorEntries
/// </summary>
public partial class ImportEmployeeOutDoorEntries : System.Web.UI.Page
{
    #region Global Variable Declaration

    /// <summary>
    /// Gets the profile.
    /// </summary>
    /// <value>The profile.</value>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // Casts the request's profile to the default profile type so page code gets it
            // strongly typed.
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    /// <summary>
    /// Gets the application instance.
    /// </summary>
    /// <value>The application instance.</value>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            // Casts the running application object to the site's global application class.
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    #endregion
    /// <summary>
    /// Page_s the load.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"></see> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    /// <summary>
    /// Handles the OnClick event of the btn_Import control.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"></see> instance containing the event data.</param>
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportOutDoorEntries();
    }

    /// <summary>
    /// Imports the out door entries.
    /// </summary>
    private void ImportOutDoorEntries()
    {
        // Only the first uploaded file is read; with no upload the method does nothing and shows
        // no message.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile uplFile;
            uplFile = fleup_Path.UploadedFiles[0];
            // The second argument lets a file with the same name overwrite one saved earlier.
            uplFile.SaveAs(Server.MapPath("FileUpload_PostedFile//" + uplFile.GetName()), true);
            string content = File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + uplFile.GetName()));
            // Splitting on '\n' alone leaves a trailing '\r' on each line of a CRLF file, which is
            // why the last column is trimmed below.
            string[] strarr = content.Split('\n');
            CultureInfo cl = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            cl.DateTimeFormat.ShortDatePattern = "";
            StringBuilder strB = new StringBuilder();
            int count = 0;
            string applyingQtr = string.Empty;
            foreach (string s in strarr)
            {
                // Any line containing "EmployeeCode," is treated as the header and skipped,
                // wherever it appears in the file.
                if (!s.Contains("EmployeeCode,"))
                {
                    if (s.Trim() != "")
                    {
                        string[] strarrEmployee = s.Split(',');
                        // Fields by position are code, from date, to date, begin time, end time,
                        // approved flag, approver, remarks, last modified by and session; columns
                        // after the tenth are ignored.
                        if (strarrEmployee.Length < 10)
                        {
                            strB.AppendLine("Row " + s.Trim() + " does not have all required columns");
                            continue;
                        }
                        Hashtable htEmployeeSpecialEntry = new Hashtable();
                        EmployeeManagement spEmployee = new EmployeeManagement();
                        EmployeeSpecialEntryManagement spEmployeeSpecialEntry = new EmployeeSpecialEntryManagement();
                        // Duration is the minute difference between begin and end time and is
                        // worked out before the employee lookup.
                        string duration = CommonFunction.DateDiff(DateInterval.Minute, strarrEmployee[3], strarrEmployee[4]).ToString();
                        string employeeId = spEmployee.GetEmployeeIdByEmployeeCode(strarrEmployee[0]);
                        // An empty id means no employee has that code.
                        if (employeeId == "")
                        {
                            strB.AppendLine("Employee " + Convert.ToString(strarrEmployee[0]) + " is not exists");
                            continue;
                        }
                        // The count rises before the entry is handed on, so it counts rows passed
                        // to the save call.
                        count = count + 1;
                        htEmployeeSpecialEntry.Add("EmployeeId", employeeId);
                        htEmployeeSpecialEntry.Add("SpecialEntryDate", CommonFunction.StrToDateTimeddMMyyyy(strarrEmployee[1]));
                        htEmployeeSpecialEntry.Add("ToDate", CommonFunction.StrToDateTimeddMMyyyy(strarrEmployee[2]));
                        htEmployeeSpecialEntry.Add("BeginTime", strarrEmployee[3]);
                        htEmployeeSpecialEntry.Add("EndTime", strarrEmployee[4]);
                        htEmployeeSpecialEntry.Add("Duration", duration);
                        // Column 5 must read as a Boolean; "true" is stored as 1 and "false" as 0.
                        htEmployeeSpecialEntry.Add("IsApproved", Convert.ToInt32(Convert.ToBoolean(strarrEmployee[5])));
                        htEmployeeSpecialEntry.Add("ApprovedBy", strarrEmployee[6]);
                        htEmployeeSpecialEntry.Add("Remarks", strarrEmployee[7]);
                        htEmployeeSpecialEntry.Add("LastModifiedBy", strarrEmployee[8]);
                        htEmployeeSpecialEntry.Add("ApplicableSession", strarrEmployee[9].Trim());
                        htEmployeeSpecialEntry.Add("OutDoorType", "Official");
                        // The same flag picks the status: "Approved" when true, "Applied" when
                        // false.
                        if ((Convert.ToBoolean(strarrEmployee[5])))
                        {
                            htEmployeeSpecialEntry.Add("ODApplicationStatus", "Approved");
                        }
                        else
                        {
                            htEmployeeSpecialEntry.Add("ODApplicationStatus", "Applied");
                        }
                        // applyingQtr stays empty for every row in this import.
                        spEmployeeSpecialEntry.AssignEmployeeSpecialEntry(htEmployeeSpecialEntry, applyingQtr);
                       
                    }
                }
            }
            // Errors were added with AppendLine, so a non-empty builder means at least one row was
            // skipped.
            if (strB.ToString().Trim() != "")
            {
                MessageBox("Total " + count + " OutDoor Entries Imported Successfully and below error occured for the remaining OutDoor" + Environment.NewLine + Environment.NewLine + strB.ToString().Trim());
            }
            else
                MessageBox("Total " + count + " OutDoor Entries Imported Successfully.");
        }
    }

    /// <summary>
    /// Messages the box.
    /// </summary>
    /// <param name="str">The STR.</param>
    private void MessageBox(string str)
    {
        // Each newline becomes ".</br>" for the HTML alert, so the two newlines before the error
        // list give "OutDoor.</br>.</br>" followed by the errors.
        str = str.Replace(System.Environment.NewLine, ".</br>");
        // Shows the text in a 400 by 40 alert titled for this import.
        RadWindowManager1.RadAlert(str, 400, 40, "Import Employee OutDoor Entries", "");

    }

    /// <summary>
    /// Handles the OnClick event of the btn_Close control.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"></see> instance containing the event data.</param>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The handler waits for the client application load event, closes the dialog, then removes
        // itself so it runs only once.
        String script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
