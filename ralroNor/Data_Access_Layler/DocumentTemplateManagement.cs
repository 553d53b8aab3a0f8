/*
 * Manages rows of the Departments table. Saves go through validateDepartment and then the
 * inherited insert or update builders. Deletion is refused while department shifts or active
 * employees refer to the department; otherwise the row is marked inactive and renamed rather than
 * removed. GetDistinctDepartmentIds lists only rows that are still active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Collections;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class DocumentTemplateManagement : DatabaseGlobal
    {
        /// <summary>
        /// An id above zero updates the rows matched by FilterExpression; otherwise a new row is
        /// inserted. validateDepartment runs while DepartmentId is still in the hashtable, since
        /// its uniqueness query reads that entry. The entry is removed only afterwards so it is not
        /// written as a column.
        /// </summary>
        public string AddorEditDepartment(Hashtable objHashtable, string FilterExpression)
        {
            string txt = validateDepartment(objHashtable);
            string SQL = "";
            if (txt == "")
            {
                if (Convert.ToInt32(objHashtable["DepartmentId"]) > 0)
                {
                    objHashtable.Remove("DepartmentId");
                    SQL = generateUpdateCommand("Departments", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(SQL);
                    return "Department Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("DepartmentId");
                    SQL = generateInsertCommand("Departments",objHashtable);
                    eTime_ExecuteNonQuery(SQL);
                    return "Department Added Successfully.";
                }
            }
            else
            {
                return txt;
            }
        }
        /// <summary>
        /// Returns the first failing rule's message, or an empty string when all pass. The short
        /// name must not be used by a row with another id, with quotes doubled by EscapeSql. The
        /// two name keys and the DepartmentId key must all be present, or ToString throws.
        /// </summary>
        public string validateDepartment(Hashtable objHashtable)
        {
            if (objHashtable["DepartmentSName"].ToString().Trim() == "")
            {
                return "Please enter the Department name.";
            }
            else if (objHashtable["DepartmentFName"].ToString().Trim() == "")
            {
                return "Please enter the Department Full Name.";
            }
            else if (objHashtable["DepartmentSName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Department name with less than 50 character.";
            }
            else
            {
                string SQL = "SELECT Count(*) from Departments where DepartmentSName='" + EscapeSql(objHashtable["DepartmentSName"]) + "' and DepartmentId<>" + objHashtable["DepartmentId"].ToString();
                int i = Convert.ToInt32(eTime_ExecuteScalar(SQL));
                if (i > 0)
                {
                    return "Department Name is already exists";
                }
                return "";
            }
        }
        /// <summary>
        /// Both checks run before any change: shifts first, then employees with RecordStatus 1. On
        /// success the short name gets a Del_ prefix and RecordStatus becomes 0; for example, Sales
        /// becomes Del_Sales. That rename means the old name no longer matches in the uniqueness
        /// check for a new department.
        /// </summary>
        public string DeleteDepartment(int DepartmentId)
        {
            string SQL = "SELECT Count(*) from DepartmentShifts where DepartmentId=" + DepartmentId.ToString();
            string SQL1 = "SELECT Count(*) from Employees where DepartmentId=" + DepartmentId.ToString() + " and RecordStatus=1";
            string SQL2 = "Update Departments set DepartmentSName='Del_'+DepartmentSName, RecordStatus=0 where DepartmentId=" + DepartmentId.ToString();
            int i = 0;
            i = Convert.ToInt32(eTime_ExecuteScalar(SQL));
            if (i > 0)
            {
                return "Department shifts exists in this department, You can not delete";
            }
            i = Convert.ToInt32(eTime_ExecuteScalar(SQL1));
            if (i > 0)
            {
                return "Employee exists in this department, You can not delete";
            }
            eTime_ExecuteNonQuery(SQL2);
            return "Department Deleted Successfully.";
        }
        /// <summary>
        /// The id must match a row, because the result of Read is not tested before the columns are
        /// read.
        /// </summary>
        public Department GetDepartmentDetails(int DepartmentId)
        {
            Department objDepartment = new Department();
            string SQL = "select * from Departments where DepartmentId=" + DepartmentId.ToString();
            OleDbDataReader objDR = eTime_ExecuteReader(SQL);
            objDR.Read();
            objDepartment.DepartmentFName = objDR["DepartmentFName"].ToString();
            objDepartment.DepartmentSName = objDR["DepartmentSName"].ToString();
            objDepartment.Description = objDR["Description"].ToString();
            objDR.Close();
            return objDepartment;
        }
      /// <summary>
      /// Returns ids as strings, one per active row, in the order the reader yields them, or an
      /// empty list when no rows are active.
      /// </summary>
      public IList<string> GetDistinctDepartmentIds()
        {
            IList<string> Deptlist = new List<string>();
            string strSql = string.Empty;
            strSql = "select DepartmentId from Departments where RecordStatus=1";
            OleDbDataReader sqlReader = eTime_ExecuteReader(strSql);

            while (sqlReader.Read())

                Deptlist.Add(sqlReader["DepartmentId"].ToString());
            sqlReader.Close();
            return Deptlist;
        }

        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
