/*
 * Imports leave entries from an uploaded comma-separated text file. Each data row is validated
 * against the employee record and the leave type rules, then saved through the leave entry data
 * layer. Rows that fail validation are skipped and their errors are collected. Once every row has
 * been handled, one alert shows the count of saved rows and the collected errors.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ralroNor;
using Telerik.Web.UI;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;


public partial class ImportEmployeeLeaveEntries : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Handles the import button. All work happens synchronously in ImportLeaveEntries during this
    /// postback.
    /// </summary>
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportLeaveEntries();
    }
    private void ImportLeaveEntries()
    {
        // If no file was uploaded, nothing happens and no alert is shown.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile uploadedFile1 = fleup_Path.UploadedFiles[0];
            // Passing true overwrites any earlier upload with the same name. The file is then read
            // back from that saved path.
            uploadedFile1.SaveAs(Server.MapPath("FileUpload_PostedFile//" + uploadedFile1.GetName()), true);
            string txtContent = File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + uploadedFile1.GetName()));
            // Rows are split on '\n' only, so with CRLF line endings each row keeps a trailing
            // '\r'.
            string[] words = txtContent.Split('\n');
            StringBuilder strMsg = new StringBuilder();
            int TotalLeavesImported = 0;
            foreach (var word in words)
            {
                // Any line containing "EmployeeCode," is treated as a header and skipped, as are
                // blank lines.
                if (!word.Contains("EmployeeCode,") && word.Trim() != "")
                {
                    // Expected column order: 0 employee code, 1 leave status, 2 leave type code, 3
                    // start date, 4 end date, 5 approved flag, 6 approved by, 7 remarks, 8 reason,
                    // 9 session. Extra columns beyond ten are ignored.
                    string[] fields = word.Split(',');
                    if (fields.Length < 10)
                    {
                        strMsg.AppendLine("Row " + word.Trim() + " does not have all required columns");
                        continue;
                    }

                    #region "Employee Leave Import"
                    ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement objELE = new ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement();
                    ralroNor.Data_Access_Layler.EmployeeManagement objEmp = new ralroNor.Data_Access_Layler.EmployeeManagement();
                    // A new entry object is built for each row, so its code and id lists hold only
                    // this row's employee.
                    ralroNor.ClassObj.EmployeeLeaveEntry objEmployeeLeaveEntry = new ralroNor.ClassObj.EmployeeLeaveEntry();
                    objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
                    objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
                    objEmployeeLeaveEntry.LeaveStatus = fields[1];
                    objEmployeeLeaveEntry.LeaveDuration = 0;


                    ralroNor.ClassObj.Employee objEmployee = objEmp.GetEmployeeDetailsByEmployeeCode(Convert.ToString(fields[0]));
                    // An EmployeeId of 0 from the lookup is treated as employee not found.
                    if (objEmployee.EmployeeId == 0)
                    {
                        strMsg.AppendLine("Employee " + Convert.ToString(fields[0]) + " is not exists");
                    }
                    else
                    {
                        string EmployeeId = objEmployee.EmployeeId.ToString();
                        ralroNor.Data_Access_Layler.LeaveTypeManagement objLeaveType = new ralroNor.Data_Access_Layler.LeaveTypeManagement();
                        ralroNor.ClassObj.LeaveType objLeaveTypeData = objLeaveType.GetLeaveTypeDetailsByLeaveTypecode(fields[2].ToString());
                        if (objLeaveTypeData.LeaveTypeId == 0)
                        {
                            strMsg.AppendLine("Leave Type " + fields[2].ToString() + " is not exists");
                        }
                        else
                        {
                            //For Checking Gender validation
                            string EmployeeCode = fields[0];
                            objEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeCode);
                            objEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId.ToString());
                            string Gender = objEmployee.Gender;

                            // A leave type whose Gender is "All" applies to everyone. Any other
                            // value must match the employee's Gender exactly, or the row is
                            // skipped.
                            if ((objLeaveTypeData.Gender != "All") && (objLeaveTypeData.Gender != Gender))
                            {
                                strMsg.AppendLine(objLeaveTypeData.LeaveTypeName + " Leave Type is applicable for " + objLeaveTypeData.Gender + " Employees only. So please select " + objLeaveTypeData.Gender + " Employees only.");
                                continue;
                            }

                            //For Checking Join Date and Confirm Date
                            DateTime JoinDate = Convert.ToDateTime(objEmployee.DOJ);
                            DateTime ConfirmedDate = Convert.ToDateTime(objEmployee.DOC);
                            EmployeeCode = objEmployee.EmployeeCode;
                            // Start and end dates are read as dd/MM/yyyy text and converted to
                            // strings. These strings are later stored on the entry as they are.
                            String StartDate = CommonFunction.StrToDateTimeddMMyyyy(fields[3]);
                            String EndDate = CommonFunction.StrToDateTimeddMMyyyy(fields[4]);
                            // For "JoiningDate", the row is rejected if either date falls before
                            // the join date. For example, joining on 2020-03-01 with a leave
                            // starting 2020-02-25 is rejected.
                            if ((objLeaveTypeData.AvailFrom == "JoiningDate")
                                  && (CommonFunction.ToDateTime(StartDate) < JoinDate || CommonFunction.ToDateTime(EndDate) < JoinDate))
                            {
                                strMsg.AppendLine("Employee Code " + EmployeeCode + " cannot avail this leave type due to AvailFrom 'After Date Of Joining'. Please unselect the Employee " + EmployeeCode + ".");
                                continue;
                            }
                            if ((objLeaveTypeData.AvailFrom == "ConfirmationDate")
                                  && (CommonFunction.ToDateTime(StartDate) < ConfirmedDate || CommonFunction.ToDateTime(EndDate) < ConfirmedDate))
                            {
                                strMsg.AppendLine("Employee Code " + EmployeeCode + " cannot avail this leave type due to AvailFrom 'After Date Of Confirmation'. Please unselect the Employee " + EmployeeCode + ".");
                                continue;
                            }
                            // This check measures service up to today, not up to the leave start
                            // date. For example, an employee who joined 100 days ago is rejected
                            // when AvailAfterDaysEmployment is 180.
                            if (objLeaveTypeData.AvailFrom == "AfterEmploymentCompleted")
                            {
                                // A join date on or before 1900-01-01 is replaced by 1980-01-01
                                // before the day count is taken.
                                if (JoinDate <= CommonFunction.ToDateTime("1900-01-01"))
                                    JoinDate = CommonFunction.ToDateTime("1980-01-01");
                                int dateDiffCheck = CommonFunction.DateDiff_int(ralroNor.DateInterval.Day, JoinDate.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                if (dateDiffCheck < objLeaveTypeData.AvailAfterDaysEmployment)
                                {
                                    strMsg.AppendLine("Employee Code " + EmployeeCode + " cannot avail this leave type due to AvailFrom 'After Employment Completion'. Please unselect the Employee " + EmployeeCode + ".");
                                    continue;
                                }
                            }

                            objEmployeeLeaveEntry.LeaveTypeId = objLeaveTypeData.LeaveTypeId;
                            objEmployeeLeaveEntry.LeaveDate = StartDate;
                            objEmployeeLeaveEntry.ToDate = EndDate;
                            objEmployeeLeaveEntry.EmployeeLeaveEntryId = 0;
                            // Convert.ToBoolean accepts only "true" or "false" (any case). Any
                            // other text throws and ends the whole import. The flag is stored as 1
                            // or 0 and also selects the "Approved" or "Applied" status below.
                            objEmployeeLeaveEntry.IsApproved = Convert.ToInt32(Convert.ToBoolean(fields[5]));
                            objEmployeeLeaveEntry.ApprovedBy = fields[6];
                            objEmployeeLeaveEntry.Remarks = fields[7];
                            objEmployeeLeaveEntry.LastModifiedBy = "";
                            objEmployeeLeaveEntry.Reason = fields[8];
                            // Trim removes the trailing '\r' left on the last column when the file
                            // uses CRLF line endings.
                            objEmployeeLeaveEntry.ApplicableSession = fields[9].Trim();
                            objEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                            if (Convert.ToBoolean(fields[5]))
                                objEmployeeLeaveEntry.LeaveApplicationStatus = "Approved";
                            else
                                objEmployeeLeaveEntry.LeaveApplicationStatus = "Applied";
                            string result = objELE.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                            // A save counts as imported only when the returned text contains
                            // "Success". Otherwise the returned text itself is added as the row's
                            // error.
                            if (result.Contains("Success"))
                                TotalLeavesImported = TotalLeavesImported + 1;
                            else
                                strMsg.AppendLine(result);
                        }
                    }
                    #endregion
                }

            }

            // AppendLine puts each error on its own line. MessageBox then turns those line breaks
            // into HTML breaks.
            if (strMsg.ToString().Trim() != "")
                MessageBox("Total " + TotalLeavesImported + " Leaves Imported Successfully. and below error occured for the remaining leave." + System.Environment.NewLine + System.Environment.NewLine + strMsg.ToString());
            else
                MessageBox("Total " + TotalLeavesImported + " Leaves Imported Successfully");
        }
    }
    /// <summary>
    /// Shows text in a Telerik alert window 400 by 40 pixels in size.
    /// </summary>
    private void MessageBox(string str)
    {
        // Apostrophes and periods are removed first, then each newline becomes ".</br>". For
        // example, "Successfully. and" becomes "Successfully and".
        str = str.Replace("'", "").Replace(".", "").Replace(System.Environment.NewLine, ".</br>");
        RadWindowManager1.RadAlert(str, 400, 40, "Import Employee Leave Entries", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The registered script waits for the client application load. It then closes the
        // ImportDialog window and removes its own handler so it runs only once.
        string str = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", str, true);
    }
}
