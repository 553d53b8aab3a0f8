using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Holds ten fingerprint flags, a card number, a password and an issue count. The bools default
    /// to false and the strings to null.
    /// </summary>
    public class EmployeeBioDetails
    {
        private string _CardNumber;
        /// <summary>
        /// Flags are declared in ordinal order (IsFP1, IsFP10, IsFP2 …), not numeric order.
        /// </summary>
        private bool _IsFP1;
        private bool _IsFP10;
        private bool _IsFP2;
        private bool _IsFP3;
        private bool _IsFP4;
        private bool _IsFP5;
        private bool _IsFP6;
        private bool _IsFP7;
        private bool _IsFP8;
        private bool _IsFP9;
        private string _Password;
        /// <summary>
        /// This is a plain int with no lower bound here, so negative counts are stored as given.
        /// </summary>
        private int _RFIDIssuedNoOfTimes;

        public string CardNumber { get { return _CardNumber; } set { _CardNumber = value; } }
        public bool IsFP1 { get { return _IsFP1; } set { _IsFP1 = value; } }
        public bool IsFP10 { get { return _IsFP10; } set { _IsFP10 = value; } }
        public bool IsFP2 { get { return _IsFP2; } set { _IsFP2 = value; } }
        public bool IsFP3 { get { return _IsFP3; } set { _IsFP3 = value; } }
        public bool IsFP4 { get { return _IsFP4; } set { _IsFP4 = value; } }
        public bool IsFP5 { get { return _IsFP5; } set { _IsFP5 = value; } }
        public bool IsFP6 { get { return _IsFP6; } set { _IsFP6 = value; } }
        public bool IsFP7 { get { return _IsFP7; } set { _IsFP7 = value; } }
        public bool IsFP8 { get { return _IsFP8; } set { _IsFP8 = value; } }
        public bool IsFP9 { get { return _IsFP9; } set { _IsFP9 = value; } }
        public string Password { get { return _Password; } set { _Password = value; } }
        public int RFIDIssuedNoOfTimes { get { return _RFIDIssuedNoOfTimes; } set { _RFIDIssuedNoOfTimes = value; } }
    }
}
