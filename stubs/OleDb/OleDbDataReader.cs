// Stand-in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): a reader over results fully read from MySqlConnector.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        sealed class Result
        {
            public string[] Names;
            public Type[] Types;
            public string[] TypeNames;
            public readonly List<object[]> Rows = new List<object[]>();
        }

        readonly List<Result> results = new List<Result>();
        readonly int recordsAffected;
        int result, row = -1;
        bool closed;

        internal OleDbDataReader(DbDataReader r)
        {
            do
            {
                int n = r.FieldCount;
                if (n == 0)
                    continue;
                var res = new Result { Names = new string[n], Types = new Type[n], TypeNames = new string[n] };
                for (int i = 0; i < n; i++)
                {
                    res.Names[i] = r.GetName(i);
                    res.Types[i] = r.GetFieldType(i);
                    res.TypeNames[i] = r.GetDataTypeName(i);
                }
                while (r.Read())
                {
                    var values = new object[n];
                    r.GetValues(values);
                    res.Rows.Add(values);
                }
                results.Add(res);
            }
            while (r.NextResult());
            if (results.Count == 0)
                results.Add(new Result { Names = new string[0], Types = new Type[0], TypeNames = new string[0] });
            recordsAffected = r.RecordsAffected;
        }

        Result Cur => results[result];
        object[] Row => row >= 0 && row < Cur.Rows.Count ? Cur.Rows[row] : throw new InvalidOperationException("No data exists for the row/column.");

        public override int Depth => 0;
        public override int FieldCount => closed ? 0 : Cur.Names.Length;
        public override bool HasRows => !closed && Cur.Rows.Count > 0;
        public override bool IsClosed => closed;
        public override int RecordsAffected => recordsAffected;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override void Close() => closed = true;
        public override bool Read() => !closed && ++row < Cur.Rows.Count;

        public override bool NextResult()
        {
            if (closed || result + 1 >= results.Count)
                return false;
            result++;
            row = -1;
            return true;
        }

        public override string GetName(int ordinal) => Cur.Names[ordinal];
        public override Type GetFieldType(int ordinal) => Cur.Types[ordinal];
        public override string GetDataTypeName(int ordinal) => Cur.TypeNames[ordinal];
        public override object GetValue(int ordinal) => Row[ordinal];
        public override bool IsDBNull(int ordinal) => Row[ordinal] is DBNull;

        public override int GetOrdinal(string name)
        {
            int i = Array.FindIndex(Cur.Names, x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0)
                throw new IndexOutOfRangeException(name);
            return i;
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, Row.Length);
            Array.Copy(Row, values, n);
            return n;
        }

        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(Row[ordinal]);
        public override byte GetByte(int ordinal) => Convert.ToByte(Row[ordinal]);
        public override char GetChar(int ordinal) => Convert.ToChar(Row[ordinal]);
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(Row[ordinal]);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(Row[ordinal]);
        public override double GetDouble(int ordinal) => Convert.ToDouble(Row[ordinal]);
        public override float GetFloat(int ordinal) => Convert.ToSingle(Row[ordinal]);
        public override Guid GetGuid(int ordinal) => Row[ordinal] is Guid g ? g : new Guid(Convert.ToString(Row[ordinal]));
        public override short GetInt16(int ordinal) => Convert.ToInt16(Row[ordinal]);
        public override int GetInt32(int ordinal) => Convert.ToInt32(Row[ordinal]);
        public override long GetInt64(int ordinal) => Convert.ToInt64(Row[ordinal]);
        public override string GetString(int ordinal) => Convert.ToString(Row[ordinal]);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        public override DataTable GetSchemaTable() => throw new NotSupportedException();
    }
}
