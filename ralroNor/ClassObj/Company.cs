/*
 * Holds one company's profile: its id and names, address and contact text, a metro flag, and the
 * employee-code settings (an auto-generate flag, two prefix strings and a length). Every member is
 * a pass-through property with no validation, so callers must keep these values consistent with
 * each other.
 */
namespace ralroNor.ClassObj
{
    public class Company
    {
        int _CompanyId;
        /// <summary>
        /// CompanyIsVisible is text rather than a bool, so whatever string the caller stores is
        /// returned as is.
        /// </summary>
        string _CompanyFName, _CompanySName, _CompanyAddress, _CompanyIsVisible, _CompanyeMail, _CompanyWebsite;
        int _IsMetro;
        /// <summary>
        /// Int flags such as this one and _IsMetro start at 0 and are not limited to 0 or 1 by this
        /// class.
        /// </summary>
        int _IsAutoGenerateEmpCode;
        string _Prefix;
        string _EmpCodePrefix;
        /// <summary>
        /// Length is a string, so any conversion to a number happens outside this class.
        /// </summary>
        string _Length;

        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        public int IsMetro
        {
            get { return _IsMetro; }
            set { _IsMetro = value; }
        }
        public string CompanyFName
        {
            get { return _CompanyFName; }
            set { _CompanyFName = value; }
        }
        public string CompanySName
        {
            get { return _CompanySName; }
            set { _CompanySName = value; }
        }
        public string CompanyAddress
        {
            get { return _CompanyAddress; }
            set { _CompanyAddress = value; }
        }
        public string CompanyIsVisible
        {
            get { return _CompanyIsVisible; }
            set { _CompanyIsVisible = value; }
        }
        public string CompanyeMail
        {
            get { return _CompanyeMail; }
            set { _CompanyeMail = value; }
        }
        public string CompanyWebsite
        {
            get { return _CompanyWebsite; }
            set { _CompanyWebsite = value; }
        }
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }
        public string EmpCodePrefix
        {
            get { return _EmpCodePrefix; }
            set { _EmpCodePrefix = value; }
        }
        public string Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        public int IsAutoGenerateEmpCode
        {
            get { return _IsAutoGenerateEmpCode; }
            set { _IsAutoGenerateEmpCode = value; }
        }
    }
}
