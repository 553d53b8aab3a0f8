/*
 * Holds one open vacancy: its job title id, name, hiring manager id, number of positions,
 * description and an active flag, each behind a plain get/set property.
 */
using System;
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class Vacancy
    {
        private int _VacancyId;
        private int _JobTitleId;
        private string _VacancyName;
        private int _HiringManagerId;
        /// <summary>
        /// NumberOfPosition is an int with no range check, so zero or negative values are stored as
        /// given.
        /// </summary>
        private int _NumberOfPosition;
        private string _Description;
        /// <summary>
        /// IsActive is an int, not a bool, so any value can be stored and callers decide which
        /// values mean active.
        /// </summary>
        private int _IsActive;

        public int VacancyId { get { return _VacancyId; } set { _VacancyId = value; } }
        public int JobTitleId { get { return _JobTitleId; } set { _JobTitleId = value; } }
        public String VacancyName { get { return _VacancyName; } set { _VacancyName = value; } }
        public int HiringManagerId { get { return _HiringManagerId; } set { _HiringManagerId = value; } }
        public int NumberOfPosition { get { return _NumberOfPosition; } set { _NumberOfPosition = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }
        public int IsActive { get { return _IsActive; } set { _IsActive = value; } }
    }
}
