/*
 * Holds one payroll month's settings as a plain mutable record: an id, the month label, begin and
 * end dates kept as strings, a salary day count and an integer lock flag, each read and written
 * through a pass-through property with no checks.
 */
namespace ralroNor.ClassObj
{
    public class AttMonth
    {
        int _PayrollMonthId;
        string _PayrollMonth;
        string _PayrollBeginDate;
        string _PayrollEndDate;
        /// <summary>
        /// Stored as a double, so a fractional day count can be held; nothing here checks it
        /// against the begin and end dates.
        /// </summary>
        double _SalaryCalendayDays;
        int _IsAttendanceLocked;
        string _LastPayrollProcessOn;

        public int PayrollMonthId
        {
            get { return _PayrollMonthId; }
            set { _PayrollMonthId = value; }
        }
        public string PayrollMonth
        {
            get { return _PayrollMonth; }
            set { _PayrollMonth = value; }
        }
        public string PayrollBeginDate
        {
            get { return _PayrollBeginDate; }
            set { _PayrollBeginDate = value; }
        }
        public string PayrollEndDate
        {
            get { return _PayrollEndDate; }
            set { _PayrollEndDate = value; }
        }
        public double SalaryCalendayDays
        {
            get { return _SalaryCalendayDays; }
            set { _SalaryCalendayDays = value; }
        }
        public int IsAttendanceLocked
        {
            get { return _IsAttendanceLocked; }
            set { _IsAttendanceLocked = value; }
        }
    }
}
