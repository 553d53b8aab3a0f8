/*
 * Holds one shift definition as a mutable set of public properties, each reading and writing only
 * its own private field with no validation or conversion. Begin and end times, break times,
 * partial-day times and the flexible next-day end are strings, while durations, ids and the
 * Is-prefixed members are ints defaulting to 0. No property derives its value from another.
 * Keeping related members consistent, such as an Is-prefixed int and the time or duration beside
 * it, is up to the code that fills the object.
 */
namespace ralroNor.ClassObj
{
    /// <summary>
    /// With no constructor, a new Shift has every time string null and every int 0, so code reading
    /// BeginTime, EndTime or the break times must handle null.
    /// </summary>
    public class Shift
    {
        public int ShiftId
        {
            get
            {
                return _ShiftId;
            }
            set
            {
                _ShiftId = value;
            }
        }
        /// <summary>
        /// Break1 is its own int, separate from Break1Duration and the Break1 begin and end times;
        /// setting any one of them leaves the others unchanged.
        /// </summary>
        public int Break1
        {
            get
            {
                return _Break1;
            }
            set
            {
                _Break1 = value;
            }
        }
        /// <summary>
        /// IsMarkHalfDayTime is an int stored apart from the MarkHalfDayTime string further down;
        /// the class does not keep the two in step.
        /// </summary>
        public int IsMarkHalfDayTime
        {
            get
            {
                return _IsMarkHalfDayTime;
            }
            set
            {
                _IsMarkHalfDayTime = value;
            }
        }
        /// <summary>
        /// IsFlexiShiftEndNextDay and FlexiShiftNextDayEndTime are independent fields; a nonzero
        /// value with a null time, or the reverse, is accepted as is.
        /// </summary>
        public int IsFlexiShiftEndNextDay
        {
            get
            {
                return _IsFlexiShiftEndNextDay;
            }
            set
            {
                _IsFlexiShiftEndNextDay = value;
            }
        }
        public string FlexiShiftNextDayEndTime
        {
            get
            {
                return _FlexiShiftNextDayEndTime;
            }
            set
            {
                _FlexiShiftNextDayEndTime = value;
            }
        }
        /// <summary>
        /// IsPunchBeginDuration and IsPunchEndDuration sit apart from the PunchBeginDuration and
        /// PunchEndDuration ints below; each pair is only as consistent as the code that sets it.
        /// </summary>
        public int IsPunchBeginDuration
        {
            get
            {
                return _IsPunchBeginDuration;
            }
            set
            {
                _IsPunchBeginDuration = value;
            }
        }
        public int IsPunchEndDuration
        {
            get
            {
                return _IsPunchEndDuration;
            }
            set
            {
                _IsPunchEndDuration = value;
            }
        }

