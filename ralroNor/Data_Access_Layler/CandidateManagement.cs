/*
 * Validates, writes, deletes and reads rows of the Candidates table. AddorEditCandidate runs
 * validateCandidate first and writes only when it returns an empty string, using the inherited
 * insert and update builders on the field hashtable. GetCandidateDetails maps one row into a
 * Candidate.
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
    public class CandidateManagement : DatabaseGlobal
    {
        /// <summary>
        /// An id above zero updates the rows matched by the caller-supplied FilterExpression; zero,
        /// a negative id or a missing key inserts. The CandidateId entry is removed before the SQL
        /// is built so it is not written as a column, and this change stays on the caller's
        /// hashtable.
        /// </summary>
        public string AddorEditCandidate(Hashtable objHashtable,string FilterExpression)
        {
           string txt= validateCandidate(objHashtable);
            string SQL = "";
           if (txt=="")
           {
               if (Convert.ToInt32(objHashtable["CandidateId"])>0)
               {
                   objHashtable.Remove("CandidateId");
                   SQL = generateUpdateCommand("Candidates", objHashtable, FilterExpression);
                   eTime_ExecuteNonQuery(SQL);
                   return "Candidate Updated Successfully.";
               }
               else
               {
                   objHashtable.Remove("CandidateId");
                   SQL = generateInsertCommand("Candidates",objHashtable);
                   eTime_ExecuteNonQuery(SQL);
                   return "Candidate Added Successfully.";
               }
           }
           else
           {
               return txt;
           }
        }
       /// <summary>
       /// Checks the fields in a fixed order and returns the message of the first rule that fails,
       /// or an empty string when all pass. Every checked key must be present, since a missing key
       /// yields null and the ToString call then throws. Values are trimmed before testing, so a
       /// name of only spaces counts as empty. A trimmed name of 50 characters passes and one of 51
       /// fails. Country, ZipCode and the remaining fields are not checked.
       /// </summary>
       public string validateCandidate(Hashtable objHashtable)
       {
            if (objHashtable["CandidateName"].ToString().Trim()=="")
            {
                return "Please enter the Candidate name.";
            }
            else if (objHashtable["CandidateName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Candidate name with less than 50 character.";
            }

           else if (objHashtable["Address"].ToString().Trim()=="")
            {
                return "Please enter the Address.";
            }
            else if (objHashtable["City"].ToString().Trim()=="")
            {
                return "Please enter the City.";
            }
            else if (objHashtable["State"].ToString().Trim()=="")
            {
                return "Please enter the State.";
            }
            else if (objHashtable["MobileNumber"].ToString().Trim()=="")
            {
                return "Please enter the MobileNumber.";
            }

           else if (objHashtable["eMail"].ToString().Trim()=="")
            {
                return "Please enter the eMail.";
            }
            else if (objHashtable["DateOfApplication"].ToString().Trim()=="")
            {
                return "Please enter the DateOfApplication.";
            }
            else
            {
            
               return "";
            }
       }
       /// <summary>
       /// Returns the success text whether or not a row matched.
       /// </summary>
       public string DeleteCandidate(int CandidateId)
       {
           string SQL = "Delete from Candidates where CandidateId=" + CandidateId.ToString();
           eTime_ExecuteNonQuery(SQL);
           return "Candidate Deleted Successfully.";
       }
       /// <summary>
       /// Returns an empty Candidate when no row matches. Text columns go through ToString, so a
       /// DBNull becomes an empty string, but VacancyId and CandidateId are converted to int and
       /// must not be null.
       /// </summary>
       public Candidate GetCandidateDetails(int CandidateId)
       {
           Candidate objCandidate = new Candidate();
           string SQL = "select * from Candidates where CandidateId=" + CandidateId.ToString();
           OleDbDataReader objDR = eTime_ExecuteReader(SQL);
           if (objDR.Read())
           {
               objCandidate.Address = objDR["Address"].ToString();
               objCandidate.CandidateName = objDR["CandidateName"].ToString();
               objCandidate.CandidateStatus = objDR["CandidateStatus"].ToString();
               objCandidate.City = objDR["City"].ToString();
               objCandidate.Comment = objDR["Comment"].ToString();
               objCandidate.Country = objDR["Country"].ToString();
               objCandidate.DateOfApplication = objDR["DateOfApplication"].ToString();
               objCandidate.eMail = objDR["eMail"].ToString();
               objCandidate.Keywords = objDR["Keywords"].ToString();
               objCandidate.MaritialStatus = objDR["MaritialStatus"].ToString();
               objCandidate.MobileNumber = objDR["MobileNumber"].ToString();
               objCandidate.State = objDR["State"].ToString();
               objCandidate.ZipCode = objDR["ZipCode"].ToString();
               objCandidate.VacancyId = Convert.ToInt32(objDR["VacancyId"]);
               objCandidate.CandidateId = Convert.ToInt32(objDR["CandidateId"]);

           
           }
           objDR.Close();
           return objCandidate;
       }

    }
}
