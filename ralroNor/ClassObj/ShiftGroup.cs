using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// ShiftIds is one string stored as given, and nothing here splits it or checks the ids. The
    /// other strings start null.
    /// </summary>
    public class ShiftGroup
    {
        private string _Description;
        private string _ShiftGroupCode;
        private string _ShiftGroupName;
        private string _ShiftIds;

        public string Description { get { return _Description; } set { _Description = value; } }
        public string ShiftGroupCode { get { return _ShiftGroupCode; } set { _ShiftGroupCode = value; } }
        public string ShiftGroupName { get { return _ShiftGroupName; } set { _ShiftGroupName = value; } }
        public string ShiftIds { get { return _ShiftIds; } set { _ShiftIds = value; } }
    }
}
