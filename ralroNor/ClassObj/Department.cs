using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Holds three name and description strings. All start null and are stored as given with no
    /// checks.
    /// </summary>
    public class Department
    {
        private string _DepartmentFName;
        private string _DepartmentSName;
        private string _Description;

        public string DepartmentFName { get { return _DepartmentFName; } set { _DepartmentFName = value; } }
        public string DepartmentSName { get { return _DepartmentSName; } set { _DepartmentSName = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }
    }
}
