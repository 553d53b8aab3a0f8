using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Holds code, name and description strings. All start null and are stored as given without
    /// checks.
    /// </summary>
    public class HolidayGroup
    {
        private string _Description;
        private string _HolidayGroupCode;
        private string _HolidayGroupName;

        public string Description { get { return _Description; } set { _Description = value; } }
        public string HolidayGroupCode { get { return _HolidayGroupCode; } set { _HolidayGroupCode = value; } }
        public string HolidayGroupName { get { return _HolidayGroupName; } set { _HolidayGroupName = value; } }
    }
}
