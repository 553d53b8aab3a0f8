/*
 * Saves, deletes and reads role groups together with their member lists. A role group row lives in
 * RoleGroup, and each member is one row in RoleGroupEmployees. Members travel to and from callers
 * as one comma-separated string of employee ids. Every save replaces the whole member list, and
 * GetRoleGroupDetails returns that list in a form AddRoleGroup accepts back.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class RoleGroupManagement : DatabaseGlobal
    {
        /// <summary>
        /// After the group row is updated or inserted, the member rows for the id are deleted and
        /// one row is inserted per non-blank part of EmployeeIds. For example, "3,7," splits into
        /// "3", "7" and "", giving two member rows. An empty string leaves the group with no
        /// members.
        /// </summary>
        public string AddRoleGroup(string RoleGroupId, string RoleGroupName, string Description, string EmployeeIds)
        {

            string valMsg = validateRoleGroup(RoleGroupId,RoleGroupName);
            string SQL = "";
            if (valMsg == "")
            {
                if (Convert.ToInt32(RoleGroupId) > 0)
                {
                    SQL = "Update RoleGroup set RoleGroupName='" + EscapeSql(RoleGroupName) + "',Description='" + EscapeSql(Description) + "' where RoleGroupId=" + RoleGroupId;
                    eTime_ExecuteNonQuery(SQL);
                }
                else
                {

                    SQL = "Insert into RoleGroup(RoleGroupName,Description) values('" + EscapeSql(RoleGroupName) + "','" +  EscapeSql(Description) + "')";
                    eTime_ExecuteNonQuery(SQL);
                    // For a new group the id is looked up by name, which validateRoleGroup has
                    // just checked is not used by any other group.
                    SQL = "select RoleGroupId from RoleGroup where RoleGroupName='" + EscapeSql(RoleGroupName) + "'" ;
                   RoleGroupId= eTime_ExecuteScalar(SQL).ToString();
                }

                SQL = "Delete from RoleGroupEmployees   where RoleGroupId=" + RoleGroupId;
                eTime_ExecuteNonQuery(SQL);
                foreach (var EmpId in EmployeeIds.Split(','))
                {
                    if(!string.IsNullOrWhiteSpace(EmpId))
                                {
                    SQL = "Insert into RoleGroupEmployees(RoleGroupId,EmployeeId) values('" + RoleGroupId + "','" + EscapeSql(EmpId) + "')";
                    eTime_ExecuteNonQuery(SQL);
                                }

                }


                return "Saved Successfully.";
            }
            else
            {
                return valMsg;
            }
        }
        /// <summary>
        /// Rejects a blank name, then counts groups with the same name and a different id. A new
        /// group passes 0 or less, so it is compared against every existing group.
        /// </summary>
        public string validateRoleGroup(string RoleGroupId, string RoleGroupName)
        {
          
           
                if (RoleGroupName.Trim() == "")
                {
                    return "Please enter the RoleGroupName.";
                }
                else
                {
                    string SQL = "SELECT Count(*) from RoleGroup where RoleGroupName='" + EscapeSql(RoleGroupName) + "' and RoleGroupId<>" + RoleGroupId;
                    int i = Convert.ToInt32(eTime_ExecuteScalar(SQL));
                    if (i > 0)
                    {
                        return "RoleGroupName is already exists";
                    }
                    return "";
                }
          
        }
        /// <summary>
        /// Removes the group row first and then its member rows. The success text is returned
        /// either way.
        /// </summary>
        public string DeleteRoleGroup(int RoleGroupId)
        {
            string SQL = "Delete from RoleGroup where RoleGroupId=" + RoleGroupId.ToString();
            string SQL1 = "Delete from RoleGroupEmployees where RoleGroupId=" + RoleGroupId.ToString();
           
            eTime_ExecuteNonQuery(SQL);
            eTime_ExecuteNonQuery(SQL1);
            return "RoleGroup Deleted Successfully.";
        }

        /// <summary>
        /// Member rows are read into a DataTable before the group row is read. The ids are joined
        /// with a trailing comma, so members 3 and 7 give "3,7,", which AddRoleGroup splits back
        /// into the same members. When no group row matches, an empty object is returned and
        /// EmployeeIds is left unset.
        /// </summary>
        public EmployeesRoleGroup GetRoleGroupDetails(int RoleGroupId)
        {
            EmployeesRoleGroup objRoleGroup = new EmployeesRoleGroup();
            string SQL = "select * from RoleGroup where RoleGroupId=" + RoleGroupId.ToString();
            string SQL3 = "select * from RoleGroupEmployees where RoleGroupId=" + RoleGroupId.ToString();
            
            OleDbDataReader objDR = eTime_ExecuteReader(SQL);
           
            DataTable DT = new DataTable();
            eTime_FillDataTable(SQL3,"", DT);

            if (objDR.Read())
            {

                objRoleGroup.RoleGroupId = Convert.ToInt16(objDR["RoleGroupId"]);
                objRoleGroup.RoleGroupName = objDR["RoleGroupName"].ToString();
                objRoleGroup.Description = objDR["Description"].ToString();
                
               string  EmpIds = "";
            
               foreach(DataRow DR in DT.Rows)
               {
                   EmpIds += DR["EmployeeId"].ToString() +",";
               }
               objRoleGroup.EmployeeIds = EmpIds;

            }
            objDR.Close();
            return objRoleGroup;
        }

        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
