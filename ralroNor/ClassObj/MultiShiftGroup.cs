using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// MultiShiftGroupId defaults to 0 when unset. ShiftIds is one string stored as given, and
    /// nothing here splits it or checks the ids.
    /// </summary>
    public class MultiShiftGroup
    {
        private string _MultiShiftGroupFName;
        private int _MultiShiftGroupId;
        private string _MultiShiftGroupSName;
        private string _ShiftIds;

        public string MultiShiftGroupFName { get { return _MultiShiftGroupFName; } set { _MultiShiftGroupFName = value; } }
        public int MultiShiftGroupId { get { return _MultiShiftGroupId; } set { _MultiShiftGroupId = value; } }
        public string MultiShiftGroupSName { get { return _MultiShiftGroupSName; } set { _MultiShiftGroupSName = value; } }
        public string ShiftIds { get { return _ShiftIds; } set { _ShiftIds = value; } }
    }
}
