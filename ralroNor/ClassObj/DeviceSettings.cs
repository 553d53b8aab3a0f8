/*
 * Collects the device download options as int flags, an int interval and a single string of
 * checked device ids, each stored and returned by a plain property.
 */
namespace ralroNor.ClassObj
{
    public class DeviceSettings
    {
        /// <summary>
        /// The Is… flags are ints that default to 0 and are not restricted to 0 or 1 here.
        /// </summary>
        int _IsAutoDownLoading;
        int _IsParallelDatabaseDownload;
        int _IsAutoClearLogs;
        int _IsDownLoadingFromBegining;
        int _DownloadInterval;
        /// <summary>
        /// All the device ids are held in one string, so splitting and parsing them is left to the
        /// caller.
        /// </summary>
        string _CheckedDeviceIds;

        public int IsAutoDownLoading
        {
            get { return _IsAutoDownLoading; }
            set { _IsAutoDownLoading = value; }
        }

        public int IsAutoClearLogs
        {
            get { return _IsAutoClearLogs; }
            set { _IsAutoClearLogs = value; }
        }
        public int IsParallelDatabaseDownload
        {
            get { return _IsParallelDatabaseDownload; }
            set { _IsParallelDatabaseDownload = value; }
        }

        public int IsDownLoadingFromBegining
        {
            get { return _IsDownLoadingFromBegining; }
            set { _IsDownLoadingFromBegining = value; }
        }

        public int DownloadInterval
        {
            get { return _DownloadInterval; }
            set { _DownloadInterval = value; }
        }

        public string CheckedDeviceIds
        {
            get { return _CheckedDeviceIds; }
            set { _CheckedDeviceIds = value; }
        }
    }
}
