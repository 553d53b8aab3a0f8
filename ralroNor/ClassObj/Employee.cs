/*
 * Declares mutable record types that carry employee, biometric, shift, holiday, leave entry, leave
 * type, mail server and master setting values. None of these types has a constructor or any static
 * state, so every instance starts with Int32 and long fields at zero, bool fields false, DateTime
 * fields at DateTime.MinValue and reference fields null, apart from the few fields given
 * initializers. Nearly every property reads or writes its backing field directly, with no checks.
 * The exceptions are the AppliedDate, ApprovedDeclinedDate and ManagerRemarks getters of
 * EmployeeLeaveEntry, which return a fixed default when the stored value is null or empty. No
 * method here must be called before another, and each instance holds only its own values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;



namespace ralroNor.ClassObj
{
    /// <summary>
    /// Holds one employee's identifiers, personal details, device settings and Int32 flags. Every
    /// property is a pass-through to its private field. Assigning a property stores the value
    /// unchanged, null included, and nothing checks one field against another. Dates and codes are
    /// kept as strings, so their format is whatever the caller supplies.
    /// </summary>
    public class Employee
    {
        /// <summary>
        /// Stays 0 until assigned, like the other Int32 ids here. Callers that treat 0 as "no
        /// record yet" depend on this default, because the class never sets it.
        /// </summary>
        private Int32 _EmployeeId;
        private Int32 _CompanyId;
        private Int32 _DepartmentId;
        private Int32 _CategoryId;
        private Int32 _ShiftGroupId;
        private Int32 _MultiShiftGroupId;
        private Int32 _ShiftRotationMasterId;
        /// <summary>
        /// Unlike the Int32 id fields above, this is a string, so any value assigned is held as
        /// given and is never converted or looked up.
        /// </summary>
        private string _ReportTo;
        private string _UIDNo;
        private string _PANNo;
        private string _VoterIdNo;
        private string _EmployeeName;
        private string _EmployeeCode;
        /// <summary>
        /// StringCode and NumericCode are stored separately from EmployeeCode. Setting one never
        /// updates or checks the others, so a caller that keeps them in step must assign all three.
        /// </summary>
        private string _StringCode;
        private string _NumericCode;
        private string _Gender;
        private string _Designation;
        /// <summary>
        /// The device code and the RFID number are independent strings. Being strings, they keep
        /// leading zeros that a numeric type would drop.
        /// </summary>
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
        /// DOB, DOJ, DOR and DOC are plain strings with no parsing. A value such as "31-02-x" is
        /// accepted and returned unchanged, so any date arithmetic must first parse these in the
        /// caller.
        /// </summary>
        private string _DOB;
        private string _DOJ;
        private string _DOR;
        private string _DOC;
        private string _PlaceOfBirth;
        private string _Nomenee1;
        private string _Nomenee2;
        private string _ShiftType;
        private string _OfficialPhone;
        private string _OfficialMobile;
        private string _PersonaleMailID;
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
        /// These flags are Int32 rather than bool, and no range is enforced. Any Int32, including
        /// negatives, is stored and returned as is, so callers that compare against particular
        /// numbers define what the values mean.
        /// </summary>
        private Int32 _IsRecieveNotification;
        private Int32 _IsMarkAndroidWebAttendance;
        private Int32 _IsSendApproveDeclineSMS;
        private Int32 _IsContractEmployeeAtt;
        private Int32 _CTakeUnlimitedLe;
        /// <summary>
        /// Holds an Int32, the same type as Holiday.HolidayGroupId, but nothing in this class
        /// checks that the value matches any Holiday instance.
        /// </summary>
        private Int32 _HolidayGroup;
        private string _LastModifiedBy;
        private string _EffectiveFrom;
        private string _LeaveCreditFromDate;
        private string _CompanySName;
        private string _DepartmentSName;
        private string _AndroidDeviceIMEINo;
        /// <summary>
        /// Unlike the surrounding private-field-plus-property pairs, these are public fields. Code
        /// assigns them directly with no accessor in between. Turning one into a property later
        /// keeps the source syntax but changes binary compatibility for already compiled callers.
        /// </summary>
        public string DutiesAndResponsibilities;
        public string Nationality;
        public string DurationOfEmpFromDate;
        public string DurationOfEmpToDate;
        public string PassportExpireOn;
        public string FRINExpireOn;
        /// <summary>
        /// Declared after the public fields but exposed by a property near the top of the class.
        /// Its default is 0 like the other Int32 ids.
        /// </summary>
        private Int32 _ApprovalWorkFlowId;

        /// <summary>
        /// Pass-through accessor. Every other Employee property follows the same get-returns-field,
        /// set-stores-value pattern, so changing one means changing only its own pair.
        /// </summary>
        public Int32 EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }

        public Int32 CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }

        public Int32 DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }

        public Int32 CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }

        public Int32 ApprovalWorkFlowId
        {
            get { return _ApprovalWorkFlowId; }
            set { _ApprovalWorkFlowId = value; }
        }
        public Int32 ShiftGroupId
        {
            get { return _ShiftGroupId; }
            set { _ShiftGroupId = value; }
        }

        public Int32 MultiShiftGroupId
        {
            get { return _MultiShiftGroupId; }
            set { _MultiShiftGroupId = value; }
        }

        public Int32 ShiftRotationMasterId
        {
            get { return _ShiftRotationMasterId; }
            set { _ShiftRotationMasterId = value; }
        }
        /// <summary>
        /// Reads and writes the string ReportTo field with no conversion. An empty string and null
        /// are both stored and returned as they are.
        /// </summary>
        public string ReportTo
        {
            get { return _ReportTo; }
            set { _ReportTo = value; }
        }
        public string DepartmentSName
        {
            get { return _DepartmentSName; }
            set { _DepartmentSName = value; }
        }
        public string CompanySName
        {
            get { return _CompanySName; }
            set { _CompanySName = value; }
        }
        /// <summary>
        /// UIDNo, PANNo and VoterIdNo are stored as given, with no trimming, upper-casing or format
        /// check, so two values that differ only in spacing are kept as different strings.
        /// </summary>
        public string UIDNo
        {
            get { return _UIDNo; }
            set { _UIDNo = value; }
        }

        public string PANNo
        {
            get { return _PANNo; }
            set { _PANNo = value; }
        }
        /// <summary>
        /// Kept as a string, so leading zeros survive and the value is compared by exact
        /// characters, not numerically.
        /// </summary>
        public string AndroidDeviceIMEINo
        {
            get { return _AndroidDeviceIMEINo; }
            set { _AndroidDeviceIMEINo = value; }
        }
        public string VoterIdNo
        {
            get { return _VoterIdNo; }
            set { _VoterIdNo = value; }
        }
        public string EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }
        public string EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }
        public string StringCode
        {
            get { return _StringCode; }
            set { _StringCode = value; }
        }
        public string NumericCode
        {
            get { return _NumericCode; }
            set { _NumericCode = value; }
        }
        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        /// <summary>
        /// EffectiveFrom and LeaveCreditFromDate are string dates. This class never compares them
        /// with DOJ or any other date field.
        /// </summary>
        public string EffectiveFrom
        {
            get { return _EffectiveFrom; }
            set { _EffectiveFrom = value; }
        }
        public string LeaveCreditFromDate
        {
            get { return _LeaveCreditFromDate; }
            set { _LeaveCreditFromDate = value; }
        }
        public string Designation
        {
            get { return _Designation; }
            set { _Designation = value; }
        }
        public string ShiftType
        {
            get { return _ShiftType; }
            set { _ShiftType = value; }
        }
        public string EmployeeCodeInDevice
        {
            get { return _EmployeeCodeInDevice; }
            set { _EmployeeCodeInDevice = value; }
        }
        public string EmployeeRFIDNumber
        {
            get { return _EmployeeRFIDNumber; }
            set { _EmployeeRFIDNumber = value; }
        }
        public string EmployementType
        {
            get { return _EmployementType; }
            set { _EmployementType = value; }
        }
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// The device password is held in memory as the plain string assigned. No hashing or
        /// masking is applied in this class.
        /// </summary>
        public string EmployeeDevicePassword
        {
            get { return _EmployeeDevicePassword; }
            set { _EmployeeDevicePassword = value; }
        }
        public string EmployeeDeviceGroup
        {
            get { return _EmployeeDeviceGroup; }
            set { _EmployeeDeviceGroup = value; }
        }
        public string FatherName
        {
            get { return _FatherName; }
            set { _FatherName = value; }
        }
        public string MotherName
        {
            get { return _MotherName; }
            set { _MotherName = value; }
        }
        public string ResidentialAddress
        {
            get { return _ResidentialAddress; }
            set { _ResidentialAddress = value; }
        }
        public string PermanentAddress
        {
            get { return _PermanentAddress; }
            set { _PermanentAddress = value; }
        }
        public string ContactNo
        {
            get { return _ContactNo; }
            set { _ContactNo = value; }
        }
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public string OfficialPhone
        {
            get { return _OfficialPhone; }
            set { _OfficialPhone = value; }
        }
        public string OfficialMobile
        {
            get { return _OfficialMobile; }
            set { _OfficialMobile = value; }
        }
        public string PersonaleMailID
        {
            get { return _PersonaleMailID; }
            set { _PersonaleMailID = value; }
        }
        public string DOB
        {
            get { return _DOB; }
            set { _DOB = value; }
        }
        public string DOJ
        {
            get { return _DOJ; }
            set { _DOJ = value; }
        }
        public string DOR
        {
            get { return _DOR; }
            set { _DOR = value; }
        }
        public string DOC
        {
            get { return _DOC; }
            set { _DOC = value; }
        }
        public string PlaceOfBirth
        {
            get { return _PlaceOfBirth; }
            set { _PlaceOfBirth = value; }
        }
        public string Nomenee1
        {
            get { return _Nomenee1; }
            set { _Nomenee1 = value; }
        }
        public string Nomenee2
        {
            get { return _Nomenee2; }
            set { _Nomenee2 = value; }
        }
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public string BloodGroup
        {
            get { return _BloodGroup; }
            set { _BloodGroup = value; }
        }
        public string WorkPlace
        {
            get { return _WorkPlace; }
            set { _WorkPlace = value; }
        }
        public string ExtensionNo
        {
            get { return _ExtensionNo; }
            set { _ExtensionNo = value; }
        }
        /// <summary>
        /// LoginName and LoginPassword are independent fields. Setting one never clears or changes
        /// the other.
        /// </summary>
        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }
        public string LoginPassword
        {
            get { return _LoginPassword; }
            set { _LoginPassword = value; }
        }
        public string Grade
        {
            get { return _Grade; }
            set { _Grade = value; }
        }
        public string Team
        {
            get { return _Team; }
            set { _Team = value; }
        }
        /// <summary>
        /// The getter returns whatever Int32 was stored. An unassigned instance reports 0, and so
        /// do the other Is-prefixed Int32 properties below.
        /// </summary>
        public Int32 IsRecieveNotification
        {
            get { return _IsRecieveNotification; }
            set { _IsRecieveNotification = value; }
        }
        public Int32 IsMarkAndroidWebAttendance
        {
            get { return _IsMarkAndroidWebAttendance; }
            set { _IsMarkAndroidWebAttendance = value; }
        }
        /// <summary>
        /// An Int32 flag handled exactly like the Is-prefixed ones. The class attaches no meaning
        /// to its value.
        /// </summary>
        public Int32 CTakeUnlimitedLe
        {
            get { return _CTakeUnlimitedLe; }
            set { _CTakeUnlimitedLe = value; }
        }
        public Int32 IsSendApproveDeclineSMS
        {
            get { return _IsSendApproveDeclineSMS; }
            set { _IsSendApproveDeclineSMS = value; }
        }
        public Int32 IsContractEmployeeAtt
        {
            get { return _IsContractEmployeeAtt; }
            set { _IsContractEmployeeAtt = value; }
        }

        /// <summary>
        /// Exposes the Int32 _HolidayGroup. Its default of 0 applies until a caller assigns it.
        /// </summary>
        public Int32 HolidayGroup
        {
            get { return _HolidayGroup; }
            set { _HolidayGroup = value; }
        }
        /// <summary>
        /// Only the modifier's name string is kept. Employee holds no modification timestamp, so
        /// callers that need one must track it separately.
        /// </summary>
        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
    }

    /// <summary>
    /// With no access modifier, this class is internal. Code outside this assembly cannot use it,
    /// even though the other types in the namespace are public.
    /// </summary>
    class EmployeeBio
    {
        /// <summary>
        /// EmployeeBioId and BioId are separate Int32 fields, both 0 until set. The class does not
        /// derive one from the other.
        /// </summary>
        private Int32 _EmployeeBioId;
        /// <summary>
        /// Holds an Int32 employee id, but nothing here checks that it matches any Employee
        /// instance.
        /// </summary>
        private Int32 _EmployeeId;
        private Int32 _BioId;
        /// <summary>
        /// BioType and BioVersion are free strings. No set of allowed values is enforced.
        /// </summary>
        private string _BioType;
        private string _BioVersion;
        private string _Bio;

        public Int32 EmployeeBioId
        {
            get { return _EmployeeBioId; }
            set { _EmployeeBioId = value; }
        }

        public Int32 EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }

        public Int32 BioId
        {
            get { return _BioId; }
            set { _BioId = value; }
        }

        public string BioType
        {
            get { return _BioType; }
            set { _BioType = value; }
        }

        public string BioVersion
        {
            get { return _BioVersion; }
            set { _BioVersion = value; }
        }
    }
    /// <summary>
    /// Holds one shift assignment. It carries both a single EmployeeId and a list of ids, which are
    /// set independently. Nothing keeps the single id inside the list, so callers decide which of
    /// the two they read.
    /// </summary>
    public class EmployeeShift
    {
        private Int32 _EmployeeShiftId;
        private Int32 _ShiftId;
        private Int32 _EmployeeId;
        /// <summary>
        /// Shiftdate and ToDate are unparsed strings. The class does not check that ToDate falls on
        /// or after Shiftdate.
        /// </summary>
        private string _Shiftdate;
        private string _ToDate;
        /// <summary>
        /// An untyped ArrayList that stays null until assigned, so readers must null-check before
        /// iterating. Its elements come back as object and must be cast. An element of the wrong
        /// type fails only at the cast, with InvalidCastException.
        /// </summary>
        private System.Collections.ArrayList _EmployeeIds;
        private string _ShiftType;
        private string _EmployeeName;
        private string _EmployeeCode;
        private string _LastModifiedBy;

        public Int32 EmployeeShiftId
        {
            get { return _EmployeeShiftId; }
            set { _EmployeeShiftId = value; }
        }

        public Int32 ShiftId
        {
            get { return _ShiftId; }
            set { _ShiftId = value; }
        }

        public Int32 EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        /// <summary>
        /// The getter returns the stored list reference itself, not a copy. Adding or removing
        /// items through the returned reference changes what later reads of this property see.
        /// </summary>
        public System.Collections.ArrayList EmployeeIds
        {
            get { return _EmployeeIds; }
            set { _EmployeeIds = value; }
        }
        public string Shiftdate
        {
            get { return _Shiftdate; }
            set { _Shiftdate = value; }
        }
        public string ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }

        /// <summary>
        /// EmployeeName and EmployeeCode are copies held in this object. Changing an Employee
        /// instance does not update them.
        /// </summary>
        public string EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }

        public string EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }

        /// <summary>
        /// A string like Employee.ShiftType, but the two are separate values, and nothing here
        /// keeps them in step.
        /// </summary>
        public string ShiftType
        {
            get { return _ShiftType; }
            set { _ShiftType = value; }
        }
        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
    }

    /// <summary>
    /// Holds one holiday entry. Its numeric ids default to 0, and its strings to null.
    /// </summary>
    public class Holiday
    {
        private Int32 _HolidayId;
        private Int32 _CompanyId;
        /// <summary>
        /// An Int32 that callers can match against Employee.HolidayGroup. This class does not do
        /// the matching itself.
        /// </summary>
        private Int32 _HolidayGroupId;
        private string _HolidayName;
        /// <summary>
        /// The explicit null equals the default for a string field, so HolidayDate reads null until
        /// assigned. The date is an unparsed string.
        /// </summary>
        private string _HolidayDate = null;
        private string _HolidayType;
        private string _Description;


        public Int32 HolidayId
        {
            get { return _HolidayId; }
            set { _HolidayId = value; }
        }

        public Int32 CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }

        public Int32 HolidayGroupId
        {
            get { return _HolidayGroupId; }
            set { _HolidayGroupId = value; }
        }
        public string HolidayName
        {
            get { return _HolidayName; }
            set { _HolidayName = value; }
        }
        /// <summary>
        /// HolidayType and Description are free strings with no allowed-value list.
        /// </summary>
        public string HolidayType
        {
            get { return _HolidayType; }
            set { _HolidayType = value; }
        }
        public string HolidayDate
        {
            get { return _HolidayDate; }
            set { _HolidayDate = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
    /// <summary>
    /// Holds one leave entry. Three of its getters substitute defaults for missing values, and the
    /// rest pass values through unchanged. Because ArrayLists and public fields sit alongside
    /// single-value properties, one object can describe a single employee or a group, depending on
    /// which members a caller fills.
    /// </summary>
    public class EmployeeLeaveEntry
    {
        private Int32 _EmployeeLeaveEntryId;
        /// <summary>
        /// Initialising to 0 matches the Int32 default. A fresh entry therefore reports LeaveTypeId
        /// 0 whether or not this initializer is present.
        /// </summary>
        private Int32 _LeaveTypeId=0;
        private Int32 _EmployeeId;
        private string _LeaveDate;
        private string _ToDate;
        /// <summary>
        /// IsApproved is an Int32 while LeaveStatus and LeaveApplicationStatus are strings. All
        /// three are stored independently, and no member keeps them consistent with each other.
        /// </summary>
        private Int32 _IsApproved;
        private Int32 _IsAutoDeduct;
        private string _LeaveStatus;
        /// <summary>
        /// An Int32 cannot hold a fraction, so a duration like 1.5 cannot be stored here without
        /// the caller rounding or rescaling it first.
        /// </summary>
        private Int32 _LeaveDuration;
        /// <summary>
        /// EmployeeIds and EmployeeCodes are separate untyped lists, both null until assigned.
        /// Nothing ties their lengths or orders together, so pairing item i of one with item i of
        /// the other relies on the caller filling them in the same order.
        /// </summary>
        private System.Collections.ArrayList _EmployeeIds;
        private System.Collections.ArrayList _EmployeeCodes;
        private string _ApprovedBy;
        private string _Remarks;
        private string _Reason;
        private string _LastModifiedBy;
        private string _EmployeeName;
        private string _EmployeeCode;
        private string _ContactNumber;
        private string _ApplicableSession;
        private string _LastModifiedDate;
        private string _LeaveApplicationStatus;
        private string _LeaveSubCategory;
        /// <summary>
        /// These backing fields keep exactly what was assigned, null included. The substitute
        /// values below are produced on read, and the fields themselves are never rewritten.
        /// </summary>
        private string _AppliedDate;
        private string _ApprovedDeclinedDate;
        private string _ManagerRemarks;
        /// <summary>
        /// Public fields with no accessors or defaults. They read null until assigned.
        /// </summary>
        public string OlderFromDate;
        public string OlderToDate;
        /// <summary>
        /// An Int32 id kept alongside the string LastModifiedBy. It defaults to 0, and the two are
        /// never reconciled.
        /// </summary>
        public Int32 LastModifiedByEmployeeId;

        /// <summary>
        /// The getter returns the stored string unless it is null or empty, and then returns
        /// "1900-01-01". For example, an unset field or "" reads back as "1900-01-01", while " " is
        /// not empty and comes back unchanged. Callers therefore never get null here, but cannot
        /// tell an unset date from one set to "1900-01-01".
        /// </summary>
        public string AppliedDate
        {
            get
            {
                if (!string.IsNullOrEmpty(_AppliedDate))
                {
                    return _AppliedDate;
                }
                else
                {
                    return "1900-01-01";
                }
            }
            // The setter stores the value unchanged, so assigning null is allowed. The substitute
            // is produced only by the getter.
            set { _AppliedDate = value; }
        }
        /// <summary>
        /// Same rule as AppliedDate. A null or empty stored value reads as "1900-01-01", and
        /// anything else, such as whitespace, is returned as stored.
        /// </summary>
        public string ApprovedDeclinedDate
        {
            get
            {
                if (!string.IsNullOrEmpty(_ApprovedDeclinedDate))
                {
                    return _ApprovedDeclinedDate;
                }
                else
                {
                    return "1900-01-01";
                }
            }
            set { _ApprovedDeclinedDate = value; }
        }
        /// <summary>
        /// The getter turns a null stored value into "" and returns any other value unchanged.
        /// Callers can therefore concatenate or measure the result without a null check.
        /// </summary>
        public string ManagerRemarks
        {
            get
            {
                if (!string.IsNullOrEmpty(_ManagerRemarks))
                {
                    return _ManagerRemarks;
                }
                else
                {
                    return "";
                }
            }
            set { _ManagerRemarks = value; }
        }

        public Int32 EmployeeLeaveEntryId
        {
            get { return _EmployeeLeaveEntryId; }
            set { _EmployeeLeaveEntryId = value; }
        }

        public Int32 LeaveTypeId
        {
            get { return _LeaveTypeId; }
            set { _LeaveTypeId = value; }
        }

        public Int32 EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        public System.Collections.ArrayList EmployeeIds
        {
            get { return _EmployeeIds; }
            set { _EmployeeIds = value; }
        }
        public System.Collections.ArrayList EmployeeCodes
        {
            get { return _EmployeeCodes; }
            set { _EmployeeCodes = value; }
        }
        public string EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }
        public string EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }

        /// <summary>
        /// Exposes the Int32 duration as stored. No check ties it to the span between LeaveDate and
        /// ToDate.
        /// </summary>
        public Int32 LeaveDuration
        {
            get { return _LeaveDuration; }
            set { _LeaveDuration = value; }
        }
        /// <summary>
        /// LeaveDate and ToDate are unparsed strings, and no ordering between them is checked.
        /// </summary>
        public string LeaveDate
        {
            get { return _LeaveDate; }
            set { _LeaveDate = value; }
        }
        public string ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }
        /// <summary>
        /// A plain string with no substitute value, unlike AppliedDate. An unset LastModifiedDate
        /// reads null.
        /// </summary>
        public string LastModifiedDate
        {
            get { return _LastModifiedDate; }
            set { _LastModifiedDate = value; }
        }
        /// <summary>
        /// Returns whatever Int32 was stored, 0 by default. LeaveStatus is not updated when this
        /// changes.
        /// </summary>
        public Int32 IsApproved
        {
            get { return _IsApproved; }
            set { _IsApproved = value; }
        }

        public Int32 IsAutoDeduct
        {
            get { return _IsAutoDeduct; }
            set { _IsAutoDeduct = value; }
        }

        public string LeaveStatus
        {
            get { return _LeaveStatus; }
            set { _LeaveStatus = value; }
        }

        public string ApprovedBy
        {
            get { return _ApprovedBy; }
            set { _ApprovedBy = value; }
        }
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }
        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
        public string ContactNumber
        {
            get { return _ContactNumber; }
            set { _ContactNumber = value; }
        }
        /// <summary>
        /// ApplicableSession and LeaveSubCategory are free strings. This class attaches no meaning
        /// to their values.
        /// </summary>
        public string ApplicableSession
        {
            get { return _ApplicableSession; }
            set { _ApplicableSession = value; }
        }
        public string LeaveSubCategory
        {
            get { return _LeaveSubCategory; }
            set { _LeaveSubCategory = value; }
        }
        public string LeaveApplicationStatus
        {
            get { return _LeaveApplicationStatus; }
            set { _LeaveApplicationStatus = value; }
        }
    }
    /// <summary>
    /// Holds the settings of one leave type, with Int32 flags, string dates and double amounts.
    /// Every property is a plain pass-through, so any computation from these values happens in
    /// callers.
    /// </summary>
    public class LeaveType
    {
        private Int32 _LeaveTypeId;
        private Int32 _CategoryId;
        private string _LeaveTypeName;
        private string _LeaveTypeCode;
        private string _Gender;
        /// <summary>
        /// YearlyLimit is a string while CarryForwardLimit is an Int32, so arithmetic between them
        /// needs the caller to parse YearlyLimit first. A value that is not numeric is stored
        /// without complaint.
        /// </summary>
        private string _YearlyLimit;
        private Int32 _CarryForwardLimit;
        private Int32 _IsAllowNegativeBalance;
        private string _Description;
        private Int32 _RecordStatus;
        private string _AllotFrom;
        private string _AvailFrom;
        /// <summary>
        /// AllotAfterDaysEmployment, EmploymentCompleted and AvailAfterDaysEmployment are Int32
        /// values with no range check. A negative number is stored as given.
        /// </summary>
        private Int32 _AllotAfterDaysEmployment;
        private Int32 _EmploymentCompleted;
        private Int32 _AvailAfterDaysEmployment;
        /// <summary>
        /// IncreaseLeaveBy and MaxTakePerMonth are doubles, so fractional amounts such as 0.5 are
        /// kept. This differs from the Int32 LeaveDuration in EmployeeLeaveEntry.
        /// </summary>
        private double _IncreaseLeaveBy;
        private double _MaxTakePerMonth;
        private string _AllotOnMonthDay;
        private string _AllotmentType;
        private Int32 _IsLeaveEncashment;
        private double _LeaveEncashmentMinBalance;
        private Int32 _IsLossOfPay;
        private string _LeaveTypeEffFrom;
        /// <summary>
        /// A DateTime, unlike the string dates elsewhere in this type. Unset, it holds
        /// DateTime.MinValue, which differs from the "1900-01-01" substitute used by
        /// EmployeeLeaveEntry.
        /// </summary>
        private DateTime _LastLeaveCreditedOn;
        /// <summary>
        /// GraceDaysForConfirmation and GraceDaysEmploymentCompleted are Int32 counts defaulting to
        /// 0. No relation between them is enforced.
        /// </summary>
        private Int32 _GraceDaysForConfirmation;
        private Int32 _GraceDaysEmploymentCompleted;
        private Int32 _IsProrated;

        public string LeaveTypeName
        {
            get { return _LeaveTypeName; }
            set { _LeaveTypeName = value; }
        }
        public string LeaveTypeCode
        {
            get { return _LeaveTypeCode; }
            set { _LeaveTypeCode = value; }
        }
        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }
        public string YearlyLimit
        {
            get { return _YearlyLimit; }
            set { _YearlyLimit = value; }
        }
        /// <summary>
        /// DateTime is a value type, so the getter hands back a copy. Changing the stored date
        /// requires assigning through the setter.
        /// </summary>
        public DateTime LastLeaveCreditedOn
        {
            get { return _LastLeaveCreditedOn; }
            set { _LastLeaveCreditedOn = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public Int32 LeaveTypeId
        {
            get { return _LeaveTypeId; }
            set { _LeaveTypeId = value; }
        }
        public Int32 CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }
        public Int32 CarryForwardLimit
        {
            get { return _CarryForwardLimit; }
            set { _CarryForwardLimit = value; }
        }

        public Int32 IsAllowNegativeBalance
        {
            get { return _IsAllowNegativeBalance; }
            set { _IsAllowNegativeBalance = value; }
        }
        public Int32 RecordStatus
        {
            get { return _RecordStatus; }
            set { _RecordStatus = value; }
        }
        /// <summary>
        /// AllotOnMonthDay and AllotmentType are strings. Their content is not parsed or limited
        /// here.
        /// </summary>
        public string AllotOnMonthDay
        {
            get { return _AllotOnMonthDay; }
            set { _AllotOnMonthDay = value; }
        }
        public string AllotmentType
        {
            get { return _AllotmentType; }
            set { _AllotmentType = value; }
        }

        public string AllotFrom
        {
            get { return _AllotFrom; }
            set { _AllotFrom = value; }
        }
        public string AvailFrom
        {
            get { return _AvailFrom; }
            set { _AvailFrom = value; }
        }
        public string LeaveTypeEffFrom
        {
            get { return _LeaveTypeEffFrom; }
            set { _LeaveTypeEffFrom = value; }
        }
        public Int32 AllotAfterDaysEmployment
        {
            get { return _AllotAfterDaysEmployment; }
            set { _AllotAfterDaysEmployment = value; }
        }
        public Int32 IsLeaveEncashment
        {
            get { return _IsLeaveEncashment; }
            set { _IsLeaveEncashment = value; }
        }

        /// <summary>
        /// A double, so comparisons against it are subject to floating-point rounding in callers.
        /// </summary>
        public double LeaveEncashmentMinBalance
        {
            get { return _LeaveEncashmentMinBalance; }
            set { _LeaveEncashmentMinBalance = value; }
        }
        public Int32 IsLossOfPay
        {
            get { return _IsLossOfPay; }
            set { _IsLossOfPay = value; }
        }
        public Int32 IsProrated
        {
            get { return _IsProrated; }
            set { _IsProrated = value; }
        }
        public Int32 EmploymentCompleted
        {
            get { return _EmploymentCompleted; }
            set { _EmploymentCompleted = value; }
        }
        public Int32 AvailAfterDaysEmployment
        {
            get { return _AvailAfterDaysEmployment; }
            set { _AvailAfterDaysEmployment = value; }
        }
        public Int32 GraceDaysForConfirmation
        {
            get { return _GraceDaysForConfirmation; }
            set { _GraceDaysForConfirmation = value; }
        }
        public Int32 GraceDaysEmploymentCompleted
        {
            get { return _GraceDaysEmploymentCompleted; }
            set { _GraceDaysEmploymentCompleted = value; }
        }
        public double IncreaseLeaveBy
        {
            get { return _IncreaseLeaveBy; }
            set { _IncreaseLeaveBy = value; }
        }

        public double MaxTakePerMonth
        {
            get { return _MaxTakePerMonth; }
            set { _MaxTakePerMonth = value; }
        }
    }
    /// <summary>
    /// Holds one set of SMTP settings. Port is a string and EnableSSL is an Int32, so a caller
    /// building System.Net.Mail.SmtpClient, whose Port is an int and EnableSsl a bool, must convert
    /// both first. A Port string that is not numeric fails only at that conversion.
    /// </summary>
    public class Maildetail
    {
        private Int32 _MaildetailsId;
        private string _email;
        private string _SMTPHost;
        private string _Port;
        private Int32 _EnableSSL;
        private string _SMTPUserName;
        private string _SMTPPassword;
        public Int32 MaildetailsId
        {
            get { return _MaildetailsId; }
            set { _MaildetailsId = value; }
        }
        /// <summary>
        /// Named in lower case unlike the other members. C# is case-sensitive, so callers must
        /// write email, not Email.
        /// </summary>
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        public string SMTPHost
        {
            get { return _SMTPHost; }
            set { _SMTPHost = value; }
        }
        public string Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        public Int32 EnableSSL
        {
            get { return _EnableSSL; }
            set { _EnableSSL = value; }
        }
        public string SMTPUserName
        {
            get { return _SMTPUserName; }
            set { _SMTPUserName = value; }
        }
        /// <summary>
        /// The password is held as the plain string assigned. This class performs no encryption or
        /// masking.
        /// </summary>
        public string SMTPPassword
        {
            get { return _SMTPPassword; }
            set { _SMTPPassword = value; }
        }
    }
    /// <summary>
    /// Holds system-wide settings as public fields only, with no properties. Of all its fields,
    /// just IsNewUserInDefault and NotPresentDays have initializers, so everything else reads as
    /// zero, false, null or DateTime.MinValue until a caller fills it.
    /// </summary>
    public class MasterDetail
    {
        /// <summary>
        /// A string, while IsFixedShift beside it is an Int32. Callers must compare each field
        /// using its own type.
        /// </summary>
        public string IsAlphaNumericEmployeeCode;
        public Int32 IsFixedShift;
        public Int32 RestrictedHolidayLimit;
        public string ShiftBeginTime;
        public string ShiftEndTime;
        public Int32 IsDeviceCodeSame;
        public string AttendanceYearStartOn;
        public string ExtraHourShiftExpires;
        public string PunchBeginDuration;
        public string TrialStartDate;
        public string CustomerId;
        /// <summary>
        /// These license and count checks are plain bool fields, all false in a new instance. None
        /// is computed from the license keys or counts held below, so each must be assigned
        /// explicitly.
        /// </summary>
        public Boolean IsTrialVersion;
        public Boolean IsValidLicenseKey;
        public Boolean IsValidPayrollLicenseKey;
        public Boolean IsValidEmployeeCount;
        public Boolean IsValidDeviceCount;
        public Boolean IsValidPayrollEmployeeCount;
        public Boolean IsValidPayrollDeviceCount;
        public Boolean IsAttendanceLicenseExpired;
        public Boolean IsPayrollLicenseExpired;
        /// <summary>
        /// Unset, this holds DateTime.MinValue, so a date comparison against a new instance treats
        /// it as the earliest possible date.
        /// </summary>
        public DateTime ExpiredDate;
        public Boolean IsUsePushDataCollectorService;
        public Boolean IsAutoGenerateEmpCode;
        /// <summary>
        /// LiecenceKey and EncryptedLiecenceKey are independent strings. Nothing here derives one
        /// from the other.
        /// </summary>
        public string LiecenceKey;
        public string EncryptedLiecenceKey;
        public string EmpCodePrefix;
        public string PyrollLicenseKey;
        public string DailyCustomizeReport1Name;
        public string DailyCustomizeReport2Name;
        public string DailyCustomizeReport3Name;
        public string MonthlyCustomizeReport1Name;
        public string MonthlyCustomizeReport2Name;
        public string MonthlyCustomizeReport3Name;
        /// <summary>
        /// Prefix and Length are both strings, so a numeric use of Length needs parsing by the
        /// caller.
        /// </summary>
        public string Prefix;
        public string Length;
        /// <summary>
        /// Int32 show flags, each paired by name with a report name string above. Nothing links a
        /// flag to its name, so one can be set without the other.
        /// </summary>
        public Int32 IsShowDailyCustomReport1;
        public Int32 IsShowDailyCustomReport2;
        public Int32 IsShowDailyCustomReport3;
        public Int32 IsShowMonthlyCustomReport1;
        public Int32 IsShowMonthlyCustomReport2;
        public Int32 IsShowMonthlyCustomReport3;
        public string Activationcode;
        public string PayrollActivationcode;
        public string Version;
        public bool IsLastMonthPaymentDone;
        public string CalcAutoShiftAsPer;
        public string CloudCompanyName;
        public string CloudURL;
        public Int32 IsAutoBackUp;
        public string AutoBackuppath;
        public string BackupDays;
        public string LastBackUpDate;
        /// <summary>
        /// Held as a string, so any numeric interval must be parsed by the caller. Non-numeric text
        /// is stored unchanged.
        /// </summary>
        public string MinDiffBetweenTwoPunch;
        public Int32 IsAutoShift;
        /// <summary>
        /// Subject and body text pairs for several memo kinds. All are plain strings with no
        /// templating done here.
        /// </summary>
        public string MemoAbsentSubject;
        public string MemoLateEarlySubject;
        public string MemoMissedPunchSubject;
        public string MemoSignature;
        public string MemoAbsentText;
        public string MemoLateEarlyText;
        public string MemoMissedPunchText;
        public string EmployeePhotoPath;
        public string MemoHalfDayForLateEarlySubject;
        public string MemoHalfDayForLateEarlyText;
        public string EmployeePhotoRepository;
        public string EmployeeDocumentRepository;
        /// <summary>
        /// The licensed and total counts are long values. No field is recalculated when they
        /// change; for example, IsValidEmployeeCount stays whatever was assigned, even if
        /// TotalEmployeeCount exceeds LicensedEmployeeCount.
        /// </summary>
        public long LicensedDeviceCount;
        public long LicensedEmployeeCount;
        public long PayrollLicensedDeviceCount;
        public long PayrollLicensedEmployeeCount;
        public long TotalEmployeeCount;
        public long TotalDeviceCount;
        /// <summary>
        /// ODAppliedBeforeDays, AttendanceLockOn and QuarterDayLeaveDuration are Int32 values
        /// defaulting to 0, with no range enforced.
        /// </summary>
        public Int32 ODAppliedBeforeDays;
        public Int32 AttendanceLockOn;
        public Int32 QuarterDayLeaveDuration;
        public string OptionalHolidayType;
        /// <summary>
        /// Feature switches that default to false. A MasterDetail that is constructed but never
        /// filled reports every one of them off.
        /// </summary>
        public bool SMSprovision;
        public bool RestrictedHolidayprovision;
        public bool CompOffprovision;
        public bool LabourWelfarFundProvision;
        public bool EmployeeLoan;
        public bool EmployeeAdvance;
        public bool EmployeeBonus;
        public bool EmployeeVOLPF;
        public bool EmployeeReimbrusment;
        public bool EmployeeArrear;
        public bool EmployeeLeaveEncashment;
        public bool EmployeeGratuity;
        public bool ProfessionalTax;
        public bool MultiShift;
        public bool ShiftRoster;
        public bool IsDeluserMaAsDeorResi;
        public bool IsAddUserInDevice;
        public bool IsResignEmpNotPFor;
        public bool IsIncludeManagerInCC;
        /// <summary>
        /// A single string, so more than one address must be packed into it by whatever format
        /// callers agree on. Nothing splits it here.
        /// </summary>
        public string CCMailId;
        public Int32 LeaveCreditDay;
        public Int32 IsGenerateCompanyWise;
        /// <summary>
        /// Report switches that default to false like the feature switches above, and that are set
        /// independently of each other.
        /// </summary>
        public bool WeeklyAttendance;
        public bool YearlySummaryReport;
        public bool RestrictedHolidayReport;
        public bool LeaveEntryReport;
        public bool CompOffEntryReport;
        public bool WeeklyOffHolidayPresentReport;
        public bool OutDoorEntryReport;
        public bool LeaveSummaryReport;
        public bool GenerateMemo;
        public bool RandomCheckReport;
        public bool FlatFileFormat;
        public bool AbnormalityReport;
        public bool EmployeeDetailsReport;
        public bool CustomizeReport;
        public bool ExportToExcel;
        public bool AdvanceCategory;
        /// <summary>
        /// One of only two initialised fields. A new MasterDetail reads true here even before any
        /// setting is loaded, unlike every other bool in this class.
        /// </summary>
        public bool IsNewUserInDefault = true;
        /// <summary>
        /// Defaults to 30 in a new instance. Callers that never assign it get 30 rather than the 0
        /// that other Int32 fields start with.
        /// </summary>
        public int NotPresentDays = 30;
    }
}
