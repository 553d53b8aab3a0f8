/*
 * Manages the JobTitles table with SQL text built here and run by the inherited eTime_ helpers.
 * Saving goes through validateJobTitle, which checks the name and its uniqueness. The JobTitleId
 * entry then selects insert or update and is removed before the hashtable is handed to the command
 * builder. A job title cannot be deleted while any Vacancies row refers to it.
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
    public class JobTitleManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// If validation fails, its message is returned and no write happens. Either write path
        /// removes JobTitleId from the caller's own hashtable.
        /// </summary>
        public string AddorEditJobTitle(Hashtable objHashtable, string FilterExpression)
        {
            string retStr = "";
            string str = "";

            retStr = validateJobTitle(objHashtable);

            if (retStr == "")
            {
                // An absent or null JobTitleId converts to 0 and the record is inserted. Any value
                // above 0 updates it using the caller's FilterExpression.
                if (Convert.ToInt32(objHashtable["JobTitleId"]) > 0)
                {
                    objHashtable.Remove("JobTitleId");
                    str = generateUpdateCommand("JobTitles", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(str);
                    return "JobTitle Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("JobTitleId");
                    str = generateInsertCommand("JobTitles", objHashtable);
                    eTime_ExecuteNonQuery(str);
                    return "JobTitle Added Successfully.";
                }

            }
            else
            {
                return retStr;
            }

        }

        public string validateJobTitle(Hashtable objHashtable)
        {
            //Validations
            if (objHashtable["JobTitleName"].ToString().Trim() == "")
            {
                return "Please enter the JobTitle name.";
            }
            // The name must be 1 to 50 characters after trimming. A 50-character name passes.
            if (objHashtable["JobTitleName"].ToString().Trim().Length > 50)
            {
                return "Please enter the JobTitle name with less than 50 character.";
            }
          
            // Excluding the row's own id means re-saving an unchanged title is not counted as a
            // duplicate. Quotes are doubled so names with apostrophes stay within the literal.
            string str = "SELECT Count(*) from JobTitles where JobTitleName='" + objHashtable["JobTitleName"].ToString().Replace("'", "''") + "' and JobTitleId<>" + Convert.ToInt32(objHashtable["JobTitleId"]).ToString();
            int i = Convert.ToInt32(eTime_ExecuteScalar(str));
            if (i > 0)
            {
                return "JobTitle Name is already exists";
            }
            return "";


        }
        public string DeleteJobTitle(int JobTitleId)
        {
            //Check Child Records first
            string strChk = "SELECT Count(*) from Vacancies where JobTitleId=" + JobTitleId.ToString();
            string str = "Delete from JobTitles where JobTitleId=" + JobTitleId.ToString();
            int i = 0;
            // The count of Vacancies rows with this title must be 0 before the delete runs.
            // Otherwise the refusal text is returned.
            i = Convert.ToInt32(eTime_ExecuteScalar(strChk));
            if (i > 0)
            {
                return "Vacancies exists in this JobTitle, You can not delete";
            }
            eTime_ExecuteNonQuery(str);
            return "JobTitle Deleted Successfully.";
        }


        public JobTitle GetJobTitleDetails(int JobTitleId)
        {
            JobTitle objJobTitle = new JobTitle();
            string strSql = "select * from JobTitles where JobTitleId=" + JobTitleId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strSql);
            // When no row is found, the returned JobTitle keeps its defaults. The id field is
            // never set here.
            if (dr.Read())
            {
                objJobTitle.JobTitleName = dr["JobTitleName"].ToString();
                objJobTitle.Description = dr["Description"].ToString();
            }
            dr.Close();
            return objJobTitle;

        }
    }
}
