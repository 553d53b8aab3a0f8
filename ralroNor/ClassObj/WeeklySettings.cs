using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Holds five week slots, each with a bool flag, a LOP day count and a Min and Max duration,
    /// plus an int switch. Setters check nothing, so Min may exceed Max, counts may be negative,
    /// and the slots are independent.
    /// </summary>
    public class WeeklySettings
    {
        /// <summary>
        /// Members are declared alphabetically (Fifth, First, Fourth, IsWeekly, Second, Third), not
        /// in week order. Keep that in mind when reading or adding a slot.
        /// </summary>
        private bool _FifthWeekConsiderWeeklyOffHolidayWork;
        /// <summary>
        /// Unset ints are 0, so an unset slot reads as a 0 to 0 range with 0 LOP days and a false
        /// flag.
        /// </summary>
        private int _FifthWeekLOPDays;
        private int _FifthWeekMaxDuration;
        private int _FifthWeekMinDuration;
        private bool _FirstWeekConsiderWeeklyOffHolidayWork;
        private int _FirstWeekLOPDays;
        private int _FirstWeekMaxDuration;
        private int _FirstWeekMinDuration;
        private bool _FourthWeekConsiderWeeklyOffHolidayWork;
        private int _FourthWeekLOPDays;
        private int _FourthWeekMaxDuration;
        private int _FourthWeekMinDuration;
        /// <summary>
        /// This is an int, not a bool, defaulting to 0, and other values are kept unchanged.
        /// </summary>
        private int _IsWeekly;
        private bool _SecondWeekConsiderWeeklyOffHolidayWork;
        private int _SecondWeekLOPDays;
        private int _SecondWeekMaxDuration;
        private int _SecondWeekMinDuration;
        private bool _ThirdWeekConsiderWeeklyOffHolidayWork;
        private int _ThirdWeekLOPDays;
        private int _ThirdWeekMaxDuration;
        private int _ThirdWeekMinDuration;

        public bool FifthWeekConsiderWeeklyOffHolidayWork { get { return _FifthWeekConsiderWeeklyOffHolidayWork; } set { _FifthWeekConsiderWeeklyOffHolidayWork = value; } }
        public int FifthWeekLOPDays { get { return _FifthWeekLOPDays; } set { _FifthWeekLOPDays = value; } }
        public int FifthWeekMaxDuration { get { return _FifthWeekMaxDuration; } set { _FifthWeekMaxDuration = value; } }
        public int FifthWeekMinDuration { get { return _FifthWeekMinDuration; } set { _FifthWeekMinDuration = value; } }
        public bool FirstWeekConsiderWeeklyOffHolidayWork { get { return _FirstWeekConsiderWeeklyOffHolidayWork; } set { _FirstWeekConsiderWeeklyOffHolidayWork = value; } }
        public int FirstWeekLOPDays { get { return _FirstWeekLOPDays; } set { _FirstWeekLOPDays = value; } }
        public int FirstWeekMaxDuration { get { return _FirstWeekMaxDuration; } set { _FirstWeekMaxDuration = value; } }
        public int FirstWeekMinDuration { get { return _FirstWeekMinDuration; } set { _FirstWeekMinDuration = value; } }
        public bool FourthWeekConsiderWeeklyOffHolidayWork { get { return _FourthWeekConsiderWeeklyOffHolidayWork; } set { _FourthWeekConsiderWeeklyOffHolidayWork = value; } }
        public int FourthWeekLOPDays { get { return _FourthWeekLOPDays; } set { _FourthWeekLOPDays = value; } }
        public int FourthWeekMaxDuration { get { return _FourthWeekMaxDuration; } set { _FourthWeekMaxDuration = value; } }
        public int FourthWeekMinDuration { get { return _FourthWeekMinDuration; } set { _FourthWeekMinDuration = value; } }
        public int IsWeekly { get { return _IsWeekly; } set { _IsWeekly = value; } }
        public bool SecondWeekConsiderWeeklyOffHolidayWork { get { return _SecondWeekConsiderWeeklyOffHolidayWork; } set { _SecondWeekConsiderWeeklyOffHolidayWork = value; } }
        public int SecondWeekLOPDays { get { return _SecondWeekLOPDays; } set { _SecondWeekLOPDays = value; } }
        public int SecondWeekMaxDuration { get { return _SecondWeekMaxDuration; } set { _SecondWeekMaxDuration = value; } }
        public int SecondWeekMinDuration { get { return _SecondWeekMinDuration; } set { _SecondWeekMinDuration = value; } }
        public bool ThirdWeekConsiderWeeklyOffHolidayWork { get { return _ThirdWeekConsiderWeeklyOffHolidayWork; } set { _ThirdWeekConsiderWeeklyOffHolidayWork = value; } }
        public int ThirdWeekLOPDays { get { return _ThirdWeekLOPDays; } set { _ThirdWeekLOPDays = value; } }
        public int ThirdWeekMaxDuration { get { return _ThirdWeekMaxDuration; } set { _ThirdWeekMaxDuration = value; } }
        public int ThirdWeekMinDuration { get { return _ThirdWeekMinDuration; } set { _ThirdWeekMinDuration = value; } }
    }
}
