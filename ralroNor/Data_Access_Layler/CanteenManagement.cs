/*
 * Adds, edits, validates, deletes and loads Canteen_Item and CanteenTimings rows. Callers pass
 * column values in a Hashtable. A validator runs first and returns an error message, where an
 * empty string means valid. Then the row's id key decides the path: greater than zero builds an
 * update through generateUpdateCommand with the caller's filter, anything else an insert through
 * generateInsertCommand. The add, edit and delete methods report their outcome as a message string
 * rather than throwing on validation problems. Deleting an item is refused while any
 * CanteenTimings row still carries its StatusId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
   public  class CanteenManagement:DatabaseGlobal 
   {
       /// <summary>
       /// Same quote-doubling as in the other data classes: ab'c becomes ab''c, and null becomes an
       /// empty string.
       /// </summary>
       private static string SqlQuote(string value)
       {
           return value == null ? "" : value.Replace("'", "''");
       }

       /// <summary>
       /// Removes StatusId from the caller's Hashtable before building SQL, so it is never written
       /// as a column. The removal must follow validateCanteenItem, which reads that key.
       /// </summary>
       public string AddorEditCanteenItem(System.Collections.Hashtable objHashtable,string FilterExpression)
       {
           string str = validateCanteenItem(objHashtable);
           string StrSQL = "";

           if (str == "")
           {
               // A StatusId of 0 or less takes the insert path. The key must still be present,
               // because validateCanteenItem calls ToString on it.
               if (Convert.ToInt32(objHashtable["StatusId"]) > 0)
               {
                   objHashtable.Remove("StatusId");
                   StrSQL = generateUpdateCommand("Canteen_Item", objHashtable, FilterExpression);

                   eTime_ExecuteNonQuery(StrSQL);

                   return "Canteen Item Updated Successfully.";
               }
               else
               {
                   objHashtable.Remove("StatusId");
                   StrSQL = generateInsertCommand("Canteen_Item", objHashtable);
                   eTime_ExecuteNonQuery(StrSQL);

                   return "Canteen Item  Added Successfully.";
               }
           }
           else
           {
               return str;
           }


       }

       /// <summary>
       /// Unlike AddorEditCanteenItem, this leaves CanteemTimingId in the Hashtable, so it reaches
       /// the command builders along with the other values.
       /// </summary>
       public string AddorEditCanteenTiming(System.Collections.Hashtable objHashtable, string FilterExpression)
       {
           string str = validateCanteenTimings(objHashtable);
           string StrSQL = "";

           if (str == "")
           {
               if (Convert.ToInt32(objHashtable["CanteemTimingId"]) > 0)
               {
                   StrSQL = generateUpdateCommand("CanteenTimings", objHashtable, FilterExpression);

                   eTime_ExecuteNonQuery(StrSQL);

                   return "Canteen Timing Updated Successfully.";
               }
               else
               {
                   StrSQL = generateInsertCommand("CanteenTimings", objHashtable);
                   eTime_ExecuteNonQuery(StrSQL);

                   return "Canteen Timing  Added Successfully.";
               }
           }
           else
           {
               return str;
           }
       }

       /// <summary>
       /// Requires non-blank StatusCode and StatusName, then rejects a StatusName already used by a
       /// different StatusId. A missing key throws instead of returning a message.
       /// </summary>
       public string validateCanteenItem(System.Collections.Hashtable objHashtable)
       {
           if (objHashtable["StatusCode"].ToString().Trim() == "")
           {
               return "Please enter the StatusCode.";
           }
           if (objHashtable["StatusName"].ToString().Trim() == "")
           {
               return "Please enter the StatusName.";
           }

           // Excluding the row's own StatusId lets an edit keep its current name. A new item, sent
           // with StatusId 0, is compared against every existing row.
           string strSQL = "SELECT Count(*) from Canteen_Item where StatusName='" + SqlQuote(objHashtable["StatusName"].ToString()) + "' and StatusId<>" + objHashtable["StatusId"].ToString();
           int  intCount = Convert.ToInt32(eTime_ExecuteScalar(strSQL));
           if (intCount > 0)
           {
               return "Category Item is already exists";
           }
           return "";
       }

       /// <summary>
       /// Requires all four text fields to be non-blank. Uniqueness is checked on
       /// CanteenTimingShortName only, excluding the row's own CanteemTimingId.
       /// </summary>
       public string validateCanteenTimings(System.Collections.Hashtable objHashtable)
       {
           if (objHashtable["CanteenTimingName"].ToString().Trim() == "")
           {
               return "Please enter the CanteenTimingName.";
           }
           if (objHashtable["CanteenTimingShortName"].ToString().Trim() == "")
           {
               return "Please enter the CanteenTimingShortName.";
           }

           if (objHashtable["BeginTime"].ToString().Trim() == "")
           {
               return "Please enter the BeginTime.";
           }
           if (objHashtable["EndTime"].ToString().Trim() == "")
           {
               return "Please enter the EndTime.";
           }


           string strSQL = "SELECT Count(*) from CanteenTimings where CanteenTimingShortName='" + SqlQuote(objHashtable["CanteenTimingShortName"].ToString()) + "' and CanteemTimingId<>" + objHashtable["CanteemTimingId"].ToString();
           int intCount = Convert.ToInt32(eTime_ExecuteScalar(strSQL));
           if (intCount > 0)
           {
               return "Canteen Timing Name is already exists";
           }
           return "";
       }

       /// <summary>
       /// Counts the timings that reference this StatusId first. The delete runs only when that
       /// count is zero.
       /// </summary>
       public string DeleteCanteenItem(int StatusId)
       {
           string strSQL1 = "SELECT Count(*) from CanteenTimings where StatusId=" + StatusId.ToString();
           string strSQL = "Delete from Canteen_Item where StatusId=" + StatusId.ToString();
           int intCount1 = 0;
           intCount1 = Convert.ToInt32(eTime_ExecuteScalar(strSQL1));

           if (intCount1 > 0)
           {
               return "Canteen Timing exists in this Canteen Item, You can not delete.";
           }

           eTime_ExecuteNonQuery(strSQL);
           return "Canteen Item Deleted Successfully.";
       }

       public string DeleteCanteenTiming(int CanteemTimingId)
       {
           string strSQL = "Delete from CanteenTimings where CanteemTimingId=" + CanteemTimingId.ToString();
           eTime_ExecuteNonQuery(strSQL);
           return "Canteen Timing Deleted Successfully.";
       }

       /// <summary>
       /// Calls Read without checking its result, so a StatusId with no row makes the field reads
       /// throw. The contribution texts must parse as whole numbers, for example "12" gives 12.
       /// </summary>
       public ralroNor.ClassObj.CanteenItem GetCanteenItemDetails(int StatusId)
       {

           ralroNor.ClassObj.CanteenItem objCanteenItem = new ralroNor.ClassObj.CanteenItem();
           string strSQL = "select * from Canteen_Item where StatusId=" + StatusId.ToString();

           System.Data.OleDb.OleDbDataReader dr;
           dr = eTime_ExecuteReader(strSQL);
           dr.Read();
           objCanteenItem.Description = dr["Description"].ToString();

           objCanteenItem.EmployeeContribution =Convert.ToInt32( dr["EmployeeContribution"].ToString());
           objCanteenItem.EmployeerContribution =Convert.ToInt32(dr["EmployeerContribution"].ToString());
           objCanteenItem.StatusCode = dr["StatusCode"].ToString();
           objCanteenItem.StatusName = dr["StatusName"].ToString();
           dr.Close();
           return objCanteenItem;

       }


       /// <summary>
       /// Loads the first CanteenTimings row for the id into a CaanteenTiming. As with items, a
       /// missing row makes the field reads throw.
       /// </summary>
       public ralroNor.ClassObj.CaanteenTiming GetCanteenTimingDetails(int CanteemTimingId)
       {
           ralroNor.ClassObj.CaanteenTiming objCanteenTimings = new ralroNor.ClassObj.CaanteenTiming();

           string strSQL = "select * from CanteenTimings where CanteemTimingId=" + CanteemTimingId.ToString();

           System.Data.OleDb.OleDbDataReader dr;
           dr = eTime_ExecuteReader(strSQL);
           dr.Read();
           objCanteenTimings.StatusId = Convert.ToInt32(dr["StatusId"].ToString());
           objCanteenTimings.BeginTime = dr["BeginTime"].ToString();
           objCanteenTimings.EndTime = dr["EndTime"].ToString();
           objCanteenTimings.CanteenTimingShortName = dr["CanteenTimingShortName"].ToString();
           objCanteenTimings.CanteenTimingName = dr["CanteenTimingName"].ToString();
           dr.Close();
           return objCanteenTimings;

       }
   }
}
