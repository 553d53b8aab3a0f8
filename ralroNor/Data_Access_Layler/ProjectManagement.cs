/*
 * Stores, checks, deletes and loads Projects rows with SQL text run by the inherited eTime_
 * helpers. AddorEditProject validates first, then uses the ProjectId entry to pick insert or
 * update, removing that entry before the command is generated. Project names only need to be
 * unique within one customer. Unlike the other entities, a project is deleted without any
 * dependent-row check.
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
    public class ProjectManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Validation messages are passed back unchanged and nothing is written. On success the
        /// caller's hashtable no longer holds ProjectId.
        /// </summary>
        public string AddorEditProject(Hashtable objHashtable, string FilterExpression)
        {
            string retStr = "";
            string str = "";

            retStr = validateProject(objHashtable);

            if (retStr == "")
            {
                // ProjectId that is absent or null becomes 0, which means insert. A positive id
                // means update with the given FilterExpression.
                if (Convert.ToInt32(objHashtable["ProjectId"]) > 0)
                {
                    objHashtable.Remove("ProjectId");
                    str = generateUpdateCommand("Projects", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(str);
                    return "Project Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("ProjectId");
                    str = generateInsertCommand("Projects", objHashtable);
                    eTime_ExecuteNonQuery(str);
                    return "Project Added Successfully.";
                }

            }
            else
            {
                return retStr;
            }

        }

        public string validateProject(Hashtable objHashtable)
        {
            //Validations
            if (objHashtable["ProjectName"].ToString().Trim() == "")
            {
                return "Please enter the Project name.";
            }
            // Accepts 1 to 50 trimmed characters.
            if (objHashtable["ProjectName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Project name with less than 50 character.";
            }
          
            // The duplicate check is scoped to CustomerId, so the same project name under two
            // different customers passes. A missing CustomerId converts to 0 and is compared as 0.
            string str = "SELECT Count(*) from Projects where ProjectName='" + objHashtable["ProjectName"].ToString().Replace("'", "''") + "' and ProjectId<>" + Convert.ToInt32(objHashtable["ProjectId"]).ToString() + " and CustomerId=" + Convert.ToInt32(objHashtable["CustomerId"]).ToString();
            int i = Convert.ToInt32(eTime_ExecuteScalar(str));
            if (i > 0)
            {
                return "Project Name is already exists for this Customer";
            }
            return "";


        }
        public string DeleteProject(int ProjectId)
        {
            // Runs the delete directly and returns the success text without checking how many rows
            // were affected.
            string str = "Delete From Projects where ProjectId=" + ProjectId.ToString();
            eTime_ExecuteNonQuery(str);
            return "Project Deleted Successfully.";
        }


        public Project GetProjectDetails(int ProjectId)
        {
           Project objProject = new Project();
            string strSql = "select * from Projects where ProjectId=" + ProjectId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strSql);
            // If no row is found, a default Project is returned. When a row exists, CustomerId and
            // ProjectAdminId must be non-null or Convert.ToInt32 throws.
            if (dr.Read())
            {
                objProject.ProjectName = dr["ProjectName"].ToString();
                objProject.Description = dr["Description"].ToString();
                objProject.CustomerId = Convert.ToInt32(dr["CustomerId"]);
                objProject.ProjectAdminId = Convert.ToInt32(dr["ProjectAdminId"]);
            }
            dr.Close();
            return objProject;

        }
    }
}
