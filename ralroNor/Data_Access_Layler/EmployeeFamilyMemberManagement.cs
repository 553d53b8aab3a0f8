/*
 * Saves, deletes and loads single rows of the EmployeeFamilyMember table, with saves taking a
 * Hashtable keyed by column name. The EmployeeFamilyMemberId entry picks update or insert and is
 * removed from the caller's Hashtable before the statement is built; no validation runs before
 * writing. Deletion removes the row outright, unlike the RecordStatus soft delete used for
 * categories and companies.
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
    public class EmployeeFamilyMemberManagement : eTimeMate.DatabaseGlobal
    {
        #region Constructors
        #endregion
        #region Public Method
        public string AddorEditEmployeeFamilyMember(Hashtable objHashtable, string FilterExpression)
        {
            string strQuery = "";
            // An id above 0 updates the row selected by FilterExpression; 0, a negative id or a
            // missing key inserts. Both branches return the same message.
            if (Convert.ToInt32(objHashtable["EmployeeFamilyMemberId"]) > 0)
            {
                objHashtable.Remove("EmployeeFamilyMemberId");
                strQuery = generateUpdateCommand("EmployeeFamilyMember", objHashtable, FilterExpression);
                eTime_ExecuteNonQuery(strQuery);
                return "EmployeeFamilyMember Saved Successfully.";
            }
            else
            {
                objHashtable.Remove("EmployeeFamilyMemberId");
                strQuery = generateInsertCommand("EmployeeFamilyMember", objHashtable);
                eTime_ExecuteNonQuery(strQuery);
                return "EmployeeFamilyMember Saved Successfully.";
            }
        }
        
        public string DeleteEmployeeFamilyMember(int EmployeeFamilyMemberId)
        {
            // The row is removed outright with no dependency check. The success text is returned
            // even if no row had that id.
            string strQuery = "Delete from EmployeeFamilyMember where EmployeeFamilyMemberId=" + EmployeeFamilyMemberId.ToString();
            eTime_ExecuteNonQuery(strQuery);
            return "EmployeeFamilyMember Deleted Successfully.";
        }
        
        public EmployeeFamilyMember GetEmployeeFamilyMemberDetails(int EmployeeFamilyMemberId)
        {
            EmployeeFamilyMember objEmployeeFamilyMember = new EmployeeFamilyMember();
            string strQuery = "select * from EmployeeFamilyMember where EmployeeFamilyMemberId=" + EmployeeFamilyMemberId.ToString();
            OleDbDataReader objData = eTime_ExecuteReader(strQuery);
            try
            {
            // Read's result is unchecked and there is no catch. If nothing matches, the first
            // field access throws, and the exception reaches the caller after finally closes the
            // reader.
            objData.Read();
            objEmployeeFamilyMember.EmployeeFamilyMemberId = Convert.ToInt32(objData["EmployeeFamilyMemberId"].ToString());
            objEmployeeFamilyMember.EmployeeId = Convert.ToInt32(objData["EmployeeId"].ToString());           
            objEmployeeFamilyMember.Name = objData["Name"].ToString();
            // The int fields are converted with no DBNull fallback, so a NULL in IsNominated,
            // IsDependent or IsCoveredUnderMediclaim makes the method throw.
            objEmployeeFamilyMember.IsNominated = Convert.ToInt32(objData["IsNominated"].ToString());
            // DateOfBirth is kept as text. If the column holds a date, ToString formats it using
            // the current culture.
            objEmployeeFamilyMember.DateOfBirth = objData["DateOfBirth"].ToString();
            objEmployeeFamilyMember.Nationality = objData["Nationality"].ToString();            
            objEmployeeFamilyMember.Gender = objData["Gender"].ToString();
            objEmployeeFamilyMember.BloodGroup = objData["BloodGroup"].ToString();
            objEmployeeFamilyMember.Profession = objData["Profession"].ToString();
            objEmployeeFamilyMember.Relationship = objData["Relationship"].ToString();
            objEmployeeFamilyMember.IsDependent = Convert.ToInt32(objData["IsDependent"]);
            objEmployeeFamilyMember.IsCoveredUnderMediclaim = Convert.ToInt32(objData["IsCoveredUnderMediclaim"].ToString());
            objEmployeeFamilyMember.MedicalHistory = objData["MedicalHistory"].ToString();
            }
            finally
            {
                objData.Close();
            }
            return objEmployeeFamilyMember;
        }

        #endregion
    }
}
