using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Settings holder in which no setter validates, trims or supplies a default, so every string
    /// starts as null and every int as 0 until assigned.
    /// </summary>
    public class CustomizeFormatSettingsReport
    {
        private string _BreakInText;
        private string _BreakOutText;
        /// <summary>
        /// This is an int like the switches below it and defaults to 0.
        /// </summary>
        private int _CreateFileLastDownload;
        /// <summary>
        /// Nine parallel slots, DataField1 to DataField9, each have the same four members: the
        /// field, its Format, its Header and its PrefixText. Only the shared number ties the four
        /// of a slot together, so adding a tenth slot means adding all four members and their
        /// properties.
        /// </summary>
        private string _DataField1;
        private string _DataField1Format;
        private string _DataField1Header;
        private string _DataField1PrefixText;
        private string _DataField2;
        private string _DataField2Format;
        private string _DataField2Header;
        private string _DataField2PrefixText;
        private string _DataField3;
        private string _DataField3Format;
        private string _DataField3Header;
        private string _DataField3PrefixText;
        private string _DataField4;
        private string _DataField4Format;
        private string _DataField4Header;
        private string _DataField4PrefixText;
        private string _DataField5;
        private string _DataField5Format;
        private string _DataField5Header;
        private string _DataField5PrefixText;
        private string _DataField6;
        private string _DataField6Format;
        private string _DataField6Header;
        private string _DataField6PrefixText;
        private string _DataField7;
        private string _DataField7Format;
        private string _DataField7Header;
        private string _DataField7PrefixText;
        private string _DataField8;
        private string _DataField8Format;
        private string _DataField8Header;
        private string _DataField8PrefixText;
        private string _DataField9;
        private string _DataField9Format;
        private string _DataField9Header;
        private string _DataField9PrefixText;
        /// <summary>
        /// EmpCodeSuffixText and EmpDCodeSuffixText are separate settings whose names differ by one
        /// letter.
        /// </summary>
        private string _EmpCodeSuffixText;
        private string _EmpDCodeSuffixText;
        /// <summary>
        /// Stored as a string rather than a char, so it may hold several characters, an empty
        /// string or null.
        /// </summary>
        private string _FieldSeparator;
        private string _FileExtension;
        private string _FileNameFormat;
        private string _InText;
        /// <summary>
        /// These int members hold switch-like settings, but the type accepts any integer. Nothing
        /// here limits them to 0 and 1 or gives the stored number a meaning.
        /// </summary>
        private int _IsEtimeTrackLiteFormat;
        private int _IsPrefix;
        /// <summary>
        /// Kept as a string, so no date parsing or range check happens on assignment.
        /// </summary>
        private string _LastLogDownloadDate;
        private string _OutText;
        private string _PrefixText;
        private int _ShowHeader;

        /// <summary>
        /// The properties repeat the member list in the same order, and each reads and writes its
        /// backing field. Keep both lists in step when adding a setting so every field gets its
        /// property.
        /// </summary>
        public string BreakInText { get { return _BreakInText; } set { _BreakInText = value; } }
        public string BreakOutText { get { return _BreakOutText; } set { _BreakOutText = value; } }
        public int CreateFileLastDownload { get { return _CreateFileLastDownload; } set { _CreateFileLastDownload = value; } }
        public string DataField1 { get { return _DataField1; } set { _DataField1 = value; } }
        public string DataField1Format { get { return _DataField1Format; } set { _DataField1Format = value; } }
        public string DataField1Header { get { return _DataField1Header; } set { _DataField1Header = value; } }
        public string DataField1PrefixText { get { return _DataField1PrefixText; } set { _DataField1PrefixText = value; } }
        public string DataField2 { get { return _DataField2; } set { _DataField2 = value; } }
        public string DataField2Format { get { return _DataField2Format; } set { _DataField2Format = value; } }
        public string DataField2Header { get { return _DataField2Header; } set { _DataField2Header = value; } }
        public string DataField2PrefixText { get { return _DataField2PrefixText; } set { _DataField2PrefixText = value; } }
        public string DataField3 { get { return _DataField3; } set { _DataField3 = value; } }
        public string DataField3Format { get { return _DataField3Format; } set { _DataField3Format = value; } }
        public string DataField3Header { get { return _DataField3Header; } set { _DataField3Header = value; } }
        public string DataField3PrefixText { get { return _DataField3PrefixText; } set { _DataField3PrefixText = value; } }
        public string DataField4 { get { return _DataField4; } set { _DataField4 = value; } }
        public string DataField4Format { get { return _DataField4Format; } set { _DataField4Format = value; } }
        public string DataField4Header { get { return _DataField4Header; } set { _DataField4Header = value; } }
        public string DataField4PrefixText { get { return _DataField4PrefixText; } set { _DataField4PrefixText = value; } }
        public string DataField5 { get { return _DataField5; } set { _DataField5 = value; } }
        public string DataField5Format { get { return _DataField5Format; } set { _DataField5Format = value; } }
        public string DataField5Header { get { return _DataField5Header; } set { _DataField5Header = value; } }
        public string DataField5PrefixText { get { return _DataField5PrefixText; } set { _DataField5PrefixText = value; } }
        public string DataField6 { get { return _DataField6; } set { _DataField6 = value; } }
        public string DataField6Format { get { return _DataField6Format; } set { _DataField6Format = value; } }
        public string DataField6Header { get { return _DataField6Header; } set { _DataField6Header = value; } }
        public string DataField6PrefixText { get { return _DataField6PrefixText; } set { _DataField6PrefixText = value; } }
        public string DataField7 { get { return _DataField7; } set { _DataField7 = value; } }
        public string DataField7Format { get { return _DataField7Format; } set { _DataField7Format = value; } }
        public string DataField7Header { get { return _DataField7Header; } set { _DataField7Header = value; } }
        public string DataField7PrefixText { get { return _DataField7PrefixText; } set { _DataField7PrefixText = value; } }
        public string DataField8 { get { return _DataField8; } set { _DataField8 = value; } }
        public string DataField8Format { get { return _DataField8Format; } set { _DataField8Format = value; } }
        public string DataField8Header { get { return _DataField8Header; } set { _DataField8Header = value; } }
        public string DataField8PrefixText { get { return _DataField8PrefixText; } set { _DataField8PrefixText = value; } }
        public string DataField9 { get { return _DataField9; } set { _DataField9 = value; } }
        public string DataField9Format { get { return _DataField9Format; } set { _DataField9Format = value; } }
        public string DataField9Header { get { return _DataField9Header; } set { _DataField9Header = value; } }
        public string DataField9PrefixText { get { return _DataField9PrefixText; } set { _DataField9PrefixText = value; } }
        public string EmpCodeSuffixText { get { return _EmpCodeSuffixText; } set { _EmpCodeSuffixText = value; } }
        public string EmpDCodeSuffixText { get { return _EmpDCodeSuffixText; } set { _EmpDCodeSuffixText = value; } }
        public string FieldSeparator { get { return _FieldSeparator; } set { _FieldSeparator = value; } }
        public string FileExtension { get { return _FileExtension; } set { _FileExtension = value; } }
        public string FileNameFormat { get { return _FileNameFormat; } set { _FileNameFormat = value; } }
        public string InText { get { return _InText; } set { _InText = value; } }
        public int IsEtimeTrackLiteFormat { get { return _IsEtimeTrackLiteFormat; } set { _IsEtimeTrackLiteFormat = value; } }
        public int IsPrefix { get { return _IsPrefix; } set { _IsPrefix = value; } }
        public string LastLogDownloadDate { get { return _LastLogDownloadDate; } set { _LastLogDownloadDate = value; } }
        public string OutText { get { return _OutText; } set { _OutText = value; } }
        public string PrefixText { get { return _PrefixText; } set { _PrefixText = value; } }
        public int ShowHeader { get { return _ShowHeader; } set { _ShowHeader = value; } }
    }
}
