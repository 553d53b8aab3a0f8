using System;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : eTimeMate.DatabaseGlobal
    {
        public string UserLogin(ref SystemUser objSystemUser, ref MasterDetail objMasterDetail, bool IsWebApplication, bool IsPayrollApplication)
        {
            // Stored in a static member, so the flag is shared by every later call in the process,
            // not just this login.
            eTimeMate.DatabaseGlobal.IsWebApplication = IsWebApplication;
            // Steps run in the listed order. The first one that returns a non-empty message stops
            // the login, and later steps do not run.
            Func<MasterDetail, string>[] Steps = {
                m => OfficeSuite51to52(ref m), m => OfficeSuite52to53(ref m), m => OfficeSuite53to54(ref m), m => OfficeSuite54to55(ref m),
                m => OfficeSuite55to56(ref m), m => OfficeSuite56to57(ref m), m => OfficeSuite57to58(ref m), m => OfficeSuite58to59(ref m),
                m => OfficeSuite59to60(ref m), m => OfficeSuite60to61(ref m), m => OfficeSuite61to62(ref m), m => OfficeSuite62to63(ref m),
                m => OfficeSuite63to64(ref m), m => OfficeSuite64to65(ref m), m => OfficeSuite65to66(ref m), m => OfficeSuite66to67(ref m),
                m => OfficeSuite67to68(ref m), m => OfficeSuite68to69(ref m), m => OfficeSuite69to70(ref m), m => OfficueSuite70to71(ref m),
                m => OfficeSuite71to72(ref m), m => OfficueSuite72to81(ref m) };
            foreach (Func<MasterDetail, string> Step in Steps)
            {
                string strMessage = Step(objMasterDetail);
                if (!string.IsNullOrEmpty(strMessage))
                    return strMessage;
            }

            string strSql = "select UserId from SystemUsers where LoginName='" + EscapeSqlText(objSystemUser.LoginName) + "' and LoginPassword='" + EscapeSqlText(objSystemUser.LoginPassword) + "'";
            object objUserId = eTime_ExecuteScalar(strSql);
            // When no user matches, the message is still empty. Callers must check objSystemUser
            // for null to detect a failed login.
            if (objUserId == null || objUserId == DBNull.Value)
            {
                objSystemUser = null;
                return "";
            }
            int UserId = Convert.ToInt32(objUserId);
            objSystemUser = new UserManagement().GetSystemUserDetails(UserId);
            objSystemUser.UserId = UserId;
            objSystemUser.LastLogin = Convert.ToString(eTime_ExecuteScalar("select LastLogin from SystemUsers where UserId=" + UserId));

            // Master settings are loaded only after a successful login, and the license check runs
            // on that fresh copy.
            objMasterDetail = new SettingsManagement().GetMasterSettingsDetails();
            CheckLicenseKey(ref objMasterDetail);
            return "";
        }

        public string GetOptionalHolidayType()
        {
            object objValue = eTime_ExecuteScalar("select OptionalHolidayType from MasterSettings");
            // A missing row or a null column falls back to "HolidayGroup".
            return (objValue == null || objValue == DBNull.Value) ? "HolidayGroup" : objValue.ToString();
        }
    }
}
