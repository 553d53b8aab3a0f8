/*
 * Validates, adds, edits, soft-deletes and reads department rows by building SQL strings and
 * running them through helpers inherited from DatabaseGlobal. AddorEditDepartment runs
 * validateDepartment first, and only an empty message lets a write go ahead. Deletion is refused
 * while department shifts or active employees refer to the department. Otherwise the row gets
 * RecordStatus=0 and its short name gets a "Del_" prefix. Because the duplicate-name check ignores
 * RecordStatus, that rename is what frees the original name for a new department.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using eTimeMate;
using ralroNor.ClassObj;
using System.Data.OleDb;

namespace ralroNor.Data_Access_Layler
{
    public class DepartmentManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns either a validation message or a success message. It removes DepartmentId from
        /// the caller's Hashtable, so the table is changed after the call.
        /// </summary>
        public string AddorEditDepartment(Hashtable objHashtable, string FilterExpression)
        {
            String strValidate = validateDepartment(objHashtable);
            string strSql = "";

            if (strValidate == "")
            {
                // A positive id updates the existing row; zero, a negative id or a missing key
                // (Convert.ToInt32(null) is 0) inserts a new row. For example, DepartmentId 7
                // updates and DepartmentId 0 inserts.
                if (Convert.ToInt32(objHashtable["DepartmentId"]) > 0)
                {
                    // The id is removed so it is not one of the entries handed to the command
                    // builder. On this path FilterExpression is what is passed to identify the
                    // target.
                    objHashtable.Remove("DepartmentId");
                    strSql = generateUpdateCommand("Departments", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSql);
                    return "Department Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("DepartmentId");
                    strSql = generateInsertCommand("Departments", objHashtable);
                    eTime_ExecuteNonQuery(strSql);
                    return "Department Added Successfully.";
                }
            }
            else
                return strValidate;
        }
        /// <summary>
        /// Returns 0 when no active department has this short name. A null name is searched as an
        /// empty string, and single quotes are doubled so they stay inside the SQL literal.
        /// </summary>
        public int getDepartmentIdByDepartmentSName(string DepartmentSName)
        {
            string strSql = "select DepartmentId from Departments where DepartmentSName='" + (DepartmentSName ?? "").Replace("'", "''") + "' and RecordStatus=1";
            Object objId = eTime_ExecuteScalar(strSql);
            if (objId == DBNull.Value || objId == null)
                return 0;
            else
                return Convert.ToInt32(objId);
        }
        /// <summary>
        /// The Hashtable must hold DepartmentSName, DepartmentFName and DepartmentId, since the
        /// first two are dereferenced with ToString. Checks run in order and the first failure's
        /// message is returned. A trimmed short name of 50 characters passes and one of 51 fails.
        /// </summary>
        public string validateDepartment(Hashtable objHashtable)
        {
            if (objHashtable["DepartmentSName"].ToString().Trim() == "")
                return "Please enter the Department name.";
            if (objHashtable["DepartmentFName"].ToString().Trim() == "")
                return "Please enter the Department Full Name.";
            if (objHashtable["DepartmentSName"].ToString().Trim().Length > 50)
                return "Please enter the Department name with less than 50 character.";
            // Excluding the row's own id lets an edit keep its name. For a new record the id is 0,
            // so the name is compared against every row, inactive ones included.
            string strSql = "SELECT Count(*) from Departments where DepartmentSName='" + objHashtable["DepartmentSName"].ToString().Replace("'", "''") + "' and DepartmentId<>" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();
            Int32 intCount = Convert.ToInt32(eTime_ExecuteScalar(strSql));
            if (intCount > 0)
                return "Department Name is already exists";
            return "";
        }
        public string DeleteDepartment(Int32 DepartmentId)
        {
            // Shift rows are counted whatever their status, while employees count only when
            // RecordStatus=1.
            string strSql = "SELECT Count(*) from DepartmentShifts where DepartmentId=" + DepartmentId.ToString();
            string strSql1 = "SELECT Count(*) from Employees where DepartmentId=" + DepartmentId.ToString() + " and RecordStatus=1";
            // Prefixing the name keeps the row but stops it matching its old name in
            // validateDepartment's duplicate check.
            string edit_strSql = "Update Departments set DepartmentSName='Del_'+DepartmentSName, RecordStatus=0 where DepartmentId=" + DepartmentId.ToString();

            Int32 intCount = 0;
            intCount = Convert.ToInt32(eTime_ExecuteScalar(strSql));
            if (intCount > 0)
                return "Department shifts exists in this department, You can not delete";
            intCount = Convert.ToInt32(eTime_ExecuteScalar(strSql1));
            if (intCount > 0)
                return "Employee exists in this department, You can not delete";

            eTime_ExecuteNonQuery(edit_strSql);
            return "Department Deleted Successfully.";
        }
        /// <summary>
        /// Expects a row with this id to exist. Only the two names and the description are copied
        /// onto the returned object.
        /// </summary>
        public Department GetDepartmentDetails(Int32 DepartmentId)
        {
            Department objClass = new Department();
            string strSql = "select * from Departments where DepartmentId=" + DepartmentId.ToString();
            OleDbDataReader rd = eTime_ExecuteReader(strSql);
            rd.Read();
            objClass.DepartmentFName = rd["DepartmentFName"].ToString();
            objClass.DepartmentSName = rd["DepartmentSName"].ToString();
            objClass.Description = rd["Description"].ToString();
            rd.Close();
            return objClass;
        }
        /// <summary>
        /// Collects the ids of active departments as strings, in the order the reader returns them.
        /// </summary>
        public IList<string> GetDistinctDepartmentIds()
        {
            IList<string> lstDepartmentId = new List<string>();
            string strSql = string.Empty;
            strSql = "select DepartmentId from Departments where RecordStatus=1";
            OleDbDataReader rd = eTime_ExecuteReader(strSql);
            while (rd.Read())
            {
                lstDepartmentId.Add(rd["DepartmentId"].ToString());
            }
            rd.Close();
            return lstDepartmentId;
        }
    }
}
