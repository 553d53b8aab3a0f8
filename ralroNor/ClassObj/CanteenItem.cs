/*
 * Describes one canteen item by status id, code, names and description, plus two whole-number
 * contribution amounts; every property simply stores and returns its field.
 */
namespace ralroNor.ClassObj
{
    public class CanteenItem
    {
        int _StatusId;
        string _StatusCode, _StatusName, _FullName, _Description;
        /// <summary>
        /// Both contributions are ints, so fractional amounts cannot be held, and each reads 0
        /// until it is set.
        /// </summary>
        int _EmployeeContribution, _EmployeerContribution;

        public int StatusId
        {
            get { return _StatusId; }
            set { _StatusId = value; }
        }
        public string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }
        public string StatusName
        {
            get { return _StatusName; }
            set { _StatusName = value; }
        }
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }
        public int EmployeeContribution
        {
            get { return _EmployeeContribution; }
            set { _EmployeeContribution = value; }
        }
        public int EmployeerContribution
        {
            get { return _EmployeerContribution; }
            set { _EmployeerContribution = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
