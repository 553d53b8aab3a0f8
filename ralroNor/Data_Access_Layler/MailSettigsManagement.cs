/*
 * Reads and writes settings tables through the data-access helpers inherited from DatabaseGlobal.
 * Updates turn a hashtable of column values into one generated command. The two readers each run a
 * select, map the first row's columns onto a settings object, and close the reader.
 */
using System;
using System.Linq;
using eTimeMate;
using System.Data.Common;
using System.Data.OleDb;
using System.Collections;
using ralroNor.ClassObj;
using System.Data.Sql;
namespace ralroNor.Data_Access_Layler
{
    public class MailSettigsManagement :DatabaseGlobal
    {

        /// <summary>
        /// The command is generated with an empty string as its third argument and executed; the
        /// fixed message is returned once execution returns, whatever the number of affected rows.
        /// </summary>
        public string UpdateMailSettings(Hashtable objHashtable,string TableName)
        {
            string strUpdateCommand = generateUpdateCommand(TableName, objHashtable, "");
            eTime_ExecuteNonQuery(strUpdateCommand);
            return "Details Updated Successfully.";
        }

        public DeviceSettings GetDeviceSettingsDetails()
        {
            DeviceSettings objDeviceSettings = new DeviceSettings();
            string strCommand = "select * from DeviceSettings";
            OleDbDataReader objReader = eTime_ExecuteReader(strCommand);
            // The result of Read is not checked, so an empty table makes the column reads below
            // throw; any rows after the first are ignored.
            objReader.Read();
            // A NULL in an integer column makes Convert.ToInt32 throw, while NULL text columns
            // become empty strings through ToString.
            objDeviceSettings.IsAutoDownLoading = Convert.ToInt32(objReader["IsAutoDownLoading"]);
            objDeviceSettings.IsAutoClearLogs = Convert.ToInt32(objReader["IsAutoClearLogs"]);
            objDeviceSettings.IsDownLoadingFromBegining = Convert.ToInt32(objReader["IsDownLoadingFromBegining"]);
            objDeviceSettings.DownloadInterval = Convert.ToInt32(objReader["DownloadInterval"]);
            objDeviceSettings.CheckedDeviceIds = objReader["CheckedDeviceIds"].ToString();
            objReader.Close();
            return objDeviceSettings;
        }
        /// <summary>
        /// Same read pattern as GetDeviceSettingsDetails, applied to the first row of
        /// MasterSettings, including the stored licence key and version text.
        /// </summary>
        public MasterDetail GetMasterSettingsDetails()
        {
            MasterDetail objMasterDetails = new MasterDetail();
            string strCommand = "select * from MasterSettings";
            OleDbDataReader objReader = eTime_ExecuteReader(strCommand);
            objReader.Read();
            objMasterDetails.IsDeviceCodeSame = Convert.ToInt32(objReader["IsDeviceCodeSame"]);
            objMasterDetails.IsFixedShift = Convert.ToInt32(objReader["IsFixedShift"]);
            objMasterDetails.ShiftBeginTime = objReader["ShiftBeginTime"].ToString();
            objMasterDetails.ShiftEndTime = objReader["ShiftEndTime"].ToString();
            objMasterDetails.AttendanceYearStartOn = objReader["AttendanceYearStartOn"].ToString();
            objMasterDetails.PunchBeginDuration = objReader["PunchBeginDuration"].ToString();
            objMasterDetails.MinDiffBetweenTwoPunch = objReader["MinDiffBetweenTwoPunch"].ToString();
            objMasterDetails.IsAutoShift = Convert.ToInt32(objReader["IsAutoShift"]);
            objMasterDetails.LiecenceKey = objReader["LiecenceKey"].ToString();
            objMasterDetails.Version = objReader["Version"].ToString();

            objReader.Close();
            return objMasterDetails;
        }
    }
}
