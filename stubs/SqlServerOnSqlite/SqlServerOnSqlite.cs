// Stand-in for SQL Server, which cannot be had here: an ADO.NET provider that runs the SQL Server
// dialect that LINQ to SQL writes on SQLite (Mono.Data.Sqlite), rewriting only what SQLite refuses.
// web.config registers it by provider name; the application's code does not name it.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerOnSqlite
{
    public sealed class SqlServerOnSqliteFactory : DbProviderFactory
    {
        public static readonly SqlServerOnSqliteFactory Instance = new SqlServerOnSqliteFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlServerOnSqliteConnection();
        }
    }

    public sealed class SqlServerOnSqliteConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        protected override DbCommand CreateDbCommand() => new SqlServerOnSqliteCommand { Connection = this };

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
            new SqlServerOnSqliteTransaction(this, Inner.BeginTransaction(isolationLevel));
    }

    /// <summary>
    /// LINQ to SQL checks that a command's transaction belongs to its connection, so this reports
    /// the wrapping connection rather than SQLite's.
    /// </summary>
    public sealed class SqlServerOnSqliteTransaction : DbTransaction
    {
        private readonly SqlServerOnSqliteConnection _connection;
        internal readonly SqliteTransaction Inner;

        internal SqlServerOnSqliteTransaction(SqlServerOnSqliteConnection connection, SqliteTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection => _connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();
    }

    public sealed class SqlServerOnSqliteCommand : DbCommand
    {
        // SELECT TOP (n) ... becomes SELECT ... LIMIT n, the LIMIT closing that SELECT's own level: the
        // end of the text, or the parenthesis that closes its subquery.
        private static readonly Regex Top = new Regex(@"\bSELECT\s+(?:DISTINCT\s+)?(TOP\s*\((\d+)\))",
            RegexOptions.IgnoreCase);
        // CONVERT(type, expr) becomes CAST(expr AS type); expr holds no comma or parenthesis.
        private static readonly Regex Convert = new Regex(@"\bCONVERT\s*\(\s*([\w ]+(?:\([\d,\s]+\))?)\s*,\s*([^,()]+?)\s*\)",
            RegexOptions.IgnoreCase);

        private readonly SqliteCommand _inner = new SqliteCommand();
        private SqlServerOnSqliteConnection _connection;
        private SqlServerOnSqliteTransaction _transaction;

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return _inner.CommandTimeout; }
            set { _inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return _inner.CommandType; }
            set { _inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbParameterCollection DbParameterCollection => _inner.Parameters;

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set
            {
                _connection = (SqlServerOnSqliteConnection)value;
                _inner.Connection = _connection?.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set
            {
                _transaction = (SqlServerOnSqliteTransaction)value;
                _inner.Transaction = _transaction?.Inner;
            }
        }

        public override void Cancel() => _inner.Cancel();
        public override void Prepare() => _inner.Prepare();
        protected override DbParameter CreateDbParameter() => _inner.CreateParameter();

        public override int ExecuteNonQuery() => Prepared().ExecuteNonQuery();
        public override object ExecuteScalar() => Prepared().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Prepared().ExecuteReader(behavior);

        private SqliteCommand Prepared()
        {
            // Only a CONVERT over an expression without commas or parentheses becomes CAST; any
            // other SQL Server syntax goes to SQLite unchanged, which may refuse it, whereas
            // SqlClient passes all of it to SQL Server.
            string sql = Convert.Replace(CommandText, "CAST($2 AS $1)");
            // Only TOP with a literal digit count is rewritten, so a TOP with a parameter stays as
            // written and SQLite refuses it, although SQL Server accepts both forms.
            for (Match top = Top.Match(sql); top.Success; top = Top.Match(sql))
            {
                int start = top.Groups[1].Index + top.Groups[1].Length, end = start;
                for (int depth = 0; end < sql.Length; end++)
                {
                    depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
                    if (depth < 0)
                    {
                        break;
                    }
                }
                sql = sql.Substring(0, top.Groups[1].Index) + sql.Substring(start, end - start) + " LIMIT " + top.Groups[2].Value + sql.Substring(end);
            }
            _inner.CommandText = sql;
            return _inner;
        }
    }
}
