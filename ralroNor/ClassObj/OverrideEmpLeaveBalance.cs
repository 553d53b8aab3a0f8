using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// EmployeeId, LeaveTypeId and LeaveBalance are strings, and nothing here parses them as
    /// numbers. OveEmpLeavesBalanceId defaults to 0.
    /// </summary>
    public class OverrideEmpLeaveBalance
    {
        private string _CreditedCycle;
        private string _EmployeeId;
        private string _LeaveBalance;
        private string _LeaveTypeId;
        private int _OveEmpLeavesBalanceId;
        private string _Remarks;

        public string CreditedCycle { get { return _CreditedCycle; } set { _CreditedCycle = value; } }
        public string EmployeeId { get { return _EmployeeId; } set { _EmployeeId = value; } }
        public string LeaveBalance { get { return _LeaveBalance; } set { _LeaveBalance = value; } }
        public string LeaveTypeId { get { return _LeaveTypeId; } set { _LeaveTypeId = value; } }
        public int OveEmpLeavesBalanceId { get { return _OveEmpLeavesBalanceId; } set { _OveEmpLeavesBalanceId = value; } }
        public string Remarks { get { return _Remarks; } set { _Remarks = value; } }
    }
}
