/*
 * Holds one project as an id, a customer id, a name, an admin id and a description, each behind a
 * plain get/set property.
 */
using System;
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class Project
    {
        private int _ProjectId;
        /// <summary>
        /// CustomerId and ProjectAdminId are plain ints that default to 0; nothing here checks that
        /// they match an existing record.
        /// </summary>
        private int _CustomerId;
        private string _ProjectName;
        private int _ProjectAdminId;
        private string _Description;

        public int ProjectId { get { return _ProjectId; } set { _ProjectId = value; } }
        public int CustomerId { get { return _CustomerId; } set { _CustomerId = value; } }
        public String ProjectName { get { return _ProjectName; } set { _ProjectName = value; } }
        public int ProjectAdminId { get { return _ProjectAdminId; } set { _ProjectAdminId = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }

    }
}
