/*
 * Handles training courses in the Training table and their assignment to employees in
 * EmployeeTraining, using SQL text executed by the inherited eTime_ helpers. Course saves are
 * validated and then inserted or updated depending on TrainingId, which is removed from the
 * hashtable first. Assignments are saved the same way but without validation. Deleting a course
 * removes its assignment rows before the course row.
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
    public class TrainingManagement : eTimeMate.DatabaseGlobal
    {
      


        /// <summary>
        /// Insert and update return the same message, so the caller cannot tell which one ran from
        /// the text alone.
        /// </summary>
        public string AddorEditTraining(Hashtable objHashtable, string FilterExpression)
        {
            string retStr = "";
            string str = "";

            retStr = validateTraining(objHashtable);

            if (retStr == "")
            {
                // An absent or null TrainingId converts to 0 and inserts. A positive id updates.
                if (Convert.ToInt32(objHashtable["TrainingId"]) > 0)
                {
                    objHashtable.Remove("TrainingId");
                    str = generateUpdateCommand("Training", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(str);
                    return "Training Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("TrainingId");
                    str = generateInsertCommand("Training", objHashtable);
                    eTime_ExecuteNonQuery(str);
                    return "Training Saved Successfully.";
                }

            }
            else
            {
                return retStr;
            }

        }

        /// <summary>
        /// No fields are checked here: whatever the hashtable holds apart from EmployeeTrainingId
        /// is passed on. A missing or null EmployeeTrainingId inserts and a positive one updates.
        /// </summary>
        public string AddorEditEmployeeTraining(Hashtable objHashtable, string FilterExpression)
        {
            string str = "";

            if (Convert.ToInt32(objHashtable["EmployeeTrainingId"]) > 0)
            {
                objHashtable.Remove("EmployeeTrainingId");
                str = generateUpdateCommand("EmployeeTraining", objHashtable, FilterExpression);
                eTime_ExecuteNonQuery(str);
                return "Training Assigned Successfully.";
            }
            else
            {
                objHashtable.Remove("EmployeeTrainingId");
                str = generateInsertCommand("EmployeeTraining", objHashtable);
                eTime_ExecuteNonQuery(str);
                return "Training Assigned Successfully.";
            }

        }

        public string validateTraining(Hashtable objHashtable)
        {
            //Validations
            if (objHashtable["CourseName"].ToString().Trim() == "")
            {
                return "Please enter the CourseName.";
            }
            // CourseName and TrainingTime must each be 1 to 50 characters after trimming. Location
            // only has to be non-blank.
            if (objHashtable["CourseName"].ToString().Trim().Length>50)
            {
                return "Please enter the CourseName name with less than 50 character.";
            }
            if (objHashtable["TrainingTime"].ToString().Trim() == "")
            {
                return "Please enter the TrainingTimee.";
            }
            if (objHashtable["TrainingTime"].ToString().Trim().Length > 50)
            {
                return "Please enter the TrainingTime with less than 50 character.";
            }
            if (objHashtable["Location"].ToString().Trim() == "")
            {
                return "Please enter the Training Location.";
            }
            
          
            // A duplicate is the same course name on the same DateSchedule with a different
            // TrainingId, so the same course may be scheduled on other dates. The date is placed
            // between # delimiters after removing any # characters and doubling quotes. A missing
            // DateSchedule key throws NullReferenceException.
            string str = "SELECT Count(*) from Training where CourseName='" + objHashtable["CourseName"].ToString().Replace("'", "''") + "' and TrainingId<>" + Convert.ToInt32(objHashtable["TrainingId"]).ToString() + " and DateSchedule=#" + objHashtable["DateSchedule"].ToString().Replace("#", "").Replace("'", "''")+"#";
            int i = Convert.ToInt32(eTime_ExecuteScalar(str));
            if (i > 0)
            {
                return "Training Name is already exists on the Schedule Date.";
            }
            return "";


        }
        public string DeleteTraining(int TrainingId)
        {
            string str = "Delete From EmployeeTraining where TrainingId=" + TrainingId.ToString();
            string str1 = "Delete From Training where TrainingId=" + TrainingId.ToString();
            // The assignment rows go first so that no EmployeeTraining row is left pointing at a
            // removed course. The two deletes are separate calls.
            eTime_ExecuteNonQuery(str);
            eTime_ExecuteNonQuery(str1);
            return "Training Deleted Successfully.";
        }


        public Training GetTrainingDetails(int TrainingId)
        {
            Training objTraining = new Training();
            string strSql = "select * from Training where TrainingId=" + TrainingId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strSql);
            // Without a matching row the default Training is returned. With one, TrainingId,
            // CompanyId and CoordinatorId must be non-null. DateSchedule is kept as the string the
            // reader's value converts to.
            if (dr.Read())
            {
                objTraining.CourseName = dr["CourseName"].ToString();
                objTraining.DateSchedule = dr["DateSchedule"].ToString();
                objTraining.Status = dr["Status"].ToString();
                objTraining.TrainingTime = dr["TrainingTime"].ToString();
                objTraining.Location = dr["Location"].ToString();
                objTraining.Description = dr["Description"].ToString();
                objTraining.TrainingId = Convert.ToInt32(dr["TrainingId"]);
                objTraining.CompanyId = Convert.ToInt32(dr["CompanyId"]);
                objTraining.CoordinatorId = Convert.ToInt32(dr["CoordinatorId"]);
                
            }
            dr.Close();
            return objTraining;

        }
    }
}
