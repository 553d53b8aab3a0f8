using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Holds twelve numbered string fields plus file naming and separator settings. Every property
    /// passes values through unchanged, and the strings start null.
    /// </summary>
    public class ExcelDeviceLogs_Report
    {
        /// <summary>
        /// Fields are declared in ordinal order, so Field10 to Field12 come between Field1 and
        /// Field2.
        /// </summary>
        private string _Field1;
        private string _Field10;
        private string _Field11;
        private string _Field12;
        private string _Field2;
        private string _Field3;
        private string _Field4;
        private string _Field5;
        private string _Field6;
        private string _Field7;
        private string _Field8;
        private string _Field9;
        /// <summary>
        /// FieldSeparator, FileExtension and FileNameFormat are kept as raw text; nothing here
        /// checks that the separator is non-empty or the extension well formed.
        /// </summary>
        private string _FieldSeparator;
        private string _FileExtension;
        private string _FileNameFormat;
        /// <summary>
        /// IsPrefixText is a bool here, while DataCollectorService.IsPrefix is an int, so moving a
        /// value between the two needs an explicit conversion.
        /// </summary>
        private bool _IsPrefixText;
        private string _PrefixText;

        public string Field1 { get { return _Field1; } set { _Field1 = value; } }
        public string Field10 { get { return _Field10; } set { _Field10 = value; } }
        public string Field11 { get { return _Field11; } set { _Field11 = value; } }
        public string Field12 { get { return _Field12; } set { _Field12 = value; } }
        public string Field2 { get { return _Field2; } set { _Field2 = value; } }
        public string Field3 { get { return _Field3; } set { _Field3 = value; } }
        public string Field4 { get { return _Field4; } set { _Field4 = value; } }
        public string Field5 { get { return _Field5; } set { _Field5 = value; } }
        public string Field6 { get { return _Field6; } set { _Field6 = value; } }
        public string Field7 { get { return _Field7; } set { _Field7 = value; } }
        public string Field8 { get { return _Field8; } set { _Field8 = value; } }
        public string Field9 { get { return _Field9; } set { _Field9 = value; } }
        public string FieldSeparator { get { return _FieldSeparator; } set { _FieldSeparator = value; } }
        public string FileExtension { get { return _FileExtension; } set { _FileExtension = value; } }
        public string FileNameFormat { get { return _FileNameFormat; } set { _FileNameFormat = value; } }
        public bool IsPrefixText { get { return _IsPrefixText; } set { _IsPrefixText = value; } }
        public string PrefixText { get { return _PrefixText; } set { _PrefixText = value; } }
    }
}
