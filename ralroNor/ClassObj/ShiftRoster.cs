/*
 * Describes a shift rotation: name, begin and end day, a rotation type, one shift id per weekday,
 * 31 numbered shift-id slots and two weekly-off settings. All members are public fields with no
 * logic.
 */
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class ShiftRoster
    {
        public int ShiftRotationMasterId;
        public string ShiftRotationMasterName;
        public string BeginDay;
        public string EndDay;
        public string SHIFTROTATIONTYPE;
        /// <summary>
        /// Weekday shift ids and the numbered slots are separate sets of fields, and nothing here
        /// fills one from the other.
        /// </summary>
        public int MondayShiftId;
        public int TuesdayShiftId;
        public int WednesdayShiftId;
        public int ThursdayShiftId;
        public int FridayShiftId;
        public int SaturdayShiftId;
        public int SundayShiftId;
        /// <summary>
        /// ShiftId1 to ShiftId31 are declared out of order, which does not matter because each is
        /// read by name; unused slots stay at 0.
        /// </summary>
        public int ShiftId1;
        public int ShiftId2;
        public int ShiftId3;
        public int ShiftId4;
        public int ShiftId5;
        public int ShiftId6;
        public int ShiftId7;
        public int ShiftId8;
        public int ShiftId9;
        public int ShiftId10;
        public int ShiftId20;
        public int ShiftId19;
        public int ShiftId18;
        public int ShiftId17;
        public int ShiftId16;
        public int ShiftId15;
        public int ShiftId14;
        public int ShiftId13;
        public int ShiftId12;
        public int ShiftId11;
        public int ShiftId30;
        public int ShiftId29;
        public int ShiftId28;
        public int ShiftId27;
        public int ShiftId26;
        public int ShiftId25;
        public int ShiftId24;
        public int ShiftId23;
        public int ShiftId22;
        public int ShiftId21;
        public int  ShiftId31;
        /// <summary>
        /// Each weekly-off entry pairs an int with a day string, and the second also has an
        /// occurrence string, all unchecked.
        /// </summary>
        public int WeeklyOff1;
        public int WeeklyOff2;
        public string WeeklyOff1Day;
        public string WeeklyOff2Day;
        public string WeeklyOff2Occurrence;

    }
}
