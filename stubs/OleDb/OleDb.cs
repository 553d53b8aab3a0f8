// Stand-in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): connection, command, transaction and adapter handing on to MySqlConnector (MariaDB).
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();
        string connectionString;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; Inner.ConnectionString = SqlMap.Connection(value); }
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Close() => Inner.Close();

        public override void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (MySqlException e)
            {
                throw SqlMap.Error(e, null);
            }
        }

        public new OleDbTransaction BeginTransaction() => (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            lock (this)
            {
                return new OleDbTransaction(this, Inner.BeginTransaction(isolationLevel));
            }
        }

        protected override DbCommand CreateDbCommand() => new OleDbCommand(null, this);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        internal readonly MySqlTransaction Inner;
        readonly OleDbConnection connection;

        internal OleDbTransaction(OleDbConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public new OleDbConnection Connection => connection;
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit()
        {
            lock (connection)
                Inner.Commit();
        }

        public override void Rollback()
        {
            lock (connection)
                Inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbCommand : DbCommand
    {
        readonly MySqlCommand inner = new MySqlCommand();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText)
        {
            Connection = connection;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection)
        {
            Transaction = transaction;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbTransaction Transaction { get; set; }
        public new MySqlParameterCollection Parameters => inner.Parameters;
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OleDbConnection)value; } }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (OleDbTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();
        public override void Cancel() => inner.Cancel();

        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery() => Run(c => c.ExecuteNonQuery());
        public override object ExecuteScalar() => Run(c => c.ExecuteScalar());
        public new OleDbDataReader ExecuteReader() => (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);

        // Results are read to the end at once, so readers left open never block the (shared) connection.
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Run(c =>
            {
                using (MySqlDataReader r = c.ExecuteReader())
                    return new OleDbDataReader(r);
            });
        }

        T Run<T>(Func<MySqlCommand, T> f)
        {
            if (Connection == null)
                throw new InvalidOperationException("Connection property has not been initialized.");
            lock (Connection)
            {
                inner.Connection = Connection.Inner;
                inner.Transaction = Transaction?.Inner;
                inner.CommandText = SqlMap.Translate(CommandText);
                foreach (MySqlParameter p in inner.Parameters)
                    if (p.Value is string v && !v.Contains("'"))
                        p.Value = SqlMap.FixDate("'" + v + "'").Trim('\'');
                try
                {
                    return f(inner);
                }
                catch (MySqlException e)
                {
                    throw SqlMap.Error(e, CommandText);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) : this(new OleDbCommand(selectCommandText, selectConnection))
        {
        }

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString) : this(selectCommandText, new OleDbConnection(selectConnectionString))
        {
        }

        public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
