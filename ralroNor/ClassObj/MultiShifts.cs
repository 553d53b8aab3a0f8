/*
 * Defines one shift: id, name, code, begin and end times as strings, a duration, punch-window
 * settings and grace time, each behind a get/set property that only passes the value through.
 */
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class MultiShifts
    {
        private int _MultiShiftId;
        private string _MultiShiftName;
        private string _MultiShiftCode;
        /// <summary>
        /// Begin and end times are strings, so no parsing happens here and a shift crossing
        /// midnight has no special handling in this class.
        /// </summary>
        private string _MultiShiftBeginTime;
        private string _MultiShiftEndTime;
        /// <summary>
        /// MultiShiftDuration is stored separately from the begin and end times and is never
        /// computed from them here, so the two can disagree.
        /// </summary>
        private int _MultiShiftDuration;
        private int _RecordStatus;
        /// <summary>
        /// Each punch-window value is paired with an int flag (IsPunchBeginDuration,
        /// IsPunchEndDuration); nothing here stops a value from being set while its flag is 0.
        /// </summary>
        private int _PunchBeginDuration;
        private int _PunchEndDuration;
        /// <summary>
        /// IsGraceTimeApplicable is an int flag, while GraceTime is a string, so the grace amount
        /// has no numeric check.
        /// </summary>
        private int _IsGraceTimeApplicable;
        private string _GraceTime;
        private int _IsPunchBeginDuration;
        private int _IsPunchEndDuration;

        public int MultiShiftId { get { return _MultiShiftId; } set { _MultiShiftId = value; } }
        public string MultiShiftName { get { return _MultiShiftName; } set { _MultiShiftName = value; } }
        public string MultiShiftCode { get { return _MultiShiftCode; } set { _MultiShiftCode = value; } }
        public string MultiShiftBeginTime { get { return _MultiShiftBeginTime; } set { _MultiShiftBeginTime = value; } }
        public string MultiShiftEndTime { get { return _MultiShiftEndTime; } set { _MultiShiftEndTime = value; } }
        public int MultiShiftDuration { get { return _MultiShiftDuration; } set { _MultiShiftDuration = value; } }
        public int IsPunchBeginDuration { get { return _IsPunchBeginDuration; } set { _IsPunchBeginDuration = value; } }
        public int IsPunchEndDuration { get { return _IsPunchEndDuration; } set { _IsPunchEndDuration = value; } }
        public int PunchBeginDuration { get { return _PunchBeginDuration; } set { _PunchBeginDuration = value; } }
        public int PunchEndDuration { get { return _PunchEndDuration; } set { _PunchEndDuration = value; } }
        public int IsGraceTimeApplicable { get { return _IsGraceTimeApplicable; } set { _IsGraceTimeApplicable = value; } }
        public string GraceTime { get { return _GraceTime; } set { _GraceTime = value; } }
       
    }
}
