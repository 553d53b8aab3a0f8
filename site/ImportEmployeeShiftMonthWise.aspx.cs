/*
 * Imports a monthly shift roster from an uploaded CSV and assigns each employee a shift for each
 * day column, in the month and year chosen in the dropdowns. The upload handler saves the file and
 * walks it line by line. Header lines feed a list of day parts, and data rows are matched against
 * that list by column position. Each day's shift is assigned through the shift-management layer,
 * then the number of data rows is shown in an alert.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using System.IO;

public partial class ImportEmployeeShiftMonthWise : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Dropdowns are filled and defaulted only on first load, so a postback keeps the user's
        // month and year.
        if (!IsPostBack)
        {

            CommonFunction.LoadMonth(ref drp_Month);

            CommonFunction.LoadYear(ref drp_Year);


            this.drp_Month.SelectedValue = DateTime.Now.ToString("MM");

            this.drp_Year.SelectedValue = DateTime.Now.ToString("yyyy");
        }
    }


    protected void btn_Import_OnClick(object sender, EventArgs e)
    {

        this.ImportEmployeesDetails();
    }


    void ImportEmployeesDetails()
    {

        if (this.fleup_Path.UploadedFiles.Count > 0)
        {

            Telerik.Web.UI.UploadedFile uploadfile = this.fleup_Path.UploadedFiles[0];
            // The file is saved under its base name with a ".csv" extension, and SaveAs with true
            // overwrites an earlier upload of the same name.
            string savedFileName = Path.GetFileNameWithoutExtension(Path.GetFileName(uploadfile.GetName())) + ".csv";
            string savedFilePath = Server.MapPath("FileUpload_PostedFile//" + savedFileName);
            uploadfile.SaveAs(savedFilePath, true);

            string contentbyline = File.ReadAllText(savedFilePath);

            // Splitting only on '\n' can leave a trailing '\r' on each line's last cell; the Trim
            // at the shift-code step removes it.
            string[] lines = contentbyline.Split('\n');
            int recordcount = 0;
            // For year 2024 and month "03" this builds "2024-03-$$DayPart", and the placeholder is
            // later replaced by a day taken from the header.
            string castingcurrentmonthdate = this.drp_Year.Text + "-" + this.drp_Month.SelectedValue.ToString() + "-$$DayPart";
            ArrayList dateheaderList = new ArrayList();

            foreach (string eachemployeedata in lines)
            {

                // Lines containing either header spelling, or blank lines, fall to the else
                // branch; every other line is a data row.
                if ((!eachemployeedata.Contains("EmployeeCode,") && !eachemployeedata.Contains("Employee Code,")) && eachemployeedata.Trim() != "")
                {

                    string[] newEmployeeRow = eachemployeedata.Split(',');

                    string employeeCode = newEmployeeRow[0].ToString();

                    // Column 0 holds the employee code, so day columns start at 1. Index i links a
                    // row cell to the header cell in the same position, and the loop stops at
                    // whichever list is shorter.
                    for (int i = 1; i < dateheaderList.Count && i < newEmployeeRow.Length; i++)
                    {
                        string shiftCode = newEmployeeRow[i].ToString().Trim();

                        EmployeeManagement objemployee = new EmployeeManagement();
                        ShiftManagement shiftManagement = new ShiftManagement();
                        EmployeeShiftManagement empShiftManagement = new EmployeeShiftManagement();

                        string strShiftid = shiftManagement.GetShiftIdByShiftCode(shiftCode);
                        string strEmpid = objemployee.GetEmployeeIdByEmployeeCode(employeeCode);

                        // A shift is assigned only when the employee code resolves to a non-empty
                        // id and the shift code does not resolve to "0".
                        if (!string.IsNullOrWhiteSpace(strEmpid) && strShiftid != "0")
                        {
                            // From and to dates are the same, so each cell gives a single-day
                            // assignment; header cell "05-Mon" gives "2024-03-05".
                            string date = castingcurrentmonthdate.Replace("$$DayPart", dateheaderList[i].ToString());
                            string date2 = castingcurrentmonthdate.Replace("$$DayPart", dateheaderList[i].ToString());
                            EmployeeShift employeeShift = new EmployeeShift();
                            ArrayList listEmployeeId = new ArrayList();
                            listEmployeeId.Add(strEmpid);
                            employeeShift.EmployeeIds = listEmployeeId;
                            employeeShift.EmployeeShiftId = 0;
                            employeeShift.LastModifiedBy = "";
                            employeeShift.Shiftdate = date;
                            employeeShift.ToDate = date2;
                            employeeShift.ShiftId = Convert.ToInt16(strShiftid);
                            employeeShift.ShiftType = "Shift";

                            empShiftManagement.AssignEmployeeShift(employeeShift, "");
                        }
                    }

                    // The count rises once per data row, even when none of its cells produced an
                    // assignment.
                    recordcount = recordcount + 1;

                }
                else
                {
                    string[] anotherNewColumn = eachemployeedata.Split(',');

                    foreach (string eachrow in anotherNewColumn)
                    {
                        // Only the text before the first '-' of each header cell is kept as the
                        // day part.
                        dateheaderList.Add(eachrow.Split('-')[0]);
                    }
                }
            }

            MessageBox("Total " + recordcount.ToString() + " Records Imported Successfully.");
        }
    }

    private void MessageBox(string str)
    {
        this.RadWindowManager1.RadAlert(str, 400, 40, "Import Holiday", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The startup script runs once on client load, closes the dialog found by its ClientID,
        // and then unregisters itself.
        string returnScript = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", returnScript, true);
    }
}
