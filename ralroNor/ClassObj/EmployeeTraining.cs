/*
 * Links one employee to one training through two ids plus a status string, each behind a plain
 * pass-through property.
 */
using System;
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class EmployeeTraining
    {
        private int _EmployeeTrainingId;
        private int _TrainingId;
        private int _EmployeeId;
        private string _Status;

        public int EmployeeTrainingId { get { return _EmployeeTrainingId; } set { _EmployeeTrainingId = value; } }
        public int TrainingId { get { return _TrainingId; } set { _TrainingId = value; } }
        public int EmployeeId { get { return _EmployeeId; } set { _EmployeeId = value; } }
        /// <summary>
        /// String and string name the same type, so Status behaves like every other string property
        /// here.
        /// </summary>
        public String Status { get { return _Status; } set { _Status = value; } }

    }
}
