/*
 * Holds settings for exporting to a second database: whether the export is on, how to connect, and
 * which target column each log value goes to. All members are public fields with no logic. Most
 * values are strings naming columns or formats, paired with int flags for prefixes and uniqueness.
 */
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class ParallelDatabaseExport
    {


        /// <summary>
        /// IsParallelDatabaseExport is an int, not a bool, so callers decide which values mean
        /// enabled.
        /// </summary>
        public int IsParallelDatabaseExport;
        /// <summary>
        /// The connection values are plain strings and are not combined into a connection string
        /// here.
        /// </summary>
        public string DatabaseType;
        public string Authentication;
        public string DatabaseServer;
        public string DatabaseName;
        public string UserName;
        public string DatabasePassword;
        public string ServiceName;
        public string PortNumber;
        public string FilePath;
        /// <summary>
        /// Each MappedField holds the name of a target column, and each Format field holds a date
        /// or time pattern as text, unchecked here.
        /// </summary>
        public string TableNameMappedField;
        public string EmployeeCodeMappedField;
        /// <summary>
        /// EmployeeCodeLength and EmpCodePrefixLength are strings while DeviceIdPrefixLength is an
        /// int, so callers must parse two of them before using them as numbers.
        /// </summary>
        public string EmployeeCodeLength;
        public int IsEmployeeCodePrefix;
        public string EmployeeCodePrefixText;
        public string LogDateMappedField;
        public string LogDateFormat;

        public string PunchDirectionMappedField;
        public string PunchDirectionInName;
        public string PunchDirectionOutName;
        public string WorkCodeMappedField;

        public string DownloadDateMappedField;
        public string DownloadDateFormat;
        public string ReservedField1MappedField;
        public string ReservedField1MappedFieldValue;
        public string ReservedField2MappedField;
        public string ReservedField2MappedFieldValue;
        public string ReservedField3MappedField;
        public string ReservedField3MappedFieldValue;
        public string LogTimeMappedField;
        public string LogTimeFormat;
        public string LogDateTimeMappedField;
        public string LogDateTimeFormat;
        public string RFIDMappedField;
        public string DeviceNameMappedField;
        public string DeviceIdMappedField;
        public int DeviceIdPrefixLength;
        public string DeviceIdPrefixText;
        public string EmpCodeFieldName;
        public int IsEmpCodePrefixText;
        public string EmpCodePrefixLength;
        public string EmpCodePrefixText;
        public string RFIDNoWithIssueNoMappedField;
        public string RFIDIssueNoMappedField;
        /// <summary>
        /// The Is...Unique values are int flags, one per mapped value, and nothing here requires
        /// any of them to be set.
        /// </summary>
        public int IsEmpDeviceCodeUnique;
        public int IsEmpCodeUnique;
        public int IsLogDateUnique;
        public int IsLogTimeUnique;
        public int IsLogDateTimeUnique;
        public int IsRFIDUnique;
        public int IsRFIDNoWithIssueNoUnique;
    }
}
