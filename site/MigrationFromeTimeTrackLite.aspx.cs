/// <summary>
/// Copies time-attendance data from a source database, described by the form's controls, into the
/// target database whose connection settings are read from a settings file in the application's
/// base directory. The import button opens both OleDb connections and then runs up to four
/// checkbox-guarded stages in a fixed order: employees with their companies, departments and
/// categories; device logs with their devices; out-door special entries; and leave entries with
/// their leave types. Lookup rows are matched in the target by short name or code and created when
/// they are absent, and the target's own keys then replace the source keys on the copied rows. The
/// special-entry and leave stages find employees in the target by EmployeeCode, so they depend on
/// those employees already being there, whether from this run or an earlier one. Progress is
/// reported through one shared RadProgressContext, and results are shown as RadWindowManager
/// alerts.
/// </summary>
public class MigrationFromeTimeTrackLite : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    /// <summary>
    /// Its text is compared with "SQL Server" and "Oracle" in ConnectToDB; any other value falls
    /// through to the Oracle-style connection string with every part empty.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList drp_DatabaseType;
    /// <summary>
    /// Its text is matched against "Windows Authentication" and "SQL Server Authentication" when
    /// the source is SQL Server.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList drp_AuthenTication;
    protected System.Web.UI.WebControls.TextBox txt_DatabaseServer;
    protected System.Web.UI.WebControls.TextBox txt_DatabaseName;
    protected System.Web.UI.WebControls.TextBox txt_SQLUser;
    protected System.Web.UI.WebControls.TextBox txt_SQLPass;
    protected System.Web.UI.WebControls.TextBox txt_ServiceName;
    /// <summary>
    /// Each of these four checkboxes enables one stage of the import, and the stages run in the
    /// order the checkboxes are declared.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox chk_Employee;
    protected System.Web.UI.WebControls.CheckBox chk_DeviceLogs;
    protected System.Web.UI.WebControls.CheckBox chk_OutDoorEntries;
    protected System.Web.UI.WebControls.CheckBox chk_EmployeeLeaveEntries;
    protected Telerik.Web.UI.RadButton btn_TestConnection;
    protected Telerik.Web.UI.RadButton btn_Import;
    protected Telerik.Web.UI.RadButton btn_Close;
    protected Telerik.Web.UI.RadWindow MigrationdDialog;
    protected Telerik.Web.UI.RadProgressManager RadProgressManager1;
    protected Telerik.Web.UI.RadProgressArea RadProgressArea1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl RadProgess;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// The progress context is taken once, when the page object is created, and every import stage
    /// writes its secondary percent, status text and estimate to it; the primary bar is simply
    /// pinned at 1 of 1.
    /// </summary>
    private Telerik.Web.UI.RadProgressContext progress = Telerik.Web.UI.RadProgressContext.Current;

    /// <summary>
    /// Casts the request's profile object to the typed profile class; a different runtime type
    /// makes the cast throw.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Casts the request's application instance to the typed global application class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, System.EventArgs e) {
    }

    /// <summary>
    /// Opens a source connection only to prove that the form's settings work; the connection that
    /// ConnectToDB returns is not used afterwards.
    /// </summary>
    protected void btn_TestConnection_OnClick(object sender, System.EventArgs e) {
        try {
            this.ConnectToDB();
            // The "Failure" argument is overridden here, because MessageBox switches to the
            // success icon whenever the text contains the lowercase word "success", as
            // "successfully" does.
            this.MessageBox("Connection established successfully.", "Failure");
        } catch (System.Exception ex) {
            this.MessageBox(ex.Message, "Failure");
        }
    }

    protected void btn_Import_OnClick(object sender, System.EventArgs e) {
        object obj = Session["objSystemUser"];
        // Exceptions from the import, such as a failed connection or a lookup outside a try block,
        // are not caught here and propagate out of the click handler, so OperationComplete is then
        // never set.
        this.ImportFromEtimeTrackLite();
        // Marks the progress operation finished only after every selected stage has returned.
        this.progress.OperationComplete = true;
    }

    /// <summary>
    /// OleDb binds parameters by position rather than by name, so every "?" placeholder name is
    /// identical and the order of the values must match the order of the placeholders in
    /// commandText.
    /// </summary>
    private System.Data.OleDb.OleDbCommand CreateCommand(string commandText, System.Data.OleDb.OleDbConnection connection, params object[] values) {
        System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(commandText, connection);
        foreach (object value in values) {
            // Every value is sent as a string, and null becomes "". A database null read from a
            // DataRow also becomes "" through ToString. For example, an int isMaxOT of 1 is bound
            // as "1", and the target provider has to convert it.
            command.Parameters.AddWithValue("?", (value == null ? "" : value.ToString()));
        }
        return command;
    }

    /// <summary>
    /// Reads the whole of each source table into memory with data adapters, then writes row by row
    /// through parameterized commands on the target connection. A failing row is usually caught,
    /// and its message is appended to the StringBuilder for its stage, so one bad row does not stop
    /// the rest.
    /// </summary>
    private void ImportFromEtimeTrackLite() {
        // The "as" cast yields null when the session holds no user or holds another type; the
        // special-entry and leave stages then throw on LoginName, and the error is caught per
        // entry.
        ralroNor.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;
        // Both connections are opened before any checkbox is looked at, so a bad source or target
        // setting fails the import even when no stage is selected.
        System.Data.OleDb.OleDbConnection conn = this.ConnectToDB();
        System.Data.DataTable dtEmployee = new System.Data.DataTable();
        System.Data.DataTable dtCompanies = new System.Data.DataTable();
        System.Data.DataTable dtCategories = new System.Data.DataTable();
        System.Data.DataTable dtDepartments = new System.Data.DataTable();
        System.Data.DataTable dtLogs = new System.Data.DataTable();
        System.Data.DataTable dtDevices = new System.Data.DataTable();
        System.Data.DataTable dtSpecialEntries = new System.Data.DataTable();
        System.Data.DataTable dtLeaveTypes = new System.Data.DataTable();
        System.Data.DataTable dtLeaveEntries = new System.Data.DataTable();
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        System.Text.StringBuilder stringBuilderLog = new System.Text.StringBuilder();
        System.Text.StringBuilder stringBuilderSpec = new System.Text.StringBuilder();
        System.Text.StringBuilder stringBuilderLeave = new System.Text.StringBuilder();
        System.Data.OleDb.OleDbDataReader dr;
        // These counters are shared by all four stages; rec is reset to zero at the start of every
        // stage after the first.
        int progressPercent = 0;
        // rec is a double so that rec divided by the row count is a floating division rather than
        // an integer division that would stay 0 until the last row.
        double rec = 0;
        int maxPercent = 100;
        System.Data.OleDb.OleDbConnection conn_PelvalioDB = this.ConnectToPelvalioDB();
        // The employee stage resolves each employee's company, department and category against the
        // target, creating any that are missing, and inserts the employee only when its
        // EmployeeCode is not already there.
        if (this.chk_Employee.Checked) {
            // These fills are outside any try block, so a missing source table ends the whole
            // import.
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from Employees", conn)) {
                da.Fill(dtEmployee);
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from Companies", conn)) {
                da.Fill(dtCompanies);
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from Categories", conn)) {
                da.Fill(dtCategories);
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from Departments", conn)) {
                da.Fill(dtDepartments);
            }
            this.progress.PrimaryTotal = 1;
            this.progress.PrimaryValue = 1;
            this.progress.PrimaryPercent = 100;
            // Each employee is handled inside its own try block, so a failed lookup or conversion
            // skips only that employee and records its EmployeeCode together with the error.
            foreach (System.Data.DataRow dritem in dtEmployee.Rows) {
                try {
                    // These ids stay "0" only when a newly inserted lookup row cannot be read
                    // back, and in that case "0" is what the employee row stores.
                    string companyId = "0";
                    string categoryId = "0";
                    string departmentId = "0";
                    // Finds the employee's source company by its source id. First throws when
                    // there is no match, and an empty CompanyId gives an invalid filter
                    // expression; either way the per-employee catch handles it.
                    System.Data.DataRow drCompany = System.Linq.Enumerable.First<System.Data.DataRow>(dtCompanies.Select(("CompanyId=" 
                                    + dritem["CompanyId"].ToString())));
                    // The target is searched by short name, not by id, because source and target
                    // keys are unrelated; running the import again reuses a company that already
                    // exists instead of adding a duplicate.
                    using (System.Data.OleDb.OleDbCommand cmdCompany = this.CreateCommand("Select * from Companies where CompanySName=?", conn_PelvalioDB, drCompany["CompanySName"].ToString())) {
                        dr = cmdCompany.ExecuteReader();
                    }
                    // HasRows decides between reusing the first matching target row and inserting
                    // a new one.
                    if (dr.HasRows) {
                        dr.Read();
                        companyId = dr["CompanyId"].ToString();
                    } else {
                        // The insert does not return the new key, so the row is read back by the
                        // same short name right after it is written, in order to obtain the
                        // generated CompanyId.
                        string insertComp = "insert into Companies(CompanyFName,CompanySName,CompanyAddress,CompanyIsVisible,CompanyeMail,CompanyWebsite,RecordStatus) values(?,?,?,?,?,?,?)";
                        using (System.Data.OleDb.OleDbCommand cmdInsert = this.CreateCommand(insertComp, conn_PelvalioDB,
                                    drCompany["CompanyFName"].ToString(),
                                    drCompany["CompanySName"].ToString(),
                                    drCompany["CompanyAddress"].ToString(),
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCompany["CompanyIsVisible"])),
                                    drCompany["CompanyeMail"].ToString(),
                                    drCompany["CompanyWebsite"].ToString(),
                                    drCompany["RecordStatus"].ToString())) {
                            cmdInsert.ExecuteNonQuery();
                        }
                        using (System.Data.OleDb.OleDbCommand cmdComp = this.CreateCommand("Select * from Companies where CompanySName=?", conn_PelvalioDB, drCompany["CompanySName"].ToString())) {
                            dr = cmdComp.ExecuteReader();
                        }
                        if (dr.Read()) {
                            companyId = dr["CompanyId"].ToString();
                        }
                    }
                    // The reader has to be closed before the next command is run on the same
                    // connection, whichever branch filled it.
                    dr.Close();
                    // Department resolution follows the same steps as company resolution: match by
                    // source id, look up the target by short name, insert and read back when the
                    // department is missing.
                    System.Data.DataRow drDepartment = System.Linq.Enumerable.First<System.Data.DataRow>(dtDepartments.Select(("DepartmentId=" 
                                    + dritem["DepartmentId"].ToString())));
                    using (System.Data.OleDb.OleDbCommand cmdDept = this.CreateCommand("Select * from Departments where DepartmentSName=?", conn_PelvalioDB, drDepartment["DepartmentSName"].ToString())) {
                        dr = cmdDept.ExecuteReader();
                    }
                    if (dr.HasRows) {
                        dr.Read();
                        departmentId = dr["DepartmentId"].ToString();
                    } else {
                        string insertComp = "insert into Departments(DepartmentFName,DepartmentSName,Description,RecordStatus) values(?,?,?,?)";
                        using (System.Data.OleDb.OleDbCommand cmdInsert = this.CreateCommand(insertComp, conn_PelvalioDB,
                                    drDepartment["DepartmentFName"].ToString(),
                                    drDepartment["DepartmentSName"].ToString(),
                                    drDepartment["Description"].ToString(),
                                    drDepartment["RecordStatus"].ToString())) {
                            cmdInsert.ExecuteNonQuery();
                        }
                        using (System.Data.OleDb.OleDbCommand cmdComp = this.CreateCommand("Select * from Departments where DepartmentSName=?", conn_PelvalioDB, drDepartment["DepartmentSName"].ToString())) {
                            dr = cmdComp.ExecuteReader();
                        }
                        if (dr.Read()) {
                            departmentId = dr["DepartmentId"].ToString();
                        }
                    }
                    dr.Close();
                    // Category resolution uses the same lookup and read-back steps, but a new
                    // target category needs many more converted settings.
                    System.Data.DataRow drCategory = System.Linq.Enumerable.First<System.Data.DataRow>(dtCategories.Select(("CategoryId=" 
                                    + dritem["CategoryId"].ToString())));
                    using (System.Data.OleDb.OleDbCommand cmdComp = this.CreateCommand("Select * from Categories where CategorySName=?", conn_PelvalioDB, drCategory["CategorySName"].ToString())) {
                        dr = cmdComp.ExecuteReader();
                    }
                    if (dr.HasRows) {
                        dr.Read();
                        categoryId = dr["CategoryId"].ToString();
                    } else {
                        // IsMaxOT is derived from MaxOT: a value of 120 gives 1, and 0 gives 0. A
                        // null MaxOT makes Convert.ToInt32 throw, and the error is caught for that
                        // employee.
                        int isMaxOT = 0;
                        if ((System.Convert.ToInt32(drCategory["MaxOT"]) > 0))
                            isMaxOT = 1;
                        string firstWO = "Sunday";
                        string SecondWO = "Saturday";
                        if ((drCategory["WeeklyOff1"] == (object)"0")) {
                            firstWO = "Sunday";
                        } else if ((drCategory["WeeklyOff1"] == (object)"1")) {
                            firstWO = "Monday";
                        } else if ((drCategory["WeeklyOff1"] == (object)"2")) {
                            firstWO = "Tuesday";
                        } else if ((drCategory["WeeklyOff1"] == (object)"3")) {
                            firstWO = "Wednesday";
                        } else if ((drCategory["WeeklyOff1"] == (object)"4")) {
                            firstWO = "Thursday";
                        } else if ((drCategory["WeeklyOff1"] == (object)"5")) {
                            firstWO = "Friday";
                        } else if ((drCategory["WeeklyOff1"] == (object)"6")) {
                            firstWO = "Saturday";
                        }
                        if ((drCategory["WeeklyOff2"] == (object)"0")) {
                            SecondWO = "Sunday";
                        } else if ((drCategory["WeeklyOff2"] == (object)"1")) {
                            SecondWO = "Monday";
                        } else if ((drCategory["WeeklyOff2"] == (object)"2")) {
                            SecondWO = "Tuesday";
                        } else if ((drCategory["WeeklyOff2"] == (object)"3")) {
                            SecondWO = "Wednesday";
                        } else if ((drCategory["WeeklyOff2"] == (object)"4")) {
                            SecondWO = "Thursday";
                        } else if ((drCategory["WeeklyOff2"] == (object)"5")) {
                            SecondWO = "Friday";
                        } else if ((drCategory["WeeklyOff2"] == (object)"6")) {
                            SecondWO = "Saturday";
                        }
                        // The column list maps source category settings onto target columns with
                        // different names.
                        string insertCat = "Insert into Categories(CategoryName,CategorySName,OTFormula,MinOT,IsMaxOT,MaxOT,IsConsiderFirstAndLastPunch,GraceTimeForLateComing,GracetimeForEarlyGoing,IsNeglectLastInPunch,IsWeeklyOff1,WeeklyOff1Day,IsWeeklyOff2,WeeklyOff2Day,WeeklyOff2days,IsConsiderEarlyComingPunch,IsConsiderLateGoingPunch,IsCHalfForLessD,CHalfForLessDMins,IsCAbsentDisLessThan,CAbsentDisLessThanMins,IsDeductBreakHourFromD,CHalfForLessDMins_P,IsCAbsentDisLessThan_P,CAbsentDisLessThanMins_P,IsPrefixMarkWOAndHAbsent,IsSuffixMarkWOAndHAbsent,IsBothMarkWOAndHAbsent,IsMark,AbsentType,LateDay,IsMarkHalfDay_LateBy,MarkHalfDay_LateByMins,IsMarkHalfDay_EarlyGoing,MarkHalfDay_EarlyGoing,RecordStatus)values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                        // Values are bound by position, so each entry below has to stay aligned
                        // with its column in insertCat. Boolean source flags become 1 or 0, and
                        // empty text in grace and half-day minutes is replaced by "0"; for
                        // example, a null HalfDayLateByMins reads as "" and is bound as "0".
                        using (System.Data.OleDb.OleDbCommand cmdInsert = this.CreateCommand(insertCat, conn_PelvalioDB,
                                    drCategory["CategoryFName"],
                                    drCategory["CategorySName"],
                                    drCategory["OTFormula"],
                                    drCategory["MinOT"],
                                    isMaxOT,
                                    drCategory["MaxOT"],
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["ConsiderFirstLastPunch"])),
                                    drCategory["GraceTime"],
                                    (drCategory["EarlyGoingGraceTime"].ToString() == "" ? "0" : drCategory["EarlyGoingGraceTime"].ToString()),
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["ForMissedPunch"])),
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["SundayWeeklyOff"])),
                                    firstWO,
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["SaturdayWeeklyOff"])),
                                    SecondWO,
                                    drCategory["WhichSaturday"],
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["ConsiderEarlyPunch"])),
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["ConsiderLatePunch"])),
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["CalculateHalfDay"])),
                                    drCategory["HalfDayMins"],
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["CalculateAbsentDay"])),
                                    drCategory["AbsentDayMins"],
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["PCalculateHalfDay"])),
                                    drCategory["PHalfDayMins"],
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["PCalculateAbsentDay"])),
                                    drCategory["PAbsentDayMins"],
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["MarkWOandHAsPreDayAbsent"])),
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["MarkWOandHAsAbsent"])),
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["MarkWOandHAsBothDayAbsent"])),
                                    "0",
                                    (drCategory["AbsentDayType"].ToString() == "" ? "Half Day" : drCategory["AbsentDayType"]),
                                    (drCategory["ContiousLateDay"].ToString() == "" ? "0" : drCategory["ContiousLateDay"]),
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["MarkHalfDayForLate"])),
                                    (drCategory["HalfDayLateByMins"].ToString() == "" ? "0" : drCategory["HalfDayLateByMins"].ToString()),
                                    System.Convert.ToInt32(System.Convert.ToBoolean(drCategory["MarkHalfdayForEarlyGoing"])),
                                    (drCategory["HalfDayEarlyGoingMins"].ToString() == "" ? "0" : drCategory["HalfDayEarlyGoingMins"].ToString()),
                                    drCategory["RecordStatus"])) {
                            cmdInsert.ExecuteNonQuery();
                        }
                        // The newly inserted category is read back by short name to obtain the
                        // CategoryId that the target generated.
                        using (System.Data.OleDb.OleDbCommand cmdComp = this.CreateCommand("Select * from Categories where CategorySName=?", conn_PelvalioDB, drCategory["CategorySName"].ToString())) {
                            dr = cmdComp.ExecuteReader();
                        }
                        if (dr.Read()) {
                            categoryId = dr["CategoryId"].ToString();
                        }
                    }
                    dr.Close();
                    // An employee whose EmployeeCode already exists in the target is left as it
                    // is, neither inserted again nor updated.
                    using (System.Data.OleDb.OleDbCommand cmdComp = this.CreateCommand("Select * from Employees where EmployeeCode=?", conn_PelvalioDB, dritem["EmployeeCode"].ToString())) {
                        dr = cmdComp.ExecuteReader();
                    }
                    if (!dr.HasRows) {
                        // The source employee's columns are copied by position, apart from
                        // CompanyId, DepartmentId and CategoryId, which take the target ids
                        // resolved above, LoginPassword, which is left empty, and ShiftType, which
                        // is fixed to "Single Shift in a Day".
                        string insert = "insert into Employees(EmployeeName,EmployeeCode,StringCode,NumericCode,Gender,CompanyId,DepartmentId,Designation,CategoryId,DOJ,DOC,DOR,EmployeeCodeInDevice,EmployeeRFIDNumber,EmployementType,Status,EmployeeDevicePassword,EmployeeDeviceGroup,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,Remarks,RecordStatus,Location,BLOODGROUP,WorkPlace,ExtensionNo,LoginName,LoginPassword,Grade,Team,IsRecieveNotification,LastModifiedBy,ShiftType) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                        // An exception from this insert is swallowed, so it is not added to
                        // stringBuilder, and the employee still counts toward progress.
                        try {
                            using (System.Data.OleDb.OleDbCommand cmdInsert = this.CreateCommand(insert, conn_PelvalioDB,
                                        dritem["EmployeeName"],
                                        dritem["EmployeeCode"],
                                        dritem["StringCode"],
                                        dritem["NumericCode"],
                                        dritem["Gender"],
                                        companyId,
                                        departmentId,
                                        dritem["Designation"],
                                        categoryId,
                                        dritem["DOJ"],
                                        dritem["DOC"],
                                        dritem["DOR"],
                                        dritem["EmployeeCodeInDevice"],
                                        dritem["EmployeeRFIDNumber"],
                                        dritem["EmployementType"],
                                        dritem["Status"],
                                        dritem["EmployeeDevicePassword"],
                                        dritem["EmployeeDeviceGroup"],
                                        dritem["FatherName"],
                                        dritem["MotherName"],
                                        dritem["ResidentialAddress"],
                                        dritem["PermanentAddress"],
                                        dritem["ContactNo"],
                                        dritem["Email"],
                                        dritem["DOB"],
                                        dritem["PlaceOfBirth"],
                                        dritem["Nomenee1"],
                                        dritem["Nomenee2"],
                                        dritem["Remarks"],
                                        dritem["RecordStatus"],
                                        dritem["Location"],
                                        dritem["BLOODGROUP"],
                                        dritem["WorkPlace"],
                                        dritem["ExtensionNo"],
                                        dritem["LoginName"],
                                        "",
                                        dritem["Grade"],
                                        dritem["Team"],
                                        (dritem["IsRecieveNotification"].ToString() == "" ? "0" : System.Convert.ToInt32(System.Convert.ToBoolean(dritem["IsRecieveNotification"])).ToString()),
                                        dritem["LastModifiedBy"],
                                        "Single Shift in a Day")) {
                                cmdInsert.ExecuteNonQuery();
                            }
                        } catch (System.Exception) {
                        }
                    }
                    dr.Close();
                    // Progress counts every processed employee, whether it was inserted or
                    // skipped. For example, after 3 of 8 rows, 3 / 8 * 100 = 37.5, which truncates
                    // to 37.
                    rec = (rec + 1);
                    progressPercent = ((int)(((rec / dtEmployee.Rows.Count) 
                                * 100)));
                    this.progress.SecondaryPercent = progressPercent;
                    this.progress.CurrentOperationText = ("Migrating… Employees, Companies, Categories and Department-" 
                                + (progressPercent + " %"));
                    // The estimate is the remaining percent times 100; at 37 percent it is (100 -
                    // 37) * 100 = 6300.
                    this.progress.TimeEstimated = ((maxPercent - progressPercent) 
                                * 100);
                } catch (System.Exception ex) {
                    // Collects one line per failed employee, made of the EmployeeCode followed by
                    // the exception message.
                    stringBuilder.AppendLine((("EmployeeCode-" 
                                    + (dritem["EmployeeCode"] + ",Error-")) 
                                    + ex.Message));
                }
            }
            // Runs once after the loop and affects every target employee whose Status is
            // 'Working', not only the employees copied by this run.
            string UpdateDevice = "update Employees set DOR=\'3000-01-01 00:00\' where Status=\'Working\'";
            using (System.Data.OleDb.OleDbCommand cmdupdateDevice = new System.Data.OleDb.OleDbCommand(UpdateDevice, conn_PelvalioDB)) {
                cmdupdateDevice.ExecuteNonQuery();
            }
        }
        // The device-log stage gathers source logs from the base table and from the monthly
        // tables, maps each source device onto a target device by short name, and copies the logs
        // with the new DeviceId.
        if (this.chk_DeviceLogs.Checked) {
            maxPercent = 100;
            this.progress.PrimaryTotal = 1;
            this.progress.PrimaryValue = 1;
            this.progress.PrimaryPercent = 100;
            rec = 0;
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from DeviceLogs", conn)) {
                da.Fill(dtLogs);
            }
            // Monthly tables are probed from January 2010 up to three months past the current
            // date; each month gets a fresh DataTable.
            System.DateTime startDate = System.Convert.ToDateTime("2010-01-01");
            System.DateTime endDate = System.DateTime.Now.AddMonths(3);
            for (; (startDate <= endDate); startDate = startDate.AddMonths(1)) {
                // The month is not zero-padded, so March 2015 gives "DeviceLogs_3_2015".
                string tbName = ((("DeviceLogs_" 
                                + startDate.Month) 
                                + "_") 
                                + startDate.Year);
                System.Data.DataTable dt = new System.Data.DataTable();
                try {
                    // Any month whose table does not exist makes Fill throw, and the empty catch
                    // below skips that month without any message.
                    using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(("Select * from " + tbName), conn)) {
                        da.Fill(dt);
                    }
                    // No primary key is set on dtLogs, so Merge appends the month's rows to it.
                    dtLogs.Merge(dt);
                } catch (System.Exception) {
                }
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from Devices", conn)) {
                da.Fill(dtDevices);
            }
            // Only logs whose DeviceId matches a row in the source Devices table are copied; logs
            // pointing at any other device id are left behind.
            foreach (System.Data.DataRow drdevice in dtDevices.Rows) {
                try {
                    string oldDeviceid = "0";
                    oldDeviceid = drdevice["DeviceId"].ToString();
                    string newDeviceId = "0";
                    if ((drdevice != null)) {
                        // A source device is matched to a target device by short name; when there
                        // is no match it is inserted and then read back to obtain its generated
                        // DeviceId.
                        using (System.Data.OleDb.OleDbCommand cmdComp = this.CreateCommand("Select * from Devices where DeviceSName=?", conn_PelvalioDB, drdevice["DeviceSName"].ToString())) {
                            dr = cmdComp.ExecuteReader();
                        }
                        if (dr.HasRows) {
                            dr.Read();
                            newDeviceId = dr["DeviceId"].ToString();
                        } else {
                            string insertComp = "insert into Devices(DeviceFName,DeviceSName,DeviceDirection,SerialNumber,ConnectionType,IpAddress,LastLogDownloadDate) values(?,?,?,?,?,?,?)";
                            using (System.Data.OleDb.OleDbCommand cmdInsert = this.CreateCommand(insertComp, conn_PelvalioDB,
                                        drdevice["DeviceFName"].ToString(),
                                        drdevice["DeviceSName"].ToString(),
                                        (drdevice["DeviceDirection"].ToString() == "altinout" ? "Alternate In\\Out Device" : drdevice["DeviceDirection"].ToString()),
                                        drdevice["SerialNumber"].ToString(),
                                        drdevice["ConnectionType"].ToString(),
                                        drdevice["IpAddress"].ToString(),
                                        drdevice["LastLogDownloadDate"].ToString())) {
                                cmdInsert.ExecuteNonQuery();
                            }
                            using (System.Data.OleDb.OleDbCommand cmdComp = this.CreateCommand("Select * from Devices where DeviceSName=?", conn_PelvalioDB, drdevice["DeviceSName"].ToString())) {
                                dr = cmdComp.ExecuteReader();
                            }
                            if (dr.Read()) {
                                newDeviceId = dr["DeviceId"].ToString();
                            }
                        }
                        dr.Close();
                        // Selects this device's logs by the old source id so that they can be
                        // written again under newDeviceId.
                        System.Data.DataRow[] rows = dtLogs.Select(("DeviceId=" 
                                        + (oldDeviceid + "")));
                        foreach (System.Data.DataRow drlog in rows) {
                            try {
                                // Each log insert has its own try block, so one failed row is
                                // recorded in stringBuilderLog and the remaining rows of the
                                // device continue.
                                string insert = "Insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection,AlternateAttDirection,StatusCode,WorkCode) values(?,?,?,?,?,?,?,?,?)";
                                using (System.Data.OleDb.OleDbCommand cmdInsert = this.CreateCommand(insert, conn_PelvalioDB,
                                            drlog["DownloadDate"].ToString(),
                                            newDeviceId,
                                            drlog["UserId"].ToString(),
                                            drlog["LogDate"].ToString(),
                                            drlog["Direction"].ToString(),
                                            drlog["AttDirection"].ToString(),
                                            drlog["AttDirection"].ToString(),
                                            drlog["WorkCode"].ToString(),
                                            drlog["WorkCode"].ToString())) {
                                    cmdInsert.ExecuteNonQuery();
                                }
                            } catch (System.Exception ex) {
                                stringBuilderLog.AppendLine(("Error-" + ex.Message));
                            }
                            // Progress counts over all gathered logs, so it reaches 100 percent
                            // only when every log belongs to a listed device.
                            rec = (rec + 1);
                            progressPercent = ((int)(((rec / dtLogs.Rows.Count) 
                                        * 100)));
                            this.progress.SecondaryPercent = progressPercent;
                            this.progress.CurrentOperationText = ("Migrating… DeviceLogs - " 
                                        + (progressPercent + " %"));
                            this.progress.TimeEstimated = ((maxPercent - progressPercent) 
                                        * 100);
                        }
                        dr.Close();
                    }
                } catch (System.Exception ex) {
                    // When a device fails as a whole, its log rows are not counted; only a single
                    // step is added before the error is recorded.
                    rec = (rec + 1);
                    progressPercent = ((int)(((rec / dtLogs.Rows.Count) 
                                * 100)));
                    this.progress.SecondaryPercent = progressPercent;
                    this.progress.CurrentOperationText = ("Migrating… DeviceLogs - " 
                                + (progressPercent + " %"));
                    this.progress.TimeEstimated = ((maxPercent - progressPercent) 
                                * 100);
                    stringBuilderLog.AppendLine(("Error-" + ex.Message));
                }
            }
            // Runs only after every device's logs have been inserted into the target DeviceLogs
            // table.
            ralroNor.Data_Access_Layler.MigrationManagement objdm = new ralroNor.Data_Access_Layler.MigrationManagement();
            objdm.TransferLogstoMonthWiseTable();
        }
        // The special-entry stage translates employee ids through EmployeeCode and splits each
        // entry's date range into single-day entries.
        if (this.chk_OutDoorEntries.Checked) {
            maxPercent = 100;
            this.progress.PrimaryTotal = 1;
            this.progress.PrimaryValue = 1;
            this.progress.PrimaryPercent = 100;
            rec = 0;
            System.Data.DataTable dtoldEmp = new System.Data.DataTable();
            System.Data.DataTable dtnewEmp = new System.Data.DataTable();
            // All three tables are loaded in full up front, so each entry is resolved in memory
            // without further database queries.
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from SpecialEntries", conn)) {
                da.Fill(dtSpecialEntries);
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from Employees", conn)) {
                da.Fill(dtoldEmp);
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from Employees", conn_PelvalioDB)) {
                da.Fill(dtnewEmp);
            }
            foreach (System.Data.DataRow drspec in dtSpecialEntries.Rows) {
                try {
                    // Maps the source EmployeeId to an EmployeeCode. When there is no match, [0]
                    // throws, and the entry is recorded as an error and skipped.
                    string strCode = dtoldEmp.Select(("EmployeeId=" 
                                    + (drspec["EmployeeId"].ToString() + "")))[0]["EmployeeCode"].ToString();
                    // The code is quoted inside the filter text, so a code containing a single
                    // quote breaks the expression and throws; an employee that is missing from the
                    // target throws at [0] in the same way.
                    string empId = dtnewEmp.Select(("EmployeeCode=\'" 
                                    + (strCode + "\'")))[0]["EmployeeId"].ToString();
                    string Duration = drspec["Duration"].ToString();
                    // A null date or IsApproved value makes these conversions throw, and the entry
                    // lands in the catch below.
                    System.DateTime FromDate = System.Convert.ToDateTime(drspec["FromDate"]);
                    System.DateTime ToDate = System.Convert.ToDateTime(drspec["ToDate"]);
                    string strBeginTime = drspec["BeginTime"].ToString();
                    string strEndTime = drspec["EndTime"].ToString();
                    bool isApproved = System.Convert.ToBoolean(drspec["IsApproved"]);
                    string ApprovedBy = drspec["ApprovedBy"].ToString();
                    string strRemarks = drspec["Remarks"].ToString();
                    drspec["LastModifiedBy"].ToString();
                    // The loop includes both ends of the range, so a three-day range produces
                    // three calls; when FromDate is later than ToDate, nothing is written.
                    for (; (FromDate <= ToDate); FromDate = FromDate.AddDays(1)) {
                        // A new table is built for each day, with SpecialEntryDate and ToDate both
                        // set to that day, so every stored entry covers exactly one date.
                        System.Collections.Hashtable htable = new System.Collections.Hashtable();
                        htable.Add("EmployeeId", empId);
                        htable.Add("Duration", Duration);
                        htable.Add("SpecialEntryDate", FromDate.ToString("yyyy-MM-dd"));
                        htable.Add("ToDate", FromDate.ToString("yyyy-MM-dd"));
                        htable.Add("BeginTime", strBeginTime);
                        htable.Add("EndTime", strEndTime);
                        htable.Add("IsApproved", System.Convert.ToInt32(isApproved));
                        htable.Add("ApprovedBy", ApprovedBy);
                        htable.Add("Remarks", strRemarks);
                        // LastModifiedBy takes the logged-in user rather than the source row's
                        // value.
                        htable.Add("LastModifiedBy", objSystemUser.LoginName);
                        ralroNor.Data_Access_Layler.EmployeeSpecialEntryManagement objdl = new ralroNor.Data_Access_Layler.EmployeeSpecialEntryManagement();
                        objdl.AssignEmployeeSpecialEntry(htable, "");
                    }
                } catch (System.Exception ex) {
                    stringBuilderSpec.AppendLine(("Error-" + ex.Message));
                }
                // Progress advances once per source entry, not once per generated day, and it
                // advances whether the entry succeeded or failed.
                rec = (rec + 1);
                progressPercent = ((int)(((rec / dtSpecialEntries.Rows.Count) 
                            * 100)));
                this.progress.SecondaryPercent = progressPercent;
                this.progress.CurrentOperationText = ("Migrating… OutDoor entries - " 
                            + (progressPercent + " %"));
                this.progress.TimeEstimated = ((maxPercent - progressPercent) 
                            * 100);
            }
        }
        // The leave stage is driven by the source leave types: for each type it resolves or
        // creates the target type, then copies that type's leave entries.
        if (this.chk_EmployeeLeaveEntries.Checked) {
            maxPercent = 100;
            this.progress.PrimaryTotal = 1;
            this.progress.PrimaryValue = 1;
            this.progress.PrimaryPercent = 100;
            rec = 0;
            System.Data.DataTable dtoldemp = new System.Data.DataTable();
            System.Data.DataTable dtnewemp = new System.Data.DataTable();
            System.Data.DataTable dtnewLeaveType = new System.Data.DataTable();
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from LeaveEntries", conn)) {
                da.Fill(dtLeaveEntries);
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from LeaveTypes", conn)) {
                da.Fill(dtLeaveTypes);
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from Employees", conn)) {
                da.Fill(dtoldemp);
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from Employees", conn_PelvalioDB)) {
                da.Fill(dtnewemp);
            }
            using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("Select * from LeaveTypes", conn_PelvalioDB)) {
                da.Fill(dtnewLeaveType);
            }
            // Declared outside the loop, so each leave type overwrites the value before its own
            // entries are copied.
            string newleaveTypeId = "0";
            // Leave entries whose LeaveTypeId matches no source leave type are never visited by
            // this loop.
            foreach (System.Data.DataRow drltype in dtLeaveTypes.Rows) {
                string ltcode = drltype["LeaveTypeSName"].ToString();
                string LeaveTypeId = drltype["LeaveTypeId"].ToString();
                System.Data.DataRow[] rows = dtLeaveEntries.Select(("LeaveTypeId=" 
                                    + (LeaveTypeId + "")));
                // The source short name is matched against the target's LeaveTypeCode. This lookup
                // and the insert below are not inside any try block, so a failure here ends the
                // whole import.
                using (System.Data.OleDb.OleDbCommand cmdCompleave = this.CreateCommand("Select * from LeaveTypes where LeaveTypeCode=?", conn_PelvalioDB, ltcode)) {
                    dr = cmdCompleave.ExecuteReader();
                }
                if (dr.HasRows) {
                    dr.Read();
                    newleaveTypeId = dr["LeaveTypeId"].ToString();
                } else {
                    // A missing leave type is created with its settings copied as strings, then
                    // read back by code to obtain the generated LeaveTypeId.
                    string insert = "insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,RecordStatus,IsAllowNegativeBalance) values(?,?,?,?,?,?,?,?)";
                    using (System.Data.OleDb.OleDbCommand cmdInsert = this.CreateCommand(insert, conn_PelvalioDB,
                                drltype["LeaveTypeFName"].ToString(),
                                drltype["LeaveTypeSName"].ToString(),
                                drltype["CarryForwardLimit"].ToString(),
                                drltype["Gender"].ToString(),
                                drltype["YearlyLimit"].ToString(),
                                drltype["Description"].ToString(),
                                drltype["RecordStatus"].ToString(),
                                drltype["IsAllowNegativeBalance"].ToString())) {
                        cmdInsert.ExecuteNonQuery();
                    }
                    using (System.Data.OleDb.OleDbCommand cmdComp = this.CreateCommand("Select * from LeaveTypes where LeaveTypeCode=?", conn_PelvalioDB, drltype["LeaveTypeSName"].ToString())) {
                        dr = cmdComp.ExecuteReader();
                    }
                    if (dr.Read()) {
                        newleaveTypeId = dr["LeaveTypeId"].ToString();
                    }
                }
                dr.Close();
                // Each entry is converted inside its own try block, so failed rows are collected
                // in stringBuilderLeave and the rest continue.
                foreach (System.Data.DataRow drleave in rows) {
                    try {
                        // Employee translation works as in the special-entry stage: old EmployeeId
                        // to code, then code to target EmployeeId, and a miss throws at [0].
                        string strCode = dtoldemp.Select(("EmployeeId=" 
                                        + (drleave["EmployeeId"].ToString() + "")))[0]["EmployeeCode"].ToString();
                        string empId = dtnewemp.Select(("EmployeeCode=\'" 
                                        + (strCode + "\'")))[0]["EmployeeId"].ToString();
                        string strStatus = drleave["LeaveStatus"].ToString();
                        System.DateTime FromDate = System.Convert.ToDateTime(drleave["FromDate"]);
                        System.DateTime ToDate = System.Convert.ToDateTime(drleave["ToDate"]);
                        bool isApproved = System.Convert.ToBoolean(drleave["IsApproved"]);
                        string ApprovedBy = drleave["ApprovedBy"].ToString();
                        string strRemarks = drleave["Remarks"].ToString();
                        drleave["LastModifiedBy"].ToString();
                        // Turns the source status text into a day fraction: "FullDay" gives
                        // "1.00", "HalfDay" ".50", "3/4Day" ".75" and "QuarterDay" ".25", while
                        // any other text stays ".00".
                        string strLeaveStatus = ".00";
                        if ((strStatus == "FullDay")) {
                            strLeaveStatus = "1.00";
                        } else if ((strStatus == "HalfDay")) {
                            strLeaveStatus = ".50";
                        } else if ((strStatus == "3/4Day")) {
                            strLeaveStatus = ".75";
                        } else if ((strStatus == "QuarterDay")) {
                            strLeaveStatus = ".25";
                        }
                        // Unlike special entries, a leave is passed on as one record that spans
                        // the whole range from LeaveDate to ToDate.
                        ralroNor.ClassObj.EmployeeLeaveEntry ble = new ralroNor.ClassObj.EmployeeLeaveEntry();
                        ble.EmployeeCodes = new System.Collections.ArrayList { strCode };
                        ble.EmployeeIds = new System.Collections.ArrayList();
                        ble.EmployeeIds.Add(empId);
                        ble.LeaveTypeId = System.Convert.ToInt32(newleaveTypeId);
                        ble.LeaveDate = FromDate.ToString("yyyy-MM-dd");
                        ble.ToDate = ToDate.ToString("yyyy-MM-dd");
                        ble.IsApproved = System.Convert.ToInt32(isApproved);
                        ble.ApprovedBy = ApprovedBy;
                        ble.Remarks = strRemarks;
                        // LastModifiedBy again takes the logged-in user, so a missing session user
                        // makes this line throw, and the entry is recorded as an error.
                        ble.LastModifiedBy = objSystemUser.LoginName;
                        ble.LeaveStatus = strLeaveStatus;
                        ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement objdle = new ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement();
                        objdle.AssignEmployeeLeaveEntry(ble, "");
                    } catch (System.Exception ex) {
                        stringBuilderLeave.AppendLine(("Error-" + ex.Message));
                    }
                    // Progress counts over all source leave entries, including rows that failed.
                    rec = (rec + 1);
                    progressPercent = ((int)(((rec / dtLeaveEntries.Rows.Count) 
                                * 100)));
                    this.progress.SecondaryPercent = progressPercent;
                    this.progress.CurrentOperationText = ("Migrating… Leave entries - " 
                                + (progressPercent + " %"));
                    this.progress.TimeEstimated = ((maxPercent - progressPercent) 
                                * 100);
                }
            }
        }
        this.MessageBox("The Migration process from eTimeTrackLite to PelvalioSmartOfficeSuite has been Completed Successfully.", "Failure");
    }

    /// <summary>
    /// Builds an OleDb connection string from the form's controls and returns an open connection,
    /// so the caller owns it; a failure to open throws out to the caller.
    /// </summary>
    public System.Data.OleDb.OleDbConnection ConnectToDB() {
        string mConnectionString = string.Empty;
        string serverType = "";
        string sqlServer = "";
        string Database = "";
        string uname = "";
        string pass = "";
        string Authentication = "";
        string orcaleService = "";
        // The database name and the authentication mode are read only for SQL Server; for Oracle,
        // Database stays empty.
        if ((this.drp_DatabaseType.Text == "SQL Server")) {
            serverType = "SQL Server";
            sqlServer = this.txt_DatabaseServer.Text;
            Database = this.txt_DatabaseName.Text;
            uname = this.txt_SQLUser.Text;
            pass = this.txt_SQLPass.Text;
            Authentication = this.drp_AuthenTication.Text;
            orcaleService = this.txt_ServiceName.Text;
        } else if ((this.drp_DatabaseType.Text == "Oracle")) {
            serverType = "Oracle";
            sqlServer = this.txt_DatabaseServer.Text;
            uname = this.txt_SQLUser.Text;
            pass = this.txt_SQLPass.Text;
            orcaleService = this.txt_ServiceName.Text;
        }
        if ((serverType == "SQL Server")) {
            // An authentication text that matches neither case leaves the connection string empty,
            // so Open cannot connect.
            switch (Authentication) {
                case "Windows Authentication":
                    mConnectionString = ("Provider=SQLOLEDB;Data Source=" 
                                + (sqlServer + ";Initial Catalog=") 
                                + (Database + ";Integrated Security=SSPI;"));
                    break;
                case "SQL Server Authentication":
                    mConnectionString = ("Provider=SQLOLEDB;Data Source=" 
                                + (sqlServer + ";Initial Catalog=") 
                                + (Database + ";User ID=") 
                                + (uname + ";Password=") 
                                + (pass + ";"));
                    break;
            }
        } else {
            // Reached for Oracle and for any unrecognized database type; it uses the server text
            // as Data Source with the user and password from the form.
            mConnectionString = ("Provider=OraOLEDB.Oracle;Data Source=" 
                        + (sqlServer + ";Initial Catalog=") 
                        + (Database + ";User Id=") 
                        + (uname + ";Password=") 
                        + pass);
        }
        System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(mConnectionString);
        conn.Open();
        return conn;
    }

    /// <summary>
    /// Builds the target connection from the settings file and returns it opened; the caller owns
    /// it and is expected to close it.
    /// </summary>
    public System.Data.OleDb.OleDbConnection ConnectToPelvalioDB() {
        string mConnectionString = string.Empty;
        string fileName = (System.AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt");
        // The settings are positional: the file needs at least ten lines, or the indexing below
        // throws, and each line's meaning depends only on its place in the file.
        string[] s = System.IO.File.ReadAllLines(fileName);
        string ServerType = s[0];
        string AccessDB = s[1];
        string DBServer = s[2];
        string DBName = s[3];
        string Authentication = s[4];
        string User = s[5];
        string Password = s[6];
        string Service = s[7];
        string IsDbPassword = s[8];
        string Pass = s[9];
        string TNSHost = "";
        string TNSPort = "";
        // "MS Access" selects the Jet provider, opened on the file path with or without a database
        // password.
        if ((ServerType == "MS Access")) {
            // IsDbPassword has to be "True" or "False" in any letter case; any other text makes
            // Convert.ToBoolean throw a FormatException.
            if (!System.Convert.ToBoolean(IsDbPassword)) {
                mConnectionString = ("Provider=Microsoft.Jet.OLEDB.4.0;"
                            + ("Data Source="
                            + (AccessDB + "")));
            } else {
                mConnectionString = ("Provider=Microsoft.Jet.OLEDB.4.0;" 
                            + ("Data Source=" 
                            + (AccessDB + ";")) 
                            + ("Jet OLEDB:Database Password=" 
                            + (Pass + "")));
            }
        } else if ((ServerType == "SQL Server")) {
            // An authentication text that matches neither case leaves the connection string empty,
            // as in ConnectToDB.
            switch (Authentication) {
                case "Windows Authentication":
                    mConnectionString = ("Provider=SQLOLEDB;Data Source=" 
                                + (DBServer + ";Initial Catalog=") 
                                + (DBName + ";Integrated Security=SSPI;"));
                    break;
                case "SQL Server Authentication":
                    mConnectionString = ("Provider=SQLOLEDB;Data Source=" 
                                + (DBServer + ";Initial Catalog=") 
                                + (DBName + ";User ID=") 
                                + (User + ";Password=") 
                                + (Password + ";"));
                    break;
            }
        } else {
            // Any other server type is treated as Oracle, with DBServer holding a host and a port
            // around a colon; for example, "H:1521" gives TNSHost "H" and TNSPort "1521". A value
            // with no colon throws at ipArr[1].
            string[] ipArr;
            ipArr = DBServer.Split(':');
            TNSHost = ipArr[0].ToString();
            ipArr = DBServer.Split(':');
            TNSPort = ipArr[1].ToString();
            // Puts a full connect descriptor into Data Source, built from the host, the port and
            // the service name, so no local naming entry is needed.
            mConnectionString = ("Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " 
                        + TNSHost 
                        + ")(PORT = " 
                        + TNSPort 
                        + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " 
                        + Service 
                        + "))); User Id =" 
                        + User 
                        + "; Password = " 
                        + Password 
                        + ";");
        }
        System.Data.OleDb.OleDbConnection conn_PelvalioDB = new System.Data.OleDb.OleDbConnection(mConnectionString);
        conn_PelvalioDB.Open();
        return conn_PelvalioDB;
    }

    /// <summary>
    /// Closes the dialog window on the client side, because a server-side click handler cannot
    /// close a browser window directly.
    /// </summary>
    protected void btn_Close_OnClick(object sender, System.EventArgs e) {
        // The registered script runs after the client application loads: it finds the window by
        // its ClientID, closes it, and removes its own load handler so that it runs only once.
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", ("function f(){$find(\"" 
                        + (this.MigrationdDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);")), true);
    }

    /// <summary>
    /// Chooses the alert icon from the message text: a case-sensitive search for "success"
    /// overrides the icon argument, so "Success" is chosen whenever that exact lowercase word
    /// appears.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure") {
        if (str.Contains("success")) {
            InformationIcon = "Success";
        }
        if ((InformationIcon == "Failure")) {
            // The alert is 400 by 40 and has a fixed title; the success variant differs only in
            // passing an image path for the icon.
            this.RadWindowManager1.RadAlert(str, 400, 40, "Migrate from eTimeTrackLite", "");
        } else {
            this.RadWindowManager1.RadAlert(str, 400, 40, "Migrate from eTimeTrackLite", "", "Images//success.png");
        }
    }
}
