using System;

namespace PushDataCollectorService
{
    public partial class torraNia_PushDataCollectorService : System.ServiceProcess.ServiceBase
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        string FileDirectory = "";
        string MainConnectionString;
        string DatabaseType;
        bool IsNewUserInDefaultBool = true;
        bool IsUseOraOledb = true;
        ParallelDatabaseExport objParallelDatabaseExport;
        System.Data.DataTable objEmployeeBioDatatable, objDevicesDatatable;
        private System.ComponentModel.IContainer components;
        private static object thisLock = new object();
        public torraNia_PushDataCollectorService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["Provider"] != null)
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Provider"].Contains("OraOLEDB") != true)
                    IsUseOraOledb = false;
            }
            this.timer1.Start();
        }

        #region "Get Datatables"
        System.Data.DataTable GetEmployeeBioDatatable()
        {
            String Commandtext = "SELECT EmployeeBioId, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, Employees.EmployeeName, Employees.EmployeeCodeInDevice,EmployeeCode FROM EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where Employees.RecordStatus=1";
            String Connectionstring = GetConnectionstring();
            System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(Commandtext, Connectionstring);
            objEmployeeBioDatatable = new System.Data.DataTable();
            adapter.Fill(objEmployeeBioDatatable);
            adapter.Dispose();
            return objEmployeeBioDatatable;
        }

        System.Data.DataTable GetDevicesDatatable()
        {
            String Commandtext = "SELECT * from Devices";
            String Connectionstring = GetConnectionstring();
            System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(Commandtext, Connectionstring);
            objDevicesDatatable = new System.Data.DataTable();
            adapter.Fill(objDevicesDatatable);
            adapter.Dispose();
            return objDevicesDatatable;
        }
        #endregion




        #region "String Connection"
        public string GetConnectionstring()
        {
            String StrConnectionString = "";
            string AppPath = System.IO.Path.Combine(FileDirectory, "DatabaseSettings.txt");
            var contents = System.IO.File.ReadAllLines(AppPath);
            string oRAServiceName = "";
            string IsMSJetUsePassword = "false";
            string MSJetPassword = "";
            DatabaseType = contents[0];

            string MSJetDatabaseName = contents[1];
            String ServerName = contents[2];
            String DatabaseName = contents[3];
            var SQLSecurity = contents[4];
            var UserName = contents[5];
            var Password = contents[6];
            oRAServiceName = contents[7];

            try
            {
                IsMSJetUsePassword = contents[8];
                MSJetPassword = contents[9];
            }
            catch (System.Exception) { }

            if (MSJetDatabaseName == "")
            {
                MSJetDatabaseName = System.AppDomain.CurrentDomain.BaseDirectory + @"torraNiaSmartOffice.mdb";
            }

            if (DatabaseType == "MS Access")
            {
                if (!System.Convert.ToBoolean(IsMSJetUsePassword))
                {
                    StrConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MSJetDatabaseName;
                }
                else
                {
                    StrConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MSJetDatabaseName + ";Jet OLEDB:Database Password=" + MSJetPassword;
                }
            }
            else if (DatabaseType == "SQL Server")
            {
                switch (SQLSecurity)
                {
                    case "Windows Authentication":
                        StrConnectionString = "Provider=SQLOLEDB;Data Source=" + ServerName + ";Initial Catalog=" + DatabaseName + ";Integrated Security=SSPI;";
                        break;
                    case "SQL Server Authentication":
                        StrConnectionString = "Provider=SQLOLEDB;Data Source=" + ServerName + ";Initial Catalog=" + DatabaseName + ";User ID=" + UserName + ";Password=" + Password + ";";
                        break;
                }
            }
            else
            {
                string Server, Servio;
                Server = ServerName.Split(':')[0].ToString();
                Servio = ServerName.Split(':')[1].ToString();
                if (IsUseOraOledb)
                    StrConnectionString = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + Server + ")(PORT = " + Servio + ")))(CONNECT_DATA = (SERVICE_NAME = " + oRAServiceName + "))); User Id =" + UserName + "; Password = " + Password + ";";
                else
                    StrConnectionString = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + Server + ")(PORT = " + Servio + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + oRAServiceName + "))); User Id =" + UserName + "; Password = " + Password + ";";
            }

            return StrConnectionString;
        }
        #endregion




        protected override void OnStop()
        {
            this.timer1.Stop();
        }

        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Ensure that multiple threads do not try to run this at same time.
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(thisLock, ref lockTaken);
                ProcessFiles();
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(thisLock);
            }
        }

        void ProcessFiles()
        {
            var WebPathContent = System.IO.File.ReadAllLines(System.AppDomain.CurrentDomain.BaseDirectory + "WebPath.txt");
            int j = 0;
            foreach (var path in WebPathContent)
            {
                AddInfoLog("Start Processing files for Account - Path" + path);
                j += 1;
                try
                {
                    #region "Get MainDatabase and Other Tables"
                    FileDirectory = path;
                    MainConnectionString = GetConnectionstring();
                    try
                    {
                        GetParallelDatabaseDetails();
                    }
                    catch (System.Exception ex)
                    {
                        log.Info("Error-" + System.DateTime.Now.ToString() + "-timer1_Elapsed--->" + ex.Message);
                    }
                    GetEmployeeBioDatatable();
                    GetDevicesDatatable();
                    #endregion
                    var ErrorPath = System.IO.Path.Combine(FileDirectory, "ErrorFiles");

                    #region "Process File in DeviceLogs"
                    AddInfoLog("Enter timer1_Elapsed for DeviceLogs");
                    try
                    {
                        System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(System.IO.Path.Combine(FileDirectory, "DeviceLogs"));
                        System.IO.FileInfo[] Filesdevice = d.GetFiles();

                        if (!System.IO.Directory.Exists(ErrorPath))
                        {
                            System.IO.Directory.CreateDirectory(ErrorPath);
                        }
                        DeleteOldErrorText(ErrorPath);
                        if (Filesdevice.LongLength > 0)
                        {
                            for (int i = 0; i < Filesdevice.Length; i++)
                            {
                                System.IO.FileInfo fileDevice = Filesdevice[i];
                                try
                                {
                                    string fileName = fileDevice.Name;
                                    string DeviceId = fileName.Split('_')[0];
                                    string TransactionStamp = fileName.Split('_')[1];
                                    string LastLogDownloadDate = fileName.Split('_')[2];
                                    System.Text.StringBuilder objSQLStringBuilderDevices = new System.Text.StringBuilder();
                                    objSQLStringBuilderDevices.AppendLine(System.IO.File.ReadAllText(fileDevice.FullName));
                                    AddInfoLog("Start Processing File-" + fileDevice.Name);
                                    if (AddPushDeviceLogs(objSQLStringBuilderDevices, LastLogDownloadDate, DeviceId, TransactionStamp))
                                    {
                                        fileDevice.Delete();
                                        AddInfoLog("File Deleted");
                                        if (objParallelDatabaseExport != null && System.Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                                        {
                                            var LogLines = objSQLStringBuilderDevices.ToString().Split('\n');
                                            GetDevicesDatatable();
                                            foreach (var LogLine in LogLines)
                                            {
                                                if (LogLine.Trim() != "")
                                                {
                                                    var column = LogLine.Split(',');
                                                    try
                                                    {
                                                        InsertParallelDatabaseLogs(column[2], column[3], column[1], column[5], column[6], column[0].Trim(), "");
                                                    }
                                                    catch (System.Exception exParallel)
                                                    {
                                                        log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(InsertParallelDatabaseLogs)--->" + exParallel.Message);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    if (ex.Message.Contains("ConnectionOpen (Connect()") != true && ex.Message.Contains("Could not find file") != true)
                                    {
                                        log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(timer1_Elapsed)--->" + ex.Message);
                                        if (System.IO.File.Exists(System.IO.Path.Combine(ErrorPath, fileDevice.Name)))
                                        {
                                            System.IO.File.Delete(System.IO.Path.Combine(ErrorPath, fileDevice.Name));
                                        }
                                        System.IO.File.Move(fileDevice.FullName, System.IO.Path.Combine(ErrorPath, fileDevice.Name));
                                    }
                                }
                            }
                        }
                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();
                    }
                    catch (System.Exception ex)
                    {
                        log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(timer1_Elapsed)--->" + ex.Message);
                    }
                    #endregion

                    #region "Process File in UserBasicBioInfo"
                    if (System.IO.Directory.Exists(System.IO.Path.Combine(FileDirectory, "UserBasicBioInfo")))
                    {
                        AddClientDeviceEmployeBio();
                    }
                    #endregion

                    #region "Process File in EmployeeBio"
                    var ErrorPath_Other = System.IO.Path.Combine(FileDirectory, "EmployeeBioErrorFiles");
                    AddInfoLog("Enter timer1_Elapsed for EmployeeBio");
                    try
                    {
                        System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(System.IO.Path.Combine(FileDirectory, "EmployeeBio"));
                        System.IO.FileInfo[] Files = d.GetFiles();

                        DeleteOldErrorText(ErrorPath_Other);
                        if (Files.LongLength > 0)
                        {
                            using (System.Data.OleDb.OleDbConnection objOleDbConnection = new System.Data.OleDb.OleDbConnection(MainConnectionString))
                            {
                                objOleDbConnection.Open();
                                try
                                {
                                    String strSQLMasterSettings = "SELECT IsNewUserInDefault from MasterSettings";
                                    System.Data.OleDb.OleDbCommand cmdExeSQLStatement = new System.Data.OleDb.OleDbCommand(strSQLMasterSettings, objOleDbConnection);
                                    object objmaster = cmdExeSQLStatement.ExecuteScalar();
                                    IsNewUserInDefaultBool = System.Convert.ToBoolean(objmaster);
                                }
                                catch (System.Exception ex)
                                {
                                    log.Info("strSQLMasterSettings-Error" + ex.Message);
                                    try
                                    {
                                        if (DatabaseType == "SQL Server")
                                        {
                                            String strSQLMasterSettings = "ALTER TABLE MasterSettings Add  IsNewUserInDefault int,IsAddUserInDevice int";
                                            System.Data.OleDb.OleDbCommand cmdExeSQLStatement = new System.Data.OleDb.OleDbCommand(strSQLMasterSettings, objOleDbConnection);
                                            cmdExeSQLStatement.ExecuteNonQuery();

                                            strSQLMasterSettings = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                                            cmdExeSQLStatement = new System.Data.OleDb.OleDbCommand(strSQLMasterSettings, objOleDbConnection);
                                            cmdExeSQLStatement.ExecuteNonQuery();
                                        }
                                        else
                                        {
                                            String strSQLMasterSettings = "ALTER TABLE MASTERSETTINGS ADD  (ISNEWUSERINDEFAULT NUMBER(10,0),ISADDUSERINDEVICE NUMBER(10,0))";
                                            System.Data.OleDb.OleDbCommand cmdExeSQLStatement = new System.Data.OleDb.OleDbCommand(strSQLMasterSettings, objOleDbConnection);
                                            cmdExeSQLStatement.ExecuteNonQuery();

                                            strSQLMasterSettings = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                                            cmdExeSQLStatement = new System.Data.OleDb.OleDbCommand(strSQLMasterSettings, objOleDbConnection);
                                            cmdExeSQLStatement.ExecuteNonQuery();
                                        }
                                    }
                                    catch (System.Exception) { }
                                }
                                for (int i = 0; i < Files.Length; i++)
                                {
                                    System.IO.FileInfo file = Files[i];
                                    AddInfoLog("Start Processing File-" + file.Name);
                                    try
                                    {
                                        string fileName = file.Name;
                                        string DeviceId = fileName.Split('_')[1].ToString();
                                        System.Text.StringBuilder objSQLStringBuilder = new System.Text.StringBuilder();
                                        objSQLStringBuilder.AppendLine(System.IO.File.ReadAllText(file.FullName));
                                        #region "Process File Contents"
                                        var contents = objSQLStringBuilder.ToString();
                                        foreach (var line in contents.Split('\n'))
                                        {
                                            #region "Nonempty line Check"
                                            if (line.Trim() != "")
                                            {
                                                #region "UserPin Check"
                                                if (line.IndexOf("USER PIN", 0) >= 0)
                                                {
                                                    var column = line.Split('\t');
                                                    string UserPIN, UserName, UserPrivilege, UserPassword, RFIDCardNumber;
                                                    UserPIN = "";
                                                    UserName = "";
                                                    UserPrivilege = "0";
                                                    UserPassword = "";
                                                    RFIDCardNumber = "";
                                                    foreach (var ColumnText in column)
                                                    {
                                                        if (ColumnText.Contains("USER PIN="))
                                                            UserPIN = ColumnText.Replace("USER PIN=", "");
                                                        if (ColumnText.Contains("Name="))
                                                            UserName = ColumnText.Replace("Name=", "");
                                                        if (ColumnText.Contains("Passwd="))
                                                            UserPassword = ColumnText.Replace("Passwd=", "");
                                                        if (ColumnText.Contains("Pri="))
                                                            UserPrivilege = ColumnText.Replace("Pri=", "");
                                                        if (ColumnText.Contains("Card="))
                                                            RFIDCardNumber = ColumnText.Replace("Card=", "");
                                                    }
                                                    System.Data.OleDb.OleDbCommand objOleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(*) from Employees where EmployeeCodeInDevice=? and RecordStatus=1", objOleDbConnection);
                                                    objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", UserPIN);
                                                    int count = 0;
                                                    int countEmpName = 0;
                                                    count = System.Convert.ToInt16(objOleDbCommand.ExecuteScalar());
                                                    objOleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(*) from Employees where EmployeeName=? and RecordStatus=1", objOleDbConnection);
                                                    objOleDbCommand.Parameters.AddWithValue("@EmployeeName", UserPIN);
                                                    countEmpName = System.Convert.ToInt16(objOleDbCommand.ExecuteScalar());
                                                    if (string.IsNullOrWhiteSpace(UserName.Trim()))
                                                    {
                                                        UserName = UserPIN;
                                                    }
                                                    string sqlStrCodeGen, sqlNumCodeGen;
                                                    sqlStrCodeGen = "";
                                                    sqlNumCodeGen = "0";
                                                    if (UserPIN != "")
                                                    {
                                                        BreakStringIntoStringandNumber(UserPIN, ref sqlStrCodeGen, ref sqlNumCodeGen);
                                                        if (sqlNumCodeGen == "")
                                                            sqlNumCodeGen = "0";
                                                    }

                                                    int CompanyId = GetCompanyIdByDeviceId(System.Convert.ToInt16(DeviceId), objOleDbConnection);
                                                    if (count == 0)
                                                    {
                                                        #region "Insert Into Employees"
                                                        var sql = "Insert into Employees(StringCode,NumericCode,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,EmployeeAddedFromService) Values(?,?,'',1," + CompanyId + ",1,'Working','',#1900-01-01#,'','',?,#3000-01-01#,#1900-01-01#,'Male','','','',?,'','',#1900-01-01#,'',?,'Permanent','',0,0,-1,'','','Single Shift in a Day','1','1')";
                                                        if (DatabaseType == "SQL Server")
                                                        {
                                                            sql = sql.Replace("#", "'");
                                                        }
                                                        else
                                                        {
                                                            sql = sql.Replace(",#", ",To_Date('");
                                                            sql = sql.Replace("#,", "', 'YYYY-MM-DD'),");
                                                        }
                                                        objOleDbCommand = new System.Data.OleDb.OleDbCommand(sql, objOleDbConnection);
                                                        objOleDbCommand.Parameters.AddWithValue("@StringCode", sqlStrCodeGen);
                                                        objOleDbCommand.Parameters.AddWithValue("@NumericCode", sqlNumCodeGen);
                                                        objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", UserPIN);
                                                        objOleDbCommand.Parameters.AddWithValue("@EmployeeName", UserName);
                                                        objOleDbCommand.Parameters.AddWithValue("@EmployeeCode", UserPIN);
                                                        objOleDbCommand.ExecuteNonQuery();
                                                        objOleDbCommand.Dispose();
                                                        #endregion
                                                    }
                                                    else if (countEmpName > 0)
                                                    {
                                                        string Empsql = "Update Employees set EmployeeName=? where EmployeeCodeInDevice=?";
                                                        objOleDbCommand = new System.Data.OleDb.OleDbCommand(Empsql, objOleDbConnection);
                                                        objOleDbCommand.Parameters.AddWithValue("@EmployeeName", UserName);
                                                        objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", UserPIN);
                                                        objOleDbCommand.ExecuteNonQuery();
                                                    }
                                                    var sqlBio = "Delete from EmployeesBio where EmployeeCodeInDevice=? and DeviceId=?";
                                                    objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlBio, objOleDbConnection);
                                                    objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", UserPIN);
                                                    objOleDbCommand.Parameters.AddWithValue("@DeviceId", DeviceId);
                                                    objOleDbCommand.ExecuteNonQuery();
                                                    objOleDbCommand.Dispose();

                                                    if (DatabaseType == "Oracle")
                                                    {
                                                        if (string.IsNullOrWhiteSpace(UserPassword))
                                                        {
                                                            UserPassword = " ";
                                                        }
                                                    }

                                                    var sqlPassword = "Insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioPassword,CardNumber,DeviceId,BioVersion,BioId,Bio) Values(?,?,?,?,?,?,'9','0',' ')";
                                                    if (DatabaseType == "SQL Server")
                                                    {
                                                        sqlPassword = sqlPassword.Replace("#", "'");
                                                    }
                                                    else
                                                    {
                                                        sqlPassword = sqlPassword.Replace(",#", ",To_Date('");
                                                        sqlPassword = sqlPassword.Replace("#,", "', 'YYYY-MM-DD')");
                                                    }
                                                    objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlPassword, objOleDbConnection);
                                                    objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", UserPIN);
                                                    objOleDbCommand.Parameters.AddWithValue("@EmployeeName", UserName);
                                                    objOleDbCommand.Parameters.AddWithValue("@Privilege", UserPrivilege);
                                                    objOleDbCommand.Parameters.AddWithValue("@BioPassword", UserPassword);
                                                    objOleDbCommand.Parameters.AddWithValue("@CardNumber", RFIDCardNumber);
                                                    objOleDbCommand.Parameters.AddWithValue("@DeviceId", DeviceId);
                                                    objOleDbCommand.ExecuteNonQuery();
                                                    objOleDbCommand.Dispose();
                                                }
                                                #endregion
                                                #region "FP Pin Check"
                                                else if (line.IndexOf("FP PIN", 0) >= 0)
                                                {
                                                    var column = line.Split('\t');
                                                    var UserPIN = "";
                                                    string BioId = "0";
                                                    var BioVersion = "";
                                                    var FPTempleteData = "";
                                                    try
                                                    {
                                                        UserPIN = column[0].Replace("FP PIN=", "");
                                                    }
                                                    catch (System.Exception) { }
                                                    try
                                                    {
                                                        BioId = column[1].Replace("FID=", "");
                                                    }
                                                    catch (System.Exception) { }
                                                    try
                                                    {
                                                        BioVersion = "9";
                                                    }
                                                    catch (System.Exception) { }
                                                    try
                                                    {
                                                        FPTempleteData = column[4].Replace("TMP=", "");
                                                    }
                                                    catch (System.Exception) { }
                                                    try
                                                    {
                                                        var sql = "Delete from UsersFP where EmployeeCodeInDevice=? and BioVersion=? and FID=? and DeviceId=?";
                                                        System.Data.OleDb.OleDbCommand objOleDbCommand = new System.Data.OleDb.OleDbCommand(sql, objOleDbConnection);
                                                        objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", UserPIN);
                                                        objOleDbCommand.Parameters.AddWithValue("@BioVersion", BioVersion);
                                                        objOleDbCommand.Parameters.AddWithValue("@FID", BioId);
                                                        objOleDbCommand.Parameters.AddWithValue("@DeviceId", DeviceId);
                                                        objOleDbCommand.ExecuteNonQuery();

                                                        sql = "Insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint,DeviceId) values(?,?,?,?,?)";
                                                        objOleDbCommand = new System.Data.OleDb.OleDbCommand(sql, objOleDbConnection);
                                                        objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", UserPIN);
                                                        objOleDbCommand.Parameters.AddWithValue("@BioVersion", BioVersion);
                                                        objOleDbCommand.Parameters.AddWithValue("@FID", BioId);
                                                        objOleDbCommand.Parameters.AddWithValue("@FingerPrint", FPTempleteData);
                                                        objOleDbCommand.Parameters.AddWithValue("@DeviceId", DeviceId);
                                                        objOleDbCommand.ExecuteNonQuery();
                                                        objOleDbCommand.Dispose();
                                                    }
                                                    catch (System.Exception ex)
                                                    {
                                                        if (ex.Message.ToLower().Contains("deviceid"))
                                                        {
                                                            if (DatabaseType == "SQL Server")
                                                            {
                                                                String strSQLMasterSettings = "Alter TABLE UsersFP Add DeviceId int NULL";
                                                                System.Data.OleDb.OleDbCommand cmdExeSQLStatement = new System.Data.OleDb.OleDbCommand(strSQLMasterSettings, objOleDbConnection);
                                                                cmdExeSQLStatement.ExecuteNonQuery();
                                                            }
                                                            else
                                                            {
                                                                String strSQLMasterSettings = "ALTER TABLE USERSFP ADD (DEVICEID NUMBER(10,0) NULL)";
                                                                System.Data.OleDb.OleDbCommand cmdExeSQLStatement = new System.Data.OleDb.OleDbCommand(strSQLMasterSettings, objOleDbConnection);
                                                                cmdExeSQLStatement.ExecuteNonQuery();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            throw ex;
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                            #endregion
                                        }
                                        #endregion

                                    }
                                    catch (System.Exception ex)
                                    {
                                        if (ex.Message.Contains("ConnectionOpen (Connect()") != true && ex.Message.Contains("Could not find file") != true)
                                        {
                                            log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(timer1_Elapsed)--->" + ex.Message);
                                        }
                                        continue;
                                    }

                                    file.Delete();
                                    AddInfoLog("File Deleted");
                                }
                                objOleDbConnection.Close();
                            }
                            System.GC.Collect();
                            System.GC.WaitForPendingFinalizers();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(timer1_Elapsed)--->" + ex.Message);
                    }
                    #endregion
                }
                catch (System.Exception ex)
                {
                    log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(for " + j + " File path)--->" + ex.Message);
                }
            }
        }

        #region "Generate Employee and Update"


        private void AddEmployee(string EmployeeCodeInDevice)
        {
            using (System.Data.OleDb.OleDbConnection objOleDbConnection = new System.Data.OleDb.OleDbConnection(MainConnectionString))
            {
                objOleDbConnection.Open();
                System.Data.OleDb.OleDbCommand objOleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(*) from Employees where EmployeeCodeInDevice=? and RecordStatus=1", objOleDbConnection);
                objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", EmployeeCodeInDevice);
                int count = 0;
                count = System.Convert.ToInt16(objOleDbCommand.ExecuteScalar());
                string sqlStrCodeGen, sqlNumCodeGen;
                sqlStrCodeGen = "";
                sqlNumCodeGen = "0";
                if (EmployeeCodeInDevice != "")
                {
                    BreakStringIntoStringandNumber(EmployeeCodeInDevice, ref sqlStrCodeGen, ref sqlNumCodeGen);
                    if (sqlNumCodeGen == "")
                        sqlNumCodeGen = "0";
                }


                if (count == 0)
                {
                    var sqlQuery = "Insert into Employees(StringCode,NumericCode,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,EmployeeAddedFromService) Values(?,?,'',1,1,1,'Working','',#1900-01-01#,'','',?,#3000-01-01#,#1900-01-01#,'Male','','','',?,'','',#1900-01-01#,'',?,'Permanent','',0,0,-1,'','','Single Shift in a Day','1','1')";
                    if (DatabaseType == "SQL Server")
                    {
                        sqlQuery = sqlQuery.Replace("#", "'");
                    }
                    else
                    {
                        sqlQuery = sqlQuery.Replace(",#", ",To_Date('");
                        sqlQuery = sqlQuery.Replace("#,", "', 'YYYY-MM-DD')");
                    }
                    objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlQuery, objOleDbConnection);
                    objOleDbCommand.Parameters.AddWithValue("@StringCode", sqlStrCodeGen);
                    objOleDbCommand.Parameters.AddWithValue("@NumericCode", sqlNumCodeGen);
                    objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", EmployeeCodeInDevice);
                    objOleDbCommand.Parameters.AddWithValue("@EmployeeName", EmployeeCodeInDevice);
                    objOleDbCommand.Parameters.AddWithValue("@EmployeeCode", EmployeeCodeInDevice);
                    objOleDbCommand.ExecuteNonQuery();
                    objOleDbCommand.Dispose();
                }
                objOleDbConnection.Close();
            }
        }

        public void UpdateAttendanceEntryByDate(string EmployeeId, string FromDate, System.Data.OleDb.OleDbConnection objOleDbConnection)
        {
            System.DateTime dateval = System.Convert.ToDateTime(FromDate);
            FromDate = dateval.ToString("yyyy-MM-dd");
            var sql = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate='" + FromDate + "'";
            System.Data.OleDb.OleDbCommand objOleDbCommand = new System.Data.OleDb.OleDbCommand(sql, objOleDbConnection);
            try
            {
                objOleDbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                if (ex.Message.Contains("Invalid object name 'dbo.EmployeeAttendanceEntry"))
                {
                    if (objOleDbConnection.State == System.Data.ConnectionState.Broken || objOleDbConnection.State == System.Data.ConnectionState.Closed)
                    {
                        objOleDbConnection.Open();
                    }

                    var sqlt = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId int  identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                    objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlt, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();
                }
                else if (ex.Message.ToLower().Contains("does not exist"))
                {
                    if (objOleDbConnection.State == System.Data.ConnectionState.Broken || objOleDbConnection.State == System.Data.ConnectionState.Closed)
                    {
                        objOleDbConnection.Open();
                    }

                    var sqlt = "CREATE TABLE EMPLOYEEATTENDANCEENTRY(EMPLOYEEATTENDANCEENTRYID NUMBER(10,0), EMPLOYEEID NUMBER(10,0), ATTENDANCEDATE DATE,ISRECALREQUIRED NUMBER(10,0))";
                    objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlt, objOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();
                }
                else { log.Info("Error in UpdateAttendanceEntryByDate - " + ex.Message); }
            }
        }

        public int GetCompanyIdByDeviceId(int DeviceId, System.Data.OleDb.OleDbConnection objOleDbConnection)
        {
            if (System.Convert.ToBoolean(IsNewUserInDefaultBool))
            {
                return 1;
            }

            var sqlString = "SELECT CompanyId from Devices where DeviceId='" + DeviceId + "'";
            System.Data.OleDb.OleDbCommand objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlString, objOleDbConnection);
            log.Info("GetCompanyIdByDeviceId-" + sqlString);
            object objComapnyId = objOleDbCommand.ExecuteScalar();
            log.Info("GetCompanyIdByDeviceId-CompanyId-" + objComapnyId);
            if (objComapnyId == System.DBNull.Value)
                return 1;
            if (objComapnyId == null)
                return 1;
            if (System.Convert.ToInt16(objComapnyId) == 0)
                return 1;
            return System.Convert.ToInt16(objComapnyId);
        }

        public static void BreakStringIntoStringandNumber(string OriginalCode, ref string StringCode, ref string NumericCode)
        {
            foreach (char ch in OriginalCode)
            {
                if (char.IsLetter(ch))
                    StringCode += ch;
                if (char.IsNumber(ch))
                    NumericCode += ch;
            }
        }

        private static System.Data.OleDb.OleDbCommand CreateCommand(string sql, object[] values, System.Data.OleDb.OleDbConnection connection)
        {
            System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(sql, connection);
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }

        private static string AddParameterValue(System.Collections.Generic.List<object> values, object value)
        {
            values.Add(value);
            return "?";
        }
        #endregion

        #region "Read files from UserBasicBioInfo"
        /// <summary>
        /// Add information in UserBasicBioInfo Folder
        /// </summary>
        private void AddClientDeviceEmployeBio()
        {
            AddInfoLog("Enter timer1_Elapsed for UserBasicBioInfo");
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(System.IO.Path.Combine(FileDirectory, "UserBasicBioInfo"));
            System.IO.FileInfo[] Files = d.GetFiles();
            if (Files.LongLength > 0)
            {
                using (System.Data.OleDb.OleDbConnection objOleDbConnection = new System.Data.OleDb.OleDbConnection(MainConnectionString))
                {
                    objOleDbConnection.Open();
                    for (int i = 0; i < Files.Length; i++)
                    {
                        System.IO.FileInfo file = Files[i];
                        AddInfoLog("Start Processing File-" + file.Name);
                        try
                        {
                            string fileName = file.Name;
                            string DeviceId = "";
                            System.Text.StringBuilder objSQLStringBuilder = new System.Text.StringBuilder();
                            objSQLStringBuilder.AppendLine(System.IO.File.ReadAllText(file.FullName));
                            #region "Process File Contents"
                            var contents = objSQLStringBuilder.ToString();
                            foreach (var line in contents.Split('\n'))
                            {
                                #region "Nonempty line Check"
                                if (line.Trim() != "")
                                {
                                    var column = line.Split(',');
                                    var UserPIN = column[0].ToString().Trim();
                                    string UserName = column[1].ToString().Trim();
                                    string UserPrivilege = column[2].ToString().Trim();
                                    string UserPassword = column[6].ToString().Trim();
                                    string RFIDCardNumber = column[7].ToString().Trim();
                                    DeviceId = column[8].ToString().Trim();

                                    var sqlBio = "Delete from EmployeesBio where EmployeeCodeInDevice=? and DeviceId=?";
                                    System.Data.OleDb.OleDbCommand objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlBio, objOleDbConnection);
                                    objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", UserPIN);
                                    objOleDbCommand.Parameters.AddWithValue("@DeviceId", DeviceId);
                                    objOleDbCommand.ExecuteNonQuery();
                                    objOleDbCommand.Dispose();


                                    var sqlPassword = "Insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioPassword,CardNumber,DeviceId,BioVersion,BioId,Bio) Values(?,?,?,?,?,?,'9','0','')";
                                    if (DatabaseType == "SQL Server")
                                    {
                                        sqlPassword = sqlPassword.Replace("#", "'");
                                    }
                                    else
                                    {
                                        sqlPassword = sqlPassword.Replace(",#", ",To_Date('");
                                        sqlPassword = sqlPassword.Replace("#,", "', 'YYYY-MM-DD')");
                                    }
                                    objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlPassword, objOleDbConnection);
                                    objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", UserPIN);
                                    objOleDbCommand.Parameters.AddWithValue("@EmployeeName", UserName);
                                    objOleDbCommand.Parameters.AddWithValue("@Privilege", UserPrivilege);
                                    objOleDbCommand.Parameters.AddWithValue("@BioPassword", UserPassword);
                                    objOleDbCommand.Parameters.AddWithValue("@CardNumber", RFIDCardNumber);
                                    objOleDbCommand.Parameters.AddWithValue("@DeviceId", DeviceId);
                                    objOleDbCommand.ExecuteNonQuery();
                                    objOleDbCommand.Dispose();
                                }
                                #endregion
                            }
                            #endregion

                        }
                        catch (System.Exception ex)
                        {
                            if (ex.Message.Contains("ConnectionOpen (Connect()") != true && ex.Message.Contains("Could not find file") != true)
                            {
                                log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(timer1_Elapsed)--->" + ex.Message);
                            }
                            continue;
                        }
                        file.Delete();
                        AddInfoLog("File Deleted");
                    }
                    objOleDbConnection.Close();
                }
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }

        #endregion

        #region "Delete Old Error Files"
        public void DeleteOldErrorText(string DirPath)
        {
            try
            {
                System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(DirPath);
                foreach (var fl in d.GetFiles())
                {
                    if (fl.Extension.Equals(".txt"))
                    {
                        if ((System.DateTime.Now - fl.CreationTime).Days >= 4)
                        {
                            fl.Delete();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Info("Error-" + System.DateTime.Now.ToString() + "-DeleteOldErrorText--->" + ex.Message);
            }
        }
        #endregion

        #region "Logs"
        private void AddInfoLog(string str)
        {
            log.Info("{" + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "}" + str);
        }

        #endregion

        #region "Adding DeviceLogs"
        public bool AddPushDeviceLogs(System.Text.StringBuilder objSQLStringBuilder, string LastLogDownloadDate, string DeviceId, string TransactionStamp)
        {
            LastLogDownloadDate = LastLogDownloadDate.Split(' ')[0] + " " + LastLogDownloadDate.Split(' ')[1].Replace("-", ":");
            System.Data.OleDb.OleDbConnection objOleDbConnection = null;
            System.Data.OleDb.OleDbCommand objOleDbCommand = null;
            string sql = "";
            object[] sqlParams = null;
            foreach (var line in objSQLStringBuilder.ToString().Split('\n'))
            {
                if (!line.Equals("\r") && line.Trim() != "")
                {
                    var column = line.Split(',');
                    var DeviceLogTable = "DeviceLogs_" + Convert.ToDateTime(column[3]).Month + "_" + Convert.ToDateTime(column[3]).Year;
                    sql = "";
                    string RFIDCardNumberInt = "";
                    if (DatabaseType == "SQL Server")
                    {
                        DeviceLogTable = "dbo.DeviceLogs_" + Convert.ToDateTime(column[3]).Month + "_" + Convert.ToDateTime(column[3]).Year;
                        try
                        {
                            AddEmployee(column[2].Replace("?", ""));
                        }
                        catch (System.Exception exEmp)
                        {
                            log.Info("Error in function AddEmployee-" + exEmp.Message);
                        }
                        try
                        {
                            sql = "select count(*) from " + DeviceLogTable + " where UserId=? and LogDate=? and DeviceId=?";
                            sqlParams = new object[] { column[2].Replace("?", ""), column[3], DeviceId };
                            objOleDbConnection = new System.Data.OleDb.OleDbConnection(MainConnectionString);
                            objOleDbConnection.Open();
                            objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                            object objResult = objOleDbCommand.ExecuteScalar();
                            int RowCount = 0;
                            if (objResult == DBNull.Value)
                            {
                                RowCount = 0;
                            }
                            else
                            {
                                RowCount = Convert.ToInt16(objResult);
                            }
                            if (RowCount == 0)
                            {
                                string EmployeeId = "";
                                String columnEmployeeCodeInDevice = column[2].Replace("?", "");
                                String strSQLRTE = "Select EmployeeId from Employees where EmployeeCodeInDevice=? and RecordStatus=1";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(strSQLRTE, objOleDbConnection);
                                objOleDbCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", columnEmployeeCodeInDevice);
                                object objResultOID = objOleDbCommand.ExecuteScalar();
                                if (objResultOID == null)
                                {
                                    EmployeeId = "0";
                                }
                                else
                                {
                                    EmployeeId = Convert.ToString(objResultOID);
                                }
                                UpdateAttendanceEntryByDate(EmployeeId, Convert.ToDateTime(column[3]).ToString("yyyy-MM-dd"), objOleDbConnection);
                                if (column.Length > 10)
                                {
                                    if (!string.IsNullOrEmpty(column[10].ToString().Trim()))
                                    {
                                        sql = "INSERT INTO " + DeviceLogTable + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,WorkCode,StatusCode,VerificationMode,IsApproved) values(?,?,?,?,?,?,?,?,?,1)";
                                        sqlParams = new object[] { column[0], column[1], column[2].Replace("?", ""), column[3], column[4], column[5], column[6], column[7], column[8] };
                                    }
                                    else
                                    {
                                        sql = "INSERT INTO " + DeviceLogTable + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,WorkCode,StatusCode,VerificationMode,IsApproved) values(?,?,?,?,?,?,?,?,?,1)";
                                        sqlParams = new object[] { column[0], column[1], column[2].Replace("?", ""), column[3], column[4], column[5], column[6], column[7], column[8] };
                                    }
                                    objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                    objOleDbCommand.ExecuteNonQuery();
                                }
                                else
                                {
                                    sql = "INSERT INTO " + DeviceLogTable + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,WorkCode,StatusCode,VerificationMode,IsApproved)";

                                    sql += " values(?,?,?,?,?,?,?,?,?,1)";
                                    sqlParams = new object[] { column[0], column[1], column[2].Replace("?", ""), column[3], column[4], column[5], column[6], column[7], column[8] };

                                    objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                    objOleDbCommand.ExecuteNonQuery();
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_"))
                            {
                                var sqlString = "CREATE TABLE " + DeviceLogTable + "(DeviceLogId int IDENTITY(1,1) NOT NULL,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL,AttenndanceMarkingType varchar(50) NULL,Lattitude varchar(50) NULL,Longitude varchar(50) NULL)";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlString, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();

                                try
                                {
                                    sqlString = "CREATE UNIQUE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + DeviceLogTable.Replace("dbo.", "") + " ON " + DeviceLogTable + " (UserId ASC,LogDate ASC,DeviceId ASC)INCLUDE (AttDirection)";
                                    objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlString, objOleDbConnection);
                                    objOleDbCommand.ExecuteNonQuery();
                                }
                                catch (System.Exception)
                                {
                                    sqlString = "CREATE UNIQUE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + DeviceLogTable.Replace("dbo.", "") + " ON " + DeviceLogTable + " (UserId ASC,LogDate ASC,DeviceId ASC)";
                                    objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlString, objOleDbConnection);
                                    objOleDbCommand.ExecuteNonQuery();
                                }
                                sql = "INSERT INTO " + DeviceLogTable + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,WorkCode,StatusCode,VerificationMode,IsApproved) values(?,?,?,?,?,?,?,?,?,1)";
                                sqlParams = new object[] { column[0], column[1], column[2].Replace("?", ""), column[3], column[4], column[5], column[6], column[7], column[8] };
                                objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                            }
                            else if (ex.Message.Contains("Duplicate key"))
                            {
                                log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(AddPushDeviceLogs)--->" + ex.Message);
                            }
                            else if (ex.Message.ToUpper().Contains("LOGRECORDLOCATION"))
                            {
                                DeviceLogTable = DeviceLogTable.ToUpper();
                                var sqlLogRecordLocation = "Alter TABLE " + DeviceLogTable + " Add LOGRECORDLOCATION VARCHAR(200) NULL";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlLogRecordLocation, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                                objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                            }
                            else if (ex.Message.ToUpper().Contains("LOGRECORDLOCATION"))
                            {
                                DeviceLogTable = DeviceLogTable.ToUpper();
                                var sqlLogRecordLocation = "Alter TABLE " + DeviceLogTable + " Add LOGRECORDLOCATION VARCHAR(200) NULL";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlLogRecordLocation, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                                objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                            }
                            else if (ex.Message.ToUpper().Contains("LATTITUDE"))
                            {
                                DeviceLogTable = DeviceLogTable.ToUpper();
                                var sqlLogRecordLocation = "Alter TABLE " + DeviceLogTable + " Add Lattitude VARCHAR(200) NULL";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlLogRecordLocation, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                                objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                            }
                            else if (ex.Message.ToUpper().Contains("LONGITUDE"))
                            {
                                DeviceLogTable = DeviceLogTable.ToUpper();
                                var sqlLogRecordLocation = "Alter TABLE " + DeviceLogTable + " Add Longitude VARCHAR(200) NULL";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlLogRecordLocation, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                                objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                            }
                            else
                            {
                                log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(AddPushDeviceLogs)--->" + ex.Message);
                                throw new System.Exception(ex.Message);
                            }
                        }

                    }
                    else
                    {
                        try
                        {
                            DeviceLogTable = "DeviceLogs_" + Convert.ToDateTime(column[3]).Month + "_" + Convert.ToDateTime(column[3]).Year;
                            sql = "select count(*) from " + DeviceLogTable + " where userid=? and logdate=To_Date(?, 'YYYY-MM-DD HH24:MI:SS') and DeviceId=?";
                            sqlParams = new object[] { column[2].Replace("?", ""), column[3], DeviceId };
                            objOleDbConnection = new System.Data.OleDb.OleDbConnection(MainConnectionString);
                            objOleDbConnection.Open();
                            objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                            long RowCount = System.Convert.ToInt64(objOleDbCommand.ExecuteScalar());
                            if (RowCount == 0)
                            {
                                if (!string.IsNullOrWhiteSpace(RFIDCardNumberInt))
                                {
                                    sql = "INSERT INTO " + DeviceLogTable + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved,LogRecordLocation)";
                                    sql += " values(?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,?,' ',?,?,?,1,?)";
                                    sqlParams = new object[] { column[0], column[1], column[2].Replace("?", ""), column[3], (column[4] == "" ? " " : column[4]), (column[5] == "" ? " " : column[5]), (column[6] == "" ? " " : column[6]), column[7], column[8].Replace("\r", ""), RFIDCardNumberInt };
                                }
                                else
                                {
                                    sql = "INSERT INTO " + DeviceLogTable + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved)";
                                    sql += " values(?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,?,' ',?,?,?,1)";
                                    sqlParams = new object[] { column[0], column[1], column[2].Replace("?", ""), column[3], (column[4] == "" ? " " : column[4]), (column[5] == "" ? " " : column[5]), (column[6] == "" ? " " : column[6]), column[7], column[8].Replace("\r", "") };
                                }
                                objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("does not exist"))
                            {
                                if (objOleDbConnection.State == System.Data.ConnectionState.Broken || objOleDbConnection.State == System.Data.ConnectionState.Closed)
                                {
                                    objOleDbConnection.Open();
                                }
                                DeviceLogTable = DeviceLogTable.ToUpper();//Upper case for table, for COlumn after create no issue, no need to change for column
                                var sqlCreate = "CREATE TABLE " + DeviceLogTable + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE,ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,MANAGERREMARKS VARCHAR2(200) NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL,ATTENNDANCEMARKINGTYPE VARCHAR2(50) NULL,CONSTRAINT " + DeviceLogTable + "_PK PRIMARY KEY(DEVICELOGID))";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlCreate, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();

                                sqlCreate = "CREATE OR REPLACE TRIGGER  TGR_" + DeviceLogTable + "  BEFORE insert on " + DeviceLogTable + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + DeviceLogTable + ") INTO :new.DEVICELOGID FROM   dual; end;";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlCreate, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();
                                sqlCreate = "ALTER TRIGGER TGR_" + DeviceLogTable + " ENABLE";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlCreate, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();

                                sqlCreate = "create unique index UIDX_" + DeviceLogTable + " ON " + DeviceLogTable + "(USERID,LOGDATE,DEVICEID)";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlCreate, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();

                                objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                long RowCount = System.Convert.ToInt64(objOleDbCommand.ExecuteScalar());
                                if (RowCount == 0)
                                {
                                    sql = "INSERT INTO " + DeviceLogTable + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved,LogRecordLocation)";
                                    sql += " values(?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,?,' ',?,?,?,1,?)";
                                    sqlParams = new object[] { column[0], column[1], column[2], column[3], column[4], column[5], column[6], column[7], column[8].Replace("\r", ""), RFIDCardNumberInt };
                                    objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                    objOleDbCommand.ExecuteNonQuery();
                                }
                            }
                            else if (ex.Message.ToUpper().Contains("LOGRECORDLOCATION"))
                            {
                                DeviceLogTable = DeviceLogTable.ToUpper();
                                var sqlLogRecordLocation = "Alter TABLE " + DeviceLogTable + " Add (LOGRECORDLOCATION VARCHAR2(200) NULL)";
                                objOleDbCommand = new System.Data.OleDb.OleDbCommand(sqlLogRecordLocation, objOleDbConnection);
                                objOleDbCommand.ExecuteNonQuery();

                                objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                long RowCount = System.Convert.ToInt64(objOleDbCommand.ExecuteScalar());
                                if (RowCount == 0)
                                {
                                    sql = "INSERT INTO " + DeviceLogTable + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved,LogRecordLocation)";
                                    sql += " values(?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),?,?,' ',?,?,?,1,?)";
                                    sqlParams = new object[] { column[0], column[1], column[2], column[3], column[4], column[5], column[6], column[7], column[8].Replace("\r", ""), RFIDCardNumberInt };
                                    objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
                                    objOleDbCommand.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(AddPushDeviceLogs)--->" + ex.Message);
                                return false;
                            }
                        }
                    }
                }
                objOleDbCommand.Dispose();
                objOleDbConnection.Close();
            }

            if (objOleDbConnection.State == System.Data.ConnectionState.Broken || objOleDbConnection.State == System.Data.ConnectionState.Closed)
            {
                objOleDbConnection.Open();
            }
            if (DatabaseType == "SQL Server")
            {
                sql = "Update Devices set LastLogDownloadDate=?,TransactionStamp=? where DeviceId=?";
            }
            else
            {
                sql = "Update Devices set LastLogDownloadDate=To_Date(?, 'YYYY-MM-DD HH24:MI:SS'),TransactionStamp=? where DeviceId=?";
            }
            sqlParams = new object[] { LastLogDownloadDate, TransactionStamp, DeviceId };
            objOleDbCommand = CreateCommand(sql, sqlParams, objOleDbConnection);
            objOleDbCommand.ExecuteNonQuery();
            objOleDbCommand.Dispose();
            objOleDbConnection.Close();
            return true;
        }

        private string GetGPSLocation(string Lattitude, string Longitude)
        {
            #region "GPS"
            String strGPSAddress = "";
            try
            {
                GeoLocation.WebService objehglolocation = new GeoLocation.WebService();
                strGPSAddress = objehglolocation.GetGPSLocation(Lattitude, Longitude);
            }
            catch (System.Exception)
            {
            }
            #endregion
            return strGPSAddress;
        }
        #endregion

        #region "Parallel Database Changes"
        public void GetParallelDatabaseDetails()
        {
            using (System.Data.OleDb.OleDbConnection objDatabaseConnection = new System.Data.OleDb.OleDbConnection(MainConnectionString))
            {
            objDatabaseConnection.Open();
            System.Data.OleDb.OleDbCommand objOleDbCommand = new System.Data.OleDb.OleDbCommand("select * from ParallelDatabaseExportDetails", objDatabaseConnection);
            System.Data.OleDb.OleDbDataReader objOleDbDataReader = objOleDbCommand.ExecuteReader();
            objParallelDatabaseExport = new ParallelDatabaseExport();
            if (objOleDbDataReader.Read())
            {
                objParallelDatabaseExport.IsParallelDatabaseExport = System.Convert.ToInt16(objOleDbDataReader["IsParallelDatabaseExport"]);
                objParallelDatabaseExport.DatabaseType = objOleDbDataReader["DatabaseType"].ToString();
                objParallelDatabaseExport.Authentication = objOleDbDataReader["Authentication"].ToString();
                objParallelDatabaseExport.DatabaseServer = objOleDbDataReader["DatabaseServer"].ToString();
                objParallelDatabaseExport.DatabaseName = objOleDbDataReader["DatabaseName"].ToString();
                objParallelDatabaseExport.UserName = objOleDbDataReader["UserName"].ToString();
                objParallelDatabaseExport.DatabasePassword = objOleDbDataReader["DatabasePassword"].ToString();
                objParallelDatabaseExport.ServiceName = objOleDbDataReader["ServiceName"].ToString();
                objParallelDatabaseExport.PortNumber = objOleDbDataReader["PortNumber"].ToString();
                objParallelDatabaseExport.FilePath = objOleDbDataReader["FilePath"].ToString();
                objParallelDatabaseExport.TableNameMappedField = objOleDbDataReader["TableNameMappedField"].ToString();
                objParallelDatabaseExport.EmployeeCodeMappedField = objOleDbDataReader["EmployeeCodeMappedField"].ToString();
                objParallelDatabaseExport.EmployeeCodeLength = objOleDbDataReader["EmployeeCodeLength"].ToString();
                objParallelDatabaseExport.IsEmployeeCodePrefix = objOleDbDataReader["IsEmployeeCodePrefix"] == DBNull.Value ? 0 : System.Convert.ToInt16(objOleDbDataReader["IsEmployeeCodePrefix"]);
                objParallelDatabaseExport.EmployeeCodePrefixText = objOleDbDataReader["EmployeeCodePrefixText"].ToString();
                objParallelDatabaseExport.LogDateMappedField = objOleDbDataReader["LogDateMappedField"].ToString();
                objParallelDatabaseExport.LogDateFormat = objOleDbDataReader["LogDateFormat"].ToString();
                objParallelDatabaseExport.PunchDirectionMappedField = objOleDbDataReader["PunchDirectionMappedField"].ToString();
                objParallelDatabaseExport.PunchDirectionInName = objOleDbDataReader["PunchDirectionInName"].ToString();
                objParallelDatabaseExport.PunchDirectionOutName = objOleDbDataReader["PunchDirectionOutName"].ToString();
                objParallelDatabaseExport.WorkCodeMappedField = objOleDbDataReader["WorkCodeMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateMappedField = objOleDbDataReader["DownloadDateMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateFormat = objOleDbDataReader["DownloadDateFormat"].ToString();
                objParallelDatabaseExport.ReservedField1MappedField = objOleDbDataReader["ReservedField1MappedField"].ToString();
                objParallelDatabaseExport.ReservedField1MappedFieldValue = objOleDbDataReader["ReservedField1MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField2MappedField = objOleDbDataReader["ReservedField2MappedField"].ToString();
                objParallelDatabaseExport.ReservedField2MappedFieldValue = objOleDbDataReader["ReservedField2MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField3MappedField = objOleDbDataReader["ReservedField3MappedField"].ToString();
                objParallelDatabaseExport.ReservedField3MappedFieldValue = objOleDbDataReader["ReservedField3MappedFieldValue"].ToString();
                objParallelDatabaseExport.LogTimeMappedField = objOleDbDataReader["LogTimeMappedField"].ToString();
                objParallelDatabaseExport.LogTimeFormat = objOleDbDataReader["LogTimeFormat"].ToString();
                objParallelDatabaseExport.RFIDMappedField = objOleDbDataReader["RFIDMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeMappedField = objOleDbDataReader["LogDateTimeMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeFormat = objOleDbDataReader["LogDateTimeFormat"].ToString();
                objParallelDatabaseExport.DeviceNameMappedField = objOleDbDataReader["DeviceNameMappedField"].ToString();
                objParallelDatabaseExport.DeviceIdMappedField = objOleDbDataReader["DeviceIdMappedField"].ToString();
                objParallelDatabaseExport.DeviceIdPrefixLength = System.Convert.ToInt16(objOleDbDataReader["DeviceIdPrefixLength"]);
                objParallelDatabaseExport.DeviceIdPrefixText = objOleDbDataReader["DeviceIdPrefixText"].ToString();
                objParallelDatabaseExport.EmpCodeFieldName = objOleDbDataReader["EmpCodeFieldName"].ToString();
                objParallelDatabaseExport.EmpCodePrefixLength = objOleDbDataReader["EmpCodePrefixLength"].ToString();
                objParallelDatabaseExport.IsEmpCodePrefixText = objOleDbDataReader["IsEmpCodePrefixText"] == DBNull.Value ? 0 : System.Convert.ToInt16(objOleDbDataReader["IsEmpCodePrefixText"]);
                objParallelDatabaseExport.EmpCodePrefixText = objOleDbDataReader["EmpCodePrefixText"].ToString();
                objParallelDatabaseExport.RFIDNoWithIssueNoMappedField = objOleDbDataReader["RFIDNoWithIssueNoMappedField"].ToString();
                objParallelDatabaseExport.RFIDIssueNoMappedField = objOleDbDataReader["RFIDIssueNoMappedField"].ToString();
                objParallelDatabaseExport.IsEmpDeviceCodeUnique = objOleDbDataReader["IsEmpDeviceCodeUnique"] == DBNull.Value ? 0 : System.Convert.ToInt16(objOleDbDataReader["IsEmpDeviceCodeUnique"]);
                objParallelDatabaseExport.IsEmpCodeUnique = objOleDbDataReader["IsEmpCodeUnique"] == DBNull.Value ? 0 : System.Convert.ToInt16(objOleDbDataReader["IsEmpCodeUnique"]);
                objParallelDatabaseExport.IsLogDateUnique = objOleDbDataReader["IsLogDateUnique"] == DBNull.Value ? 0 : System.Convert.ToInt16(objOleDbDataReader["IsLogDateUnique"]);
                objParallelDatabaseExport.IsLogTimeUnique = objOleDbDataReader["IsLogTimeUnique"] == DBNull.Value ? 0 : System.Convert.ToInt16(objOleDbDataReader["IsLogTimeUnique"]);
                objParallelDatabaseExport.IsLogDateTimeUnique = objOleDbDataReader["IsLogDateTimeUnique"] == DBNull.Value ? 0 : System.Convert.ToInt16(objOleDbDataReader["IsLogDateTimeUnique"]);
                objParallelDatabaseExport.IsRFIDUnique = objOleDbDataReader["IsRFIDUnique"] == DBNull.Value ? 0 : System.Convert.ToInt16(objOleDbDataReader["IsRFIDUnique"]);
                objParallelDatabaseExport.IsRFIDNoWithIssueNoUnique = objOleDbDataReader["IsRFIDNoWithIssueNoUnique"] == DBNull.Value ? 0 : System.Convert.ToInt16(objOleDbDataReader["IsRFIDNoWithIssueNoUnique"]);
            }
            objOleDbDataReader.Close();
            objOleDbCommand.Dispose();
            objDatabaseConnection.Close();
            }
        }

        private void InsertParallelDatabaseLogs(string EmployeeCode, string LogDate, string DownloadDate, string punchDirection, string WorkCode, string DeviceId, string DeviceName)
        {
            string Command = string.Empty;
            string insertCommand = string.Empty;
            log.Info("Inserting Record in parallel for EmployeeCode=" + EmployeeCode + ", LogDate=" + LogDate + " ,punchDirection=" + punchDirection + " in Database-" + objParallelDatabaseExport.DatabaseName);

            string LogDateMapped = objParallelDatabaseExport.DatabaseType != "Oracle" ? "'" + System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + " 00:00'" : "To_Date('" + System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + "','YYYY-MM-DD')";
            string LogTimeMapped = System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogTimeFormat.Trim() == "" ? "HH:mm:ss" : objParallelDatabaseExport.LogTimeFormat);
            string LogDateTimeMapped = objParallelDatabaseExport.DatabaseType != "Oracle" ? "'" + System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "'" : "To_Date('" + System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            DownloadDate = objParallelDatabaseExport.DatabaseType != "Oracle" ? "'" + System.Convert.ToDateTime(System.DateTime.Now).ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "'" : "To_Date('" + System.Convert.ToDateTime(System.DateTime.Now).ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            string RFIDCardNumberInt = " ";
            string RFIDIssueNo = "1";
            string EmpCode = " ";
            string DeviceType = "";

            if (objDevicesDatatable.Select("DeviceId=" + DeviceId).Length > 0)
            {
                DeviceName = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceSName"].ToString();
                DeviceType = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceType"].ToString();
            }

            String deviceDirection = "";

            if (objDevicesDatatable.Select("DeviceId=" + DeviceId).Length > 0)
            {
                deviceDirection = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceDirection"].ToString();
            }

            String sqlDevice = "SELECT EmployeeBioId, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber,RFIDIssuedNoOfTimes, Employees.EmployeeName, Employees.EmployeeCodeInDevice,EmployeeCode FROM EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where Employees.RecordStatus=1  and EmployeesBio.EmployeeCodeInDevice=?";

            String connectionString1 = GetConnectionstring();
            System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(sqlDevice, connectionString1);
            adapter.SelectCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", EmployeeCode);
            System.Data.DataTable objDt = new System.Data.DataTable();
            adapter.Fill(objDt);
            adapter.Dispose();
            if (objDt.Rows.Count > 0)
            {
                RFIDCardNumberInt = objDt.Rows[0]["CardNumber"].ToString().Trim();
                EmpCode = objDt.Rows[0]["EmployeeCode"].ToString().Trim();
            }
            else
            {
                log.Info("Employee =" + EmployeeCode + " is not exists in the main application please reset the OPStamp and make sure that employee is not deleted from device");
                return;
            }
            string PConnectionString = string.Empty;

            if (objParallelDatabaseExport.DatabaseType == "SQL Server")
            {
                if (objParallelDatabaseExport.Authentication == "Windows Authentication")
                {
                    PConnectionString = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";Integrated Security=SSPI;";
                }
                else
                {
                    PConnectionString = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";User ID=" + objParallelDatabaseExport.UserName + ";Password=" + objParallelDatabaseExport.DatabasePassword + ";";
                }
            }
            else if (objParallelDatabaseExport.DatabaseType == "MS Access")
            {
                PConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objParallelDatabaseExport.FilePath;
            }
            else if (objParallelDatabaseExport.DatabaseType == "Oracle")
            {
                if (IsUseOraOledb)
                    PConnectionString = @"Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseExport.DatabaseServer + ")(PORT = " + objParallelDatabaseExport.PortNumber + ")))(CONNECT_DATA = (SERVICE_NAME = " + objParallelDatabaseExport.ServiceName + "))); User Id =" + objParallelDatabaseExport.UserName + "; Password = " + objParallelDatabaseExport.DatabasePassword + ";";
                else
                    PConnectionString = @"Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseExport.DatabaseServer + ")(PORT = " + objParallelDatabaseExport.PortNumber + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + objParallelDatabaseExport.ServiceName + "))); User Id =" + objParallelDatabaseExport.UserName + "; Password = " + objParallelDatabaseExport.DatabasePassword + ";";
            }

            System.Data.OleDb.OleDbConnection objParallelOleDbConnection = new System.Data.OleDb.OleDbConnection(PConnectionString);
            objParallelOleDbConnection.Open();

            // Pad Left If there is prefix with some character 
            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodePrefixText))
            {
                EmpCode = EmpCode.PadLeft(System.Convert.ToInt16(objParallelDatabaseExport.EmpCodePrefixLength), System.Convert.ToChar(objParallelDatabaseExport.EmpCodePrefixText));
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsEmployeeCodePrefix))
            {
                EmployeeCode = EmployeeCode.PadLeft(System.Convert.ToInt16(objParallelDatabaseExport.EmployeeCodeLength), System.Convert.ToChar(objParallelDatabaseExport.EmployeeCodePrefixText));
            }

            if (objParallelDatabaseExport.DeviceIdPrefixText != "")
            {
                DeviceId = DeviceId.PadLeft(System.Convert.ToInt16(objParallelDatabaseExport.DeviceIdPrefixLength), System.Convert.ToChar(objParallelDatabaseExport.DeviceIdPrefixText));
            }

            if (objParallelDatabaseExport.PunchDirectionInName != "")
            {
                if (punchDirection == "0" || punchDirection == "3" || punchDirection == "4" || punchDirection == "in")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionInName;
                }
            }
            if (objParallelDatabaseExport.PunchDirectionOutName != "")
            {
                if (punchDirection == "1" || punchDirection == "2" || punchDirection == "3" || punchDirection == "5" || punchDirection == "out")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionOutName;
                }
            }


            insertCommand = "Insert into " + objParallelDatabaseExport.TableNameMappedField.Trim() + "(";
            insertCommand += objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "" ? objParallelDatabaseExport.EmployeeCodeMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.EmpCodeFieldName.Trim() != "" ? objParallelDatabaseExport.EmpCodeFieldName.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.LogDateMappedField.Trim() != "" ? objParallelDatabaseExport.LogDateMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "" ? objParallelDatabaseExport.LogDateTimeMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.LogTimeMappedField.Trim() != "" ? objParallelDatabaseExport.LogTimeMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.RFIDMappedField.Trim() != "" ? objParallelDatabaseExport.RFIDMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "" ? objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "" ? objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.DeviceNameMappedField.Trim() != "" ? objParallelDatabaseExport.DeviceNameMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.DeviceIdMappedField.Trim() != "" ? objParallelDatabaseExport.DeviceIdMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "" ? objParallelDatabaseExport.PunchDirectionMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.WorkCodeMappedField.Trim() != "" ? objParallelDatabaseExport.WorkCodeMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.DownloadDateMappedField.Trim() != "" ? objParallelDatabaseExport.DownloadDateMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.ReservedField1MappedField.Trim() != "" ? objParallelDatabaseExport.ReservedField1MappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.ReservedField2MappedField.Trim() != "" ? objParallelDatabaseExport.ReservedField2MappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.ReservedField3MappedField.Trim() != "" ? objParallelDatabaseExport.ReservedField3MappedField.Trim() + "," : "";
            insertCommand = insertCommand.Remove(insertCommand.LastIndexOf(","));

            string RFIDNoWithIssueNoInt = RFIDIssueNo.ToString() + RFIDCardNumberInt.ToString();
            System.Collections.Generic.List<object> insertValues = new System.Collections.Generic.List<object>();
            insertCommand += ") Values(";

            insertCommand += objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "" ? AddParameterValue(insertValues, EmployeeCode) + "," : "";
            insertCommand += objParallelDatabaseExport.EmpCodeFieldName.Trim() != "" ? AddParameterValue(insertValues, EmpCode) + "," : "";
            insertCommand += objParallelDatabaseExport.LogDateMappedField.Trim() != "" ? LogDateMapped + "," : "";
            insertCommand += objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "" ? LogDateTimeMapped + "," : "";
            insertCommand += objParallelDatabaseExport.LogTimeMappedField.Trim() != "" ? "'" + LogTimeMapped + "'," : "";
            insertCommand += objParallelDatabaseExport.RFIDMappedField.Trim() != "" ? AddParameterValue(insertValues, RFIDCardNumberInt) + "," : "";
            insertCommand += objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "" ? AddParameterValue(insertValues, RFIDNoWithIssueNoInt) + "," : "";
            insertCommand += objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "" ? AddParameterValue(insertValues, RFIDIssueNo) + "," : "";
            insertCommand += objParallelDatabaseExport.DeviceNameMappedField.Trim() != "" ? AddParameterValue(insertValues, DeviceName) + "," : "";
            insertCommand += objParallelDatabaseExport.DeviceIdMappedField.Trim() != "" ? AddParameterValue(insertValues, DeviceId) + "," : "";
            insertCommand += objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "" ? AddParameterValue(insertValues, punchDirection) + "," : "";
            insertCommand += objParallelDatabaseExport.WorkCodeMappedField.Trim() != "" ? AddParameterValue(insertValues, WorkCode) + "," : "";
            insertCommand += objParallelDatabaseExport.DownloadDateMappedField.Trim() != "" ? DownloadDate + "," : "";
            insertCommand += objParallelDatabaseExport.ReservedField1MappedField.Trim() != "" ? "'" + objParallelDatabaseExport.ReservedField1MappedFieldValue + "'," : "";
            insertCommand += objParallelDatabaseExport.ReservedField2MappedField.Trim() != "" ? "'" + objParallelDatabaseExport.ReservedField2MappedFieldValue + "'," : "";
            insertCommand += objParallelDatabaseExport.ReservedField3MappedField.Trim() != "" ? "'" + objParallelDatabaseExport.ReservedField3MappedFieldValue + "'," : "";
            insertCommand = insertCommand.Remove(insertCommand.LastIndexOf(","));
            insertCommand += ")";

            System.Collections.Generic.List<object> commandValues = new System.Collections.Generic.List<object>();
            Command = "Select count(*) from " + objParallelDatabaseExport.TableNameMappedField + " where ";
            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsEmpDeviceCodeUnique))
            {
                Command += objParallelDatabaseExport.EmployeeCodeMappedField + "=" + AddParameterValue(commandValues, EmployeeCode) + " and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodeUnique))
            {
                Command += objParallelDatabaseExport.EmpCodeFieldName + "=" + AddParameterValue(commandValues, EmpCode) + " and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsLogDateUnique))
            {
                Command += objParallelDatabaseExport.LogDateMappedField + "=" + LogDateMapped + " and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsLogTimeUnique))
            {
                Command += objParallelDatabaseExport.LogTimeMappedField + "='" + LogTimeMapped + "' and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsLogDateTimeUnique))
            {
                Command += objParallelDatabaseExport.LogDateTimeMappedField + "=" + LogDateTimeMapped + " and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsRFIDUnique))
            {
                Command += objParallelDatabaseExport.RFIDMappedField + "=" + AddParameterValue(commandValues, RFIDCardNumberInt) + " and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsRFIDNoWithIssueNoUnique))
            {
                Command += objParallelDatabaseExport.RFIDNoWithIssueNoMappedField + "=" + AddParameterValue(commandValues, RFIDNoWithIssueNoInt) + " and ";
            }

            if (Command.EndsWith("where "))
            {
                Command += "1=0";
            }
            if (Command.EndsWith("and "))
            {
                Command = Command.Remove(Command.LastIndexOf("and"));
            }
            log.Info(Command);
            log.Info(insertCommand);
            System.Data.OleDb.OleDbCommand objOleDbCommand = CreateCommand(Command, commandValues.ToArray(), objParallelOleDbConnection);
            object obj = objOleDbCommand.ExecuteScalar();

            if (obj != null && System.Convert.ToInt16(obj) == 0)
            {
                objOleDbCommand = CreateCommand(insertCommand, insertValues.ToArray(), objParallelOleDbConnection);
                objOleDbCommand.ExecuteNonQuery();
            }

            objOleDbCommand.Dispose();
            objParallelOleDbConnection.Close();
        }



        private void InsertParallelDatabaseLogs_SecureMeter(string EmployeeCode, string LogDate, string DownloadDate, string punchDirection, string WorkCode, string DeviceId, string DeviceName)
        {
            string Command = string.Empty;
            string insertCommand = string.Empty;
            log.Info("Inserting Record in parallel for EmployeeCode=" + EmployeeCode + ", LogDate=" + LogDate + " in Database-" + objParallelDatabaseExport.DatabaseName);

            string LogDateMapped = objParallelDatabaseExport.DatabaseType != "Oracle" ? "'" + System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + " 00:00'" : "To_Date('" + System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + "','YYYY-MM-DD')";
            string LogTimeMapped = System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogTimeFormat.Trim() == "" ? "HH:mm:ss" : objParallelDatabaseExport.LogTimeFormat);
            string LogDateTimeMapped = objParallelDatabaseExport.DatabaseType != "Oracle" ? "'" + System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "'" : "To_Date('" + System.Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            DownloadDate = objParallelDatabaseExport.DatabaseType != "Oracle" ? "'" + System.Convert.ToDateTime(System.DateTime.Now).ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "'" : "To_Date('" + System.Convert.ToDateTime(System.DateTime.Now).ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            string RFIDCardNumberInt = " ";
            string EmpCode = " ";
            string DeviceType = "";

            if (objDevicesDatatable.Select("DeviceId=" + DeviceId).Length > 0)
            {
                DeviceName = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceSName"].ToString();
                DeviceType = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceType"].ToString();
            }
            else
            {
                GetDevicesDatatable();
                if (objDevicesDatatable.Select("DeviceId=" + DeviceId).Length > 0)
                {
                    DeviceName = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceSName"].ToString();
                    DeviceType = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceType"].ToString();
                }
            }

            String sqlDevice = "SELECT EmployeeBioId, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, Employees.EmployeeName, Employees.EmployeeCodeInDevice,EmployeeCode FROM EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where Employees.RecordStatus=1  and EmployeesBio.EmployeeCodeInDevice=?";

            String connectionString1 = GetConnectionstring();
            System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(sqlDevice, connectionString1);
            adapter.SelectCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", EmployeeCode);
            System.Data.DataTable objDt = new System.Data.DataTable();
            adapter.Fill(objDt);
            adapter.Dispose();
            if (objDt.Rows.Count > 0)
            {
                RFIDCardNumberInt = objDt.Rows[0]["CardNumber"].ToString().Trim();
                EmpCode = objDt.Rows[0]["EmployeeCode"].ToString().Trim();
            }
            else
            {
                log.Info("Employee =" + EmployeeCode + " is not exists in the main application please reset the OPStamp and make sure that employee is not deleted from device");
                return;
            }

            string PConnectionString = string.Empty;

            if (objParallelDatabaseExport.DatabaseType == "SQL Server")
            {
                if (objParallelDatabaseExport.Authentication == "Windows Authentication")
                {
                    PConnectionString = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";Integrated Security=SSPI;";
                }
                else
                {
                    PConnectionString = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";User ID=" + objParallelDatabaseExport.UserName + ";Password=" + objParallelDatabaseExport.DatabasePassword + ";";
                }
            }
            else if (objParallelDatabaseExport.DatabaseType == "MS Access")
            {
                PConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objParallelDatabaseExport.FilePath;
            }
            else if (objParallelDatabaseExport.DatabaseType == "Oracle")
            {
                PConnectionString = @"Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseExport.DatabaseServer + ")(PORT = " + objParallelDatabaseExport.PortNumber + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + objParallelDatabaseExport.ServiceName + "))); User Id =" + objParallelDatabaseExport.UserName + "; Password = " + objParallelDatabaseExport.DatabasePassword + ";";
            }

            System.Data.OleDb.OleDbConnection objParallelOleDbConnection = new System.Data.OleDb.OleDbConnection(PConnectionString);
            objParallelOleDbConnection.Open();

            // Pad Left If there is prefix with some character 
            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodePrefixText))
            {
                EmpCode = EmpCode.PadLeft(System.Convert.ToInt16(objParallelDatabaseExport.EmpCodePrefixLength), System.Convert.ToChar(objParallelDatabaseExport.EmpCodePrefixText));
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodePrefixText))
            {
                EmployeeCode = EmployeeCode.PadLeft(System.Convert.ToInt16(objParallelDatabaseExport.EmployeeCodeLength), System.Convert.ToChar(objParallelDatabaseExport.EmployeeCodePrefixText));
            }

            if (objParallelDatabaseExport.DeviceIdPrefixText != "")
            {
                DeviceId = DeviceId.PadLeft(System.Convert.ToInt16(objParallelDatabaseExport.DeviceIdPrefixLength), System.Convert.ToChar(objParallelDatabaseExport.DeviceIdPrefixText));
            }

            if (objParallelDatabaseExport.PunchDirectionInName != "")
            {
                if (punchDirection == "0" || punchDirection == "3" || punchDirection == "4" || punchDirection == "in")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionInName;
                }
            }
            if (objParallelDatabaseExport.PunchDirectionOutName != "")
            {
                if (punchDirection == "1" || punchDirection == "2" || punchDirection == "3" || punchDirection == "5" || punchDirection == "out")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionOutName;
                }
            }

            insertCommand = "Insert into " + objParallelDatabaseExport.TableNameMappedField + "(";
            insertCommand += objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "" ? objParallelDatabaseExport.EmployeeCodeMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.EmpCodeFieldName.Trim() != "" ? objParallelDatabaseExport.EmpCodeFieldName + "," : "";
            insertCommand += objParallelDatabaseExport.LogDateMappedField.Trim() != "" ? objParallelDatabaseExport.LogDateMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "" ? objParallelDatabaseExport.LogDateTimeMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.LogTimeMappedField.Trim() != "" ? objParallelDatabaseExport.LogTimeMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.RFIDMappedField.Trim() != "" ? objParallelDatabaseExport.RFIDMappedField.Trim() + "," : "";
            insertCommand += objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "" ? objParallelDatabaseExport.RFIDNoWithIssueNoMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "" ? objParallelDatabaseExport.RFIDIssueNoMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.DeviceNameMappedField.Trim() != "" ? objParallelDatabaseExport.DeviceNameMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.DeviceIdMappedField.Trim() != "" ? objParallelDatabaseExport.DeviceIdMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "" ? objParallelDatabaseExport.PunchDirectionMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.WorkCodeMappedField.Trim() != "" ? objParallelDatabaseExport.WorkCodeMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.DownloadDateMappedField != "" ? objParallelDatabaseExport.DownloadDateMappedField + "," : "";
            insertCommand += objParallelDatabaseExport.ReservedField1MappedField.Trim() != "" ? objParallelDatabaseExport.ReservedField1MappedField + "," : "";
            insertCommand += objParallelDatabaseExport.ReservedField2MappedField.Trim() != "" ? objParallelDatabaseExport.ReservedField2MappedField + "," : "";
            insertCommand += objParallelDatabaseExport.ReservedField3MappedField.Trim() != "" ? objParallelDatabaseExport.ReservedField3MappedField + "," : "";
            insertCommand = insertCommand.Remove(insertCommand.LastIndexOf(","));

            System.Collections.Generic.List<object> insertValues = new System.Collections.Generic.List<object>();
            insertCommand += ") Values(";

            insertCommand += objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "" ? AddParameterValue(insertValues, EmployeeCode) + "," : "";
            insertCommand += objParallelDatabaseExport.EmpCodeFieldName.Trim() != "" ? AddParameterValue(insertValues, EmpCode) + "," : "";
            insertCommand += objParallelDatabaseExport.LogDateMappedField.Trim() != "" ? LogDateMapped + "," : "";
            insertCommand += objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "" ? LogDateTimeMapped + "," : "";
            insertCommand += objParallelDatabaseExport.LogTimeMappedField.Trim() != "" ? "'" + LogTimeMapped + "'," : "";
            insertCommand += objParallelDatabaseExport.RFIDMappedField.Trim() != "" ? AddParameterValue(insertValues, RFIDCardNumberInt) + "," : "";
            insertCommand += objParallelDatabaseExport.DeviceNameMappedField.Trim() != "" ? AddParameterValue(insertValues, DeviceName) + "," : "";
            insertCommand += objParallelDatabaseExport.DeviceIdMappedField.Trim() != "" ? AddParameterValue(insertValues, DeviceId) + "," : "";
            insertCommand += objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "" ? AddParameterValue(insertValues, punchDirection) + "," : "";
            insertCommand += objParallelDatabaseExport.WorkCodeMappedField.Trim() != "" ? AddParameterValue(insertValues, WorkCode) + "," : "";
            insertCommand += objParallelDatabaseExport.DownloadDateMappedField.Trim() != "" ? DownloadDate + "," : "";
            insertCommand += objParallelDatabaseExport.ReservedField1MappedField.Trim() != "" ? "'" + objParallelDatabaseExport.ReservedField1MappedFieldValue + "'," : "";
            insertCommand += objParallelDatabaseExport.ReservedField2MappedField.Trim() != "" ? "'" + objParallelDatabaseExport.ReservedField2MappedFieldValue + "'," : "";
            insertCommand += objParallelDatabaseExport.ReservedField3MappedField.Trim() != "" ? "'" + objParallelDatabaseExport.ReservedField3MappedFieldValue + "'," : "";
            insertCommand = insertCommand.Remove(insertCommand.LastIndexOf(","));
            insertCommand += ")";

            System.Collections.Generic.List<object> commandValues = new System.Collections.Generic.List<object>();
            Command = "Select count(*) from " + objParallelDatabaseExport.TableNameMappedField + " where ";
            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsEmpDeviceCodeUnique))
            {
                Command += objParallelDatabaseExport.EmployeeCodeMappedField + "=" + AddParameterValue(commandValues, EmployeeCode) + " and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodeUnique))
            {
                Command += objParallelDatabaseExport.EmployeeCodeMappedField + "=" + AddParameterValue(commandValues, EmpCode) + " and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsLogDateUnique))
            {
                Command += objParallelDatabaseExport.LogDateMappedField + "=" + LogDateMapped + " and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsLogTimeUnique))
            {
                Command += objParallelDatabaseExport.LogTimeMappedField + "='" + LogTimeMapped + "' and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsLogDateTimeUnique))
            {
                Command += objParallelDatabaseExport.LogDateTimeMappedField + "=" + LogDateTimeMapped + " and ";
            }

            if (System.Convert.ToBoolean(objParallelDatabaseExport.IsRFIDUnique))
            {
                Command += objParallelDatabaseExport.RFIDMappedField + "=" + AddParameterValue(commandValues, RFIDCardNumberInt) + " and ";
            }

            if (Command.EndsWith("where "))
            {
                Command = Command.Remove(Command.LastIndexOf("where"));
            }
            if (Command.EndsWith("and "))
            {
                Command = Command.Remove(Command.LastIndexOf("and"));
            }

            string Table_Attendance = objParallelDatabaseExport.TableNameMappedField.Split(',')[0].ToString();
            string Table_Access = objParallelDatabaseExport.TableNameMappedField.Split(',')[1].ToString();

            log.Info("Complete Command-" + Command);
            log.Info("Complete Command-" + insertCommand);

            if (DeviceType == "" || DeviceType == "Attendance")
            {
                Command = Command.Replace(objParallelDatabaseExport.TableNameMappedField, Table_Attendance);
                insertCommand = insertCommand.Replace(objParallelDatabaseExport.TableNameMappedField, Table_Attendance);

                log.Info("for Attendance-" + Command);
                log.Info("for Attendance-" + insertCommand);
                System.Data.OleDb.OleDbCommand objOleDbCommand = CreateCommand(Command, commandValues.ToArray(), objParallelOleDbConnection);
                object obj = objOleDbCommand.ExecuteScalar();

                if (obj != null && System.Convert.ToInt16(obj) == 0)
                {
                    objOleDbCommand = CreateCommand(insertCommand, insertValues.ToArray(), objParallelOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();
                }
                objOleDbCommand.Dispose();
                objParallelOleDbConnection.Close();
            }
            else
            {
                Command = Command.Replace(objParallelDatabaseExport.TableNameMappedField, Table_Access);
                insertCommand = insertCommand.Replace(objParallelDatabaseExport.TableNameMappedField, Table_Access);

                log.Info("for Access-" + Command);
                log.Info("for Access-" + insertCommand);
                System.Data.OleDb.OleDbCommand objOleDbCommand = CreateCommand(Command, commandValues.ToArray(), objParallelOleDbConnection);
                object obj = objOleDbCommand.ExecuteScalar();

                if (obj != null && System.Convert.ToInt16(obj) == 0)
                {
                    objOleDbCommand = CreateCommand(insertCommand, insertValues.ToArray(), objParallelOleDbConnection);
                    objOleDbCommand.ExecuteNonQuery();
                }
                objOleDbCommand.Dispose();
                objParallelOleDbConnection.Close();
            }
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.timer1 = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000D;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            this.ServiceName = "torraNia_PushDataCollectorService";
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();

        }
        private System.Timers.Timer timer1;
    }
}
