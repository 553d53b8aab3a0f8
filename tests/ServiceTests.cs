// The push-data collector service (148), built exe run under mono --console on a folder holding pushed device-log files.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace eTimeMate.Tests
{
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pdc-" + Guid.NewGuid().ToString("N"));

        public ServiceTests()
        {
            // Dropping the month table makes the service create it.
            Db.Execute("DROP TABLE IF EXISTS DeviceLogs_1_2001");
            // Clears rows and folders left by an earlier run before the test starts.
            Dispose();
        }

        public void Dispose()
        {
            Db.Execute("DELETE FROM Employees WHERE EmployeeCodeInDevice LIKE 'T16%'; DELETE FROM EmployeesBio WHERE EmployeeCodeInDevice LIKE 'T16%'; DROP TABLE IF EXISTS ParallelLogs_T16");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        // Copies the service's bin with a WebPath.txt naming a new site folder, drops the file into
        // its DeviceLogs and runs the service until the file is consumed (and until holds); returns the site folder.
        private string Run(string fileName, string lines, Func<bool> until = null)
        {
            var root = AppContext.BaseDirectory;
            // Walks up from the test output folder to the one holding the service project.
            while (!Directory.Exists(Path.Combine(root, "PullDataCollectorService")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            var bin = Path.Combine(dir, "bin");
            var site = Path.Combine(dir, "site");
            Directory.CreateDirectory(bin);
            Directory.CreateDirectory(Path.Combine(site, "DeviceLogs"));
            foreach (var f in Directory.GetFiles(Path.Combine(root, "PullDataCollectorService", "bin")))
                File.Copy(f, Path.Combine(bin, Path.GetFileName(f)));
            // The service reads this file to find the site folder it serves.
            File.WriteAllText(Path.Combine(bin, "WebPath.txt"), site);
            File.Copy(Path.Combine(root, ".run", "testsite", "DatabaseSettings.txt"), Path.Combine(site, "DatabaseSettings.txt"));
            var file = Path.Combine(site, "DeviceLogs", fileName);
            File.WriteAllText(file, lines);
            using var service = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "PullDataCollectorService.exe") + "\" --console") { RedirectStandardOutput = true });
            // Reading stdout keeps the child from blocking once the redirected pipe fills.
            service.BeginOutputReadLine();
            // Waits up to 60 seconds while the file is still there or until returns false. With no
            // until, null == false is false, so only the file counts.
            for (int i = 0; i < 60 && (File.Exists(file) || until?.Invoke() == false); i++)
                Thread.Sleep(1000);
            // Waits for exit so the process is gone before the asserts run and Dispose deletes the
            // bin folder.
            service.Kill();
            service.WaitForExit();
            return site;
        }

        // The month's table is new: the service creates it and still stores the first punch. Parallel export
        // is on, into a table of this database with the RFID issue number mapped and no uniqueness flag set:
        // each punch is copied there too, not only the table's first.
        [Fact]
        public void PushedPunchesLandInTheMonthlyDeviceLogsTable()
        {
            Db.Execute("CREATE TABLE ParallelLogs_T16 (UserId VARCHAR(50), LogDateTime DATETIME, IssueNo VARCHAR(10)); INSERT INTO EmployeesBio (EmployeeCodeInDevice, CardNumber) VALUES ('T16A1', '5001'), ('T16A2', '5002')");
            AdminTests.Restoring("ParallelDatabaseExportDetails", "IsParallelDatabaseExport,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,TableNameMappedField,EmployeeCodeMappedField,LogDateTimeMappedField,RFIDIssueNoMappedField", () =>
            {
                Db.Execute("UPDATE ParallelDatabaseExportDetails SET IsParallelDatabaseExport=1, Authentication='SQL Server Authentication', DatabaseServer='127.0.0.1,3307', DatabaseName='etimemate_test', UserName='etimemate', DatabasePassword='etimemate',"
                    + " TableNameMappedField='ParallelLogs_T16', EmployeeCodeMappedField='UserId', LogDateTimeMappedField='LogDateTime', RFIDIssueNoMappedField='IssueNo'");
                // The file can be consumed before the parallel copies are written, so the run also
                // waits for all three.
                Run("9601_77_2001-01-31 18-00-00",
                    "9601,2001-01-31 18:00:00,T16A1,2001-01-31 09:00:00,in,in,0,0,FP\n" +
                    "9601,2001-01-31 18:00:00,T16A2,2001-01-31 09:05:00,in,in,0,0,FP\n" +
                    "9601,2001-01-31 18:00:00,T16A1,2001-01-31 17:30:00,out,out,0,0,FP\n", () => Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM ParallelLogs_T16")) == 3);
            });
            // Punches dated January 2001 go to DeviceLogs_1_2001.
            Assert.Equal(3L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM DeviceLogs_1_2001 WHERE DeviceId=9601 AND UserId LIKE 'T16A%'")));
            Assert.Equal("out", Db.Scalar("SELECT Direction FROM DeviceLogs_1_2001 WHERE UserId='T16A1' AND LogDate='2001-01-31 17:30:00'"));
            // Two distinct device users, so two employees are added by the service.
            Assert.Equal(2L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Employees WHERE EmployeeCodeInDevice LIKE 'T16A%' AND EmployeeAddedFromService=1")));
            // Each IssueNo is 1.
            Assert.Equal("T16A1 09:00:00 1,T16A2 09:05:00 1,T16A1 17:30:00 1", Db.Scalar("SELECT GROUP_CONCAT(CONCAT(UserId, ' ', TIME(LogDateTime), ' ', IssueNo) ORDER BY LogDateTime) FROM ParallelLogs_T16"));
        }

        [Fact]
        public void FileWithAMalformedLineGoesToErrorFiles()
        {
            var site = Run("9602_78_2001-01-31 18-00-00",
                "9602,2001-01-31 18:00:00,T16B1,2001-01-31 09:00:00,in,in,0,0,FP\n" +
                "9602,2001-01-31 18:00:00,T16B2,not-a-date,in,in,0,0,FP\n");
            Assert.True(File.Exists(Path.Combine(site, "ErrorFiles", "9602_78_2001-01-31 18-00-00")));
            Assert.False(File.Exists(Path.Combine(site, "DeviceLogs", "9602_78_2001-01-31 18-00-00")));
        }
    }
}