        public int Break2
        {
            get
            {
                return _Break2;
            }
            set
            {
                _Break2 = value;
            }
        }
        /// <summary>
        /// ShiftDuration is stored, not worked out from BeginTime and EndTime, so changing EndTime
        /// leaves ShiftDuration at its old value until it is set again.
        /// </summary>
        public int ShiftDuration
        {
            get
            {
                return _ShiftDuration;
            }
            set
            {
                _ShiftDuration = value;
            }
        }
        /// <summary>
        /// HalfDayGraceTime is an int while GraceTime below is a string; the two are separate
        /// fields with different types and no conversion between them.
        /// </summary>
        public int HalfDayGraceTime
        {
            get
            {
                return _HalfDayGraceTime;
            }
            set
            {
                _HalfDayGraceTime = value;
            }
        }
        public int TimeGroupId
        {
            get
            {
                return _TimeGroupId;
            }
            set
            {
                _TimeGroupId = value;
            }
        }
        /// <summary>
        /// Break1Duration and Break2Duration are plain ints, not derived from the break begin and
        /// end time strings.
        /// </summary>
        public int Break1Duration
        {
            get
            {
                return _Break1Duration;
            }
            set
            {
                _Break1Duration = value;
            }
        }
        public int Break2Duration
        {
            get
            {
                return _Break2Duration;
            }
            set
            {
                _Break2Duration = value;
            }
        }
        public int PunchBeginDuration
        {
            get
            {
                return _PunchBeginDuration;
            }
            set
            {
                _PunchBeginDuration = value;
            }
        }
        public int PunchEndDuration
        {
            get
            {
                return _PunchEndDuration;
            }
            set
            {
                _PunchEndDuration = value;
            }
        }
        /// <summary>
        /// IsGraceTimeApplicable and IsPartialDayApplicable are ints with no range check; any
        /// value, including a negative one, is stored and read back unchanged.
        /// </summary>
        public int IsGraceTimeApplicable
        {
            get
            {
                return _IsGraceTimeApplicable;
            }
            set
            {
                _IsGraceTimeApplicable = value;
            }
        }
        public int IsPartialDayApplicable
        {
            get
            {
                return _IsPartialDayApplicable;
            }
            set
            {
                _IsPartialDayApplicable = value;
            }
        }
        public string ShiftName
        {
            get
            {
                return _ShiftName;
            }
            set
            {
                _ShiftName = value;
            }
        }
        public string ShiftCode
        {
            get
            {
                return _ShiftCode;
            }
            set
            {
                _ShiftCode = value;
            }
        }
        /// <summary>
        /// BeginTime and EndTime are unparsed strings; the class applies no format, so a reader
        /// must know the format the writer used.
        /// </summary>
        public string BeginTime
        {
            get
            {
                return _BeginTime;
            }
            set
            {
                _BeginTime = value;
            }
        }
        public string EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                _EndTime = value;
            }
        }
        public string Break1BeginTime
        {
            get
            {
                return _Break1BeginTime;
            }
            set
            {
                _Break1BeginTime = value;
            }
        }
        public string Break2BeginTime
        {
            get
            {
                return _Break2BeginTime;
            }
            set
            {
                _Break2BeginTime = value;
            }
        }
        public string Break1EndTime
        {
            get
            {
                return _Break1EndTime;
            }
            set
            {
                _Break1EndTime = value;
            }
        }
        public string Break2EndTime
        {
            get
            {
                return _Break2EndTime;
            }
            set
            {
                _Break2EndTime = value;
            }
        }
        public string ShiftType
        {
            get
            {
                return _ShiftType;
            }
            set
            {
                _ShiftType = value;
            }
        }
        /// <summary>
        /// GraceTime is a string, unlike the int HalfDayGraceTime, so a caller needing a number
        /// must parse it and handle null.
        /// </summary>
        public string GraceTime
        {
            get
            {
                return _GraceTime;
            }
            set
            {
                _GraceTime = value;
            }
        }
        public string PartialDay
        {
            get
            {
                return _PartialDay;
            }
            set
            {
                _PartialDay = value;
            }
        }
        /// <summary>
        /// PartialDayBeginTime and PartialDayEndTime are kept alongside PartialDay and
        /// IsPartialDayApplicable with no link between them in this class.
        /// </summary>
        public string PartialDayBeginTime
        {
            get
            {
                return _PartialDayBeginTime;
            }
            set
            {
                _PartialDayBeginTime = value;
            }
        }
        public string PartialDayEndTime
        {
            get
            {
                return _PartialDayEndTime;
            }
            set
            {
                _PartialDayEndTime = value;
            }
        }
        public string HalfDayDays
        {
            // The getter and setter use _HalfDaydays, whose casing differs from the property name;
            // renaming either must keep them pointing at the same field.
            get
            {
                return _HalfDaydays;
            }
            set
            {
                _HalfDaydays = value;
            }
        }
        /// <summary>
        /// IsPartialDay2Applicable, PartialDay2 and HalfDay2Days form a second set beside the first
        /// partial-day and half-day members and are stored just as independently.
        /// </summary>
        public int IsPartialDay2Applicable
        {
            get
            {
                return _IsPartialDay2Applicable;
            }
            set
            {
                _IsPartialDay2Applicable = value;
            }
        }
        public string PartialDay2
        {
            get
            {
                return _PartialDay2;
            }
            set
            {
                _PartialDay2 = value;
            }
        }
        public string HalfDay2Days
        {
            get
            {
                return _HalfDay2Days;
            }
            set
            {
                _HalfDay2Days = value;
            }
        }
        public string MarkHalfDayTime
        {
            get
            {
                return _MarkHalfDayTime;
            }
            set
            {
                _MarkHalfDayTime = value;
            }
        }
        public string HalfDayStartFrom
        {
            get
            {
                return _HalfDayStartFrom;
            }
            set
            {
                _HalfDayStartFrom = value;
            }
        }

        /// <summary>
        /// FlexiShiftDuration and FlexiShiftBreakDuration are ints stored as given; nothing here
        /// subtracts one from the other or checks them against ShiftDuration.
        /// </summary>
        public int FlexiShiftDuration
        {
            get
            {
                return _FlexiShiftDuration;
            }
            set
            {
                _FlexiShiftDuration = value;
            }
        }
        public int FlexiShiftBreakDuration
        {
            get
            {
                return _FlexiShiftBreakDuration;
            }
            set
            {
                _FlexiShiftBreakDuration = value;
            }
        }
        /// <summary>
        /// ShiftScheduleType is a separate string from ShiftType; setting one does not change the
        /// other.
        /// </summary>
        public string ShiftScheduleType
        {
            get
            {
                return _ShiftScheduleType;
            }
            set
            {
                _ShiftScheduleType = value;
            }
        }
        #region Private Members
        /// <summary>
        /// Backing fields for the properties above, declared in a different order from the
        /// properties; ints start at 0 and strings at null.
        /// </summary>
        private int _ShiftId;
        private int _Break1;
        private int _Break2;
        private int _ShiftDuration;
        private int _Break1Duration;
        private int _Break2Duration;
        private int _RecordStatus;
        private int _PunchBeginDuration;
        private int _PunchEndDuration;
        private int _IsGraceTimeApplicable;
        private int _IsPartialDayApplicable;
        private int _IsPunchBeginDuration;
        private int _IsPunchEndDuration;
        private int _IsMarkHalfDayTime;
        private int _IsFlexiShiftEndNextDay;
        private int _HalfDayGraceTime;
        private int _TimeGroupId;
        private string _ShiftName;
        private string _ShiftCode;
        private string _BeginTime;
        private string _EndTime;
        private string _Break1BeginTime;
        private string _Break2BeginTime;
        private string _Break1EndTime;
        private string _Break2EndTime;
        private string _ShiftType;
        private string _GraceTime;
        private string _PartialDay;
        private string _PartialDayBeginTime;
        private string _PartialDayEndTime;
        private string _HalfDaydays;
        private string _MarkHalfDayTime;
        private string _HalfDayStartFrom;
        private int _IsPartialDay2Applicable;
        private string _PartialDay2;
        private string _HalfDay2Days;
        private string _ShiftScheduleType;
        private int _FlexiShiftDuration;
        private int _FlexiShiftBreakDuration;
        private string _FlexiShiftNextDayEndTime;
        #endregion
    }



}
