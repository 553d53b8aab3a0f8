/*
 * Holds one job title as an integer id, a name and a description, each behind a plain get/set
 * property with no checks.
 */
using System;
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class JobTitle
    {
        private int _JobTitleId;
        private string _JobTitleName;
        private string _Description;

        public int JobTitleId { get { return _JobTitleId; } set { _JobTitleId = value; } }
        public String JobTitleName { get { return _JobTitleName; } set { _JobTitleName = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }

    }
}
