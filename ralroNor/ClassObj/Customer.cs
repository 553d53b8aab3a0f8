/*
 * Holds one customer as an integer id, a name and a free-text description, each exposed through a
 * plain get/set property over a private field with no checks.
 */
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class Customer
    {
        private int _CustomerId;
        private string _CustomerName;
        private string _Description;

        public int CustomerId { get { return _CustomerId; } set { _CustomerId = value; } }
        public string CustomerName { get { return _CustomerName; } set { _CustomerName = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }

    }
}
