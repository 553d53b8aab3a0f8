/*
 * Creates, edits, validates, deletes and loads rows of the Vacancies table through SQL text run by
 * the inherited eTime_ helpers. Saving first runs validateVacancy, which checks the name, the
 * position count and name uniqueness. The VacancyId entry then picks insert or update and is
 * removed from the hashtable before the command is generated. A vacancy with candidates cannot be
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;
using System.Web.UI.WebControls;
using ralroNor.ClassObj;
namespace ralroNor.Data_Access_Layler
{
    public class VacancyManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns the validation message without writing when a check fails. Both write paths
        /// strip VacancyId from the caller's hashtable.
        /// </summary>
        public string AddorEditVacancy(Hashtable objHashtable, string FilterExpression)
        {
            string retStr = "";
            string str = "";

            retStr = validateVacancy(objHashtable);

            if (retStr == "")
            {
                // A missing or null VacancyId converts to 0 and inserts. Any positive id updates
                // using FilterExpression as given.
                if (Convert.ToInt32(objHashtable["VacancyId"]) > 0)
                {
                    objHashtable.Remove("VacancyId");
                    str = generateUpdateCommand("Vacancies", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(str);
                    return "Vacancy Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("VacancyId");
                    str = generateInsertCommand("Vacancies", objHashtable);
                    eTime_ExecuteNonQuery(str);
                    return "Vacancy Added Successfully.";
                }

            }
            else
            {
                return retStr;
            }

        }

        public string validateVacancy(Hashtable objHashtable)
        {
            //Validations
            if (objHashtable["VacancyName"].ToString().Trim() == "")
            {
                return "Please enter the Vacancy name.";
            }
            // The name must have 1 to 50 characters after trimming.
            if (objHashtable["VacancyName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Vacancy name with less than 50 character.";
            }
            if (objHashtable["NumberOfPosition"].ToString().Trim() == "")
            {
                return "Please enter the NumberOfPosition.";
            }
            // NumberOfPosition is rejected whenever CommonFunction.IsValidNumeric returns false
            // for its untrimmed text. The blank check above runs first, so an empty value gets its
            // own message.
            if (!CommonFunction.IsValidNumeric(objHashtable["NumberOfPosition"].ToString()))
            {
                return "Please enter the NumberOfPosition as numric value.";
            }
            
            // Names must be unique across all vacancies, not per job title. Excluding the
            // vacancy's own id lets an edit keep its name.
            string str = "SELECT Count(*) from Vacancies where VacancyName='" + objHashtable["VacancyName"].ToString().Replace("'", "''") + "' and VacancyId<>" + Convert.ToInt32(objHashtable["VacancyId"]).ToString();
            int i = Convert.ToInt32(eTime_ExecuteScalar(str));
            if (i > 0)
            {
                return "Vacancy Name is already exists";
            }
            return "";


        }
        public string DeleteVacancy(int VacancyId)
        {
            //Check Child Records first
            string strChk = "SELECT Count(*) from Candidates where VacancyId=" + VacancyId.ToString();
            string str = "Delete from Vacancies where VacancyId=" + VacancyId.ToString();
            int i = 0;
            // The delete runs only when no Candidates row carries this VacancyId.
            i = Convert.ToInt32(eTime_ExecuteScalar(strChk));
            if (i > 0)
            {
                return "Candidates exists in this Vacancy, You can not delete";
            }
            eTime_ExecuteNonQuery(str);
            return "Vacancy Deleted Successfully.";
        }


        public Vacancy GetVacancyDetails(int VacancyId)
        {
            Vacancy objVacancy = new Vacancy();
            string strSql = "select * from Vacancies where VacancyId=" + VacancyId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strSql);
            // If no row is found, the Vacancy keeps its defaults. When a row exists, the five
            // integer columns must all be non-null, because Convert.ToInt32 throws on DBNull.
            if (dr.Read())
            {
                objVacancy.Description = dr["Description"].ToString();
                objVacancy.HiringManagerId = Convert.ToInt32(dr["HiringManagerId"]);
                objVacancy.IsActive = Convert.ToInt32(dr["IsActive"]);
                objVacancy.JobTitleId = Convert.ToInt32(dr["JobTitleId"]);
                objVacancy.NumberOfPosition = Convert.ToInt32(dr["NumberOfPosition"]);
                objVacancy.VacancyId = Convert.ToInt32(dr["VacancyId"]);
                objVacancy.VacancyName = dr["VacancyName"].ToString();
            }
            dr.Close();
            return objVacancy;

        }
    }
}
