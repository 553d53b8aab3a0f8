using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Plain holder of 31 numbered string fields and two group strings. Every property is a
    /// straight pass-through with no checks, so each value starts as null until set and accepts
    /// null or empty.
    /// </summary>
    public class CustomizeReport
    {
        /// <summary>
        /// Fields and properties are declared in ordinal string order (Field1, Field10 … Field19,
        /// Field2, Field20 …), not numeric order. A new Field32 would sort after Field31 and before
        /// Field4.
        /// </summary>
        private string _Field1;
        private string _Field10;
        private string _Field11;
        private string _Field12;
        private string _Field13;
        private string _Field14;
        private string _Field15;
        private string _Field16;
        private string _Field17;
        private string _Field18;
        private string _Field19;
        private string _Field2;
        private string _Field20;
        private string _Field21;
        private string _Field22;
        private string _Field23;
        private string _Field24;
        private string _Field25;
        private string _Field26;
        private string _Field27;
        private string _Field28;
        private string _Field29;
        private string _Field3;
        private string _Field30;
        private string _Field31;
        private string _Field4;
        private string _Field5;
        private string _Field6;
        private string _Field7;
        private string _Field8;
        private string _Field9;
        /// <summary>
        /// Group1 and Group2 stand apart from the numbered fields, and nothing here ties them to
        /// any Field value.
        /// </summary>
        private string _Group1;
        private string _Group2;

        /// <summary>
        /// Setters store the reference as given, with no trimming, length limit or null check.
        /// </summary>
        public string Field1 { get { return _Field1; } set { _Field1 = value; } }
        public string Field10 { get { return _Field10; } set { _Field10 = value; } }
        public string Field11 { get { return _Field11; } set { _Field11 = value; } }
        public string Field12 { get { return _Field12; } set { _Field12 = value; } }
        public string Field13 { get { return _Field13; } set { _Field13 = value; } }
        public string Field14 { get { return _Field14; } set { _Field14 = value; } }
        public string Field15 { get { return _Field15; } set { _Field15 = value; } }
        public string Field16 { get { return _Field16; } set { _Field16 = value; } }
        public string Field17 { get { return _Field17; } set { _Field17 = value; } }
        public string Field18 { get { return _Field18; } set { _Field18 = value; } }
        public string Field19 { get { return _Field19; } set { _Field19 = value; } }
        public string Field2 { get { return _Field2; } set { _Field2 = value; } }
        public string Field20 { get { return _Field20; } set { _Field20 = value; } }
        public string Field21 { get { return _Field21; } set { _Field21 = value; } }
        public string Field22 { get { return _Field22; } set { _Field22 = value; } }
        public string Field23 { get { return _Field23; } set { _Field23 = value; } }
        public string Field24 { get { return _Field24; } set { _Field24 = value; } }
        public string Field25 { get { return _Field25; } set { _Field25 = value; } }
        public string Field26 { get { return _Field26; } set { _Field26 = value; } }
        public string Field27 { get { return _Field27; } set { _Field27 = value; } }
        public string Field28 { get { return _Field28; } set { _Field28 = value; } }
        public string Field29 { get { return _Field29; } set { _Field29 = value; } }
        public string Field3 { get { return _Field3; } set { _Field3 = value; } }
        public string Field30 { get { return _Field30; } set { _Field30 = value; } }
        public string Field31 { get { return _Field31; } set { _Field31 = value; } }
        public string Field4 { get { return _Field4; } set { _Field4 = value; } }
        public string Field5 { get { return _Field5; } set { _Field5 = value; } }
        public string Field6 { get { return _Field6; } set { _Field6 = value; } }
        public string Field7 { get { return _Field7; } set { _Field7 = value; } }
        public string Field8 { get { return _Field8; } set { _Field8 = value; } }
        public string Field9 { get { return _Field9; } set { _Field9 = value; } }
        public string Group1 { get { return _Group1; } set { _Group1 = value; } }
        public string Group2 { get { return _Group2; } set { _Group2 = value; } }
    }
}
