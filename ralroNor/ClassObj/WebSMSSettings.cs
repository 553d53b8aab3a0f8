using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Holds three schedules, each with a bool switch, a status string and time strings. Times are
    /// strings, not DateTime, so their format is set by whoever writes them.
    /// </summary>
    public class WebSMSSettings
    {
        private string _AbsentCurrentStatus;
        private string _AbsentScheduleTime;
        /// <summary>
        /// The name is kept as spelled, because renaming it changes the public member that callers
        /// compile against.
        /// </summary>
        private string _AbsenttLastRun;
        private string _AllInOutLastRun;
        private string _AllInOutStatus;
        /// <summary>
        /// These switches are bool here, while ExcludeSMSDays holds its same-named members as ints,
        /// so copying between them needs a conversion.
        /// </summary>
        private bool _IsAbsent;
        private bool _IsAllInOut;
        private bool _IsPresent;
        private string _PresentCurrentStatus;
        private string _PresentLastRun;
        private string _PresentScheduleTime;

        public string AbsentCurrentStatus { get { return _AbsentCurrentStatus; } set { _AbsentCurrentStatus = value; } }
        public string AbsentScheduleTime { get { return _AbsentScheduleTime; } set { _AbsentScheduleTime = value; } }
        public string AbsenttLastRun { get { return _AbsenttLastRun; } set { _AbsenttLastRun = value; } }
        public string AllInOutLastRun { get { return _AllInOutLastRun; } set { _AllInOutLastRun = value; } }
        public string AllInOutStatus { get { return _AllInOutStatus; } set { _AllInOutStatus = value; } }
        public bool IsAbsent { get { return _IsAbsent; } set { _IsAbsent = value; } }
        public bool IsAllInOut { get { return _IsAllInOut; } set { _IsAllInOut = value; } }
        public bool IsPresent { get { return _IsPresent; } set { _IsPresent = value; } }
        public string PresentCurrentStatus { get { return _PresentCurrentStatus; } set { _PresentCurrentStatus = value; } }
        public string PresentLastRun { get { return _PresentLastRun; } set { _PresentLastRun = value; } }
        public string PresentScheduleTime { get { return _PresentScheduleTime; } set { _PresentScheduleTime = value; } }
    }
}
