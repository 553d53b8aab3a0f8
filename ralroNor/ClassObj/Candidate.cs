using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Properties pass values straight through with no validation, so any string, including null or
    /// empty, is stored as given. CandidateId and VacancyId read as 0 until set.
    /// </summary>
    public class Candidate
    {
        private string _Address;
        private int _CandidateId;
        private string _CandidateName;
        private string _CandidateStatus;
        private string _City;
        private string _Comment;
        private string _Country;
        private string _DateOfApplication;
        private string _Keywords;
        private string _MaritialStatus;
        private string _MobileNumber;
        private string _State;
        private int _VacancyId;
        private string _ZipCode;
        private string _eMail;

        public string Address { get { return _Address; } set { _Address = value; } }
        public int CandidateId { get { return _CandidateId; } set { _CandidateId = value; } }
        public string CandidateName { get { return _CandidateName; } set { _CandidateName = value; } }
        public string CandidateStatus { get { return _CandidateStatus; } set { _CandidateStatus = value; } }
        public string City { get { return _City; } set { _City = value; } }
        public string Comment { get { return _Comment; } set { _Comment = value; } }
        public string Country { get { return _Country; } set { _Country = value; } }
        /// <summary>
        /// Held as text rather than a date, so nothing here parses or checks its format, and
        /// comparing two values compares strings, not dates.
        /// </summary>
        public string DateOfApplication { get { return _DateOfApplication; } set { _DateOfApplication = value; } }
        public string Keywords { get { return _Keywords; } set { _Keywords = value; } }
        public string MaritialStatus { get { return _MaritialStatus; } set { _MaritialStatus = value; } }
        public string MobileNumber { get { return _MobileNumber; } set { _MobileNumber = value; } }
        public string State { get { return _State; } set { _State = value; } }
        public int VacancyId { get { return _VacancyId; } set { _VacancyId = value; } }
        public string ZipCode { get { return _ZipCode; } set { _ZipCode = value; } }
        public string eMail { get { return _eMail; } set { _eMail = value; } }
    }
}
