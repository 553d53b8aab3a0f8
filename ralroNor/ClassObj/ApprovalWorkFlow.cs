using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Plain holder whose properties pass values straight through with no checks. A role group id
    /// that was never set reads as 0 and an unset string reads as null, so 0 and null are what a
    /// caller sees for anything not supplied.
    /// </summary>
    public class ApprovalWorkFlow
    {
        private int _ApprovalWorkFlowId;
        private string _EntityType;
        private int _RoleGroup1Id;
        private int _RoleGroup2Id;
        private int _RoleGroup3Id;
        private string _WorkFlowDescription;
        private string _WorkFlowName;

        public int ApprovalWorkFlowId { get { return _ApprovalWorkFlowId; } set { _ApprovalWorkFlowId = value; } }
        public string EntityType { get { return _EntityType; } set { _EntityType = value; } }
        public int RoleGroup1Id { get { return _RoleGroup1Id; } set { _RoleGroup1Id = value; } }
        public int RoleGroup2Id { get { return _RoleGroup2Id; } set { _RoleGroup2Id = value; } }
        public int RoleGroup3Id { get { return _RoleGroup3Id; } set { _RoleGroup3Id = value; } }
        public string WorkFlowDescription { get { return _WorkFlowDescription; } set { _WorkFlowDescription = value; } }
        public string WorkFlowName { get { return _WorkFlowName; } set { _WorkFlowName = value; } }
    }
}
