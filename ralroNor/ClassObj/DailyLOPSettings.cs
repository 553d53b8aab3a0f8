using System;

namespace ralroNor.ClassObj
{
    /// <summary>
    /// Holds four late bands and four early bands, each a Min, a Max and a deduction value, plus an
    /// int switch and a salary head list. Setters check nothing, so Min may exceed Max and bands
    /// may overlap or leave gaps.
    /// </summary>
    public class DailyLOPSettings
    {
        /// <summary>
        /// Deduction values are double, so decimal inputs are stored in binary. For example, 0.1 +
        /// 0.2 yields 0.30000000000000004, so compare with a tolerance rather than ==.
        /// </summary>
        private double _EarlyDuration1DeductionPer;
        private int _EarlyDuration1Max;
        private int _EarlyDuration1Min;
        private double _EarlyDuration2DeductionPer;
        private int _EarlyDuration2Max;
        private int _EarlyDuration2Min;
        private double _EarlyDuration3DeductionPer;
        private int _EarlyDuration3Max;
        private int _EarlyDuration3Min;
        private double _EarlyDuration4DeductionPer;
        private int _EarlyDuration4Max;
        private int _EarlyDuration4Min;
        /// <summary>
        /// This is an int, not a bool, so values other than 0 and 1 are stored unchanged. It
        /// defaults to 0.
        /// </summary>
        private int _IsDailyLateEarlySettings;
        private double _LateDuration1DeductionPer;
        private int _LateDuration1Max;
        private int _LateDuration1Min;
        private double _LateDuration2DeductionPer;
        private int _LateDuration2Max;
        private int _LateDuration2Min;
        private double _LateDuration3DeductionPer;
        private int _LateDuration3Max;
        private int _LateDuration3Min;
        private double _LateDuration4DeductionPer;
        private int _LateDuration4Max;
        private int _LateDuration4Min;
        /// <summary>
        /// One string holds the ids as given. Nothing here splits or checks them, and it starts as
        /// null.
        /// </summary>
        private string _SalaryHeadIds;

        /// <summary>
        /// Int Min and Max default to 0, so an unset band reads as 0 to 0 with a deduction of 0.0.
        /// </summary>
        public double EarlyDuration1DeductionPer { get { return _EarlyDuration1DeductionPer; } set { _EarlyDuration1DeductionPer = value; } }
        public int EarlyDuration1Max { get { return _EarlyDuration1Max; } set { _EarlyDuration1Max = value; } }
        public int EarlyDuration1Min { get { return _EarlyDuration1Min; } set { _EarlyDuration1Min = value; } }
        public double EarlyDuration2DeductionPer { get { return _EarlyDuration2DeductionPer; } set { _EarlyDuration2DeductionPer = value; } }
        public int EarlyDuration2Max { get { return _EarlyDuration2Max; } set { _EarlyDuration2Max = value; } }
        public int EarlyDuration2Min { get { return _EarlyDuration2Min; } set { _EarlyDuration2Min = value; } }
        public double EarlyDuration3DeductionPer { get { return _EarlyDuration3DeductionPer; } set { _EarlyDuration3DeductionPer = value; } }
        public int EarlyDuration3Max { get { return _EarlyDuration3Max; } set { _EarlyDuration3Max = value; } }
        public int EarlyDuration3Min { get { return _EarlyDuration3Min; } set { _EarlyDuration3Min = value; } }
        public double EarlyDuration4DeductionPer { get { return _EarlyDuration4DeductionPer; } set { _EarlyDuration4DeductionPer = value; } }
        public int EarlyDuration4Max { get { return _EarlyDuration4Max; } set { _EarlyDuration4Max = value; } }
        public int EarlyDuration4Min { get { return _EarlyDuration4Min; } set { _EarlyDuration4Min = value; } }
        public int IsDailyLateEarlySettings { get { return _IsDailyLateEarlySettings; } set { _IsDailyLateEarlySettings = value; } }
        public double LateDuration1DeductionPer { get { return _LateDuration1DeductionPer; } set { _LateDuration1DeductionPer = value; } }
        public int LateDuration1Max { get { return _LateDuration1Max; } set { _LateDuration1Max = value; } }
        public int LateDuration1Min { get { return _LateDuration1Min; } set { _LateDuration1Min = value; } }
        public double LateDuration2DeductionPer { get { return _LateDuration2DeductionPer; } set { _LateDuration2DeductionPer = value; } }
        public int LateDuration2Max { get { return _LateDuration2Max; } set { _LateDuration2Max = value; } }
        public int LateDuration2Min { get { return _LateDuration2Min; } set { _LateDuration2Min = value; } }
        public double LateDuration3DeductionPer { get { return _LateDuration3DeductionPer; } set { _LateDuration3DeductionPer = value; } }
        public int LateDuration3Max { get { return _LateDuration3Max; } set { _LateDuration3Max = value; } }
        public int LateDuration3Min { get { return _LateDuration3Min; } set { _LateDuration3Min = value; } }
        public double LateDuration4DeductionPer { get { return _LateDuration4DeductionPer; } set { _LateDuration4DeductionPer = value; } }
        public int LateDuration4Max { get { return _LateDuration4Max; } set { _LateDuration4Max = value; } }
        public int LateDuration4Min { get { return _LateDuration4Min; } set { _LateDuration4Min = value; } }
        public string SalaryHeadIds { get { return _SalaryHeadIds; } set { _SalaryHeadIds = value; } }
    }
}
