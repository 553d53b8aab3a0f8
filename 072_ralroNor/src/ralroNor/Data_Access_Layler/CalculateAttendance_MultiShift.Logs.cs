using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift
    {
        private void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(MultiShiftAttendanceLogs objAttBel) { }
        private void AddEditEmployeeMultiAttendanceLogs(MultiShiftAttendanceLogs objAttBel) { }
    }
}
