/*
 * Holds one family member of an employee as public fields, with EmployeeId linking back to the
 * employee, and three yes/no flags stored as ints.
 */
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class EmployeeFamilyMember
    {
       

        public int EmployeeFamilyMemberId;
        public int EmployeeId;
        /// <summary>
        /// These flags are ints, not bools, so any value can be stored and the meaning of values
        /// other than 0 and 1 is left to callers.
        /// </summary>
        public int  IsNominated ;
        public int  IsDependent;
        public int  IsCoveredUnderMediclaim;
        public string Name ;
        /// <summary>
        /// DateOfBirth is a string, so no date parsing or range check happens here.
        /// </summary>
        public string DateOfBirth ;
        public string Nationality ;
        public string Gender ;
        public string BloodGroup ;

        public string Profession ;
        public string Relationship ;
        public string MedicalHistory ;
       

    }
}
