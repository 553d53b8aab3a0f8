using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Collector settings are held as strings and int switches. Nothing is parsed or checked on
    /// set, so interval, time and path values keep whatever text the caller writes.
    /// </summary>
    public class DataCollectorService
    {
        /// <summary>
        /// The name is kept as spelled, because renaming it changes the public member that callers
        /// compile against.
        /// </summary>
        private string _CheckMisedLogsDays;
        private string _CheckedDeviceIds;
        private int _CreateFileLastDownload;
        private string _DeviceLogsInterval;
        /// <summary>
        /// DeviceLogsLastRun and DeviceLogsScheduledTime are strings, not DateTime, so their format
        /// and time zone are set entirely by whoever writes them.
        /// </summary>
        private string _DeviceLogsLastRun;
        private string _DeviceLogsScheduledTime;
        private string _ExportDevicelogsPath;
        private string _FTPAttendanceLogsPath;
        private string _FTPDeviceLogsPath;
        /// <summary>
        /// The port is held as text, so a value outside 0–65535 or a non-number is stored without
        /// complaint.
        /// </summary>
        private string _FTPProxyPort;
        private string _FTPProxyServer;
        private string _FTPUserName;
        private string _FieldSeparator;
        private string _FileExtension;
        private string _FileNameFormat;
        /// <summary>
        /// The Is* switches are ints defaulting to 0, and any other integer is kept as is.
        /// </summary>
        private int _IsCaptureLogs;
        private int _IsCollectDeviceLogs;
        private int _IsDownloadOnCloud;
        private int _IsExportLogs;
        private int _IsFTPUpload;
        private int _IsPrefix;
        private int _IsProxyEnable;
        private string _PrefixText;

        public string CheckMisedLogsDays { get { return _CheckMisedLogsDays; } set { _CheckMisedLogsDays = value; } }
        public string CheckedDeviceIds { get { return _CheckedDeviceIds; } set { _CheckedDeviceIds = value; } }
        public int CreateFileLastDownload { get { return _CreateFileLastDownload; } set { _CreateFileLastDownload = value; } }
        public string DeviceLogsInterval { get { return _DeviceLogsInterval; } set { _DeviceLogsInterval = value; } }
        public string DeviceLogsLastRun { get { return _DeviceLogsLastRun; } set { _DeviceLogsLastRun = value; } }
        public string DeviceLogsScheduledTime { get { return _DeviceLogsScheduledTime; } set { _DeviceLogsScheduledTime = value; } }
        public string ExportDevicelogsPath { get { return _ExportDevicelogsPath; } set { _ExportDevicelogsPath = value; } }
        public string FTPAttendanceLogsPath { get { return _FTPAttendanceLogsPath; } set { _FTPAttendanceLogsPath = value; } }
        public string FTPDeviceLogsPath { get { return _FTPDeviceLogsPath; } set { _FTPDeviceLogsPath = value; } }
        public string FTPProxyPort { get { return _FTPProxyPort; } set { _FTPProxyPort = value; } }
        public string FTPProxyServer { get { return _FTPProxyServer; } set { _FTPProxyServer = value; } }
        public string FTPUserName { get { return _FTPUserName; } set { _FTPUserName = value; } }
        public string FieldSeparator { get { return _FieldSeparator; } set { _FieldSeparator = value; } }
        public string FileExtension { get { return _FileExtension; } set { _FileExtension = value; } }
        public string FileNameFormat { get { return _FileNameFormat; } set { _FileNameFormat = value; } }
        public int IsCaptureLogs { get { return _IsCaptureLogs; } set { _IsCaptureLogs = value; } }
        public int IsCollectDeviceLogs { get { return _IsCollectDeviceLogs; } set { _IsCollectDeviceLogs = value; } }
        public int IsDownloadOnCloud { get { return _IsDownloadOnCloud; } set { _IsDownloadOnCloud = value; } }
        public int IsExportLogs { get { return _IsExportLogs; } set { _IsExportLogs = value; } }
        public int IsFTPUpload { get { return _IsFTPUpload; } set { _IsFTPUpload = value; } }
        public int IsPrefix { get { return _IsPrefix; } set { _IsPrefix = value; } }
        public int IsProxyEnable { get { return _IsProxyEnable; } set { _IsProxyEnable = value; } }
        public string PrefixText { get { return _PrefixText; } set { _PrefixText = value; } }
    }
}
