using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// ExcludeDays is one string stored as given. The Is* members are ints defaulting to 0, so
    /// values other than 0 and 1 are kept unchanged.
    /// </summary>
    public class ExcludeSMSDays
    {
        private string _ExcludeDays;
        private int _IsAbsent;
        private int _IsAllInOut;
        private int _IsFirstIn;
        private int _IsLastOut;
        private int _IsNoPunch;
        private int _IsPresent;

        public string ExcludeDays { get { return _ExcludeDays; } set { _ExcludeDays = value; } }
        public int IsAbsent { get { return _IsAbsent; } set { _IsAbsent = value; } }
        public int IsAllInOut { get { return _IsAllInOut; } set { _IsAllInOut = value; } }
        public int IsFirstIn { get { return _IsFirstIn; } set { _IsFirstIn = value; } }
        public int IsLastOut { get { return _IsLastOut; } set { _IsLastOut = value; } }
        public int IsNoPunch { get { return _IsNoPunch; } set { _IsNoPunch = value; } }
        public int IsPresent { get { return _IsPresent; } set { _IsPresent = value; } }
    }
}
