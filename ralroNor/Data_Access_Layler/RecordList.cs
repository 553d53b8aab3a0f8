/*
 * Pairs an integer Id with a string Name; unset fields default to 0 and null.
 */
namespace ralroNor.Data_Access_Layler
{
    public class RecordList
    {
        public int Id;
        public string Name;
    }
}
