using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Connection settings are held as strings, and the port is text; nothing here checks any
    /// value. All start null, so an unset field reads as null rather than empty.
    /// </summary>
    public class FetchControllerLogs
    {
        private string _Authentication;
        private string _DatabaseName;
        private string _DatabasePassword;
        private string _DatabaseServer;
        private string _DatabaseType;
        private string _PortNumber;
        private string _UserName;

        public string Authentication { get { return _Authentication; } set { _Authentication = value; } }
        public string DatabaseName { get { return _DatabaseName; } set { _DatabaseName = value; } }
        public string DatabasePassword { get { return _DatabasePassword; } set { _DatabasePassword = value; } }
        public string DatabaseServer { get { return _DatabaseServer; } set { _DatabaseServer = value; } }
        public string DatabaseType { get { return _DatabaseType; } set { _DatabaseType = value; } }
        public string PortNumber { get { return _PortNumber; } set { _PortNumber = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
    }
}
