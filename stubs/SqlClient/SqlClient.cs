// Stand-in for System.Data.SqlClient's SqlConnection and SqlBulkCopy (there is no SQL Server here): rows go to MariaDB through MySqlConnector. Needs stubs/OleDb (SqlMap).
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(SqlMap.Connection(connectionString));
        }

        public ConnectionState State => Inner.State;
        public void Open() => Inner.Open();
        public void Close() => Inner.Close();
        public void Dispose() => Inner.Dispose();
    }

    public sealed class SqlBulkCopy
    {
        readonly SqlConnection connection;

        public SqlBulkCopy(SqlConnection connection)
        {
            this.connection = connection;
        }

        public string DestinationTableName { get; set; }

        // source column -> destination column; empty means every source column under its own name
        public Dictionary<string, string> ColumnMappings { get; } = new Dictionary<string, string>();

        public void WriteToServer(DataTable table)
        {
            var map = ColumnMappings.Count > 0 ? ColumnMappings.ToList()
                : table.Columns.Cast<DataColumn>().Select(c => new KeyValuePair<string, string>(c.ColumnName, c.ColumnName)).ToList();
            if (connection.State != ConnectionState.Open)
                connection.Open();
            string head = SqlMap.Translate("INSERT INTO " + DestinationTableName) + " (" + string.Join(",", map.Select(m => "`" + m.Value + "`")) + ") VALUES ";
            const int batch = 500;
            for (int start = 0; start < table.Rows.Count; start += batch)
            {
                using (var cmd = new MySqlCommand { Connection = connection.Inner })
                {
                    var rows = new List<string>();
                    for (int r = start; r < Math.Min(start + batch, table.Rows.Count); r++)
                    {
                        rows.Add("(" + string.Join(",", map.Select((m, i) => "@p" + r + "_" + i)) + ")");
                        for (int i = 0; i < map.Count; i++)
                            cmd.Parameters.AddWithValue("@p" + r + "_" + i, table.Rows[r][map[i].Key]);
                    }
                    cmd.CommandText = head + string.Join(",", rows);
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (MySqlException e)
                    {
                        throw SqlMap.Error(e, DestinationTableName);
                    }
                }
            }
        }
    }
}
