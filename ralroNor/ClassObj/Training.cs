/*
 * Holds one training session as a course name, company and coordinator ids, a scheduled date and
 * time, a status, a location and a description, each behind a plain get/set property.
 */
using System;
using System.Data.SqlClient;


namespace ralroNor.ClassObj
{
    public class Training
    {
        private int _TrainingId;
        private string _CourseName;
        private int _CompanyId;
        /// <summary>
        /// CompanyId and CoordinatorId default to 0, and nothing here checks them against existing
        /// records.
        /// </summary>
        private int _CoordinatorId;
        /// <summary>
        /// DateSchedule and TrainingTime are separate strings, so combining them into one moment is
        /// left to the caller, and neither is parsed here.
        /// </summary>
        private string _DateSchedule;
        private string _Status;
        private string _TrainingTime;
        private string _Location;
        private string _Description;

        public int TrainingId { get { return _TrainingId; } set { _TrainingId = value; } }
        public String CourseName { get { return _CourseName; } set { _CourseName = value; } }
        public int CompanyId { get { return _CompanyId; } set { _CompanyId = value; } }
        public int CoordinatorId { get { return _CoordinatorId; } set { _CoordinatorId = value; } }
        public string DateSchedule { get { return _DateSchedule; } set { _DateSchedule = value; } }
        public string Status { get { return _Status; } set { _Status = value; } }
        public string TrainingTime { get { return _TrainingTime; } set { _TrainingTime = value; } }
        public String Location { get { return _Location; } set { _Location = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }

    }
}
