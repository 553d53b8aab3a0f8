/*
 * Carries one canteen timing entry: an id, a status id, a full and a short name, and a begin and
 * end time kept as strings, each exposed through a property that stores and returns the value
 * unchanged.
 */
namespace ralroNor.ClassObj
{
    public class CaanteenTiming
    {
        int _CanteemTimingId, _StatusId;
        /// <summary>
        /// The times are plain text, so nothing here parses them or checks that the end comes after
        /// the begin.
        /// </summary>
        string _CanteenTimingName, _CanteenTimingShortName, _BeginTime, _EndTime;

        public int CanteemTimingId
        {
            get { return _CanteemTimingId; }
            set { _CanteemTimingId = value; }
        }
        public int StatusId
        {
            get { return _StatusId; }
            set { _StatusId = value; }
        }
        public string CanteenTimingName
        {
            get { return _CanteenTimingName; }
            set { _CanteenTimingName = value; }
        }
        public string CanteenTimingShortName
        {
            get { return _CanteenTimingShortName; }
            set { _CanteenTimingShortName = value; }
        }
        public string BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }
        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
    }
}
