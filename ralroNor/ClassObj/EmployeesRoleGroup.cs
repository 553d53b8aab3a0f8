using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// RoleGroupId defaults to 0 when unset. EmployeeIds is one string stored as given, and nothing
    /// here splits or checks it.
    /// </summary>
    public class EmployeesRoleGroup
    {
        private string _Description;
        private string _EmployeeIds;
        private int _RoleGroupId;
        private string _RoleGroupName;

        public string Description { get { return _Description; } set { _Description = value; } }
        public string EmployeeIds { get { return _EmployeeIds; } set { _EmployeeIds = value; } }
        public int RoleGroupId { get { return _RoleGroupId; } set { _RoleGroupId = value; } }
        public string RoleGroupName { get { return _RoleGroupName; } set { _RoleGroupName = value; } }
    }
}
