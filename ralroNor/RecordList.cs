/*
 * Holds an Id and Name pair as two public fields set by the constructor.
 */
using System.Windows.Forms;

namespace ralroNor
{
    public class RecordList
    {
        public RecordList(string Id, string Name)
        {
            this.Id = Id;
            this.Name = Name;
        }
        public string Id;
        public string Name;
    }
}
