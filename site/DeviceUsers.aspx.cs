/*
 * Lists the users stored on one biometric device in a Telerik RadGrid and turns grid actions into
 * device commands that are saved as pending records rather than sent directly.
 * Grid_Users_NeedDataSource merges the device's user rows, fingerprint rows and employee, company
 * and department tables into one row per in-device code. Edit, block, unblock and delete actions
 * each build a tab-separated USERINFO command string. Each command goes to
 * DeviceManagement.AddDeviceCommand in a Hashtable with status Pending. The grid's SerialNumber
 * column, filled from the query string at bind time, decides which device each command targets.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


public partial class DeviceUsers : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
       
    }

    /// <summary>
    /// Rebuilds the whole grid source on each rebind, with one row per distinct
    /// EmployeeCodeInDevice. It then relabels the column headers.
    /// </summary>
    protected void Grid_Users_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        DataGridManagement objDataGridManagement = new DataGridManagement();

        long DeviceIdValue;
        // If DeviceId is missing or not a number, TryParse leaves DeviceIdValue at 0, so both
        // filters become "DeviceId=0". The filter text is therefore always a number.
        long.TryParse(Request.QueryString["DeviceId"], out DeviceIdValue);
        string DeviceId = DeviceIdValue.ToString();
        string SerialNumber = Request.QueryString["SerialNumber"];
        string EmpDeviceWhere = "EmployeesBio.DeviceId=" + DeviceId;
        string EmpUsersFPWhere = "usersfp.DeviceId=" + DeviceId;
        
        DataTable dtUsers = objDataGridManagement.getDataGridRecords("EmployeesPushDeviceBio", EmpDeviceWhere, "");
        DataTable dtUsersFP = objDataGridManagement.getDataGridRecords("EmployeesPushUsersFP", EmpUsersFPWhere, "");
        // Employee details are loaded without a device filter and matched by in-device code in the
        // loop below.
        DataTable dtUserDetails = objDataGridManagement.getDataGridRecordsWithMaxRecords("Employee");

        DataTable dtCompany = objDataGridManagement.getDataGridRecords("Company");
        DataTable dtCDepartment = objDataGridManagement.getDataGridRecords("CompanyDepartment");

        // All columns are untyped, so FPCount is stored as text. The column names are the field
        // names the grid and the edit form read back.
        DataTable Final_table = new DataTable();
        Final_table.Columns.Add("EmployeeCodeInDevice");
        Final_table.Columns.Add("EmployeeCode");
        Final_table.Columns.Add("EmployeeName");
        Final_table.Columns.Add("Company");
        Final_table.Columns.Add("Department");
        Final_table.Columns.Add("Privilege");
        Final_table.Columns.Add("DetailedPrivilege");
        Final_table.Columns.Add("FPCount");
        Final_table.Columns.Add("IsPassword");
        Final_table.Columns.Add("CardNumber");
        Final_table.Columns.Add("BioPassword");
        Final_table.Columns.Add("FPs");
        Final_table.Columns.Add("FPIndexes");
        Final_table.Columns.Add("BioVersion");
        Final_table.Columns.Add("EmployeeDeviceName");
        Final_table.Columns.Add("SerialNumber");

        // The distinct view gives one output row per in-device code, even when dtUsers holds
        // several rows for it.
        DataView view = new DataView(dtUsers);
        DataTable distinctValues = view.ToTable(true, "EmployeeCodeInDevice");

        foreach (DataRow dr in distinctValues.Rows)
        {
            string CodeInDevice = dr["EmployeeCodeInDevice"].ToString();

            DataRow dr_Final = Final_table.NewRow();
            dr_Final["EmployeeCodeInDevice"] = CodeInDevice;

            // First() cannot come back empty here, because CodeInDevice was itself taken from
            // dtUsers. If there are duplicates, only the first row's privilege, card and password
            // are used.
            DataRow row1 = dtUsers.Select("EmployeeCodeInDevice='" + CodeInDevice + "'").First();
            DataRow[] row2 = dtUsersFP.Select("EmployeeCodeInDevice='" + CodeInDevice + "'");
            // An in-device code with no employee record still gets a row, with empty name, code,
            // company and department.
            DataRow row3 = dtUserDetails.Select("EmployeeCodeInDevice='" + CodeInDevice + "'").FirstOrDefault();


            string FPs = "";
            int FPCount = 0;
            string EmployeeName = "";
            string DetailedPrivilege = "";
            string Privilege = "";
            string CardNumber = "";
            string Password = "";
            string IsPassword = "";
            string BioVersion = "";
            string FPIndexes = "";
            string EmployeeDeviceName = "";
            string EmployeeCode = "";
            string CompanyName = "";
            string DeptName = "";

            if (row3 != null)
            {

                EmployeeName = row3["EmployeeName"].ToString();
                EmployeeCode = row3["EmployeeCode"].ToString();
                // The company and department short names are read from the first row that matches
                // the employee's id.
                CompanyName = dtCompany.Select("CompanyId=" + row3["CompanyId"].ToString())[0]["CompanySName"].ToString();
                DeptName = dtCDepartment.Select("DepartmentId=" + row3["DepartmentId"].ToString())[0]["DepartmentSName"].ToString();
            }
            
            Privilege = row1["Privilege"].ToString();

            // Only "0" and "2" get a label. Any other privilege value keeps its raw number in
            // Privilege, and DetailedPrivilege stays blank.
            if (row1["Privilege"].ToString() == "0")
            {
                DetailedPrivilege = "Common User";
            }
            else if (row1["Privilege"].ToString() == "2")
            {
                DetailedPrivilege = "Administrator";
            }
            CardNumber = row1["CardNumber"].ToString();
            Password = row1["BioPassword"].ToString().Trim();
            IsPassword = Password != "" ? "Yes" : "No";


            // Fingerprints and finger ids are joined with a trailing "$", so two templates A and B
            // give "A$B$". BioVersion ends up holding the value from the last row visited.
            foreach (DataRow dr1 in row2)
            {
                BioVersion = dr1["BioVersion"].ToString();
                if (dr1["FingerPrint"].ToString() != "")
                {
                    // Only rows with a non-empty FingerPrint count, so FPCount can be lower than
                    // the number of fingerprint rows.
                    FPCount = FPCount + 1;
                    FPs = FPs + dr1["FingerPrint"].ToString() + "$";
                }

                if (dr1["FID"].ToString() != "")
                {
                    FPIndexes = FPIndexes + dr1["FID"].ToString() + "$";
                }
            }

            dr_Final["EmployeeName"] = EmployeeName;
            dr_Final["EmployeeCode"] = EmployeeCode;
            dr_Final["Company"] = CompanyName;
            dr_Final["Department"] = DeptName;            
            dr_Final["Privilege"] = Privilege;
            dr_Final["DetailedPrivilege"] = DetailedPrivilege;            
            dr_Final["FPCount"] = FPCount;
            dr_Final["IsPassword"] = IsPassword;        
            dr_Final["CardNumber"] = CardNumber;
            dr_Final["BioPassword"] = Password;
            dr_Final["FPs"] = FPs;
            dr_Final["FPIndexes"] = FPIndexes;
            dr_Final["BioVersion"] = BioVersion;
            // EmployeeDeviceName is assigned "" above and never changed, so this column is always
            // empty.
            dr_Final["EmployeeDeviceName"] = EmployeeDeviceName;
            dr_Final["SerialNumber"] = SerialNumber;

            Final_table.Rows.Add(dr_Final);
        }


        this.Grid_Users.DataSource = Final_table;

        // The header text is rewritten after the data source is set, on every NeedDataSource call.
        SetCustomText();
    }

    /// <summary>
    /// Replaces fixed label fragments in each header with the texts from the matching app settings.
    /// If a setting is absent, String.Replace receives null and deletes that fragment.
    /// </summary>
    private void SetCustomText()
    {
        foreach (GridColumn gridColumn in Grid_Users.Columns)
        {
            // The replacements run in order on the already-changed text, so a custom text that
            // contains a later key such as "Company" is replaced again.
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    /// <summary>
    /// Narrows four filter text boxes and rebuilds the pager's page-size list each time the grid
    /// creates those items.
    /// </summary>
    protected void Grid_UIsers_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridFilteringItem)
        {
            GridFilteringItem filteringItem = e.Item as GridFilteringItem;
            TextBox DetailedPrivilege = filteringItem["DetailedPrivilege"].Controls[0] as TextBox;
            TextBox FPCount = filteringItem["FPCount"].Controls[0] as TextBox;
            TextBox IsPassword = filteringItem["IsPassword"].Controls[0] as TextBox;
            TextBox CardNumber = filteringItem["CardNumber"].Controls[0] as TextBox;

            DetailedPrivilege.Width = Unit.Pixel(55);
            FPCount.Width = Unit.Pixel(55);
            IsPassword.Width = Unit.Pixel(55);
            CardNumber.Width = Unit.Pixel(60);
        }

        if (e.Item is GridPagerItem)
        {
            RadComboBox pageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            // Key and value are the same, so each entry's text and value are one page size.
            Dictionary<string, string> dicItems = new Dictionary<string, string>
            {
                { "10", "10" },
                { "50", "50" },
                { "100", "100" },
                { "500", "500" },
                { "800", "800" },
            };

            pageSizeCombo.Items.Clear();

            foreach (KeyValuePair<string, string> pair in dicItems)
            {
                RadComboBoxItem comboBoxItem;
                comboBoxItem = new RadComboBoxItem()
                {
                    Text = pair.Key,
                    Value = pair.Value
                };
                // The combo items carry the owning table view's client id as an attribute.
                comboBoxItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                pageSizeCombo.Items.Add(comboBoxItem);
            }
            // The current PageSize must be one of the five listed sizes, because FindItemByValue
            // is used directly to mark the selection.
            pageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Fills the edit form from the edited row's DataKeyValues, not from a database query.
    /// </summary>
    protected void Grid_User_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if ((e.Item is GridEditFormItem) && (e.Item.IsInEditMode))
        {
            GridEditableItem editform = e.Item as GridEditableItem;
            string EmployeeCodeInDevice = "0";

            // ItemIndex is negative for a form that has no data row behind it. The code then stays
            // "0" and no field is filled.
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeCodeInDevice = editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeCodeInDevice"].ToString();
            }

            GridEditFormItem item = (GridEditFormItem)e.Item;
            if (EmployeeCodeInDevice != "0")
            {
                TextBox txt_Name = (TextBox)item.FindControl("txt_Name") as TextBox;
                DropDownList drp_Privilege = (DropDownList)item.FindControl("drp_Privilege") as DropDownList;
                TextBox password = (TextBox)item.FindControl("txt_Password") as TextBox;
                TextBox txt_CardNumber = (TextBox)item.FindControl("txt_CardNumber") as TextBox;
                TextBox txt_EmployeeCodeInDevice = (TextBox)item.FindControl("txt_EmployeeCodeInDevice") as TextBox;
                TextBox txt_EmployeeDeviceName = (TextBox)item.FindControl("txt_EmployeeDeviceName") as TextBox;
                Label lbl_SeriaNumber = (Label)item.FindControl("lbl_SeriaNumber") as Label;


                txt_Name.Text = editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeName"].ToString();              
                password.Text = editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["BioPassword"].ToString();
                txt_CardNumber.Text = editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CardNumber"].ToString();
                drp_Privilege.SelectedValue = editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["Privilege"].ToString();
                txt_EmployeeCodeInDevice.Text = editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeCodeInDevice"].ToString();
                txt_EmployeeDeviceName.Text = editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeDeviceName"].ToString();
                lbl_SeriaNumber.Text = editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SerialNumber"].ToString();
 

            }
        }
    }

    /// <summary>
    /// The update is cancelled on the grid side, and the edited values are only turned into a
    /// queued device command.
    /// </summary>
    protected void Grid_User_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if ((e.Item is Telerik.Web.UI.GridEditFormItem) && (e.Item.IsInEditMode))
        {
            // Cancelling stops the grid's own update handling, so the grid data is not changed by
            // the edit.
            e.Canceled = true;
            GridEditableItem editform = e.Item as GridEditableItem;
            string EmployeeCodeInDevice = "0";

            if (e.Item.ItemIndex >= 0)
            {
                EmployeeCodeInDevice = editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeCodeInDevice"].ToString();
            }

            GridEditFormItem item = (GridEditFormItem)e.Item;

            SaveDeviceCommandDetails(item, EmployeeCodeInDevice);
        }



    }

    /// <summary>
    /// Reads the edit form, works out the privilege and card values for the device, and saves one
    /// pending "DATA UPDATE USERINFO" command for the device named in the serial-number label.
    /// </summary>
    private void SaveDeviceCommandDetails(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        TextBox txt_Name = (TextBox)editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_Privilege = (DropDownList)editform.FindControl("drp_Privilege") as DropDownList;
        TextBox password = (TextBox)editform.FindControl("txt_Password") as TextBox;
        TextBox txt_CardNumber = (TextBox)editform.FindControl("txt_CardNumber") as TextBox;
        TextBox txt_EmployeeCodeInDevice = (TextBox)editform.FindControl("txt_EmployeeCodeInDevice") as TextBox;
        Label lbl_SeriaNumber = (Label)editform.FindControl("lbl_SeriaNumber") as Label;

        DeviceManagement objDeviceManagement = new DeviceManagement();
        Device objDevice = objDeviceManagement.GetDeviceDetailsbySerialNumber(lbl_SeriaNumber.Text.Trim());

        string Privilege = drp_Privilege.SelectedValue;
        // Any privilege option whose text contains "Admin" is replaced by the device's own
        // AdminId, so the admin code can differ from device to device.
        if (drp_Privilege.SelectedItem.Text.Contains("Admin"))
        {
            Privilege = objDevice.AdminId.ToString();
        }

        string CommandId = string.Empty;

        Hashtable htUserMaster = new Hashtable();

        // The two settings are read separately. Hex conversion defaults to on and the
        // IsConvertToHexZKLogic variant to off when the key is missing.
        bool IsConvertToHex = true;
        bool IsConvertToHexZKLogic = false;

        if (System.Configuration.ConfigurationManager.AppSettings["IsConvertToHex"] != null)
        {
            IsConvertToHex = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsConvertToHex"]);
        }

        if (System.Configuration.ConfigurationManager.AppSettings["IsConvertToHexZKLogic"] != null)
        {
            IsConvertToHexZKLogic = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsConvertToHexZKLogic"]);
        }

        string DeviceCommand = "";

        string CardNo = "";
        string HexCardNumber = "";


        if (txt_CardNumber.Text != "")
        {
            CardNo = txt_CardNumber.Text;
            HexCardNumber = CardNo;
            if (CardNo.Trim() != "")
            {
                if (IsConvertToHex)
                {
                    // A card number already written in brackets is taken as already converted and
                    // passed through unchanged.
                    if (!CardNo.Contains("[") && !CardNo.Contains("]"))
                    {
                        // Only all-digit numbers longer than six characters are converted. For
                        // example, "1234567" becomes "[87d6120000]", while "12345" or "AB123" is
                        // sent as typed.
                        if (!Regex.IsMatch(CardNo, "[a-zA-Z]") && CardNo.Length > 6)
                        {
                            ConvertToHex(Convert.ToInt64(CardNo), ref HexCardNumber);
                        }
                        else
                        {
                            HexCardNumber = CardNo;
                        }
                    }
                }

                if (CardNo.Trim() != "")
                {
                    // When this setting is on, it runs after the step above and replaces its
                    // result, starting again from the typed CardNo.
                    if (IsConvertToHexZKLogic)
                    {
                        // "X2" gives upper-case hex. The three two-digit pieces are swapped, so
                        // 1234567 gives 12D687, which becomes 87D612 and then [87D6120000]. The
                        // slicing reads exactly six hex digits.
                        HexCardNumber = Convert.ToInt32(CardNo).ToString("X2");
                        string Temp = HexCardNumber.Substring(0, 2);

                        string Temp1 = HexCardNumber.Substring(2, 2);
                        HexCardNumber = HexCardNumber.Substring(4, 2) + Temp1 + Temp + "0000";
                        HexCardNumber = "[" + HexCardNumber + "]";
                    }
                }
            }
        }

        // Tabs separate the command fields and line breaks separate commands. Removing them from
        // the typed values keeps each value inside its own field.
        string EmployeeID = StripCommandSeparators(txt_EmployeeCodeInDevice.Text);
        string EmployeeName = StripCommandSeparators(txt_Name.Text);
        HexCardNumber = StripCommandSeparators(HexCardNumber);

        // Passwd is added only when a password was typed. An empty box leaves the device password
        // out of the command.
        if (password.Text != "")
        {
            DeviceCommand = "DATA UPDATE USERINFO PIN=" + EmployeeID + "\tName=" + EmployeeName + "\tPri=" + Privilege + "\tPasswd=" + StripCommandSeparators(password.Text) + "\tCard=" + HexCardNumber;
        }
        else
        {
            DeviceCommand = "DATA UPDATE USERINFO PIN=" + EmployeeID + "\tName=" + EmployeeName + "\tPri=" + Privilege + "\tCard=" + HexCardNumber;
        }

        // All device commands on this page share this record shape. Status Pending and the fixed
        // placeholder execution date mark a command that has not run yet.
        htUserMaster.Add("Title", "Update User " + EmployeeCodeInDevice);
        htUserMaster.Add("DeviceCommand", DeviceCommand);
        htUserMaster.Add("SerialNumber", lbl_SeriaNumber.Text.Trim());
        htUserMaster.Add("Status", "Pending");
        htUserMaster.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        htUserMaster.Add("ExecutionDate", "1900-01-01");

        // The returned text is shown as the alert. A success icon appears only if that text
        // contains "Success".
        string results = objDeviceManagement.AddDeviceCommand(htUserMaster, CommandId);
        MessageBox(results);

    }

    /// <summary>
    /// Null comes back as null, and any other value comes back with every tab, carriage return and
    /// line feed removed.
    /// </summary>
    private string StripCommandSeparators(string value)
    {
        if (value == null)
        {
            return value;
        }
        return value.Replace("\t", "").Replace("\r", "").Replace("\n", "");
    }

    /// <summary>
    /// Writes the lower-case hex of strDec with its byte pairs in reverse order, pads it with '0'
    /// to ten characters and wraps it in brackets. For example, 1234567 is 12d687, reversed to
    /// 87d612, which gives [87d6120000].
    /// </summary>
    public void ConvertToHex(Int64 strDec, ref string strHex)
    {
        strHex = strDec.ToString("x");
        string str2 = "";
        char[] chArray = strHex.ToCharArray();
        // Walks from the end in steps of two and appends each pair in its original order. With an
        // odd digit count, the leading digit ends up alone at the end, so "abc" becomes "bca".
        for (int i = chArray.Length - 1; i > -1; i -= 2)
        {
            if ((i - 1) >= 0)
            {
                str2 = str2 + chArray[i - 1].ToString();
            }
            str2 = str2 + chArray[i].ToString();
        }
        // If there are more than ten characters, num2 is negative and no padding is added.
        int num2 = 10 - str2.Length;
        for (int j = 0; j < num2; j++)
        {
            str2 = str2 + "0";
        }
        strHex = "[" + str2 + "]";
    }

    /// <summary>
    /// The export shows every row without paging. Before exporting, it hides the selection and edit
    /// columns and keeps only the data.
    /// </summary>
    protected void Grid_Users_ItemCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == "ExportToExcel")
        {
            Grid_Users.MasterTableView.GetColumn("rowselect").Visible = false;
            Grid_Users.MasterTableView.GetColumn("EditColumn").Visible = false;
            Grid_Users.ExportSettings.IgnorePaging = true;
            Grid_Users.ExportSettings.ExportOnlyData = true;
            Grid_Users.ExportSettings.OpenInNewWindow = true;
            Grid_Users.MasterTableView.ExportToExcel();
        }
    }

    /// <summary>
    /// Both handlers pass UpdateUserTimeZone a zero-padded group string. Only its non-zero digits
    /// reach the command.
    /// </summary>
    protected void lnk_BlockUsers_OnClick(object sender, EventArgs e)
    {
        UpdateUserTimeZone("0000005000000000", "Block");
    }

    protected void lnk_UnBlockUsers_OnClick(object sender, EventArgs e)
    {
        UpdateUserTimeZone("0000000100000000", "Un Block");
    }

    /// <summary>
    /// Saves one pending Grp update for each selected grid row. Each command goes to the serial
    /// number shown in that row.
    /// </summary>
    private void UpdateUserTimeZone(string TZ, string BlockUnBlock)
    {
        string Title = "";
        string DeviceCommand = "";
        string SerialNumber = "";
        int ErowCount = 0;

        foreach (GridDataItem dataItem in Grid_Users.SelectedItems)
        {
            ErowCount++;

            SerialNumber = dataItem["SerialNumber"].Text;
            string EmployeeCode = dataItem["EmployeeCodeInDevice"].Text;
            Title = BlockUnBlock + " User " + EmployeeCode;
            // Every '0' and any "TZ=" are removed from TZ, so "0000003000000000" would be sent as
            // "Grp=3".
            DeviceCommand = "DATA UPDATE USERINFO PIN=" + dataItem["EmployeeCodeInDevice"].Text + "\tGrp=" + TZ.Replace("0", "").Replace("TZ=", "").Trim();

            Hashtable htUserMaster = new Hashtable();
            htUserMaster.Add("Title", Title);
            htUserMaster.Add("DeviceCommand", DeviceCommand);
            htUserMaster.Add("SerialNumber", SerialNumber);
            htUserMaster.Add("Status", "Pending");
            htUserMaster.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htUserMaster.Add("ExecutionDate", "1900-01-01");

            DeviceManagement objDeviceManagement = new DeviceManagement();
            objDeviceManagement.AddDeviceCommand(htUserMaster, "");
        }

        // The count is checked only after the loop, but with no selected rows the loop saves
        // nothing. The user then sees the selection prompt instead of the success message.
        if (ErowCount == 0)
        {
            MessageBox("Please select atleast one Employee.");
            return;
        }

        MessageBox("Command has been submitted to Device Successfully.");
    }

    /// <summary>
    /// Deletes act on the rows ticked in the grid, not on the row whose delete button raised the
    /// event.
    /// </summary>
    protected void Grid_User_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling keeps the grid from removing the row itself. The row stays until the device
        // data changes.
        e.Canceled = true;

        string EmpCode = string.Empty;
        string SerialNumber = string.Empty;

        foreach (GridDataItem dataItem in Grid_Users.SelectedItems)
        {
            EmpCode = dataItem["EmployeeCodeInDevice"].Text;
            SerialNumber = dataItem["SerialNumber"].Text;

            string CommandId = string.Empty;

            Hashtable htUserMaster = new Hashtable();

            // One "DELETE USERINFO" command is saved for each selected row's PIN and serial
            // number. AddDeviceCommand's result is not shown here.
            string DeviceCommand = "Data DELETE USERINFO PIN=" + EmpCode;

            htUserMaster.Add("Title", "DELETE USER PIN=" + EmpCode);
            htUserMaster.Add("DeviceCommand", DeviceCommand);
            htUserMaster.Add("SerialNumber", SerialNumber);
            htUserMaster.Add("Status", "Pending");
            htUserMaster.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htUserMaster.Add("ExecutionDate", "1900-01-01");

            DeviceManagement objDeviceManagement = new DeviceManagement();
            string results = objDeviceManagement.AddDeviceCommand(htUserMaster, CommandId);
        }

        // This message is shown once, after the loop, whatever number of rows were selected.
        MessageBox("Command has been submitted to Device Successfully.");
    }

    /// <summary>
    /// The icon is chosen from the message text. For example, "Command has been submitted to Device
    /// Successfully." contains "Success" and gets the success image, while any other text gets the
    /// plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Device User", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Device User", "", "Images//success.png");
        }
    }

}
