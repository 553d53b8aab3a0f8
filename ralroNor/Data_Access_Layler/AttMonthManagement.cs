/*
 * Stores, removes and reads payroll month rows in the PRoll_Month table. It also answers whether
 * any day in a date range falls inside a period marked as attendance locked. AddorEditAttMonth
 * passes through validateAttMonth and then through the inherited insert or update builders. The
 * two readers each map one row into an AttMonth and fill a missing begin or end date from the
 * PayrollMonth column. IsAttendanceLocked loads the month rows once through DataGridManagement and
 * then tests each day in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using System.Collections;
using eTimeMate;
using ralroNor.ClassObj;
using System.Web.Management;

namespace ralroNor.Data_Access_Layler
{
    public class AttMonthManagement : DatabaseGlobal
    {
        /// <summary>
        /// Chooses the write by the PayrollMonthId entry: above zero updates the rows matched by
        /// the caller's FilterExpression, and zero or less inserts a new row. A missing key
        /// converts to 0 and so inserts. The id entry is removed from the hashtable first so it is
        /// not written as a column, and that removal stays visible to the caller.
        /// </summary>
        public string AddorEditAttMonth(Hashtable objHashtable, string FilterExpression)
        {
            string txt = validateAttMonth(objHashtable);
            string SQL = "";
            if (txt == "")
            {
                if (Convert.ToInt32(objHashtable["PayrollMonthId"]) > 0)
                {
                    objHashtable.Remove("PayrollMonthId");
                    SQL = generateUpdateCommand("PRoll_Month", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(SQL);
                    return "Month Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("PayrollMonthId");
                    SQL = generateInsertCommand("PRoll_Month", objHashtable);
                    eTime_ExecuteNonQuery(SQL);
                    return "Month Added Successfully.";
                }
            }
            else
            {
                return txt;
            }
        }
        /// <summary>
        /// Returns an empty string for any input, so every call to AddorEditAttMonth goes on to the
        /// write.
        /// </summary>
        public string validateAttMonth(Hashtable objHashtable)
        {
           
                return "";
           
        }
        /// <summary>
        /// The success text is returned whether or not a row had that id.
        /// </summary>
        public string DeleteAttMonth(int PayrollMonthId)
        {
            string SQL = "Delete from PRoll_Month where PayrollMonthId=" + PayrollMonthId.ToString();
            eTime_ExecuteNonQuery(SQL);
            return "Month Deleted Successfully.";
        }

        /// <summary>
        /// Walks every day from FromDate to ToDate inclusive and returns true at the first day
        /// whose covering period has IsAttendanceLocked set; for example, the 10th to the 12th
        /// checks three days. Returns false when no day lies in a locked period, and also when
        /// FromDate is later than ToDate, because the loop then never runs.
        /// </summary>
        public bool IsAttendanceLocked(string FromDate, string ToDate)
        {
            bool IsAttLocked = false;
            DateTime dt_StartDate = Convert.ToDateTime(FromDate);
            DateTime dt_EndDate = Convert.ToDateTime(ToDate);
            DataGridManagement objDataGridManagement = new DataGridManagement();


            DataTable dt = objDataGridManagement.getDataGridRecordsWithMaxRecords("PRoll_Month", "", 0, "", "");
            for (DateTime i = dt_StartDate; i <= dt_EndDate; i = i.AddDays(1))
            {
                // Each day becomes a quoted yyyy-MM-dd literal that DataTable.Select compares
                // against the begin and end columns. Only the first matching row is looked at for
                // that day.
                var date = "'" + i.ToString("yyyy-MM-dd") + "'";
                DataRow OprtnDateRow = dt.Select(date + ">=PayrollBeginDate and " + date + "<=PayrollEndDate")
                        .FirstOrDefault();

                if (OprtnDateRow != null)
                {

                    bool isLocked = Convert.ToBoolean(OprtnDateRow["IsAttendanceLocked"]);
                    if (isLocked)
                        return true;
                }

            }
            return IsAttLocked;
        }
        /// <summary>
        /// Returns an AttMonth with default fields when no row has the id. SalaryCalendayDays and
        /// IsAttendanceLocked are converted without a DBNull test, so those columns must hold
        /// values.
        /// </summary>
        public AttMonth GetAttMonthDetails(int PayrollMonthId)
        {
            AttMonth objAttMonth = new AttMonth();
            string SQL = "select * from PRoll_Month where PayrollMonthId=" + PayrollMonthId.ToString();
            OleDbDataReader objDR = eTime_ExecuteReader(SQL);
            if (objDR.Read())
            {

                objAttMonth.PayrollMonth =Convert.ToDateTime( objDR["PayrollMonth"]).ToString("MMM-yyyy");
                // A null begin date falls back to the first day of the PayrollMonth's month, and a
                // null end date (next line) falls back to the 28th of that month. Both are written
                // as yyyy-MM-dd text.
                objAttMonth.PayrollBeginDate = objDR["PayrollBeginDate"] == DBNull.Value ? Convert.ToDateTime(objDR["PayrollMonth"]).ToString("yyyy-MM")+"-01": Convert.ToDateTime(objDR["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                objAttMonth.PayrollEndDate = objDR["PayrollEndDate"] == DBNull.Value ? Convert.ToDateTime(objDR["PayrollMonth"]).ToString("yyyy-MM") + "-28" : Convert.ToDateTime(objDR["PayrollEndDate"]).ToString("yyyy-MM-dd");
                objAttMonth.SalaryCalendayDays = Convert.ToDouble(objDR["SalaryCalendayDays"]);
                objAttMonth.IsAttendanceLocked = Convert.ToInt16(objDR["IsAttendanceLocked"]);
            }
            objDR.Close();
            return objAttMonth;
        }

        public AttMonth GetAttMonthDetailsByMonth(string PayrollMonth)
        {
            AttMonth objAttMonth = new AttMonth();
            // The text is parsed with Convert.ToDateTime and wrapped in # signs, the Access SQL
            // date literal form, so only rows whose PayrollMonth equals that day are found. Fields
            // are then mapped the same way as in GetAttMonthDetails.
            string SQL = "select * from PRoll_Month where PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#";
            OleDbDataReader objDR = eTime_ExecuteReader(SQL);
            if (objDR.Read())
            {

                objAttMonth.PayrollMonth = Convert.ToDateTime(objDR["PayrollMonth"]).ToString("MMM-yyyy");
                objAttMonth.PayrollBeginDate =objDR["PayrollBeginDate"] == DBNull.Value ? Convert.ToDateTime(objDR["PayrollMonth"]).ToString("yyyy-MM") + "-01" : Convert.ToDateTime(objDR["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                objAttMonth.PayrollEndDate = objDR["PayrollEndDate"] == DBNull.Value ? Convert.ToDateTime(objDR["PayrollMonth"]).ToString("yyyy-MM") + "-28" : Convert.ToDateTime(objDR["PayrollEndDate"]).ToString("yyyy-MM-dd");
                objAttMonth.SalaryCalendayDays = Convert.ToDouble(objDR["SalaryCalendayDays"]);
                objAttMonth.IsAttendanceLocked = Convert.ToInt16(objDR["IsAttendanceLocked"]);
            }
            objDR.Close();
            return objAttMonth;
        }
    }
}
