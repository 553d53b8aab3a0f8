/*
 * Defines two data holders for attendance devices. Device describes one unit: its identity,
 * company, connection settings (type, IP address, baud rate, COM port, comm key), its download and
 * transfer settings, and its status stamps. DeviceLogs carries one downloaded log record, tied to
 * a device only through its integer DeviceId. The two share no state, and every property is a
 * direct pass-through to its backing field with no checks or conversions.
 */
namespace ralroNor.ClassObj
{
    /// <summary>
    /// Most values, including baud rate, port, timeout and the transfer settings, are kept as
    /// strings, so parsing and range checks fall to the code that reads them.
    /// </summary>
    public class Device
    {
        /// <summary>
        /// DeviceId and CompanyId read 0 until set.
        /// </summary>
        int _DeviceId, _CompanyId;
        string _DeviceFName, _DeviceSName, _DeviceDirection, _SerialNumber, _ConnectionType, _IpAddress;
        string _BaudRate, _ComPort, _LastLogDownloadDate, _CommKey, _TransactionStamp, _LastPing, _DeviceType;
        string _OpStamp, _DownLoadType, _Timezone, _DeviceLocation, _TimeOut, _TransTimes, _TransInterval;
        int _IsRealTime;
        string _DeviceVendor, _TransFlag, _DeviceInfo;
        /// <summary>
        /// MasterDeviceId defaults to 0 and is not checked against any DeviceId.
        /// </summary>
        int _MasterDeviceId;
        /// <summary>
        /// AdminId is a public field rather than a property, so it is read and written directly and
        /// has no backing field.
        /// </summary>
        public int AdminId;

        public int DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }
        public int MasterDeviceId
        {
            get { return _MasterDeviceId; }
            set { _MasterDeviceId = value; }
        }
        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        public string DeviceFName
        {
            get { return _DeviceFName; }
            set { _DeviceFName = value; }
        }
        public string DeviceSName
        {
            get { return _DeviceSName; }
            set { _DeviceSName = value; }
        }
        public string DeviceDirection
        {
            get { return _DeviceDirection; }
            set { _DeviceDirection = value; }
        }
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }
        public string ConnectionType
        {
            get { return _ConnectionType; }
            set { _ConnectionType = value; }
        }
        public string IpAddress
        {
            get { return _IpAddress; }
            set { _IpAddress = value; }
        }
        public string BaudRate
        {
            get { return _BaudRate; }
            set { _BaudRate = value; }
        }
        public string ComPort
        {
            get { return _ComPort; }
            set { _ComPort = value; }
        }
        public string LastLogDownloadDate
        {
            get { return _LastLogDownloadDate; }
            set { _LastLogDownloadDate = value; }
        }
        public string CommKey
        {
            get { return _CommKey; }
            set { _CommKey = value; }
        }
        public string TransactionStamp
        {
            get { return _TransactionStamp; }
            set { _TransactionStamp = value; }
        }
        public string LastPing
        {
            get { return _LastPing; }
            set { _LastPing = value; }
        }
        public string DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }
        public string OpStamp
        {
            get { return _OpStamp; }
            set { _OpStamp = value; }
        }
        public string DownLoadType
        {
            get { return _DownLoadType; }
            set { _DownLoadType = value; }
        }
        public string Timezone
        {
            get { return _Timezone; }
            set { _Timezone = value; }
        }
        public string DeviceLocation
        {
            get { return _DeviceLocation; }
            set { _DeviceLocation = value; }
        }
        public string TimeOut
        {
            get { return _TimeOut; }
            set { _TimeOut = value; }
        }
        /// <summary>
        /// An int flag that defaults to 0; any value the caller sets is kept, not just 0 or 1.
        /// </summary>
        public int IsRealTime
        {
            get { return _IsRealTime; }
            set { _IsRealTime = value; }
        }
        public string TransTimes
        {
            get { return _TransTimes; }
            set { _TransTimes = value; }
        }
        public string TransInterval
        {
            get { return _TransInterval; }
            set { _TransInterval = value; }
        }
        public string DeviceVendor
        {
            get { return _DeviceVendor; }
            set { _DeviceVendor = value; }
        }
        public string DeviceInfo
        {
            get { return _DeviceInfo; }
            set { _DeviceInfo = value; }
        }
        public string TransFlag
        {
            get { return _TransFlag; }
            set { _TransFlag = value; }
        }
    }

    /// <summary>
    /// One log record for a device; the user id, log date and both direction values are strings, so
    /// they are kept exactly as supplied.
    /// </summary>
    public class DeviceLogs
    {
        int _DeviceLogId;
        int _DeviceId;
        string _DownloadDate;
        string _UserId;
        string _LogDate;
        string _Direction;
        string _AttDirection;
        string _WorkCode;
        public int DeviceLogId
        {
            get { return _DeviceLogId; }
            set { _DeviceLogId = value; }
        }
        /// <summary>
        /// Holds the integer id of the Device this record belongs to; nothing here confirms that
        /// such a device exists.
        /// </summary>
        public int DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }
        public string DownloadDate
        {
            get { return _DownloadDate; }
            set { _DownloadDate = value; }
        }
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        public string LogDate
        {
            get { return _LogDate; }
            set { _LogDate = value; }
        }
        public string Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
        public string AttDirection
        {
            get { return _AttDirection; }
            set { _AttDirection = value; }
        }
        public string WorkCode
        {
            get { return _WorkCode; }
            set { _WorkCode = value; }
        }
    }
}
