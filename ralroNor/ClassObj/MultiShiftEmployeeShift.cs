/*
 * Assigns up to nine shifts to one employee from a start date to an end date, and can also carry a
 * list of employee ids for several employees at once. Fields are private with get/set properties
 * that only pass values through, so nothing checks date order or keeps EmployeeId and EmployeeIds
 * in step. The name and code strings sit beside the id as text.
 */
using System.Collections;
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class MultiShiftEmployeeShift
    {
        private int _MultiShiftEmployeeShiftId;
        /// <summary>
        /// The nine shift-id slots default to 0, so an empty slot and an id of 0 look the same.
        /// </summary>
        private int _MultiShiftId1;
        private int _MultiShiftId2;
        private int _MultiShiftId3;
        private int _MultiShiftId4;
        private int _MultiShiftId5;
        private int _MultiShiftId6;
        private int _MultiShiftId7;
        private int _MultiShiftId8;
        private int _MultiShiftId9;
        private int _EmployeeId;
        /// <summary>
        /// Shiftdate and ToDate are strings, so nothing here checks that ToDate is not before
        /// Shiftdate, and text comparison does not give date order.
        /// </summary>
        private string _Shiftdate;
        private string _ToDate;
        /// <summary>
        /// ArrayList holds untyped objects, so readers must cast each item and get an
        /// InvalidCastException if it holds something else; the list is null until a caller assigns
        /// one.
        /// </summary>
        private ArrayList _EmployeeIds;
        private string _EmployeeName;
        private string _EmployeeCode;
        private string _LastModifiedBy;

        public int MultiShiftEmployeeShiftId { get { return _MultiShiftEmployeeShiftId; } set { _MultiShiftEmployeeShiftId = value; } }
        public int MultiShiftId1 { get { return _MultiShiftId1; } set { _MultiShiftId1 = value; } }
        public int MultiShiftId2 { get { return _MultiShiftId2; } set { _MultiShiftId2 = value; } }
        public int MultiShiftId3 { get { return _MultiShiftId3; } set { _MultiShiftId3 = value; } }
        public int MultiShiftId4 { get { return _MultiShiftId4; } set { _MultiShiftId4 = value; } }
        public int MultiShiftId5 { get { return _MultiShiftId5; } set { _MultiShiftId5 = value; } }
        public int MultiShiftId6 { get { return _MultiShiftId6; } set { _MultiShiftId6 = value; } }
        public int MultiShiftId7 { get { return _MultiShiftId7; } set { _MultiShiftId7 = value; } }
        public int MultiShiftId8 { get { return _MultiShiftId8; } set { _MultiShiftId8 = value; } }
        public int MultiShiftId9 { get { return _MultiShiftId9; } set { _MultiShiftId9 = value; } }
        public int EmployeeId { get { return _EmployeeId; } set { _EmployeeId = value; } }
        public string Shiftdate { get { return _Shiftdate; } set { _Shiftdate = value; } }
        public string ToDate { get { return _ToDate; } set { _ToDate = value; } }
        public string EmployeeName { get { return _EmployeeName; } set { _EmployeeName = value; } }
        public string EmployeeCode { get { return _EmployeeCode; } set { _EmployeeCode = value; } }
        public string LastModifiedBy { get { return _LastModifiedBy; } set { _LastModifiedBy = value; } }
        /// <summary>
        /// The getter returns the same list instance, so changes a caller makes through it are seen
        /// by every other holder of this object.
        /// </summary>
        public ArrayList EmployeeIds { get { return _EmployeeIds; } set { _EmployeeIds = value; } }
    }
}
