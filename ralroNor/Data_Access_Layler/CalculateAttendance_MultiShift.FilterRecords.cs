/*
 * Normalises the nine multi-shift punch pairs of one MultiShiftAttendanceLogs object in place: for
 * every slot from 1 to 9 whose in time equals its out time, the out time is replaced with "00:00".
 */
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;
namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Each slot is tested on its own with plain string equality, so "09:00" matches "09:00"
        /// but "9:00" does not match "09:00". For example, slot 2 holding in "13:30" and out
        /// "13:30" keeps in as "13:30" and sets out to "00:00". A slot already holding "00:00" and
        /// "00:00" ends up unchanged. Nothing is returned, so callers see the change only through
        /// the object they passed in.
        /// </summary>
        private void filterRdcords(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            
            if (objMultiShiftAttendanceLogs.MultiShiftId1InTime==objMultiShiftAttendanceLogs.MultiShiftId1OutTime)
            {
                objMultiShiftAttendanceLogs.MultiShiftId1OutTime = "00:00";
            }
            if (objMultiShiftAttendanceLogs.MultiShiftId2InTime == objMultiShiftAttendanceLogs.MultiShiftId2OutTime)
            {
                objMultiShiftAttendanceLogs.MultiShiftId2OutTime = "00:00";
            }
            if (objMultiShiftAttendanceLogs.MultiShiftId3InTime == objMultiShiftAttendanceLogs.MultiShiftId3OutTime)
            {
                objMultiShiftAttendanceLogs.MultiShiftId3OutTime = "00:00";
            }
            if (objMultiShiftAttendanceLogs.MultiShiftId4InTime == objMultiShiftAttendanceLogs.MultiShiftId4OutTime)
            {
                objMultiShiftAttendanceLogs.MultiShiftId4OutTime = "00:00";
            }
            if (objMultiShiftAttendanceLogs.MultiShiftId5InTime == objMultiShiftAttendanceLogs.MultiShiftId5OutTime)
            {
                objMultiShiftAttendanceLogs.MultiShiftId5OutTime = "00:00";
            }
            if (objMultiShiftAttendanceLogs.MultiShiftId6InTime == objMultiShiftAttendanceLogs.MultiShiftId6OutTime)
            {
                objMultiShiftAttendanceLogs.MultiShiftId6OutTime = "00:00";
            }
            if (objMultiShiftAttendanceLogs.MultiShiftId7InTime == objMultiShiftAttendanceLogs.MultiShiftId7OutTime)
            {
                objMultiShiftAttendanceLogs.MultiShiftId7OutTime = "00:00";
            }
            if (objMultiShiftAttendanceLogs.MultiShiftId8InTime == objMultiShiftAttendanceLogs.MultiShiftId8OutTime)
            {
                objMultiShiftAttendanceLogs.MultiShiftId8OutTime = "00:00";
            }
            if (objMultiShiftAttendanceLogs.MultiShiftId9InTime == objMultiShiftAttendanceLogs.MultiShiftId9OutTime)
            {
                objMultiShiftAttendanceLogs.MultiShiftId9OutTime = "00:00";
            }
        }
    }
}
