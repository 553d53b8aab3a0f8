/*
 * Adds, updates, validates, deletes and loads rows of the Customers table using SQL text run by
 * the inherited eTime_ helpers. AddorEditCustomer runs validateCustomer first and writes only when
 * it returns an empty string, so the validator's message becomes the caller's result. The
 * CustomerId entry in the hashtable chooses between insert and update. Deletion is refused while
 * Projects rows still use the customer.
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
    public class CustomerManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns a user-facing message on every path. The caller's hashtable is changed, because
        /// the id key is removed from it before the command is built.
        /// </summary>
        public string AddorEditCustomer(Hashtable objHashtable, string FilterExpression)
        {
            string retStr = "";
            string str = "";

            retStr = validateCustomer(objHashtable);

            if (retStr == "")
            {
                // A missing or null CustomerId converts to 0 and takes the insert path. A positive
                // id such as 7 takes the update path, and FilterExpression is passed through as
                // given.
                if (Convert.ToInt32(objHashtable["CustomerId"]) > 0)
                {
                    objHashtable.Remove("CustomerId");
                    str = generateUpdateCommand("Customers", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(str);
                    return "Customer Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("CustomerId");
                    str = generateInsertCommand("Customers", objHashtable);
                    eTime_ExecuteNonQuery(str);
                    return "Customer Added Successfully.";
                }

            }
            else
            {
                return retStr;
            }

        }

        public string validateCustomer(Hashtable objHashtable)
        {
            //Validations
            if (objHashtable["CustomerName"].ToString().Trim() == "")
            {
                return "Please enter the Customer name.";
            }
            // Trimmed names of 1 to 50 characters pass and 51 fail. A missing CustomerName key
            // throws NullReferenceException on ToString.
            if (objHashtable["CustomerName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Customer name with less than 50 character.";
            }
          
            // Leaving out the record's own id lets an edit keep its current name; on insert the id
            // is 0. Doubling single quotes keeps a name with an apostrophe inside the SQL literal.
            // The untrimmed name is what gets compared.
            string str = "SELECT Count(*) from Customers where CustomerName='" + objHashtable["CustomerName"].ToString().Replace("'", "''") + "' and CustomerId<>" + Convert.ToInt32(objHashtable["CustomerId"]).ToString();
            int i = Convert.ToInt32(eTime_ExecuteScalar(str));
            if (i > 0)
            {
                return "Customer Name is already exists";
            }
            return "";


        }
        public string DeleteCustomer(int CustomerId)
        {
            //Check Child Records first
            string strChk = "SELECT Count(*) from Projects where CustomerId=" + CustomerId.ToString();
            string str = "Delete From Customers where CustomerId=" + CustomerId.ToString();
            int i = 0;
            // The delete runs only when the count of Projects rows for this customer is 0.
            // Otherwise nothing changes.
            i = Convert.ToInt32(eTime_ExecuteScalar(strChk));
            if (i > 0)
            {
                return "Customer Projects exixts, You can not delete";
            }
            eTime_ExecuteNonQuery(str);
            return "Customer Deleted Successfully.";
        }


        public Customer GetCustomerDetails(int CustomerId)
        {
            Customer objCustomer = new Customer();
            string strSql = "select * from Customers where CustomerId=" + CustomerId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(strSql);
            // If no row matches, a Customer with default field values is returned. Only the name
            // and description are filled, not the id.
            if (dr.Read())
            {
                objCustomer.CustomerName = dr["CustomerName"].ToString();
                objCustomer.Description = dr["Description"].ToString();
            }
            dr.Close();
            return objCustomer;

        }
    }
}
