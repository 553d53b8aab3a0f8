/*
 * Static helpers used across the program: date parsing and interval arithmetic, reversible string
 * encryption to Base64 text, status-code lookup, month and year list filling for both Windows
 * Forms and ASP.NET controls, input checks, and SMTP mail sending. Each date-difference helper
 * subtracts Date1 from Date2 and scales the resulting TimeSpan by the chosen DateInterval, and
 * GetLeaveDays builds on DateDiff_int. GetCustomizeStatusCode keeps one DataTable in a static
 * field, loaded on first use and reused by later calls. Encrypt and Decrypt must use the same key,
 * mode and padding for text to round-trip. The mail helpers report failure as false or as the
 * exception message instead of throwing.
 */
using ralroNor.Data_Access_Layler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace ralroNor
{
    /// <summary>
    /// Most members are static, but CheckUserPermission and LoadDay are instance methods and need a
    /// CommonFunction object to call them.
    /// </summary>
    public class CommonFunction
    {
        /// <summary>
        /// Cache shared by every caller in the process, filled by the first GetCustomizeStatusCode
        /// call and not refreshed there afterwards; setting it back to null makes the next lookup
        /// reload it from the data layer.
        /// </summary>
        public static DataTable objCustomizeStatusCodeDataTable;

        /// <summary>
        /// Result is positive when Date2 is later than Date1 and negative when it is earlier, and
        /// it keeps fractional parts, so 36 hours with DateInterval.Day gives 1.5.
        /// </summary>
        public static double DateDiff(DateInterval objDateInterval, System.DateTime Date1, System.DateTime Date2)
        {
            TimeSpan objAttendanceTimeSpan = Date2 - Date1;

            switch (objDateInterval)
            {
                // PreciseDay counts both end dates, so two equal midnight dates give 1 instead of
                // 0.
                case DateInterval.PreciseDay :
                    return objAttendanceTimeSpan.TotalDays + 1;
                case DateInterval.Day:
                    return objAttendanceTimeSpan.TotalDays;
                case DateInterval.Hour:
                    return objAttendanceTimeSpan.TotalHours;
                case DateInterval.Minute:
                    return objAttendanceTimeSpan.TotalMinutes;
                // Month here divides by 28 while ExcatDateDiff and the string overloads divide by
                // 30, so a 56-day span gives 2.0 here but about 1.87 there.
                case DateInterval.Month:
                    return objAttendanceTimeSpan.TotalDays / 28;
                case DateInterval.Second:
                    return objAttendanceTimeSpan.TotalSeconds;
                case DateInterval.Year:
                    return objAttendanceTimeSpan.TotalDays / 365;
                // Any DateInterval value without a case yields 0 instead of an error.
                default:
                    return 0.0;
            }
        }


        /// <summary>
        /// Same as the DateTime overload of DateDiff except that a month is 30 days, so 90 days
        /// gives exactly 3.0 months.
        /// </summary>
        public static double ExcatDateDiff(DateInterval objDateInterval, System.DateTime Date1, System.DateTime Date2)
        {
            TimeSpan objAttendanceTimeSpan = Date2 - Date1;

            switch (objDateInterval)
            {
                case DateInterval.PreciseDay:
                    return objAttendanceTimeSpan.TotalDays + 1;
                case DateInterval.Day:
                    return objAttendanceTimeSpan.TotalDays;
                case DateInterval.Hour:
                    return objAttendanceTimeSpan.TotalHours;
                case DateInterval.Minute:
                    return objAttendanceTimeSpan.TotalMinutes;
                case DateInterval.Month:
                    return objAttendanceTimeSpan.TotalDays / 30;
                case DateInterval.Second:
                    return objAttendanceTimeSpan.TotalSeconds;
                case DateInterval.Year:
                    return objAttendanceTimeSpan.TotalDays / 365;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Tries the current UI culture's short date pattern first, with invariant culture symbols,
        /// so day-first text parses correctly when that culture writes the day first.
        /// </summary>
        public static DateTime ToDateTime(string strVal)
        {
            try
            {
                string objDateTimeFormat = CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;
                DateTime objDateTime = DateTime.ParseExact(strVal, objDateTimeFormat, CultureInfo.InvariantCulture);
                return objDateTime;
            }
            catch (Exception)
            {
                // Fallback parse uses the current culture's general rules; if that also fails,
                // Convert.ToDateTime throws FormatException to the caller.
                return Convert.ToDateTime(strVal);
            }
        }

        /// <summary>
        /// Converts text in invariant short-date form to a yyyy-MM-dd string, the form these
        /// helpers return for date text.
        /// </summary>
        public static string StrToDateTime(string strVal)
        {
            // Blank or whitespace-only input returns a fixed default date string instead of
            // throwing.
            if (string.IsNullOrWhiteSpace(strVal))
            {
                return "1900-01-01";
            }
            try
            {
                // The invariant culture's short date pattern is MM/dd/yyyy, so month-first text
                // with a four-digit year parses here.
                var objDateTimeFormat = CultureInfo.InvariantCulture.DateTimeFormat.ShortDatePattern;
                var objDateTime = DateTime.ParseExact(strVal, objDateTimeFormat, CultureInfo.InvariantCulture);
                var Str_DateTime = objDateTime.ToString("yyyy-MM-dd");
                return Str_DateTime;
            }
            catch (Exception)
            {
                // Any other text goes through culture-sensitive parsing; text that still cannot be
                // parsed throws FormatException.
                return Convert.ToDateTime(strVal).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Like StrToDateTime, but the first attempt reads the text as day-first dd/MM/yyyy, so
        /// two-digit day and month with a four-digit year are needed for the exact match.
        /// </summary>
        public static string StrToDateTimeddMMyyyy(string strVal)
        {
            if (string.IsNullOrWhiteSpace(strVal))
            {
                return "1900-01-01";
            }
            try
            {   
                DateTime objDateTime = DateTime.ParseExact(strVal, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                string Str_DateTime = objDateTime.ToString("yyyy-MM-dd");
                return Str_DateTime;
            }
            catch (Exception)
            {
                return Convert.ToDateTime(strVal).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// String overload that parses both dates with Convert.ToDateTime in the current culture
        /// and divides months by 30.
        /// </summary>
        public static double DateDiff(DateInterval objDateInterval, string Date1, string Date2)
        {
            double numberOfDays = 0.0;
            // Only exactly empty strings give 0; whitespace or other unparsable text throws
            // FormatException from Convert.ToDateTime.
            if (Date1 != "" && Date2 != "")
            {
                TimeSpan objAttendanceTimeSpan = Convert.ToDateTime(Date2) - Convert.ToDateTime(Date1);

                switch (objDateInterval)
                {
                    case DateInterval.PreciseDay:
                        numberOfDays = objAttendanceTimeSpan.TotalDays + 1;
                        break;
                    case DateInterval.Day:
                        numberOfDays = objAttendanceTimeSpan.TotalDays;
                        break;
                    case DateInterval.Hour:
                        numberOfDays = objAttendanceTimeSpan.TotalHours;
                        break;
                    case DateInterval.Minute:
                        numberOfDays = objAttendanceTimeSpan.TotalMinutes;
                        break;
                    case DateInterval.Month:
                        numberOfDays = objAttendanceTimeSpan.TotalDays / 30;
                        break;
                    case DateInterval.Second:
                        numberOfDays = objAttendanceTimeSpan.TotalSeconds;
                        break;
                    case DateInterval.Year:
                        numberOfDays = objAttendanceTimeSpan.TotalDays / 365;
                        break;
                    default:
                        numberOfDays = 0.0;
                        break;
                }
            }
            return numberOfDays;

        }

        /// <summary>
        /// Both dates must match dd/MM/yyyy exactly; unlike StrToDateTimeddMMyyyy there is no
        /// fallback, so any other layout throws FormatException.
        /// </summary>
        public static double DateDiffDDMMyyyy(DateInterval objDateInterval, string Date1, string Date2)
        {
            double numberOfDays = 0.0;
            if (Date1 != "" && Date2 != "")
            {
                DateTime FromDate = DateTime.ParseExact(Date1, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                DateTime ToDate = DateTime.ParseExact(Date2, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                
                TimeSpan objAttendanceTimeSpan = ToDate - FromDate;

                switch (objDateInterval)
                {
                    case DateInterval.PreciseDay:
                        numberOfDays = objAttendanceTimeSpan.TotalDays + 1;
                        break;
                    case DateInterval.Day:
                        numberOfDays = objAttendanceTimeSpan.TotalDays;
                        break;
                    case DateInterval.Hour:
                        numberOfDays = objAttendanceTimeSpan.TotalHours;
                        break;
                    case DateInterval.Minute:
                        numberOfDays = objAttendanceTimeSpan.TotalMinutes;
                        break;
                    case DateInterval.Month:
                        numberOfDays = objAttendanceTimeSpan.TotalDays / 30;
                        break;
                    case DateInterval.Second:
                        numberOfDays = objAttendanceTimeSpan.TotalSeconds;
                        break;
                    case DateInterval.Year:
                        numberOfDays = objAttendanceTimeSpan.TotalDays / 365;
                        break;
                    default:
                        numberOfDays = 0.0;
                        break;
                }
            }
            return numberOfDays;

        }

        /// <summary>
        /// Same arithmetic as the string DateDiff but without the empty-string check, so empty
        /// input throws, and the result is rounded to a whole number.
        /// </summary>
        public static int DateDiff_int(DateInterval objDateInterval, string Date1, string Date2)
        {
            TimeSpan objAttendanceTimeSpan = Convert.ToDateTime(Date2) - Convert.ToDateTime(Date1);
            double numberOfDays;
            switch (objDateInterval)
            {
                case DateInterval.PreciseDay:
                    numberOfDays = objAttendanceTimeSpan.TotalDays + 1;
                    break;
                case DateInterval.Day:
                    numberOfDays = objAttendanceTimeSpan.TotalDays;
                    break;
                case DateInterval.Hour:
                    numberOfDays = objAttendanceTimeSpan.TotalHours;
                    break;
                case DateInterval.Minute:
                    numberOfDays = objAttendanceTimeSpan.TotalMinutes;
                    break;
                case DateInterval.Month:
                    numberOfDays = objAttendanceTimeSpan.TotalDays / 30;
                    break;
                case DateInterval.Second:
                    numberOfDays = objAttendanceTimeSpan.TotalSeconds;
                    break;
                case DateInterval.Year:
                    numberOfDays = objAttendanceTimeSpan.TotalDays / 365;
                    break;
                default:
                    numberOfDays = 0.0;
                    break;
            }
            // Convert.ToInt32 rounds half to even, so 2.5 days becomes 2 and 3.5 days becomes 4.
            return Convert.ToInt32(numberOfDays);
        }

        /// <summary>
        /// Encrypts ASCII text with TripleDES and returns Base64; the result is meant to be passed
        /// to Decrypt, which uses the same key, mode and padding.
        /// </summary>
        public static string Encrypt(string strEncrypt)
        {
            TripleDESCryptoServiceProvider objDESCrypto = new TripleDESCryptoServiceProvider();
            objDESCrypto.Key = System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_KEY1");
            // ECB mode has no IV, so the same input text always produces the same Base64 output.
            objDESCrypto.Mode = CipherMode.ECB;
            objDESCrypto.Padding = PaddingMode.PKCS7;

            ICryptoTransform objTransform = objDESCrypto.CreateEncryptor();

            byte[] Buffer = System.Text.Encoding.ASCII.GetBytes(strEncrypt);

            return System.Convert.ToBase64String(objTransform.TransformFinalBlock(Buffer, 0, Buffer.Length));
        }

        /// <summary>
        /// Reverses Encrypt: Base64 text in, plain text out; a null argument throws at Trim.
        /// </summary>
        public static string Decrypt(string strDecrypt)
        {
            // Empty or whitespace-only input returns an empty string before any Base64 decoding is
            // attempted.
            if (strDecrypt.Trim() == "")
            {
                return "";
            }
            TripleDESCryptoServiceProvider objDESCrypto =new TripleDESCryptoServiceProvider();
            objDESCrypto.Key = System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_KEY1");
            objDESCrypto.Mode = CipherMode.ECB;
            objDESCrypto.Padding = PaddingMode.PKCS7;

            ICryptoTransform objTransform = objDESCrypto.CreateDecryptor();

            // URL and form decoding turn '+' into a space, so spaces are turned back into '+'
            // before Base64 decoding.
            byte[] Buffer = System.Convert.FromBase64String(strDecrypt.Replace(" ", "+"));
            // UTF8 decoding reads ASCII bytes unchanged, so text produced by Encrypt comes back as
            // it was.
            return System.Text.Encoding.UTF8.GetString(objTransform.TransformFinalBlock(Buffer, 0, Buffer.Length));
        }

        /// <summary>
        /// Maps a built-in status code to its customized code from the cached table, or returns the
        /// input unchanged when no row matches; MainStatusCode must not be null.
        /// </summary>
        public static string GetCustomizeStatusCode(string MainStatusCode)
        {
            
            // Loads the table only once; later calls reuse the static field until it is set back
            // to null.
            if (objCustomizeStatusCodeDataTable == null)
            {
                CustomizeStatusCodeManagement objCustomizeStatusCodeManagement = new CustomizeStatusCodeManagement();
                objCustomizeStatusCodeDataTable = objCustomizeStatusCodeManagement.getCustomizeStatusCode();
            }


            foreach (DataRow objDataRow in objCustomizeStatusCodeDataTable.Rows)
            {
                // Comparison lowercases both sides, so "Open" matches a row holding "OPEN", and
                // the first matching row wins.
                if (objDataRow["MainStatusCode"].ToString().ToLower() == MainStatusCode.ToLower())
                {
                    return objDataRow["CustomStatusCode"].ToString();
                }
            }
            // No match returns the caller's own code, so callers get a usable value either way.
            return MainStatusCode;
            
        }

        /// <summary>
        /// Binds the twelve months to a Windows Forms ComboBox, with short names shown and
        /// two-digit numbers such as "01" as the selected value.
        /// </summary>
        public static void LoadMonth(ref ComboBox objMonthComboBox)
        {
            List<KeyValuePair<string, string>> objMonthList = new List<KeyValuePair<string, string>>();

            objMonthList.Add(new KeyValuePair<string, string>("01", "Jan"));
            objMonthList.Add(new KeyValuePair<string, string>("02", "Feb"));
            objMonthList.Add(new KeyValuePair<string, string>("03", "Mar"));
            objMonthList.Add(new KeyValuePair<string, string>("04", "Apr"));
            objMonthList.Add(new KeyValuePair<string, string>("05", "May"));
            objMonthList.Add(new KeyValuePair<string, string>("06", "Jun"));
            objMonthList.Add(new KeyValuePair<string, string>("07", "Jul"));
            objMonthList.Add(new KeyValuePair<string, string>("08", "Aug"));
            objMonthList.Add(new KeyValuePair<string, string>("09", "Sep"));
            objMonthList.Add(new KeyValuePair<string, string>("10", "Oct"));
            objMonthList.Add(new KeyValuePair<string, string>("11", "Nov"));
            objMonthList.Add(new KeyValuePair<string, string>("12", "Dec"));

            // The data source is cleared first because Items cannot be changed while the ComboBox
            // is data-bound.
            objMonthComboBox.DataSource = null;
            objMonthComboBox.Items.Clear();
            var objBindingSource = new BindingSource();
            objBindingSource.DataSource = objMonthList;

            objMonthComboBox.DataSource = objBindingSource;
            // DisplayMember and ValueMember name the Key and Value properties of each KeyValuePair
            // in the list.
            objMonthComboBox.DisplayMember = "Value";
            objMonthComboBox.ValueMember = "Key";
        }
        
        /// <summary>
        /// Appends to the existing contents of StringCode and NumericCode instead of resetting
        /// them, so callers pass empty strings to get only this code's parts.
        /// </summary>
        public static void BreakStringIntoStringandNumber(string OriginalCode,ref string StringCode,ref string NumericCode)
        {
            char[] charArray = OriginalCode.ToCharArray();
            // Characters that are neither letters nor numbers are dropped, so "AB-12C" adds "ABC"
            // to StringCode and "12" to NumericCode.
            foreach (char c in charArray)
            {
                if (Char.IsLetter(c))
                {
                    StringCode = StringCode + c;
                }
                if (Char.IsNumber(c))
                {
                    NumericCode = NumericCode + c;
                }
            }
        }

        /// <summary>
        /// Adds the years from ten before to ten after the current year, 21 entries in all, as
        /// integer items; Items are not cleared, so each call appends another 21.
        /// </summary>
        public static void LoadYear(ref ComboBox objYearComboBox)
        {
            int FromYear, ToYear;

            FromYear = DateTime.Now.AddYears(-10).Year;
            ToYear = DateTime.Now.AddYears(10).Year;

            for (; FromYear <= ToYear; FromYear++)
            {
                objYearComboBox.Items.Add(FromYear);
            }
            // Sets the ComboBox text to the current year as a string.
            objYearComboBox.Text = DateTime.Now.Year.ToString();
        }

        /// <summary>
        /// Counts the calendar days from FromDate to ToDate inclusive and multiplies the count by
        /// LeaveStatus, read as a number.
        /// </summary>
        public static double GetLeaveDays(string FromDate, string ToDate, string LeaveStatus)
        {
            // An empty LeaveStatus is treated as zero, so the result is 0 leave days.
            if (LeaveStatus == "")
            {
                LeaveStatus = "0";
            }

            int NOD = CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate);
            // Adding one makes the count inclusive, so equal start and end dates count as one day.
            NOD = NOD + 1;
            // A two-day difference gives 3 days, and with LeaveStatus "0.5" the result is 1.5;
            // LeaveStatus is parsed in the current culture.
            double LeaveDays = Convert.ToDouble(NOD * Convert.ToDouble(LeaveStatus));
            return LeaveDays;
        }

        /// <summary>
        /// ASP.NET counterpart of LoadMonth that binds the same twelve entries and preselects the
        /// current month.
        /// </summary>
        public static void LoadMonth(ref DropDownList objMonthComboBox)
        {
            List<KeyValuePair<string, string>> objMonthList = new List<KeyValuePair<string, string>>();

            objMonthList.Add(new KeyValuePair<string, string>("01", "Jan"));
            objMonthList.Add(new KeyValuePair<string, string>("02", "Feb"));
            objMonthList.Add(new KeyValuePair<string, string>("03", "Mar"));
            objMonthList.Add(new KeyValuePair<string, string>("04", "Apr"));
            objMonthList.Add(new KeyValuePair<string, string>("05", "May"));
            objMonthList.Add(new KeyValuePair<string, string>("06", "Jun"));
            objMonthList.Add(new KeyValuePair<string, string>("07", "Jul"));
            objMonthList.Add(new KeyValuePair<string, string>("08", "Aug"));
            objMonthList.Add(new KeyValuePair<string, string>("09", "Sep"));
            objMonthList.Add(new KeyValuePair<string, string>("10", "Oct"));
            objMonthList.Add(new KeyValuePair<string, string>("11", "Nov"));
            objMonthList.Add(new KeyValuePair<string, string>("12", "Dec"));

            objMonthComboBox.DataSource = null;
            objMonthComboBox.Items.Clear();
            var objBindingSource = new BindingSource();
            objBindingSource.DataSource = objMonthList;
            objMonthComboBox.DataSource = objBindingSource;
            objMonthComboBox.DataTextField = "Value";
            objMonthComboBox.DataValueField = "Key";
            // A web DropDownList only creates its items when DataBind runs, so this call is needed
            // before a value can be selected.
            objMonthComboBox.DataBind();
            // The "00" format pads the month to match keys such as "03"; without it, single-digit
            // months would find no item.
            objMonthComboBox.SelectedValue = DateTime.Now.Month.ToString("00");
        }
        /// <summary>
        /// ASP.NET counterpart of LoadYear; items are added as strings and, as in the ComboBox
        /// version, not cleared first.
        /// </summary>
        public static void LoadYear(ref DropDownList objYearComboBox)
        {
            int FromYear, ToYear;

            FromYear = DateTime.Now.AddYears(-10).Year;
            ToYear = DateTime.Now.AddYears(10).Year;

            for (; FromYear <= ToYear; FromYear++)
            {
                objYearComboBox.Items.Add(FromYear.ToString());
            }
            // Setting Text on a web list control selects the item whose value equals the current
            // year.
            objYearComboBox.Text = DateTime.Now.Year.ToString();
        }

        public void LoadDay(ref ComboBox objDayComboBox)
        {
         
        }

        /// <summary>
        /// Reports whether Convert.ToDateTime can parse the text in the current culture; any
        /// exception becomes false.
        /// </summary>
        public static bool IsValidDateTime(string DateTime)
        {
            try
            {
                Convert.ToDateTime(DateTime);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a format pattern string, not a date value, against the fixed list with exact,
        /// case-sensitive matching, so "dd-mm-yyyy" is rejected.
        /// </summary>
        public static bool IsValidDateTimeFormat(string Format)
        {
            string[] DateFloat = { "dd-MM-yyyy", "MM-dd-yyyy", "dd-MM-yy", "MM-dd-yy","dd-MMM-yyyy", "MMM-dd-yyyy", "dd-MMM-yy", "MMM-dd-yy" 
                                    ,"dd-MMM-yyyy HH mm", "dd-MMM-yyyy HH mm tt","dd-MMM-yyyy hh mm tt","MM-dd-yyyy HH mm", "MM-dd-yyyy HH mm tt","MM-dd-yyyy hh mm tt"
                                    ,"dd-MM-yy HH mm", "dd-MM-yy HH mm tt","dd-MM-yy hh mm tt","MM-dd-yy HH mm", "MM-dd-yy HH mm tt","MM-dd-yy hh mm tt"
                                    , "yyyyMMddHHmm ","yyyyMMddHHmmss","yyyyMMdd"};
            if (DateFloat.Contains(Format))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True only for text that parses as a whole number in the Int64 range, so "1.5" and "abc"
        /// give false.
        /// </summary>
        public static bool IsValidNumeric(string NumericValue)
        {
            try
            {
                Convert.ToInt64(NumericValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a plain-text message and returns true on success or false on any failure,
        /// discarding the exception details.
        /// </summary>
        public static bool SendMail(string FromMailId, string SMTPHost, string Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent)
        {
            bool IsHTML = false;
            try
            {
                var mail = new MailMessage(FromMailId, toMailId, Subject, BodyContent);

                // Port is parsed as a 16-bit integer, so a non-numeric value or one above 32767
                // throws and the method returns false.
                var client = new SmtpClient(SMTPHost, Convert.ToInt16(Port));
                mail.IsBodyHtml = IsHTML;
                client.EnableSsl = EnableSSL;
                client.Credentials = new NetworkCredential(SMTPUserName, SMTPPassword);
                client.Send(mail);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same as SendMail but also adds CC recipients taken from a comma-separated list.
        /// </summary>
        public static bool SendMailIncludeCC(string FromMailId, string SMTPHost, string Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string CCMailId, string Subject, string BodyContent)
        {
            bool IsHTML = false;
            try
            {
                var mail = new MailMessage(FromMailId, toMailId, Subject, BodyContent);

                var client = new SmtpClient(SMTPHost, Convert.ToInt16(Port));
                mail.IsBodyHtml = IsHTML;
                client.EnableSsl = EnableSSL;
                client.Credentials = new NetworkCredential(SMTPUserName, SMTPPassword);

                foreach (var Id in CCMailId.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(Id))
                    {
                        mail.CC.Add(Id);
                    }
                }


                client.Send(mail);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends one message and returns either the fixed success text or the exception message, so
        /// callers tell the outcomes apart by comparing the returned string.
        /// </summary>
        public static string SendmailString(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, bool IsHTML = true, bool IsHighPriority = false)
        {
            try
            {
                // The logged line includes the body but leaves out the SMTP password.
                logwrite(FromMailId + "---" + SMTPHost + "---" + Port + "---" + EnableSSL + "---" + SMTPUserName + "---" + toMailId + "---" + Subject + "---" + BodyContent);

                SmtpClient SmtpServer = new SmtpClient(SMTPHost, Port);
                SmtpServer.EnableSsl = EnableSSL;
                logwrite("enter 1");
                NetworkCredential SMTPCredentials = new NetworkCredential(SMTPUserName, SMTPPassword);
                SmtpServer.UseDefaultCredentials = false;
                SmtpServer.Credentials = SMTPCredentials;
                logwrite("enter 2");
                MailMessage mail = new MailMessage(FromMailId, toMailId);
                logwrite("enter 3");
                // mailMsg refers to the same MailMessage object as mail; both names reach one
                // message.
                MailMessage mailMsg = mail;
                mailMsg.Subject = Subject;
                mailMsg.Body = BodyContent;
                mailMsg.IsBodyHtml = IsHTML;
                logwrite("enter 4");
                if (IsHighPriority)
                {
                    mailMsg.Priority = MailPriority.High;
                }
                else
                {
                    mailMsg.Priority = MailPriority.Normal;
                }
                SmtpServer.Send(mail);

                logwrite("enter 5");
                mailMsg.Dispose();
                mail.Dispose();
                logwrite("enter 6");
            }
            catch (Exception ex)
            {
                // Any failure, including an invalid address or SMTP error, returns the exception
                // message instead of rethrowing.
                return ex.Message;
            }
            return "Test Mail Sent Successfully.";
        }

        private static void logwrite(string strmessage)
        {
        }


        /// <summary>
        /// Sends through SmtpClient.Send and returns only after sending finishes or fails, with the
        /// same return strings as SendmailString.
        /// </summary>
        public static string SendmailString_Async(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, bool IsHTML = true, bool IsHighPriority = false)
        {
            try
            {
                SmtpClient SmtpServer = new SmtpClient(SMTPHost, Port);
                SmtpServer.EnableSsl = EnableSSL;
                NetworkCredential SMTPCredentials = new NetworkCredential(SMTPUserName, SMTPPassword);

                SmtpServer.UseDefaultCredentials = false;
                SmtpServer.Credentials = SMTPCredentials;
                MailMessage mail = new MailMessage(FromMailId, toMailId);

                MailMessage mailMsg = mail;
                mailMsg.Subject = Subject;
                mailMsg.Body = BodyContent;
                mailMsg.IsBodyHtml = IsHTML;

                if (IsHighPriority)
                {
                    mailMsg.Priority = MailPriority.High;
                }
                else
                {
                    mailMsg.Priority = MailPriority.Normal;
                }

                
                SmtpServer.Send(mail);
                

                mailMsg.Dispose();
                mail.Dispose();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "Test Mail Sent Successfully.";
        }


        /// <summary>
        /// Sends one message with the given stream attached under FileName, returning the same
        /// success text or exception message as the other string-returning senders.
        /// </summary>
        public static string SendmailWithAttachment(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, System.IO.Stream objStream, string FileName, bool IsHTML = true, bool IsHighPriority = false)
        {
            try
            {
                SmtpClient SmtpServer = new SmtpClient(SMTPHost, Port);
                SmtpServer.EnableSsl = EnableSSL;
                // The attachment reads from the caller's stream, which must be open and positioned
                // at the data to send.
                Attachment mailAttach = new Attachment(objStream, FileName);
                NetworkCredential SMTPCredentials = new NetworkCredential(SMTPUserName, SMTPPassword);
                SmtpServer.Credentials = SMTPCredentials;
                
                MailMessage mail = new MailMessage(FromMailId, toMailId);
                MailMessage mailMsg = mail;

                mailMsg.Subject = Subject;
                mailMsg.Body = BodyContent;
                mailMsg.IsBodyHtml = IsHTML;
                mailMsg.Attachments.Add(mailAttach);

                if (IsHighPriority)
                {
                    mailMsg.Priority = MailPriority.High;
                }
                else
                {
                    mailMsg.Priority = MailPriority.Normal;
                }

                SmtpServer.Send(mail);
                // Disposing the message also disposes its attachment and the stream inside it, so
                // after a successful send the caller's stream can no longer be used.
                mail.Dispose();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "Test Mail Sent Successfully.";
        }

        /// <summary>
        /// Walks the permission entries and can only switch the three toolbar buttons off, never
        /// on; each entry must be a string or the cast in the loop throws.
        /// </summary>
        public void CheckUserPermission(ArrayList objPermissionArrayList, ref ToolStripButton objAddToolStripButton, ref ToolStripButton objEditToolStripButton, ref ToolStripButton objDeleteToolStripButton)
        {
            foreach (string Permission in objPermissionArrayList)
            {
                if (Permission == "")
                {
                    objAddToolStripButton.Enabled = false;
                    objEditToolStripButton.Enabled = false;
                    objDeleteToolStripButton.Enabled = false;
                }
                if (Permission == "")
                {
                    objAddToolStripButton.Enabled = false;
                    objEditToolStripButton.Enabled = false;
                    objDeleteToolStripButton.Enabled = false;
                }
                if (Permission == "")
                {
                    objAddToolStripButton.Enabled = false;
                    objEditToolStripButton.Enabled = false;
                    objDeleteToolStripButton.Enabled = false;
                }
                if (Permission == "")
                {
                    objAddToolStripButton.Enabled = false;
                    objEditToolStripButton.Enabled = false;
                    objDeleteToolStripButton.Enabled = false;
                }
            }
        }

    }
}
