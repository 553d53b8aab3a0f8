/*
 * Holds a user account's data: UserId and EmployeeId ints, IsAdmin and AccessI ints, login name
 * and password, role, last-login, payroll-month and customer strings, and company and permission
 * ids as untyped ArrayLists. Nearly every member is a plain get/set pass-through. strCompanyIds is
 * read-only and rebuilds a comma-separated string from CompanyIds on each read, returning an empty
 * string for admins or when the build throws.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace ralroNor.ClassObj
{
    public class SystemUser
    {
        /// <summary>
        /// Scratch buffer for the strCompanyIds getter, which resets it to empty on each read, so
        /// its value between reads is just the result of the last build.
        /// </summary>
        private string _strCompanyIds = "";


        private int _UserId;
        private int _IsAdmin;
        private int _AccessI;
        private string _LoginName;
        private string _LoginPassword;
        private string _RoleName;
        /// <summary>
        /// Untyped lists, null until assigned; strCompanyIds calls ToString on each CompanyIds
        /// item, so any item type works there.
        /// </summary>
        private ArrayList _CompanyIds;
        private ArrayList _PermissionIds;
        private string _strLogedInUserCompanyIds;
        private string _LastLogin;
        private string _PayrollMonth;
        private string _CustomerId;

        public int UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                _UserId = value;
            }
        }
        public int IsAdmin
        {
            get
            {
                return _IsAdmin;
            }
            set
            {
                _IsAdmin = value;
            }
        }
        public int AccessI
        {
            get
            {
                return _AccessI;
            }
            set
            {
                _AccessI = value;
            }
        }
        public string LoginName
        {
            get
            {
                return _LoginName;
            }
            set
            {
                _LoginName = value;
            }
        }
        public string CustomerId
        {
            get
            {
                return _CustomerId;
            }
            set
            {
                _CustomerId = value;
            }
        }
        public string PayrollMonth
        {
            get
            {
                return _PayrollMonth;
            }
            set
            {
                _PayrollMonth = value;
            }
        }
        /// <summary>
        /// Stored independently of CompanyIds and strCompanyIds; setting the list does not update
        /// this string.
        /// </summary>
        public string strLogedInUserCompanyIds
        {
            get
            {
                return _strLogedInUserCompanyIds;
            }
            set
            {
                _strLogedInUserCompanyIds = value;
            }
        }
        public string LoginPassword
        {
            get
            {
                return _LoginPassword;
            }
            set
            {
                _LoginPassword = value;
            }
        }
        public string RoleName
        {
            get
            {
                return _RoleName;
            }
            set
            {
                _RoleName = value;
            }
        }
        public string LastLogin
        {
            get
            {
                return _LastLogin;
            }
            set
            {
                _LastLogin = value;
            }
        }
        public ArrayList CompanyIds
        {
            get
            {
                return _CompanyIds;
            }
            set
            {
                _CompanyIds = value;
            }
        }
        public string strCompanyIds
        {
            get
            {
                _strCompanyIds = "";
                try
                {
                    // Convert.ToBoolean on an int is true for any nonzero value, so an IsAdmin of
                    // 1 or -1 skips the build and the getter returns an empty string.
                    if ((!Convert.ToBoolean(IsAdmin)))
                    {
                        // A null CompanyIds makes this foreach throw; the catch below swallows it
                        // and the getter returns the empty string set just before.
                        foreach (object item in CompanyIds)
                        {
                            _strCompanyIds = _strCompanyIds + item.ToString() + ",";
                        }
                        // Drops the trailing comma: for items 3 and 7 the loop builds "3,7,", the
                        // last comma is at index 3, and Remove leaves "3,7"; an empty list leaves
                        // "" untouched.
                        if (_strCompanyIds.LastIndexOf(",") > 0)
                        {
                            _strCompanyIds = _strCompanyIds.Remove(_strCompanyIds.LastIndexOf(","));
                        }
                    }

                }
                catch (Exception)
                {
                }
                return _strCompanyIds;
            }
        }
        public ArrayList PermissionIds
        {
            get
            {
                return _PermissionIds;
            }
            set
            {
                _PermissionIds = value;
            }
        }
        /// <summary>
        /// Public field rather than a property, so it has no accessor logic; it holds 0 until set.
        /// </summary>
        public int EmployeeId;
    }
}
