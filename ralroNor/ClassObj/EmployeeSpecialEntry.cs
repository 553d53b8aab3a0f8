/*
 * Holds one employee special-entry record as a mutable set of properties: ids, duration and an
 * approval value as ints, and dates, times, names and remarks as unparsed strings. Most properties
 * pass their backing field straight through. The applied date, approved/declined date and manager
 * remarks getters substitute a fixed value when the field is null or empty, so those three never
 * read back as null.
 */
namespace ralroNor.ClassObj
{
    /// <summary>
    /// With no constructor, a new instance has every int at 0 and every string null; only the three
    /// defaulting getters hide that null from readers.
    /// </summary>
    public class EmployeeSpecialEntry
    {
        public string AppliedDate
        {
            // Both null and empty backing values fall back to the fixed date string, so a caller
            // that sets "" reads back that date rather than an empty string; this getter never
            // returns null or empty.
            get
            {
                if (!string.IsNullOrEmpty(_AppliedDate))
                    return _AppliedDate; else
                    return "1900-01-01";
            }
            // Stores the value unchanged with no format check; a string that is not a date is
            // returned as is by the getter.
            set
            {
                _AppliedDate = value;
            }
        }
        public string ApprovedDeclinedDate
        {
            get
            {
                // Same fallback rule and same fixed date string as AppliedDate, so the two dates
                // read alike when unset.
                if (!string.IsNullOrEmpty(_ApprovedDeclinedDate))
                    return _ApprovedDeclinedDate; 
                else
                    return "1900-01-01";
            }
            set
            {
                _ApprovedDeclinedDate = value;
            }
        }
        public string ManagerRemarks
        {
            get
            {
                // Turns a null or empty field into an empty string, so readers can concatenate or
                // compare ManagerRemarks without a null check; Remarks below has no such fallback
                // and can return null.
                if (!string.IsNullOrEmpty(_ManagerRemarks))
                    return _ManagerRemarks;
                else
                    return "";
            }
            set
            {
                _ManagerRemarks = value;
            }
        }
        public int EmployeeId
        {
            get
            {
                return _EmployeeId;
            }
            set
            {
                _EmployeeId = value;
            }
        }
        public int  EmployeeSpecialEntryId
        {
            get
            {
                return _EmployeeSpecialEntryId;
            }
            set
            {
                _EmployeeSpecialEntryId = value;
            }
        }
        /// <summary>
        /// Duration is stored as given; nothing here relates it to BeginTime, EndTime,
        /// SpecialEntryDate or ToDate, so changing those does not update it.
        /// </summary>
        public int Duration
        {
            get
            {
                return _Duration;
            }
            set
            {
                _Duration = value;
            }
        }
        public string ApplicableSession
        {
            get
            {
                return _ApplicableSession;
            }
            set
            {
                _ApplicableSession = value;
            }
        }
        /// <summary>
        /// IsApproved is an int with no range check; any value set here is returned unchanged.
        /// </summary>
        public int IsApproved
        {
            get
            {
                return _IsApproved;
            }
            set
            {
                _IsApproved = value;
            }
        }
        /// <summary>
        /// Unlike AppliedDate, SpecialEntryDate and ToDate have no fallback and read as null until
        /// set.
        /// </summary>
        public string SpecialEntryDate
        {
            get
            {
                return _SpecialEntryDate;
            }
            set
            {
                _SpecialEntryDate = value;
            }
        }
        public string ToDate
        {
            get
            {
                return _ToDate;
            }
            set
            {
                _ToDate = value;
            }
        }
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
        public string EmployeeName
        {
            get
            {
                return _EmployeeName;
            }
            set
            {
                _EmployeeName = value;
            }
        }
        public string EmployeeCode
        {
            get
            {
                return _EmployeeCode;
            }
            set
            {
                _EmployeeCode = value;
            }
        }
        public string EmployeeCodeInDevice
        {
            get
            {
                return _EmployeeCodeInDevice;
            }
            set
            {
                _EmployeeCodeInDevice = value;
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
        
        public string ApprovedBy
        {
            get
            {
                return _ApprovedBy;
            }
            set
            {
                _ApprovedBy = value;
            }
        }
        public string LastModifiedDate
        {
            get
            {
                return _LastModifiedDate;
            }
            set
            {
                _LastModifiedDate = value;
            }
        }
        public string Remarks
        {
            get
            {
                return _Remarks;
            }
            set
            {
                _Remarks = value;
            }
        }
        public string LastModifiedBy
        {
            get
            {
                return _LastModifiedBy;
            }
            set
            {
                _LastModifiedBy = value;
            }
        }
        public string OutDoorType
        {
            get
            {
                return _OutDoorType;
            }
            set
            {
                _OutDoorType = value;
            }
        }
        #region Private Members
        /// <summary>
        /// Backing fields for the properties above; each property reads and writes only its own
        /// field, so no state is shared between properties.
        /// </summary>
        private int _EmployeeId;
        private int _EmployeeSpecialEntryId;
        private int _Duration;
        private int _IsApproved;
        private string _SpecialEntryDate;
        private string _ToDate;
        private string _BeginTime;
        private string _EndTime;
        private string _ApprovedBy;
        private string _Remarks;
        private string _LastModifiedBy;
        private string _EmployeeName;
        private string _EmployeeCode;
        private string _EmployeeCodeInDevice;
        private string _ApplicableSession;
        private string _LastModifiedDate;
        private string _OutDoorType;
        private string _AppliedDate;
        private string _ApprovedDeclinedDate;
        private string _ManagerRemarks;
        #endregion
    }
}
