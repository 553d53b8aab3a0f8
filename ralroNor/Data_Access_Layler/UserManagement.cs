/*
 * Saves, validates, deletes and loads login users in SystemUsers, together with their company and
 * permission links. A save validates the Hashtable, clears the user's existing links and encrypts
 * a supplied password. It then writes the user row, finds a new user's id by LoginName and
 * reinserts the links from the given lists. Loading reads the user row and then the two link
 * tables with separate readers, each closed before the next one opens.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Collections;
using ralroNor.ClassObj;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public class UserManagement:DatabaseGlobal
    {
        public string AddorEditUser(Hashtable objHashtable, string FilterExpression,ArrayList CompanyIds, ArrayList PermissionIds)
        {
            // Convert.ToInt16 limits the id to -32768 through 32767, and a larger UserId throws
            // OverflowException. A missing key gives 0, which is treated as a new user.
            int UserId=Convert.ToInt16(objHashtable["UserId"]); 
            string ValidateMsg = validateUser(objHashtable);
            string strQuery = "";
            string strTablename = "SystemUsers";
            if (ValidateMsg == "")
            {
                // Links are deleted before the user row is saved. For a new user this deletes rows
                // with UserId 0.
                string sSql = "Delete from UserCompanies where UserId=" + UserId.ToString();
                string sSql1 = "Delete from UserPermissions where UserId=" + UserId.ToString();
                eTime_ExecuteNonQuery(sSql);
                eTime_ExecuteNonQuery(sSql1);
                // Only a non-empty password is encrypted; an empty one stays an empty string.
                if (objHashtable["LoginPassword"].ToString() != "")
                {
                    objHashtable["LoginPassword"] = CommonFunction.Encrypt(objHashtable["LoginPassword"].ToString());
                }
                if (Convert.ToInt16(objHashtable["UserId"]) > 0)
                {
                    objHashtable.Remove("UserId");
                    // On update an empty password is dropped from the columns, so the stored
                    // password is left unchanged.
                    if (objHashtable["LoginPassword"].ToString() == "")
                    {
                        objHashtable.Remove("LoginPassword");
                    }
                    strQuery = generateUpdateCommand(strTablename, objHashtable, FilterExpression);                    
                    eTime_ExecuteNonQuery(strQuery);
                }
                else
                {
                    objHashtable.Remove("UserId");
                    strQuery = generateInsertCommand(strTablename, objHashtable);      
                    eTime_ExecuteNonQuery(strQuery);
                }
                // A new user's id is read back by LoginName, which validateUser keeps unique.
                if (UserId == 0)
                {
                    strQuery = "SELECT UserId from SystemUsers where LoginName='" + objHashtable["LoginName"].ToString().Replace("'", "''") + "'";
                    UserId = Convert.ToInt16(eTime_ExecuteScalar(strQuery));
                }
                string strQuery1 = string.Empty;
                // Each list element must be a string, since foreach casts it to string. Each one
                // is converted to a number before it goes into the SQL.
                foreach (string companyId in CompanyIds)
                {
                    strQuery1 = "Insert into UserCompanies(UserId,CompanyId) values(" + UserId.ToString() + "," + Convert.ToInt32(companyId).ToString() + ")";
                    eTime_ExecuteNonQuery(strQuery1);
                }

                foreach (string permissionId in PermissionIds)
                {
                    {
                        // Permission ids go through Convert.ToInt16, so a value above 32767 throws
                        // OverflowException.
                        strQuery1 = "Insert into UserPermissions(UserId,PermissionId) values(" + UserId.ToString() + "," + Convert.ToInt16( permissionId) + ")";
                        eTime_ExecuteNonQuery(strQuery1);
                    }
                }
                return "User Saved Successfully.";
            }
            else
            {
                return ValidateMsg;
            }
        }        

        /// <summary>
        /// Stores the password encrypted with CommonFunction.Encrypt. UserId must be integer text,
        /// or Convert.ToInt32 throws.
        /// </summary>
        public void ChangePassword(string NewPassword,string UserId)
        {
            string Password = CommonFunction.Encrypt(NewPassword);
            string strQuery = "update SystemUsers set LoginPassword='" + (Password ?? "").Replace("'", "''") + "' where UserId=" + Convert.ToInt32(UserId).ToString();
            eTime_ExecuteNonQuery(strQuery);
        }
        public void UpdateUserLastLogin(string LastLogin, string UserId)
        {
            // LastLogin is stored as the given text, with single quotes doubled.
            string strQuery = "update SystemUsers set LastLogin='" + (LastLogin ?? "").Replace("'", "''") + "' where UserId=" + Convert.ToInt32(UserId).ToString();
            eTime_ExecuteNonQuery(strQuery);
        }
        public string validateUser(Hashtable objHashtable)
        {

            if (objHashtable["LoginName"].ToString().Trim() == "")
            {
                return "The specified Login name is not valid, because user name cannot be blank or duplicate.";
            }
            // A password is required only for a new user, whose UserId text is exactly "0".
            if ((objHashtable["UserId"].ToString() == "0")  && (objHashtable["LoginPassword"].ToString().Trim() == ""))
            {
                return "The specified LoginPassword is not valid, because LoginPassword cannot be blank.";
            }
            // The blank and length checks use the trimmed name, so 50 characters after trimming
            // pass.
            if (objHashtable["LoginName"].ToString().Trim().Length > 50)
            {
                return "Please enter the LoginName with less than 50 character.";
            }
            string strQuery = "";
            int ItemCount = 0;
            
                // Leaves out the user being edited. A duplicate name gets the same message as a
                // blank one.
                strQuery = "SELECT Count(*) from SystemUsers where LoginName='" + objHashtable["LoginName"].ToString().Replace("'", "''") + "' and UserId<>" + Convert.ToInt32(objHashtable["UserId"]).ToString();
                ItemCount = Convert.ToInt16(eTime_ExecuteScalar(strQuery));
                if (ItemCount > 0)
                {
                    return "The specified Login name is not valid, because user name cannot be blank or duplicate.";
                }
            
            return "";
        }
        /// <summary>
        /// Removes the links first and then the user row, with no reference check, and reports
        /// success in every case.
        /// </summary>
        public string DeleteUser(int UserId)
        {
                
            string strQuery = "Delete from UserCompanies where UserId=" + UserId.ToString();
            string strQuery1 = "Delete from UserPermissions where UserId=" + UserId.ToString();
            string strQuery3 = "Delete from SystemUsers where UserId=" + UserId.ToString();
            eTime_ExecuteNonQuery(strQuery);
            eTime_ExecuteNonQuery(strQuery1);
            eTime_ExecuteNonQuery(strQuery3);
            return "User Deleted Successfully.";
        }

        public SystemUser GetSystemUserDetails(int SystemUserId)
        {
            SystemUser objSystemUser = new SystemUser();
            string strQuery = string.Empty;
            strQuery = "select * from SystemUsers where UserId=" + SystemUserId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strQuery);
            // The UserId must exist. The result of Read is not checked, so a missing user throws
            // on the first field access.
            dr.Read();
            
            objSystemUser.IsAdmin = Convert.ToInt16(dr["IsAdmin"]);
            objSystemUser.LoginName = dr["LoginName"].ToString();
            objSystemUser.LoginPassword = dr["LoginPassword"].ToString();
            objSystemUser.RoleName = dr["RoleName"].ToString();
            objSystemUser.EmployeeId = (dr["EmployeeId"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["EmployeeId"]); 
            dr.Close();
            objSystemUser.CompanyIds = new ArrayList();
            strQuery = "select * from UserCompanies where UserId=" + SystemUserId.ToString();
            dr = eTime_ExecuteReader(strQuery);
            while (dr.Read())
            {
                // Company and permission ids are added as Int16 values, in the order the reader
                // returns them.
                objSystemUser.CompanyIds.Add(Convert.ToInt16(dr["CompanyId"]));
            }
            dr.Close();

            objSystemUser.PermissionIds = new ArrayList();
            strQuery = "select * from UserPermissions where UserId=" + SystemUserId.ToString();
            dr = eTime_ExecuteReader(strQuery);
            while (dr.Read())
            {
                objSystemUser.PermissionIds.Add(Convert.ToInt16(dr["PermissionId"]));
            }
            dr.Close();
            return objSystemUser;
        }
    }
}
