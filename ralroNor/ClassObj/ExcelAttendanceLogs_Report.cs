/*
 * Describes the layout of an attendance export: a report id, 38 numbered field slots, and settings
 * for the output file name, an optional prefix and the file extension.
 */
using System.Data.SqlClient;


namespace ralroNor.ClassObj
{
    public class ExcelAttendanceLogs_Report
    {
        public int ExcelAttendanceCustomizeReportId;
        /// <summary>
        /// Field1 to Field38 are generic string slots; the class gives them no meaning or order
        /// beyond their numbers, so any mapping from slot to column has to be kept by the code that
        /// reads them.
        /// </summary>
        public string Field1;
        public string Field2;
        public string Field3;
        public string Field4;
        public string Field5;
        public string Field6;
        public string Field7;
        public string Field8;
        public string Field9;
        public string Field10;
        public string Field11;
        public string Field12;
        public string Field13;
        public string Field14;
        public string Field15;
        public string Field16;
        public string Field17;
        public string Field18;
        public string Field19;
        public string Field20;
        public string Field21;
        public string Field22;
        public string Field23;
        public string Field24;
        public string Field25;
        public string Field26;
        public string Field27;
        public string Field28;
        public string Field29;
        public string Field30;
        public string Field31;
        public string Field32;
        public string Field33;
        public string Field34;
        public string Field35;
        public string Field36;
        public string Field37;
        public string Field38;
        /// <summary>
        /// These settings are plain strings with no format check, so an empty or null FileExtension
        /// is stored as is.
        /// </summary>
        public string FileNameFormat;
        /// <summary>
        /// IsPrefixText is a bool sitting next to PrefixText, but nothing here ties them together;
        /// PrefixText keeps its value even when the flag is false.
        /// </summary>
        public bool IsPrefixText;
        public string PrefixText;
        public string FileExtension;

      

    }
}
