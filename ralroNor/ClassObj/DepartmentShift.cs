/*
 * Links a department to a shift for a date, carrying its own id, the department and shift ids, the
 * date and shift type as strings, and a last-modified stamp, all through plain get/set properties.
 */
namespace ralroNor.ClassObj
{
    public class DepartmentShift
    {
        int _DepartmentShiftId, _DepartmentId, _ShiftId;
        /// <summary>
        /// The date fields are strings, so their format is whatever the caller supplies.
        /// </summary>
        string _ShiftDate, _ShiftType, _LastModifiedDate;

        public int DepartmentShiftId
        {
            get { return _DepartmentShiftId; }
            set { _DepartmentShiftId = value; }
        }
        public int DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }
        public int ShiftId
        {
            get { return _ShiftId; }
            set { _ShiftId = value; }
        }
        public string ShiftDate
        {
            get { return _ShiftDate; }
            set { _ShiftDate = value; }
        }
        public string ShiftType
        {
            get { return _ShiftType; }
            set { _ShiftType = value; }
        }
        public string LastModifiedDate
        {
            get { return _LastModifiedDate; }
            set { _LastModifiedDate = value; }
        }
    }
}
