/*
 * Maintains the Companies table through add/edit, validation, soft delete and a single-row lookup.
 * It also answers employee counts and name-to-id lookups against the Employees and Companies
 * tables. Saves run validateCompany first, which checks the short name, full name and email and
 * then looks for another active company with the same short name. The CompanyId entry in the
 * Hashtable chooses update or insert and is removed from the caller's table before the statement
 * is built. Deletion is refused while users or active employees reference the company; otherwise
 * the row is renamed with a Del_ prefix and its RecordStatus set to 0.
 */
#region References
using System;
using System.Collections.Generic;
using ralroNor.ClassObj;
using System.Collections;
using System.Data.OleDb;
#endregion

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Class to access Company Management
    /// </summary>
    public class CompanyManagement : eTimeMate.DatabaseGlobal
    {
        #region Constructors
        #endregion
        #region Public Method
        /// <summary>
        /// Save Data for Company in company table. If Existing, update it otherwise create new; 
        /// </summary>
        /// <returns>Return message on success</returns>
        public string AddorEditCompany(Hashtable objHashtable, string FilterExpression)
        {
            // Validation runs while CompanyId is still in the Hashtable, so the duplicate check
            // can skip the company's own row.
            string ValidationMessage = validateCompany(objHashtable);
            string strQuery = "";
            if (ValidationMessage == "")
            {
                // An id above 0 updates the row chosen by FilterExpression. An id of 0, a negative
                // id or a missing key (null converts to 0) inserts.
                if (Convert.ToInt32(objHashtable["CompanyId"]) > 0)
                {
                    // Both branches remove the key from the caller's Hashtable and return the same
                    // text, so the message alone does not tell an insert from an update.
                    objHashtable.Remove("CompanyId");
                    strQuery = generateUpdateCommand("Companies", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strQuery);
                    return "Company Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("CompanyId");
                    strQuery = generateInsertCommand("Companies", objHashtable);
                    eTime_ExecuteNonQuery(strQuery);
                    return "Company Saved Successfully.";
                }
            }
            else
            {
                return ValidationMessage;
            }
        }
        /// <summary>
        /// Data Validation for add or edit company
        /// </summary>
        /// <param name="objHashtable">Accept Hashtable as Parameter</param>
        /// <returns>If Passed Data is not valid, it generate message otherwise it will return blank</returns>
        public string validateCompany(Hashtable objHashtable)
        {
            //Blank Company SName
            if (objHashtable["CompanySName"].ToString().Trim() == "")
            {
                // Fields are checked in a fixed order: short name blank, short name length, full
                // name blank, full name length, email blank, then duplicate short name.
                // CompanySName, CompanyFName and CompanyeMail must all be present, since a missing
                // key gives null and ToString throws.
                return "Please enter the Company Short name.";
            }
            //More than 50 as Company SName
            if (objHashtable["CompanySName"].ToString().Trim().Length > 50)
            {
                // Length is measured after trimming, so 50 characters pass and 51 are rejected;
                // the full name below uses the same limit.
                return "Please enter the Company Short name with less than 50 character.";
            }
            //Blank Company Name
            if (objHashtable["CompanyFName"].ToString().Trim() == "")
            {
                return "Please enter the Company full name.";
            }
            //More than 50 as Company FName
            if (objHashtable["CompanyFName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Company full name with less than 50 character.";
            }
            //Blank Company eMail
            if (objHashtable["CompanyeMail"].ToString().Trim() == "")
            {
                // The email is only checked for being non-blank; its format is not examined.
                return "Please enter the Company eMail.";
            }
            //If Company Name Already Exists           
            string strQuery = "SELECT Count(*) from Companies where CompanySName='" + objHashtable["CompanySName"].ToString().Replace("'", "''") + "' and CompanyId<>" + Convert.ToInt32(objHashtable["CompanyId"]).ToString() + " and RecordStatus=1";
            // Only the short name is compared, so two companies may share a full name. Single
            // quotes are doubled, the row's own id is excluded, and companies with RecordStatus 0
            // are ignored.
            int intExists = Convert.ToInt32(eTime_ExecuteScalar(strQuery));
            if (intExists > 0)
            {
                return "Company Name is already exists";
            }

            return "";
        }
        /// <summary>
        /// Delete company on the basis of CompanyId
        /// </summary>
        /// <param name="CompanyId">Integer CompanyId</param>
        /// <returns>Return Success String</returns>
        public string DeleteCompany(int CompanyId)
        {
            // UserCompanies is counted with no RecordStatus filter, so any link row blocks
            // deletion. Employees block it only while RecordStatus is 1.
            string strUserQuery = "SELECT Count(*) from UserCompanies where CompanyId=" + CompanyId.ToString();
            string strEmpQuery = "SELECT Count(*) from Employees where CompanyId=" + CompanyId.ToString() + " and RecordStatus=1";
            // A delete keeps the row, turning for example ACME into Del_ACME with RecordStatus 0,
            // which frees the short name for validateCompany.
            string strMainQuery = "Update Companies set CompanySName='Del_'+CompanySName,RecordStatus=0 where CompanyId=" + CompanyId.ToString();
            int intRes = 0;

            // The user check runs first, so when both users and employees exist, the user message
            // is the one returned.
            intRes = Convert.ToInt32(eTime_ExecuteScalar(strUserQuery));
            if (intRes > 0)
            {
                return "System user exists in this Company so You can not delete";
            }

            intRes = 0;
            intRes = Convert.ToInt32(eTime_ExecuteScalar(strEmpQuery));
            if (intRes > 0)
            {
                return "Employee exists in this Company so You can not delete";
            }


            eTime_ExecuteNonQuery(strMainQuery);
            return "Company Deleted Successfully.";
        }
        /// <summary>
        /// Get Company Details
        /// </summary>
        /// <param name="CompanyId">Integer CompanyId</param>
        /// <returns>Company object filled with the company data</returns>
        public Company GetCompanyDetails(int CompanyId)
        {
            Company objComp = new Company();
            string strQuery = "select * from Companies where CompanyId=" + CompanyId.ToString();
            OleDbDataReader objData = eTime_ExecuteReader(strQuery);
            try
            {
            // When no row matches, Read returns false and the fresh Company goes back unchanged.
            // The finally block still closes the reader on that early return.
            if (!objData.Read())
            {
                return objComp;
            }
            // These string fields use ToString directly, which turns a NULL (DBNull) into an empty
            // string.
            objComp.CompanyAddress = objData["CompanyAddress"].ToString();
            objComp.CompanyeMail = objData["CompanyeMail"].ToString();
            objComp.CompanyFName = objData["CompanyFName"].ToString();
            objComp.CompanyIsVisible = objData["CompanyIsVisible"].ToString();
            objComp.CompanySName = objData["CompanySName"].ToString();
            objComp.CompanyWebsite = objData["CompanyWebsite"].ToString();            
            objComp.CompanyId = Convert.ToInt32(objData["CompanyId"]);
            objComp.IsMetro = objData["IsMetro"] == DBNull.Value ? 0 : Convert.ToInt32(objData["IsMetro"]);
            objComp.IsAutoGenerateEmpCode = objData["IsAutoGenerateEmpCode"] != DBNull.Value ? Convert.ToInt16(objData["IsAutoGenerateEmpCode"]) : 0;
            objComp.EmpCodePrefix = objData["EmpCodePrefix"] == DBNull.Value ? "" : Convert.ToString(objData["EmpCodePrefix"]); ;
            //Editable Employee Code In Company Master
            objComp.Prefix = objData["Prefix"] == DBNull.Value ? "" : Convert.ToString(objData["Prefix"]); ;
            // Length comes back as a string, "0" when NULL, while Prefix and EmpCodePrefix default
            // to empty strings.
            objComp.Length = objData["Length"] == DBNull.Value ? "0" : Convert.ToString(objData["Length"]); ;
            }
            finally
            {
                objData.Close();
            }
            return objComp;
        }
        /// <summary>
        /// Get Employee Count On Company wise
        /// </summary>
        /// <param name="CompanyId">String Company Id 
        /// for All Company pass it 0
        /// </param>
        /// <returns>Integer Employee Count</returns>
        public int getEmployeeCountCompanyWise(string CompanyId)
        {
            string strQuery = "";

            // The string "0" means all companies. In both branches only employees with
            // RecordStatus 1 and Status Working are counted.
            if (CompanyId == "0")
            {
                strQuery = "select count(*) from Employees where  RecordStatus=1 and Status='Working'";
            }
            else
            {
                int intCompanyId;
                // TryParse leaves 0 on failure, so a value like abc counts employees with
                // CompanyId=0 instead of raising an error.
                int.TryParse(CompanyId, out intCompanyId);
                strQuery = "select count(*) from Employees where CompanyId=" + intCompanyId.ToString() + " and RecordStatus=1 and Status='Working'";
                  }
            int intEmpWorking = Convert.ToInt32(eTime_ExecuteScalar(strQuery));
            return intEmpWorking;
        }

        /// <summary>
        /// Get CompanyId from CompanySName
        /// </summary>
        /// <param name="CompanySName">CompanySName</param>
        /// <returns>Integer CompanyId</returns>
        public int getcompanyIdByCompanySName(string CompanySName)
        {
            string strQuery ="";            

                // A null name is treated as empty and single quotes are doubled to fit inside the
                // literal. Only companies with RecordStatus 1 can match.
                strQuery = "select CompanyId from Companies where CompanySName='" + (CompanySName ?? "").Replace("'", "''") + "' and RecordStatus=1";
                  
            object objCompanyId = eTime_ExecuteScalar(strQuery);
            // No match comes back as null or DBNull and both map to 0, so 0 doubles as the
            // not-found result.
            if (objCompanyId == DBNull.Value || objCompanyId == null)
            {
                return 0;
            }
            return Convert.ToInt32(objCompanyId);
        }

        /// <summary>
        /// Get employees count
        /// </summary>
        /// <param name="FilterExpression">Filter expression</param>
        /// <returns>integer</returns>
        public int getEmployeeCount(string FilterExpression)
        {
            string strQuery = "";

            // FilterExpression is appended after WHERE as given, so it must be a complete
            // condition such as RecordStatus=1 and CompanyId=3. The result is the number of
            // Employees rows it selects, with no status filter added.
            strQuery = "select count(*) from Employees where " + FilterExpression; 
            int intEmpWorking = Convert.ToInt32(eTime_ExecuteScalar(strQuery));
            return intEmpWorking;
        }
        
        #endregion
    }
}
