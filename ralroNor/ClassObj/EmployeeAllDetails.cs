/*
 * Carries every detail of one employee in a single object: identity and organisation ids, device
 * and login data, personal and family data, dates and display text. Each value sits in a private
 * field behind a get/set property that only passes the value through, so nothing here validates,
 * trims or converts input. A new instance starts with every id at 0 and every string at null.
 * Callers fill and read it field by field, so any rule about which values must go together has to
 * be kept outside this class.
 */
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class EmployeeAllDetails
    {
        /// <summary>
        /// These six ids are plain ints, so an unset id reads as 0 rather than as a missing value;
        /// code that treats 0 as a real id cannot tell the two apart.
        /// </summary>
        private int _EmployeeId;
        private int _CompanyId;
        private int _DepartmentId;
        private int _CategoryId;
        private int _ShiftGroupId;
        private int _ShiftRosterId;
        private string _EmployeeName;
        private string _EmployeeCode;
        private string _StringCode;
        private string _NumericCode;
        /// <summary>
        /// Gender, Status and EmployementType are free strings, so this class accepts any text and
        /// never restricts them to a fixed set of values.
        /// </summary>
        private string _Gender;
        private string _Designation;
        private string _EmployeeCodeInDevice;
        private string _EmployeeRFIDNumber;
        private string _EmployementType;
        private string _Status;
        private string _EmployeeDevicePassword;
        private string _EmployeeDeviceGroup;
        private string _FatherName;
        private string _MotherName;
        private string _ResidentialAddress;
        private string _PermanentAddress;
        private string _ContactNo;
        private string _Email;
        /// <summary>
        /// DOB, DOJ, DOR and DOC are kept as strings, not DateTime, so no parsing happens here; the
        /// format is whatever the caller stores, and comparing or sorting them compares text, where
        /// "10/01" comes before "9/01".
        /// </summary>
        private string _DOB;
        private string _DOJ;
        private string _DOR;
        private string _DOC;
        private string _PlaceOfBirth;
        /// <summary>
        /// Nomenee1 and Nomenee2 are separate strings, so at most two entries fit without changing
        /// the type.
        /// </summary>
        private string _Nomenee1;
        private string _Nomenee2;
        private string _Remarks;
        private string _Location;
        private string _BloodGroup;
        private string _WorkPlace;
        private string _ExtensionNo;
        private string _LoginName;
        private string _LoginPassword;
        private string _Grade;
        private string _Team;
        /// <summary>
        /// IsRecieveNotification is a string, not a bool, so callers must agree among themselves on
        /// the text that means yes.
        /// </summary>
        private string _IsRecieveNotification;
        private string _HolidayGroup;
        private string _LastModifiedBy;
        /// <summary>
        /// These four text fields sit beside the numeric CompanyId, DepartmentId and CategoryId,
        /// but nothing here keeps them in step; changing an id does not update the matching text.
        /// </summary>
        private string _CategorySName;
        private string _CompanyFName;
        private string _CompanySName;
        private string _DepartmentSName;

        /// <summary>
        /// Every property below only reads or writes its backing field, so setting a value and
        /// reading it back always returns the same reference or number.
        /// </summary>
        public int EmployeeId { get { return _EmployeeId; } set { _EmployeeId = value; } }
        public int CompanyId { get { return _CompanyId; } set { _CompanyId = value; } }
        public int DepartmentId { get { return _DepartmentId; } set { _DepartmentId = value; } }
        public int CategoryId { get { return _CategoryId; } set { _CategoryId = value; } }
        public int ShiftGroupId { get { return _ShiftGroupId; } set { _ShiftGroupId = value; } }
        public int ShiftRosterId { get { return _ShiftRosterId; } set { _ShiftRosterId = value; } }
        public string EmployeeName { get { return _EmployeeName; } set { _EmployeeName = value; } }
        public string EmployeeCode { get { return _EmployeeCode; } set { _EmployeeCode = value; } }
        public string StringCode { get { return _StringCode; } set { _StringCode = value; } }
        public string NumericCode { get { return _NumericCode; } set { _NumericCode = value; } }
        public string Gender { get { return _Gender; } set { _Gender = value; } }
        public string Designation { get { return _Designation; } set { _Designation = value; } }
        public string EmployeeCodeInDevice { get { return _EmployeeCodeInDevice; } set { _EmployeeCodeInDevice = value; } }
        public string EmployeeRFIDNumber { get { return _EmployeeRFIDNumber; } set { _EmployeeRFIDNumber = value; } }
        public string EmployementType { get { return _EmployementType; } set { _EmployementType = value; } }
        public string Status { get { return _Status; } set { _Status = value; } }
        public string EmployeeDevicePassword { get { return _EmployeeDevicePassword; } set { _EmployeeDevicePassword = value; } }
        public string EmployeeDeviceGroup { get { return _EmployeeDeviceGroup; } set { _EmployeeDeviceGroup = value; } }
        public string FatherName { get { return _FatherName; } set { _FatherName = value; } }
        public string MotherName { get { return _MotherName; } set { _MotherName = value; } }
        public string ResidentialAddress { get { return _ResidentialAddress; } set { _ResidentialAddress = value; } }
        public string PermanentAddress { get { return _PermanentAddress; } set { _PermanentAddress = value; } }
        public string ContactNo { get { return _ContactNo; } set { _ContactNo = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        /// <summary>
        /// These getters return the stored string unchanged, so an empty or badly formed date
        /// passes straight through to whoever reads it.
        /// </summary>
        public string DOB { get { return _DOB; } set { _DOB = value; } }
        public string DOJ { get { return _DOJ; } set { _DOJ = value; } }
        public string DOR { get { return _DOR; } set { _DOR = value; } }
        public string DOC { get { return _DOC; } set { _DOC = value; } }
        public string PlaceOfBirth { get { return _PlaceOfBirth; } set { _PlaceOfBirth = value; } }
        public string Nomenee1 { get { return _Nomenee1; } set { _Nomenee1 = value; } }
        public string Nomenee2 { get { return _Nomenee2; } set { _Nomenee2 = value; } }
        public string Remarks { get { return _Remarks; } set { _Remarks = value; } }
        public string Location { get { return _Location; } set { _Location = value; } }
        public string BloodGroup { get { return _BloodGroup; } set { _BloodGroup = value; } }
        public string WorkPlace { get { return _WorkPlace; } set { _WorkPlace = value; } }
        public string ExtensionNo { get { return _ExtensionNo; } set { _ExtensionNo = value; } }
        public string LoginName { get { return _LoginName; } set { _LoginName = value; } }
        public string LoginPassword { get { return _LoginPassword; } set { _LoginPassword = value; } }
        public string Grade { get { return _Grade; } set { _Grade = value; } }
        public string Team { get { return _Team; } set { _Team = value; } }
        public string IsRecieveNotification { get { return _IsRecieveNotification; } set { _IsRecieveNotification = value; } }
        public string HolidayGroup { get { return _HolidayGroup; } set { _HolidayGroup = value; } }
        /// <summary>
        /// The last five properties come in a different order from their fields; the order has no
        /// effect because each property names its own field.
        /// </summary>
        public string DepartmentSName { get { return _DepartmentSName; } set { _DepartmentSName = value; } }
        public string LastModifiedBy { get { return _LastModifiedBy; } set { _LastModifiedBy = value; } }
        public string CompanySName { get { return _CompanySName; } set { _CompanySName = value; } }
        public string CompanyFName { get { return _CompanyFName; } set { _CompanyFName = value; } }
        public string CategorySName { get { return _CategorySName; } set { _CategorySName = value; } }
    }
}
